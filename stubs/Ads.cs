// Stands in for the AppLovin, Chartboost and AdMob ad plug-ins: no ad network is reached here,
// so each prints what it would start or show.
using System;
using UnityEngine;

public static class AppLovin
{
	public static void InitializeSdk ()
	{
		Console.WriteLine ("AppLovin: SDK started");
	}

	public static void ShowInterstitial ()
	{
		Console.WriteLine ("AppLovin: interstitial shown");
	}
}

// The AdMob plug-in's script, on the object that AdvertiseManager.admobObj names.
public class MyAdmob : MonoBehaviour
{
	public static MyAdmob instance;

	void Awake ()
	{
		instance = this;
		Console.WriteLine ("AdMob: plug-in started");
	}

	public void OnShowInterstitial ()
	{
		Console.WriteLine ("AdMob: interstitial shown");
	}
}

namespace ChartboostSDK
{
	public class CBLocation
	{
		public static readonly CBLocation Default = new CBLocation ();
	}

	public static class CBExternal
	{
		public static void init ()
		{
			Console.WriteLine ("Chartboost: started");
		}

		public static void cacheInterstitial (CBLocation location)
		{
			Console.WriteLine ("Chartboost: interstitial cached");
		}

		public static void showInterstitial (CBLocation location)
		{
			Console.WriteLine ("Chartboost: interstitial shown");
		}
	}
}
