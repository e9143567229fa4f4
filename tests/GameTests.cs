using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests : Play
{
	[Fact]
	public void NextOpensTheWashingScreensAndPreviousGoesBack ()
	{
		GuiManager gui = Washing ();
		Assert.Equal (new [] { false, false, true, true, false }, gui.Screens.Select (s => s.activeSelf));
		Assert.True (gui.PrevButton.activeSelf);
		Assert.False (gui.NextButton.activeSelf || gui.homeButton.activeSelf || gui.ballon.activeSelf);
		Run ("send GuiManager Previous");
		Assert.Equal (new [] { true, true, false, false, false }, gui.Screens.Select (s => s.activeSelf));
		Assert.True (gui.NextButton.activeSelf && gui.homeButton.activeSelf);
	}

	[Fact]
	public void FifteenTasksOpenTheResultScreenAndItsTimer ()
	{
		GuiManager gui = Washing ();
		OnTrigger.AllTaskCompleted = 14;
		Run ("wait 0.1");
		Assert.False (gui.NextButton.activeSelf);
		OnTrigger.AllTaskCompleted = 15;
		Run ("wait 0.1");
		Assert.True (gui.NextButton.activeSelf);
		Run ("send GuiManager Next", "wait 1");
		Assert.Contains ("Play completion", Printed);
		Assert.Equal (0, OnTrigger.AllTaskCompleted);
		Assert.True (gui.Screens [4].activeSelf && gui.ballon.activeSelf && gui.saveButton.activeSelf);
		Assert.Equal ("29", gui.timeText.text);
		Run ("wait 29.5");
		Assert.False (gui.timeDisplayObj.activeSelf || gui.ballon.activeSelf);
	}

	[Fact]
	public void FlipImageSwapsTheHealthyFootAndHidesNext ()
	{
		Run ("click play", "send GuiManager FlipImage");
		GuiManager gui = The<GuiManager> ();
		Assert.False (gui.NextButton.activeSelf || gui.healthyFootBack.activeSelf);
		Assert.True (gui.healthyFootBackFront.activeSelf);
		Run ("send GuiManager FlipImage");
		Assert.True (gui.healthyFootBack.activeSelf);
		Assert.False (gui.healthyFootBackFront.activeSelf);
	}

	[Fact]
	public void ReplayReloadsAndEscapeGoesToTheMenu ()
	{
		Washing ();
		OnTrigger.AllTaskCompleted = 3;
		Run ("send GuiManager Replay", "wait 0.1");
		Assert.Equal (1, Application.loadedLevel);
		Assert.Equal (0, OnTrigger.AllTaskCompleted);
		Assert.True (The<GuiManager> ().Screens [0].activeSelf);
		Run ("key Escape");
		Assert.Equal (0, Application.loadedLevel);
	}

	[Fact]
	public void BalloonsRiseComeAgainAndScoreWhenTapped ()
	{
		Result ();
		float start = At ("Balloons").y;
		for (int i = 1; i <= 5; i++)
			Run ("click ballon" + i);
		Run ("wait 0.1");
		Assert.Equal ("Your Score: 5", The<Ballon> ().scoreGuiText.text);
		Assert.Null (GameObject.Find ("ballon1"));
		Assert.Equal (5, Printed.Split ('\n').Count (l => l.Trim () == "Emit BalloonEffect"));
		// The next ones are heavier: each is gone after 10 seconds below y = 8, and one more comes.
		The<Ballon> ().ballu.rigidbody.mass = 2;
		Run ("wait 8");
		Assert.True (At ("Balloons").y > start);
		Assert.NotNull (GameObject.Find ("BalloonGroup(Clone)"));
		Run ("wait 10");
		Assert.NotNull (GameObject.Find ("BalloonGroup(Clone)"));
	}

	[Fact]
	public void SaveNumbersScreenshotsInTheGalleryAndMailWritesImagePng ()
	{
		string gallery = Path.Combine (Path.GetTempPath (), "sdcard", "DCIM", "Camera");
		string image = Path.Combine (Application.persistentDataPath, "Image.png");
		// On a new machine the gallery is not there yet.
		Directory.CreateDirectory (gallery);
		foreach (string file in new [] { Path.Combine (gallery, "screenshot0.png"), Path.Combine (gallery, "screenshot1.png"), image })
			File.Delete (file);
		Result ();
		Run ("send GuiManager Save", "send GuiManager Save", "send GuiManager Mail", "wait 0.1");
		Assert.True (File.Exists (Path.Combine (gallery, "screenshot0.png")));
		Assert.Equal ("PNG", System.Text.Encoding.ASCII.GetString (File.ReadAllBytes (Path.Combine (gallery, "screenshot1.png")), 1, 3));
		Assert.Equal ("PNG", System.Text.Encoding.ASCII.GetString (File.ReadAllBytes (image), 1, 3));
	}

	[Fact]
	public void ShareOpensFacebookAndTwitterWithTheTextEscaped ()
	{
		Result ();
		Run ("click Facebook", "click Twitter");
		Assert.Contains ("OpenURL http://www.facebook.com/dialog/feed?app_id=YOUR_FACEBOOK_APP_ID&link=https%3A%2F%2Fplay.google.com%2F", Printed);
		Assert.Contains ("&name=HEY!+I+AM+PLAYING+KIDS+FOOT+DOCTOR+!&caption=IT%27S+AN+AWESOME+GAME&description=&picture=", Printed);
		Assert.Contains ("OpenURL http://twitter.com/intent/tweet?text=HEY!+I+AM+PLAYING+KIDS+FOOT+DOCTOR!%2C+IT%27S+AN+AWESOME+GAME+bit.ly%2F1E1b0iS&lang=en", Printed);
	}

	[Fact]
	public void TheFungusSwingsBetweenItsLimits ()
	{
		Washing ();
		Transform fungus = GameObject.Find ("fungus1").transform;
		float high = 0, low = 1;
		for (int i = 0; i < 1200; i++) {
			Player.Frame ();
			high = Math.Max (high, fungus.localRotation.z);
			if (high > 0.18f)
				low = Math.Min (low, fungus.localRotation.z);
		}
		Assert.InRange (high, 0.18f, 0.19f);
		Assert.InRange (low, 0.04f, 0.05f);
	}

	[Fact]
	public void TheViewportCameraFitsBetweenItsCorners ()
	{
		Run ("click play");
		Screen.width = 800;
		Screen.height = 600;
		GameObject.Find ("TopLeft").transform.position = new Vector3 (-5, 10 / 3f);
		GameObject.Find ("BottomRight").transform.position = new Vector3 (-5 / 3f, -5 / 3f);
		Player.Frame ();
		Camera cam = GameObject.Find ("UICamera").GetComponent<Camera> ();
		Assert.Equal (new [] { 0.125, 0.333, 0.25, 0.5, 0.5 }, new [] { cam.rect.x, cam.rect.y, cam.rect.width, cam.rect.height, cam.orthographicSize }.Select (f => Math.Round (f, 3)));
	}
}
