using System.Linq;
using Xunit;

// The ad network is chosen through the App42 leaderboard and shown by AdvertiseManager.
public class AdTests : Play
{
	[Fact]
	public void AnEmptyBoardStartsNoNetwork ()
	{
		Assert.Contains ("Exception : System.Exception: App42 404", Printed);
		Assert.Null (AdvertiseManager.selectedAdNetwork);
		Assert.Null (MyAdmob.instance);
	}

	[Fact]
	public void ASavedNetworkBecomesTheTopRankerAndStarts ()
	{
		Run ("send AppWarp SaveUserScore AdMob");
		Assert.Equal ("AdMob", AdvertiseManager.selectedAdNetwork);
		Assert.NotNull (MyAdmob.instance);
		Run ("send AppWarp SaveUserScore Chartboost", "wait 0.9");
		Assert.Equal ("Chartboost", AdvertiseManager.selectedAdNetwork);
		Assert.DoesNotContain ("Chartboost: interstitial cached", Printed);
		Run ("wait 0.2");
		Assert.Contains ("Chartboost: interstitial cached", Printed);
	}

	[Fact]
	public void DefaultIsStoredAsAlternativeAndStartsAllThree ()
	{
		Run ("send AppWarp SaveUserScore Default");
		Assert.Equal ("Alternative", AdvertiseManager.selectedAdNetwork);
		Assert.Contains ("Chartboost: started", Printed);
		Assert.Contains ("AdMob: plug-in started", Printed);
		Assert.Equal (2, Printed.Split ('\n').Count (l => l.Trim () == "AppLovin: SDK started"));
	}

	[Fact]
	public void AnUnknownNameKeepsTheNetwork ()
	{
		Run ("send AppWarp SaveUserScore AdMob", "send AppWarp SaveUserScore Banner");
		Assert.Equal ("AdMob", AdvertiseManager.selectedAdNetwork);
		Assert.Equal ("adselection", AdvertiseManager.processStatus);
	}

	[Fact]
	public void AdvertsAlternateAdMobAndAppLovin ()
	{
		Run ("send AppWarp SaveUserScore AdmobAndApplovin");
		Washing ();
		Run ("send GuiManager Previous", "send GuiManager Next");
		string[] shown = Printed.Split ('\n').Where (l => l.Contains ("interstitial shown")).Select (l => l.Trim ()).ToArray ();
		Assert.Equal (new [] { "AdMob: interstitial shown", "AppLovin: interstitial shown", "AdMob: interstitial shown" }, shown);
	}

	[Fact]
	public void TheHomeButtonShowsAnAdvertThenTheMenu ()
	{
		Run ("send AppWarp SaveUserScore AdMob", "click play", "click HomeButton");
		Assert.Contains ("AdMob: interstitial shown", Printed);
		Assert.Equal (0, UnityEngine.Application.loadedLevel);
	}
}
