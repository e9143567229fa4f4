using System.Linq;
using UnityEngine;
using Xunit;

// The tools on the foot, dragged as a finger would.
public class ToolTests : Play
{
	[Fact]
	public void ADraggedToolFollowsThePointerAndGoesBackToRest ()
	{
		Washing ();
		Run ("drag scruber crack1 1");
		Assert.InRange (GameObject.Find ("crack1").GetComponent<SpriteRenderer> ().color.a, 0.2f, 0.9f);
		Assert.True (At ("scruber") == new Vector3 (-1.71f, -3.5f));
		Assert.Null (GameObject.Find ("scruber-particles"));
		Assert.Contains ("Stop rub", Printed);
		Assert.Equal ("", DragObject.ObjectName);
	}

	[Fact]
	public void TheSoapFadesAFungusAway ()
	{
		Washing ();
		Run ("drag soap fungus1 1.5");
		Assert.Equal (0, GameObject.Find ("fungus1").GetComponent<SpriteRenderer> ().color.a);
	}

	[Fact]
	public void TheScrubberRemovesCracksAndCountsEach ()
	{
		Washing ();
		Run ("drag scruber crack1 2.5", "drag scruber crack2 2.5");
		Assert.Null (GameObject.Find ("crack1"));
		Assert.Null (GameObject.Find ("crack2"));
		Assert.Equal (2, OnTrigger.AllTaskCompleted);
		// The looping rub starts once a rub, not every frame.
		Assert.Equal (2, Printed.Split ('\n').Count (l => l.StartsWith ("Play rub")));
	}

	[Fact]
	public void ThePluckerWaitsForAShakeToPullThePin ()
	{
		GuiManager gui = Washing ();
		Run ("drag pluckerParant pin1");
		Assert.NotNull (GameObject.Find ("Phone"));
		Assert.NotNull (GameObject.Find ("pin1"));
		Assert.Equal (0, OnTrigger.AllTaskCompleted);
		Run ("shake");
		Assert.Null (GameObject.Find ("pin1"));
		Assert.Null (GameObject.Find ("Phone"));
		Assert.Equal (1, OnTrigger.AllTaskCompleted);
		Assert.True (gui.NextButton.activeSelf);
		Assert.True (At ("pluckerParant") == new Vector3 (3.21f, -3.63f));
	}

	[Fact]
	public void TheInjectionStepsThroughItsSpritesAndGoesBack ()
	{
		Washing ();
		Run ("drag InjectionParent injection1");
		Assert.Null (GameObject.Find ("injection1"));
		Assert.Equal (1, OnTrigger.AllTaskCompleted);
		SpriteRenderer syringe = GameObject.Find ("InjectionParent").GetComponent<SpriteRenderer> ();
		Run ("wait 0.52");
		Assert.Equal ("injection1", syringe.sprite.name);
		Run ("wait 0.3");
		Assert.Equal ("injection4", syringe.sprite.name);
		Assert.True (At ("InjectionParent") == new Vector3 (-0.09f, -3.37f));
		Assert.False (DragObject.stopmoving);
	}

	[Fact]
	public void ATubeOnItsSpotCountsAndSlidesIn ()
	{
		Washing ();
		Run ("drag blue-tube cream1", "wait 0.1");
		Assert.Equal (1, OnTrigger.AllTaskCompleted);
		Assert.InRange (At ("blue-tube").y, -5.9f, -3.6f);
		Run ("wait 1");
		Assert.True (At ("blue-tube") == new Vector3 (-1.2f, -3.520841f));
		Assert.False (DragObject.stopmoving);
		// Released again, a named tool goes to its own resting spot.
		Run ("click blue-tube");
		Assert.True (At ("blue-tube") == new Vector3 (-0.09f, -3.33f));
	}
}
