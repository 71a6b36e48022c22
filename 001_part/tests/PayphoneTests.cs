/*
 * Checks the street payphone: the keypad works only under the Do verb, the hook clears the number
 * and restarts the dial tone, and dialed numbers are shown with dashes. One number starts a word
 * game, and its nine typed answers are read back later when the phone rings. Any other number
 * plays a recording with input blocked, then shows its own line. Each test loads Room100Street
 * first.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PayphoneTests : GameTest
{
	public PayphoneTests()
	{
		Run("load Room100Street");
	}

	/// <summary>
	/// Turns each digit into a click on Button plus that digit, all sent in one Run, so "5550100"
	/// makes seven clicks.
	/// </summary>
	static string Dial(string digits)
	{
		return Run(digits.Select(d => "click Button" + d).ToArray());
	}

	static string Number { get { return Find<SpriteText>("Number").Text; } }

	[Fact]
	public void TheKeypadWorksOnlyInDoAndHookRestartsTheDialTone()
	{
		// With the starting verb a keypress leaves the number empty; after a look at the payphone
		// and four seconds, the verb has become Do and digits register.
		Dial("5");
		Assert.Equal(string.Empty, Number);

		Run("verb Look", "click Payphone", "wait 4");
		Assert.Equal(eVerbState.Do, PlayerController.GetInstance().GetVerbState());
		Dial("5");
		Assert.Equal("5", Number);
		Assert.False(Find<AudioSource>("DialToneLoop").isPlaying);
		// Hook clears the number and starts the dial tone again.
		Run("click Hook");
		Assert.Equal(string.Empty, Number);
		Assert.True(Find<AudioSource>("DialToneLoop").isPlaying);
	}

	[Fact]
	public void TheWordGameNumberConnectsOnlyInFullAndIsShownWithDashes()
	{
		Run("verb Do");
		// Worked: seven digits show as 555-0100 with no line yet; three more make ten, shown as
		// 555-010-0999, and only that full number connects.
		Dial("5550100");
		Assert.Equal("555-0100", Number);
		Assert.Equal(string.Empty, Shown());
		Dial("999");
		Assert.Equal("555-010-0999", Number);
		Assert.Equal("Hello, stranger. Let's play a little game.", Shown());
	}

	[Fact]
	public void AnyOtherNumberPlaysTheRecordingWithInputBlockedThenItsDialogue()
	{
		Run("verb Do", "click Hook");
		// Eleven digits show as 1-555-123-4567 while the recording plays; input is blocked, so the
		// Hook click leaves the number as it was.
		Dial("15551234567");
		Assert.Equal("1-555-123-4567", Number);
		Assert.True(Find<AudioSource>("NotInServiceRecording").isPlaying);
		Assert.True(UIManager.instance.blockInput);
		Run("click Hook");
		Assert.Equal("1-555-123-4567", Number);

		// After three seconds input is free again and the number's own line is shown.
		Run("wait 3");
		Assert.False(UIManager.instance.blockInput);
		Assert.Equal("Not in service. Figures.", Shown());
	}

	[Fact]
	public void TheWordGameAsksEachQuestionAndTheRingingPhoneRepliesWithTheAnswers()
	{
		// One answer per eMadLibs member in declared order, so Alice becomes LoverName and tango
		// LoverTogether.
		string[] answers = { "Alice", "Paris", "socks", "a dress", "Casablanca", "elbow", "a kazoo", "knees", "tango" };
		Run("verb Do");
		Dial("5550100999");
		Run("wait 5");
		foreach (string answer in answers)
		{
			Assert.True(GameObject.Find("MadLibsInputBox").activeSelf);
			Run("type " + answer, "click MadLibsOK");
		}
		Assert.Equal("Alice", MadLibs.GetInstance().GetString(eMadLibs.LoverName));
		Assert.Equal("tango", MadLibs.GetInstance().GetString(eMadLibs.LoverTogether));
		Assert.Equal("Thanks, sweetie. I'll call you back.", Shown());
		Assert.Null(GameObject.Find("MadLibsInputBox"));
		// After the last answer the input box is gone and PayphoneRinging is set.
		Assert.True(Variables.GetBool(eGameVariable.PayphoneRinging));

		// Reloading the street clears PayphoneRinging and starts the ring dialogue; 3.5 seconds
		// later the LoverName, LoverLocation and LarryClothing answers fill the next line.
		Run("wait 4", "load Room100Street");
		Assert.False(Variables.GetBool(eGameVariable.PayphoneRinging));
		Assert.Equal("Ring, ring! It's her again.", Shown());
		Run("wait 3.5");
		Assert.Equal("Alice wants you at Paris, wearing only your socks.", Shown());
		Run("wait 4.5", "wait 4.5", "wait 4");
		Assert.Equal("And then you'll tango. Click.", Shown());
	}
}
