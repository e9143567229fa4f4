/*
 * Drives the menu scene through raycast hits on named colliders: each left click casts a ray from
 * uiCam, stores the hit collider's name and compares it against each button name in turn, running
 * the action of the one that matches. Start adds the ad prefab when no object tagged Plugin exists
 * and sets the sound icons from the listener volume; the toggle methods switch
 * AudioListener.volume between 0 and 1 and show the matching icon. Escape quits the app.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour
{

    public Camera uiCam;   
    public string hitObjName;
    public GameObject SoundOn;
    public GameObject SoundOff;
    public GameObject adsRemove;
    public GameObject adsRestore;   
    public AudioClip soundButton;
    public GameObject adPrefab;

    void Awake()
    {
    }

    void Start()
    {
        // Creating the prefab only when no Plugin-tagged object is found stops a second copy from
        // being added when one already exists.
        GameObject plugin = GameObject.FindGameObjectWithTag("Plugin");
        if (plugin == null)
        {
            Instantiate(adPrefab);
        }
        // The listener volume is global and carries across scenes, so the icons match whatever an
        // earlier scene left.
        if (AudioListener.volume == 0)
        {
            SoundOn.SetActive(false);
            SoundOff.SetActive(true);
        }
        else
        {
            SoundOn.SetActive(true);
            SoundOff.SetActive(false);
        }
    }

    void CallAd()
    {
    }

    void Update()
    {

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
        }



        if (Input.GetKeyDown(KeyCode.Mouse0))     //checks for tap down input
        {
            hitObjName = string.Empty;

            Ray ray = uiCam.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;

            if (Physics.Raycast(ray, out hit))
            {
                hitObjName = hit.collider.name;              //gets name of the 'hit' object

            }
            if (hitObjName == "play")
            {
                transform.GetComponent<AudioSource>().PlayOneShot(soundButton);
                // timeScale also carries across scenes, so a zero value set elsewhere would
                // otherwise leave the new scene frozen.
                Time.timeScale = 1.0f;
                Application.LoadLevel("scene");
            }

            if (hitObjName == "Review")
            {
                transform.GetComponent<AudioSource>().PlayOneShot(soundButton);
                Application.OpenURL("market://details?id=com.examplestudio.doctor.kids.footdoctor.babygirls");
            }

            if (hitObjName == "MoreGames")
            {
                transform.GetComponent<AudioSource>().PlayOneShot(soundButton);
                Application.OpenURL("market://developer?id=Example+Studio");
            }
            if (hitObjName == "Exit")
            {
                Application.Quit();
            }
            // The visible SoundOn icon means sound is on, so tapping it mutes; tapping SoundOff
            // unmutes.
            if (hitObjName == "SoundOn")
            {
                transform.GetComponent<AudioSource>().PlayOneShot(soundButton);
                OnButtonSoundOff();
            }
            if (hitObjName == "SoundOff")
            {
                transform.GetComponent<AudioSource>().PlayOneShot(soundButton);
                OnButtonSoundOn();
            }
            if (hitObjName == "LeaderBoard")
            {
            }
            // Only swaps which of the two icons is shown; nothing else changes here.
            if (hitObjName == "RemoveAds")
            {
                transform.GetComponent<AudioSource>().PlayOneShot(soundButton);
                adsRemove.SetActive(false);
                adsRestore.SetActive(true);
            }
            if (hitObjName == "RestoreAds")
            {
                transform.GetComponent<AudioSource>().PlayOneShot(soundButton);
                adsRestore.SetActive(false);
                adsRemove.SetActive(true);
            }
            if (hitObjName == "balloonGame")
            {
                transform.GetComponent<AudioSource>().PlayOneShot(soundButton);
				Application.OpenURL("market://details?id=com.examplegames.balloon");
            }
            if (hitObjName == "Jolly")
            {
                transform.GetComponent<AudioSource>().PlayOneShot(soundButton);
                Application.OpenURL("market://details?id=com.examplegames.kidsfarm");
            }

            // Cleared after handling, so the field never holds a stale name between clicks.
            hitObjName = string.Empty;
        }
    }
    void OnButtonSoundOn()
    {
        AudioListener.volume = 1;

        SoundOn.SetActive(true);
        SoundOff.SetActive(false);
    }

    void OnButtonSoundOff()
    {
        AudioListener.volume = 0;
        SoundOn.SetActive(false);
        SoundOff.SetActive(true);
    }

    public void home()
    {
        Application.LoadLevel("menu");
    }

}
