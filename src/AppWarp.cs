/*
 * Reads the top entry of the App42 score board for this game and uses its user name as the ad
 * network to start, keeping its score as a counter. Start sets the static instance, then
 * LoadLeaderBoard asks for one ranker; UnityCallBack.OnSuccess passes that entry to
 * SaveLeaderBoard, which calls AdvertiseManager.instance.AdSelection and stores the count.
 * SaveUserScore writes the count plus one under the network name, and UnityCallBack2 reloads the
 * board once that write succeeds.
 */
using UnityEngine;
using System;
using com.shephertz.app42.paas.sdk.csharp;
using com.shephertz.app42.paas.sdk.csharp.game;

public class AppWarp : MonoBehaviour
{

		private string gameName = "AdManager";
		public static AppWarp instance;
		private GameService gameService = App42API.BuildGameService ();
		private ScoreBoardService scoreBoardService = App42API.BuildScoreBoardService ();
		private ScoreService scoreService = App42API.BuildScoreService ();
		private int adNumber;


		// Use this for initialization
		void Start ()
		{
				instance = this;
				App42API.Initialize ("YOUR_APP42_API_KEY", "YOUR_APP42_SECRET_KEY");

				LoadLeaderBoard ();
		}

		public void SaveUserScore (string selectedAdNetwork)
		{
				ScoreBoardService boardService = App42API.BuildScoreBoardService ();
				App42Log.SetDebug (true);
				boardService.SaveUserScore (gameName, selectedAdNetwork, adNumber + 1, new UnityCallBack2 ());
		}

		public void LoadLeaderBoard ()
		{
				ScoreBoardService boardService = App42API.BuildScoreBoardService ();
				App42Log.SetDebug (true);
				boardService.GetTopNRankers (gameName, 1, new UnityCallBack ());
		}

		public void SaveLeaderBoard (string adNetName, int number)
		{ 
				// Needs AdvertiseManager's Start to have run before the response arrives, since
				// its instance is only assigned there.
				AdvertiseManager.instance.AdSelection (adNetName);
				adNumber = number;


		}
}

public class UnityCallBack2 : AppWarp, App42CallBack
{

		#region App42CallBack implementation

		public void OnSuccess (object response)
		{
				// Reloads only once the save is stored, so the count read back is the new one.
				AppWarp.instance.LoadLeaderBoard ();
		}

		public void OnException (Exception e)
		{
				App42Log.Console ("Exception : " + e);
		}

		#endregion
}

public class UnityCallBack : MonoBehaviour, App42CallBack
{
		GameService gameService = App42API.BuildGameService ();
		ScoreBoardService scoreBoardService = App42API.BuildScoreBoardService ();
		ScoreService scoreService = App42API.BuildScoreService ();
		int adnumber;
		string adNetwork;

		#region App42CallBack implementation


		public void OnSuccess (object response)
		{
				Game game = (Game)response;
				App42Log.Console ("gameName is " + game.GetName ());
			
				// Index 0 is the top-ranked entry, the single one requested by GetTopNRankers with
				// a count of 1; its user name holds the network name.
				adNetwork = game.GetScoreList () [0].GetUserName ();
				// The score is cast to int, e.g. a stored 41 gives 41, which SaveUserScore would
				// then save as 42.
				adnumber = (int)game.GetScoreList () [0].GetValue ();


				AppWarp.instance.SaveLeaderBoard (adNetwork, adnumber);


		}

		public void OnException (Exception e)
		{
				App42Log.Console ("Exception : " + e);
		}

		#endregion
}
