/*
 * Drives a UI-button main menu. Awake adds the ad prefab if no Plugin-tagged object exists,
 * reapplies the saved sound state, hides all background images and keeps the screen awake; Start
 * hides the sub-panels. Play and Help open their panels after a 0.3 s Invoke delay, and Back
 * reloads the current scene to return to the starting layout. The sound toggle stores its state in
 * PlayerPrefs under soundUnit and sets sndActive, so later loads reapply it.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenuCanvas : MonoBehaviour {

	public GameObject levelSelectorPanel;
	public GameObject helpPanel;
    public GameObject levelSelectorPanel2;
    public GameObject levelSelectorPanel3;
    public Image[] bkImages;	
	public GameObject mainButtonPanel;

	public Button soundOnOffButton;
	public Sprite soundOffSprite;
	public Sprite soundOnSprite;
    public GameObject lwPanel;
    public GameObject admobPrefab;

	void Awake () 
	{
        GameObject plugin = GameObject.FindGameObjectWithTag("Plugin");
        if (plugin == null)
        {
            Instantiate(admobPrefab);
        }
		// sndActive becomes 1 only after the first toggle; until then no saved state is applied
		// and the volume is left as it is.
		if (PlayerPrefs.GetInt ("sndActive") == 1) 
		{
			SoundButtonSpriteManager ();
		}

		 
        for (int i = 0; i < bkImages.Length; i++)
        {
           bkImages[i].enabled = false;
        }
             
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}


	void Start () 
	{
		levelSelectorPanel.SetActive(false);
		levelSelectorPanel2.SetActive(false);
		levelSelectorPanel3.SetActive(false);
		helpPanel.SetActive(false);
    }
	

	void Update () 
	{

	}

	public void OnPlayButtonClick()
	{
	   // Invoke finds the method by its string name, so renaming the target method breaks this
	   // call without a compile error.
	   Invoke("WaitAndLoadLevelSelectorPanel",0.3f);
	}

	void WaitAndLoadLevelSelectorPanel()
	{
		LWPanelHide();
		mainButtonPanel.SetActive(false);
        // bkImages needs at least two entries: index 1 backs the level selector and index 0 the
        // help panel.
        bkImages[1].enabled = true;        
		levelSelectorPanel.SetActive(true);
	}

	public void OnHelpButtonClick()
	{
	  Invoke("WaitAndLoadHelpPanel",0.3f);
	}

	void WaitAndLoadHelpPanel()
	{
		LWPanelHide();
        bkImages[0].enabled = true;       
		helpPanel.SetActive(true);
	}

	public void OnBackButtonInsidePanels()
	{
		LWPanelShow();
        // Reloading the scene reruns Awake and Start, which hide every sub-panel again.
        Application.LoadLevel(Application.loadedLevel);
	}

	public void OnReviewButtonClick()
	{
        Application.OpenURL("market://details?id=com.examplestudio.doctor.kids.footdoctor.babygirls");
	}

	public void OnMoreButtonClick()
	{
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
	}

	public void OnSoundOnOffButtonClick()
	{
		// soundUnit counts as 1 until it is saved, as sound starts on, so the first tap mutes.
		if (PlayerPrefs.GetInt ("soundUnit", 1) == 1) 
		{
			PlayerPrefs.SetInt ("soundUnit", 0);
			soundOnOffButton.image.sprite = soundOffSprite;
			AudioListener.volume = 0f;
			PlayerPrefs.SetInt ("sndActive", 1);
		}
		else
		{
			PlayerPrefs.SetInt ("soundUnit", 1);
			soundOnOffButton.image.sprite = soundOnSprite;
			AudioListener.volume = 1f;
			PlayerPrefs.SetInt ("sndActive", 1);
		}
	}

	public void SoundButtonSpriteManager()
	{
		// A missing soundUnit reads as 0 (muted) here, unlike the toggle's default of 1; this runs
		// only after sndActive is set, and the toggle saves soundUnit at the same time.
		if (PlayerPrefs.GetInt ("soundUnit") == 1) 
		{
		  soundOnOffButton.image.sprite = soundOnSprite;
		  AudioListener.volume = 1f;
		}
		else
		{
		  soundOnOffButton.image.sprite = soundOffSprite;
		  AudioListener.volume = 0f;
		}
	}

    public void OnFootDoctorClick()
    {        
        Application.OpenURL("market://details?id=com.examplegames.kids.footdoctor");
    }

    public void OnKidsFarmClick()
    {        
        Application.OpenURL("market://details?id=com.examplegames.kidsfarm");
    }

    public void LWPanelShow()
    {
        lwPanel.SetActive(true);
    }
    public void LWPanelHide()
    {
        lwPanel.SetActive(false);
    }
}
