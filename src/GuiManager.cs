/*
 * Runs a multi-screen Unity scene by showing and hiding screen objects and buttons from its button
 * handlers and its per-frame checks. The `completed` flag, set in Update once
 * `OnTrigger.AllTaskCompleted` reaches 15 on the third screen, decides which of Next's two
 * branches runs. The second branch starts a balloon stage whose countdown Update drives. The
 * static flags on this class and `DragObject` decide when the next button is visible. Other
 * handlers capture the screen to a file or into a form.
 */
using UnityEngine;
using System.Collections;
using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine.UI; 

public class GuiManager : MonoBehaviour {

	/// <summary>
	/// Update polls this static flag. When it is set and no earlier branch matches, Update clears
	/// it and shows the next button. Awake clears it because static fields keep their value across
	/// scene loads.
	/// </summary>
	public static bool shakeBoolRelease=false;
	public GameObject ballon;


	/// <summary>
	/// Hides every object in ObjectsToHide. The completion branch of Next shows them all again.
	/// </summary>
	void Awake() {
		shakeBoolRelease = false;
		runOnce = true;
		foreach (GameObject a in ObjectsToHide) {
			a.SetActive(false);
		}
	}

	public GameObject[] Screens;
	bool BackScreen;
	public GameObject particleB;
	public GUISkin Skin;
	bool completed;
	
	Vector2 screen;
	Vector2 scale;
	public GameObject NextButton;
	public GameObject PrevButton;
	public GameObject[] ObjectsToHide;
	int optimalHeight = 1024;
	int optimalWidth = 768;

	bool frontBack;

	/// <summary>
	/// Lets the completion branch in Update fire only once. The first-screen branch sets it again.
	/// </summary>
	bool runOnce;

	public GameObject homeButton;

	protected string lastResponse = string.Empty;

	public GUIText timeText;
	public float timeCount = 0;

	public bool isBallonActive;
	public int gameTime;
	public GameObject timeDisplayObj;

	public int restartGameTime;
	public GameObject scoreText;

	public int tempInt;

	public GameObject saveButton;
	public GameObject healthyFootBack;
	public GameObject healthyFootBackFront;
	
	// Use this for initialization
	void Start () {
		gameTime = 30;
		isBallonActive = false;
		Debug.Log("bannerDemo");
		PrevButton.SetActive(false);
		frontBack = true;
		completed = false;
		BackScreen = false;
		screen= new Vector2(Screen.width, Screen.height);
		// Scale is measured against a 768x1024 layout, so a 1536x2048 screen gives (2, 2).
		scale = new Vector2(screen.x / optimalWidth, screen.y / optimalHeight);
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKey(KeyCode.Escape)) {
			Application.LoadLevel("menu");
		}


		if (isBallonActive) {

			timeCount += Time.deltaTime;
			// Shows the remaining seconds, rounded. For example, with gameTime 30 and timeCount
			// 12.6, the display shows 30 - 13 = 17.
			timeText.text = string.Empty + (gameTime - Mathf.RoundToInt(timeCount));
			restartGameTime = gameTime-Mathf.RoundToInt(timeCount);
			tempInt = restartGameTime;
			// Once the remaining time drops below 1, the timer and balloon are hidden and the
			// elapsed time restarts from 0.
			if(restartGameTime <1) {
				timeCount = 0;
				timeDisplayObj.SetActive(false);
				ballon.SetActive(false);
			}
		}

		// The order of the branches sets precedence: completion first, then any active shake hides
		// the next button, then a pending shake release restores it, and on the first screen the
		// completion state resets.
		if (OnTrigger.AllTaskCompleted >= 15 && runOnce == true && Screens[2].activeInHierarchy == true) {
			
			runOnce = false;
			completed = true;
			NextButton.SetActive (true);
			
		} else if (DragObject.Shakebool == true) {
			
			NextButton.SetActive (false);
			
		} else if (shakeBoolRelease == true) {
			shakeBoolRelease=false;
			NextButton.SetActive (true);
			
		} else if(Screens[0].activeInHierarchy == true){
			
			runOnce=true;
			completed = false;
			
		}
	
		if (Input.GetKeyUp(KeyCode.Escape)) {
			
			return;
		}
	}
	
	/// <summary>
	/// While `completed` is false, this moves from screens 0/1 to 2/3. After Update marks
	/// completion, it plays the completion sound, shows screen 4 and starts the balloon countdown.
	/// </summary>
	void Next(){

		if (completed == false) {
			healthyFootBack.SetActive(false);
			PrevButton.SetActive(true);
			homeButton.SetActive(false);
			NextButton.SetActive (false);
			Screens [0].SetActive (false);
			Screens [1].SetActive (false);
			Screens [2].SetActive (true);
			Screens [3].SetActive (true);
			scoreText.SetActive(false);
			healthyFootBackFront.SetActive(false);
			timeDisplayObj.SetActive(false);
			ballon.SetActive(false);
			AdvertiseManager.instance.ShowAdvertise();
		}else {
				GameObject.Find("SoundManager").GetComponent<Soundmanager>().PlayCompletionSound();
				// Resetting the shared counter means the 15-task check in Update only matches
				// again after the tasks are counted up again.
				OnTrigger.AllTaskCompleted = 0;
				PrevButton.SetActive(false);
				NextButton.SetActive(false);
				Screens[1].SetActive(false);
				Screens[2].SetActive(false);
				Screens[3].SetActive(false);
				healthyFootBack.SetActive(true);
				Screens[4].SetActive(true);
				timeDisplayObj.SetActive(true);
				scoreText.SetActive(true);
				ballon.SetActive(true);
				isBallonActive = true;

				foreach (GameObject a in ObjectsToHide) {
					a.SetActive(true);
				}
		}
    
	}

	/// <summary>
	/// Restores the screens and buttons that the first branch of Next changed.
	/// </summary>
	void Previous(){
		NextButton.SetActive (true);
		PrevButton.SetActive(false);
		homeButton.SetActive(true);
		Screens [0].SetActive (true);
		Screens [1].SetActive (true);
		Screens [2].SetActive (false);
		Screens [3].SetActive (false);
		AdvertiseManager.instance.ShowAdvertise();
	}

	void Replay(){
		
		gameTime = 30;
		// The counter is static, so reloading the scene does not reset it. It has to be cleared
		// here.
		OnTrigger.AllTaskCompleted=0;
		Application.LoadLevel (Application.loadedLevel);
		AdvertiseManager.instance.ShowAdvertise();
	}
	void Mail(){
		StartCoroutine(saveScreenshotToSDCard((path) => {

		}));
	}

	void Share(){
	}
	IEnumerator saveScreenshotToSDCard(Action<string> completionHandler)
	{
		// Waiting for the end of the frame lets ReadPixels capture the fully rendered frame.
		yield return new WaitForEndOfFrame();
		
		var tex = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, false);
		tex.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0, false);
		
		byte[] bytes = tex.EncodeToPNG();
		Destroy(tex);
		
		// Each call overwrites the same Image.png in the persistent data folder, then hands its
		// path to the callback.
		string path = Path.Combine(Application.persistentDataPath, "Image.png");
		File.WriteAllBytes(path, bytes);
		
		completionHandler(path);
	}


	void Save(){
		Debug.Log("takeit");
		// The counter reads 0 when the key is absent. It is increased after each capture so the
		// next file gets a new number.
		int number = PlayerPrefs.GetInt("count");
		Application.CaptureScreenshot ("../../../../DCIM/Camera/screenshot"+number+".png");

		PlayerPrefs.SetInt("count",PlayerPrefs.GetInt("count")+1);
	}

	void FlipImage(){

		NextButton.SetActive(false); 

		// When frontBack is true, the back view is showing. Start sets it to true, so the first
		// flip shows the front view.
		if(frontBack == true){
			frontBack = false;
			healthyFootBackFront.SetActive(true);
			healthyFootBack.SetActive(false);
		}else {
			frontBack = true;
			healthyFootBackFront.SetActive(false);
			healthyFootBack.SetActive(true);
		}
	}

	void CallFBInit() {
	}
	
	void OnInitComplete() {
	}
	
	 private void OnHideUnity(bool isGameShown) {
		Debug.Log("Is game showing? " + isGameShown);
	}

	void CallFBLogin() {
	}
	
	void CallFBLogout() {
	}

	/// <summary>
	/// Captures the rendered frame as a PNG and adds it to a form under the "image" field along
	/// with a message field.
	/// </summary>
	IEnumerator TakeScreenshot() {
		yield return new WaitForEndOfFrame();
		
		int width = Screen.width;
		int height = Screen.height;
		var tex = new Texture2D(width, height, TextureFormat.RGB24, false);
		tex.ReadPixels(new Rect(0, 0, width, height), 0, 0);
		tex.Apply();
		byte[] screenshot = tex.EncodeToPNG();
		
		var wwwForm = new WWWForm();
		wwwForm.AddBinaryData("image", screenshot, "image.png");
		wwwForm.AddField("message", "I have cleaned the little kids foot, You can clean too... Download the game now! http://app.example/download ");
	}
}
