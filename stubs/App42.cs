// Stands in for the App42 cloud SDK's leaderboard, whose server cannot be reached here: one board
// in memory for the whole run, answered at once on the caller's thread. Any key is taken.
using System;
using System.Collections.Generic;
using System.Linq;
using com.shephertz.app42.paas.sdk.csharp.game;

namespace com.shephertz.app42.paas.sdk.csharp
{
	public interface App42CallBack
	{
		void OnSuccess (object response);

		void OnException (Exception e);
	}

	public static class App42API
	{
		public static void Initialize (string apiKey, string secretKey)
		{
		}

		public static GameService BuildGameService () { return new GameService (); }
		public static ScoreBoardService BuildScoreBoardService () { return new ScoreBoardService (); }
		public static ScoreService BuildScoreService () { return new ScoreService (); }
	}

	public static class App42Log
	{
		// The stand-in prints every message, so there is nothing to switch.
		public static void SetDebug (bool on)
		{
		}

		public static void Console (string message)
		{
			System.Console.WriteLine (message);
		}
	}
}

namespace com.shephertz.app42.paas.sdk.csharp.game
{
	public class GameService
	{
	}

	public class ScoreService
	{
	}

	public class Game
	{
		public class Score
		{
			internal string userName;
			internal double value;

			public string GetUserName () { return userName; }
			public double GetValue () { return value; }
		}

		string name;
		IList<Score> scores;

		internal Game (string name, IList<Score> scores)
		{
			this.name = name;
			this.scores = scores;
		}

		public string GetName () { return name; }
		public IList<Score> GetScoreList () { return scores; }
	}

	public class ScoreBoardService
	{
		// Every score saved, by game name.
		internal static Dictionary<string, List<Game.Score>> boards = new Dictionary<string, List<Game.Score>> ();

		public void SaveUserScore (string gameName, string userName, double score, App42CallBack callBack)
		{
			Game.Score saved = new Game.Score { userName = userName, value = score };
			if (!boards.ContainsKey (gameName))
				boards [gameName] = new List<Game.Score> ();
			boards [gameName].Add (saved);
			callBack.OnSuccess (new Game (gameName, new List<Game.Score> { saved }));
		}

		// The max best users by their best score, highest first.
		public void GetTopNRankers (string gameName, int max, App42CallBack callBack)
		{
			if (!boards.ContainsKey (gameName)) {
				callBack.OnException (new Exception ("App42 404: no scores for game " + gameName));
				return;
			}
			List<Game.Score> top = boards [gameName].GroupBy (s => s.userName)
				.Select (user => user.OrderByDescending (s => s.value).First ())
				.OrderByDescending (s => s.value).Take (max).ToList ();
			callBack.OnSuccess (new Game (gameName, top));
		}
	}
}
