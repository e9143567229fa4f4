using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in, the game's statics and the App42 board are shared: one test at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Each test starts the example on the menu, with all state reset, and reads what it prints.
public abstract class Play
{
	readonly StringWriter output = new StringWriter ();

	static Play ()
	{
		Program.Register ();
	}

	protected Play ()
	{
		Player.Reset ();
		OnTrigger.AllTaskCompleted = 0;
		AdvertiseManager.selectedAdNetwork = null;
		System.Console.SetOut (output);
		Application.LoadLevel ("menu");
		Player.Frame ();
		Player.Frame ();
	}

	protected string Printed { get { return output.ToString (); } }

	protected static void Run (params string[] lines)
	{
		foreach (string line in lines)
			Program.Command (line);
	}

	protected static T The<T> ()
	{
		return Player.Find<T> ().First ();
	}

	protected static Vector3 At (string name)
	{
		return GameObject.Find (name).transform.position;
	}

	// From the menu to the washing screens.
	protected static GuiManager Washing ()
	{
		Run ("click play", "send GuiManager Next");
		return The<GuiManager> ();
	}

	// From the menu to the result screen with its balloon round.
	protected static GuiManager Result ()
	{
		GuiManager gui = Washing ();
		OnTrigger.AllTaskCompleted = 15;
		Run ("wait 0.1", "send GuiManager Next");
		return gui;
	}
}
