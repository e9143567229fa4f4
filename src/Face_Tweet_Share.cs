/*
 * Watches for a left click, casts a 3D physics ray from the main camera and, when the hit object
 * is named Facebook or Twitter, opens a share page in the browser with a fixed message. Each share
 * builds its query string from URL-escaped values, and Start stores the component in a static
 * field.
 */
using UnityEngine;

public class Face_Tweet_Share : MonoBehaviour {

    //Twitter
    private const string TWITTER_ADDRESS = "http://twitter.com/intent/tweet";
    //Language In twitter
    private const string TWEET_LANGUAGE = "en";
    
    //FACEBOOK
    private const string FACEBOOK_APP_ID = "YOUR_FACEBOOK_APP_ID";
    private const string FACEBOOK_URL = "http://www.facebook.com/dialog/feed";

    /// <summary>
    /// Holds the component on which Start ran most recently; it is null until the first Start.
    /// </summary>
    public static Face_Tweet_Share instance;
   
	void Start () {
        instance = this;
	}
	

	void Update () {
        if (Input.GetMouseButtonDown(0))
        {
            GameObject selectedObj = null;
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            // Physics.Raycast finds only 3D colliders, so the share buttons need 3D colliders to
            // be picked.
            if (Physics.Raycast(ray, out hit, Mathf.Infinity))
            {
                selectedObj = hit.collider.gameObject;
            }
            if (selectedObj != null)
            {
                // Exact, case-sensitive match on the object name; both names are checked
                // separately.
                if (selectedObj.name.Equals("Facebook"))
                {
                    ShareToFacebook("https://play.google.com/store/apps/developer?id=Example+Studio", "HEY! I AM PLAYING KIDS FOOT DOCTOR !", "IT'S AN AWESOME GAME", "", "http://media.example/Apps/Images/DrFoot.png", "http://www.facebook.com/");
                }
                if (selectedObj.name.Equals("Twitter"))
                {
                    ShareToTwitter("HEY! I AM PLAYING KIDS FOOT DOCTOR!, IT'S AN AWESOME GAME bit.ly/1E1b0iS");
                }
            }
        }
	}

    void ShareToTwitter(string textToDisplay)
    {
        // Text and language are escaped so spaces and punctuation survive as query values.
        Application.OpenURL(TWITTER_ADDRESS +
                 "?text=" + WWW.EscapeURL(textToDisplay) +
                 "&lang=" + WWW.EscapeURL(TWEET_LANGUAGE));
    }

    private void ShareToFacebook(string linkParameter, string nameParameter, string captionParameter, string descriptionParameter, string pictureParameter, string redirectParameter)
    {
        // An empty description still yields a description parameter with no value.
        Application.OpenURL(FACEBOOK_URL + "?app_id=" + FACEBOOK_APP_ID + "&link=" + WWW.EscapeURL(linkParameter) + "&name=" + WWW.EscapeURL(nameParameter) + "&caption=" + WWW.EscapeURL(captionParameter) +
             "&description=" + WWW.EscapeURL(descriptionParameter) + "&picture=" + WWW.EscapeURL(pictureParameter) +
             "&redirect_uri=" + WWW.EscapeURL(redirectParameter));
    }

}
