using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
	[Fact]
	public void PlayLoadsTheGameAtFullSpeed ()
	{
		Time.timeScale = 0.5f;
		Run ("click play");
		Assert.Equal (1, Application.loadedLevel);
		Assert.Equal (1, Time.timeScale);
		Assert.NotNull (GameObject.Find ("GuiManager"));
	}

	[Fact]
	public void StoreButtonsOpenTheirPages ()
	{
		Run ("click Review", "click MoreGames", "click balloonGame", "click Jolly");
		Assert.Contains ("OpenURL market://details?id=com.examplestudio.doctor.kids.footdoctor.babygirls", Printed);
		Assert.Contains ("OpenURL market://developer?id=Example+Studio", Printed);
		Assert.Contains ("OpenURL market://details?id=com.examplegames.balloon", Printed);
		Assert.Contains ("OpenURL market://details?id=com.examplegames.kidsfarm", Printed);
	}

	[Fact]
	public void SoundButtonsSwitchTheVolumeAndTheShownButton ()
	{
		MainMenu menu = The<MainMenu> ();
		Run ("click SoundOn");
		Assert.Equal (0, AudioListener.volume);
		Assert.False (menu.SoundOn.activeSelf);
		Assert.True (menu.SoundOff.activeSelf);
		// The next menu shows the button that the live volume calls for.
		Run ("send MainMenuCanvas OnBackButtonInsidePanels", "wait 0.1");
		Assert.True (The<MainMenu> ().SoundOff.activeSelf);
		Run ("click SoundOff");
		Assert.Equal (1, AudioListener.volume);
		Assert.True (The<MainMenu> ().SoundOn.activeSelf);
	}

	[Fact]
	public void AdsButtonsSwap ()
	{
		MainMenu menu = The<MainMenu> ();
		Run ("click RemoveAds");
		Assert.True (menu.adsRestore.activeSelf);
		Assert.False (menu.adsRemove.activeSelf);
		Run ("click RestoreAds");
		Assert.True (menu.adsRemove.activeSelf);
		Assert.False (menu.adsRestore.activeSelf);
	}

	[Fact]
	public void ExitAndEscapeQuit ()
	{
		Run ("click Exit", "key Escape");
		Assert.Equal (2, Printed.Split ('\n').Count (l => l.Trim () == "Quit"));
	}

	[Fact]
	public void ATapOnNoButtonDoesNothing ()
	{
		Run ("click MainMenuCanvas");
		Assert.DoesNotContain ("Play button", Printed);
		Assert.Equal (0, Application.loadedLevel);
	}

	[Fact]
	public void PanelsOpenAfterTheirButtonsAndBackReloads ()
	{
		MainMenuCanvas canvas = The<MainMenuCanvas> ();
		Run ("send MainMenuCanvas OnPlayButtonClick", "wait 0.2");
		Assert.False (canvas.levelSelectorPanel.activeSelf);
		Run ("wait 0.15");
		Assert.True (canvas.levelSelectorPanel.activeSelf && canvas.bkImages [1].enabled);
		Assert.False (canvas.mainButtonPanel.activeSelf || canvas.lwPanel.activeSelf || canvas.bkImages [0].enabled);
		Run ("send MainMenuCanvas OnHelpButtonClick", "wait 0.35");
		Assert.True (canvas.helpPanel.activeSelf && canvas.bkImages [0].enabled);
		Run ("send MainMenuCanvas OnBackButtonInsidePanels", "wait 0.1");
		canvas = The<MainMenuCanvas> ();
		Assert.False (canvas.levelSelectorPanel.activeSelf || canvas.helpPanel.activeSelf || canvas.bkImages [1].enabled);
		Assert.True (canvas.mainButtonPanel.activeSelf && canvas.lwPanel.activeSelf);
	}

	[Fact]
	public void SoundButtonIsSavedAndAppliedWhenTheMenuLoads ()
	{
		// Sound starts on, so the first tap mutes.
		Run ("send MainMenuCanvas OnSoundOnOffButtonClick");
		Assert.Equal ("sound-off", The<MainMenuCanvas> ().soundOnOffButton.image.sprite.name);
		Assert.Equal (0, AudioListener.volume);
		Run ("send MainMenuCanvas OnSoundOnOffButtonClick");
		Assert.Equal ("sound-on", The<MainMenuCanvas> ().soundOnOffButton.image.sprite.name);
		Assert.Equal (1, AudioListener.volume);
		Run ("send MainMenuCanvas OnSoundOnOffButtonClick");
		AudioListener.volume = 1;
		Run ("send MainMenuCanvas OnBackButtonInsidePanels", "wait 0.1");
		Assert.Equal (0, AudioListener.volume);
		Assert.Equal ("sound-off", The<MainMenuCanvas> ().soundOnOffButton.image.sprite.name);
	}

	[Fact]
	public void CanvasStoreLinksOpenTheirPages ()
	{
		Run ("send MainMenuCanvas OnReviewButtonClick", "send MainMenuCanvas OnMoreButtonClick",
			"send MainMenuCanvas OnFootDoctorClick", "send MainMenuCanvas OnKidsFarmClick");
		Assert.Contains ("OpenURL https://play.google.com/store/apps/developer?id=Example+Studio", Printed);
		Assert.Contains ("OpenURL market://details?id=com.examplegames.kids.footdoctor", Printed);
		Assert.Equal (4, Printed.Split ('\n').Count (l => l.StartsWith ("OpenURL")));
	}

	[Fact]
	public void TheAdPluginIsMadeOnce ()
	{
		Assert.Single (Player.Find<AdvertiseManager> ());
		Run ("send MainMenuCanvas OnBackButtonInsidePanels", "wait 0.1", "click play", "key Escape", "wait 0.1");
		Assert.Equal (0, Application.loadedLevel);
		Assert.Single (Player.Find<AdvertiseManager> ());
	}

	[Fact]
	public void MistypedLinesAndHiddenNamesSaySo ()
	{
		Run ("jump", "wait soon", "click RestoreAds");
		Assert.Contains ("Cannot read: jump", Printed);
		Assert.Contains ("Cannot read: wait soon", Printed);
		Assert.Contains ("RestoreAds is not on screen", Printed);
	}
}
