/*
 * Chooses which ad networks to start from a network name and shows interstitials by alternating
 * between AdMob and AppLovin. Start registers the component as the static instance, keeps it
 * across scene loads and starts AppLovin. AdSelection, reached through that instance, records the
 * choice in the static selectedAdNetwork and starts the matching SDKs, and ShowAdvertise switches
 * provider on every call.
 */
using UnityEngine;

public class AdvertiseManager : MonoBehaviour
{
		public static AdvertiseManager instance;
		public static string selectedAdNetwork; 
		public static string processStatus;
		public GameObject admobObj;
		private int counter1 = 0, adTurn = 0;
		
		// Use this for initialization
		void Start ()
		{
				instance = this;
				DontDestroyOnLoad (this.gameObject);
				processStatus = string.Empty;
	
				AppLovin.InitializeSdk ();
		}

		void ShowBanner ()
		{
		
		}

		public void AdSelection (string adNetwork)
		{
				// Set before the switch, so a name matching no case still marks the selection as
				// started while leaving selectedAdNetwork unchanged.
				processStatus = "adselection";

				switch (adNetwork) {
				case "AdMob":
						selectedAdNetwork = "AdMob";
						InitializeAdmob ();
						break;
					
				case "AppLovin":
						selectedAdNetwork = "AppLovin";
						InitializeApplovin ();
						break;
					
				case "Chartboost":
						selectedAdNetwork = "Chartboost";
						InitializeChartboost ();
						break;
					
				case "AdmobAndApplovin":
						selectedAdNetwork = "AdmobAndApplovin";
						InitializeAdmob ();
						InitializeApplovin ();
						break;
					
				case "Alternative":
						selectedAdNetwork = "Alternative";
						InitializeChartboost ();
						InitializeAdmob ();
						InitializeApplovin ();
						break;
					
				// "Default" records and starts the same networks as "Alternative".
				case "Default":
						selectedAdNetwork = "Alternative";
						InitializeChartboost ();
						InitializeAdmob ();
						InitializeApplovin ();
						break;
				}
		}

		void InitializeAdmob ()
		{
				admobObj.SetActive (true);
		}

		void InitializeApplovin ()
		{
				AppLovin.InitializeSdk ();
		}

		void InitializeChartboost ()
		{
	
				ChartboostSDK.CBExternal.init ();
		
				// Invoke finds the method by its name string, so renaming CacheInterstitial stops
				// the one-second-delayed caching.
				Invoke ("CacheInterstitial", 1.0f);
		}

		void CacheInterstitial ()
		{
				ChartboostSDK.CBExternal.cacheInterstitial (ChartboostSDK.CBLocation.Default);
		}

		void OnGUI ()
		{
		}

		public void ShowAdvertise ()
		{
				// adTurn cycles 0, 1, 0: the AppLovin branch sets it to -1 so the increment below
				// brings it back to 0, giving AdMob, AppLovin, AdMob and so on.
				if (adTurn == 0) {
						MyAdmob.instance.OnShowInterstitial ();
				} else if (adTurn == 1) {
						AppLovin.ShowInterstitial ();
						adTurn = -1;
				}
				adTurn++;
		
		}
	
		void ShowChartboostAd ()
		{
			
				ChartboostSDK.CBExternal.showInterstitial (ChartboostSDK.CBLocation.Default);
				Invoke ("CacheInterstitial", 1.0f);
		}
}
