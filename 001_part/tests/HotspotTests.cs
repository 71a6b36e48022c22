/*
 * Checks how the street scene answers verb-and-click commands on the Sign and on Larry: whether
 * Larry walks over before acting, which override line is shown, how points are awarded, and what
 * Run's log prints when no line exists. Each test runs on a new instance. Its constructors clear
 * stored preferences, start the game and load Room100Street before the test body runs.
 */
using UnityEngine;
using Xunit;

public class HotspotTests : GameTest
{
	public HotspotTests()
	{
		Run("load Room100Street");
	}

	static Vector3 LarryAt { get { return GameObject.Find("Larry").transform.position; } }

	[Fact]
	public void LookWalksThereFirstThenRunsTheOverrideAndAwardsPointsOnce()
	{
		// Right after the Look click no line is shown yet; one second later Larry stands at (4,
		// -2, 0) and the sign's line is up.
		Run("verb Look", "click Sign");
		Assert.Equal(string.Empty, Shown());
		Run("wait 1");
		Assert.Equal(new Vector3(4, -2, 0), LarryAt);
		Assert.Equal("The sign says: NO LOITERING.", Shown());
		// The second look comes after the first line has had time to clear; a total of 5 after two
		// looks shows the points came only once.
		Run("wait 4", "click Sign", "wait 5");
		Assert.Equal(5, InGamePointsManager.instance.m_TotalPoints);
	}

	[Fact]
	public void DoActsAtOnceWithTheFirstValidOverride()
	{
		Run("verb Do", "click Sign");
		Assert.Equal("You give the sign a friendly pat.", Shown());
		// Larry is still at (0, -2, 0), not at the (4, -2, 0) a Look walks him to.
		Assert.Equal(new Vector3(0, -2, 0), LarryAt);

		// With TotalMoney at 0 the same click picks a different override and shows the no-money
		// line.
		Variables.UpdateInt(eGameVariable.TotalMoney, 0);
		Run("click Sign");
		Assert.Equal("With no money, even the sign ignores you.", Shown());
	}

	[Fact]
	public void VoiceOnlyDialogueShowsNoSubtitles()
	{
		GameManager.GetInstance().SetDialogueToggle(eDialogueToggle.VoiceOnly, false);
		Run("verb Do", "click Sign");
		Assert.True(TextDisplay.GetInstance().IsShowing());
		Assert.Equal(string.Empty, Shown());
	}

	[Fact]
	public void ANewClickEndsTheRunningInteraction()
	{
		// The Do click one second into the Look takes over, and after six more seconds no points
		// have been given.
		Run("verb Look", "click Sign", "wait 1", "verb Do", "click Sign", "wait 6");
		Assert.Equal(0, InGamePointsManager.instance.m_TotalPoints);
	}

	[Fact]
	public void WithoutAnOverrideLarryRunsHisScriptAndOthersLogTheMissingLine()
	{
		// Run returns everything printed, so the missing-line message is looked for in its result.
		Assert.Contains("Sign missing Say line.", Run("verb Say", "click Sign"));
		Run("verb Look", "click Larry");
		Assert.Equal("Looking good, Larry.", Shown());
		Assert.Contains("LarryScript missing Do line.", Run("verb Do", "click Larry"));
		Run("verb Walk", "click Larry", "wait 1");
		Assert.Equal(new Vector3(0, -2, 0), LarryAt);
	}

	[Fact]
	public void AnItemOverrideHoldsOnlyForItsItem()
	{
		Run("verb InventoryItem", "click Wallet", "click Sign");
		Assert.Equal("The sign is not for sale.", Shown());
		// Holding Civet rather than Wallet, the Sign's item override no longer holds, so the
		// missing line is logged.
		Assert.Contains("Sign missing Inventory Item line.", Run("verb Walk", "verb InventoryItem", "click Civet", "click Sign"));
	}

	[Fact]
	public void WalkingOutTheLeftExitLoadsTheAlleyFromItsLeft()
	{
		Vector3 exit = GameObject.Find("ExitLeft").transform.position;
		// Worked: tan(pi/6) is about 0.5774, so the expected x is -10 * 0.5774 * 1024 / 768, about
		// -7.698, compared to three decimal places.
		Assert.Equal(-10 * System.Math.Tan(System.Math.PI / 6) * 1024 / 768, exit.x, 3);
		Assert.Equal(new Vector3(exit.x, 0, 0), exit);

		// The three numbers give the point clicked; after 0.2 seconds Larry is at (1, -2, 0).
		Run("click Sign 1 -2 0", "wait 0.2");
		Assert.Equal(new Vector3(1, -2, 0), LarryAt);
		Assert.Contains("scene: Room170MuggersAlley", Run("click ExitLeft", "wait 1.5"));
		// Once the alley has loaded, MuggersAlleyLeft reads as the text False.
		Assert.Equal("False", Variables.GetString(eGameVariable.MuggersAlleyLeft));
	}
}
