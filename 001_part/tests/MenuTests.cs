/*
 * Drives the start screen's buttons and the options panel, then checks what they change: scenes
 * loaded, panels revealed, quitting, the pulsing hint buttons, the social toggles and sharing,
 * volume, music, dialogue and resolution settings, and preferences kept across a restart. The
 * constructor loads no scene, so each test begins where the game starts. Login and share answers
 * arrive only after a short wait, so those tests run a wait of 0.1 before checking.
 */
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void NewStartsTheGameAndDropsItsHint()
	{
		// New loads AgeVerification and turns off the New Game highlight.
		Assert.Contains("scene: AgeVerification", Run("click New"));
		Assert.False(GameManager.GetInstance().HighlightNewGame());
	}

	[Fact]
	public void LoadAndLanguagesRevealTheirPanels()
	{
		// SaveLoadMenu.ShowForLoad labels each slot from its SaveSlot preference; with preferences
		// cleared, Slot1 falls back to the localized empty-slot text.
		string shown = Run("click Load", "click Languages");
		Assert.Contains("SaveLoadMenu: shown", shown);
		Assert.Contains("SaveLoadTitle: \"Load Game\"", shown);
		Assert.Contains("Slot1: \"Empty slot\"", shown);
		Assert.Contains("LanguageMenu: shown", shown);
	}

	[Fact]
	public void QuitEndsTheProgram()
	{
		// The printed log ends with quit, and Engine.Quit is set.
		Assert.EndsWith("quit\n", Run("click Quit"));
		Assert.True(Engine.Quit);
	}

	[Fact]
	public void TutorialPulsesUntilVisitedThenNew()
	{
		// After 0.3 seconds only Tutorial is scaled up. Once Tutorial has been clicked and the
		// menu reloaded, New pulses instead.
		Run("wait 0.3");
		Assert.True(Find<UIButton>("Tutorial").transform.localScale.x > 1);
		Assert.Equal(1, Find<UIButton>("New").transform.localScale.x);

		Run("click Tutorial", "load MainMenu", "wait 0.3");
		Assert.Equal(1, Find<UIButton>("Tutorial").transform.localScale.x);
		Assert.True(Find<UIButton>("New").transform.localScale.x > 1);
	}

	[Fact]
	public void DevSceneButtonHidesItself()
	{
		Assert.Null(GameObject.Find("DevScenes"));
	}

	[Fact]
	public void SocialToggleChangesNothingOffline()
	{
		// With no login, clicking both toggles leaves each at On and Facebook unbound.
		Run("click Facebook", "click Twitter");
		Assert.Equal("On", Find<UIStateToggleBtn>("Facebook").StateName);
		Assert.Equal("On", Find<UIStateToggleBtn>("Twitter").StateName);
		Assert.False(SocialManager.instance.Facebook_isBinded());
	}

	[Fact]
	public void LoginResultConnectsTheToggleAndLogoutStopsAutomaticSharing()
	{
		// shareAutomatic is switched on first so that LogOut can be seen turning it off.
		AchievementsManager.GetInstance().shareAutomatic = true;
		SocialManager.instance.LogIn(SocialManager.Platform.Twitter);
		// The login answer comes on a later frame, so a short wait comes before the Twitter toggle
		// reads Connect; Facebook's stays On.
		Run("wait 0.1");
		Assert.Equal("Connect", Find<UIStateToggleBtn>("Twitter").StateName);
		Assert.Equal("On", Find<UIStateToggleBtn>("Facebook").StateName);

		SocialManager.instance.LogOut(SocialManager.Platform.Twitter);
		Assert.False(SocialManager.instance.Twitter_isBinded());
		Assert.False(AchievementsManager.GetInstance().shareAutomatic);
		// GetInt's default of 1 makes this fail if LogOut never wrote shareAutomatic.
		Assert.Equal(0, PlayerPrefs.GetInt("shareAutomatic", 1));
	}

	[Fact]
	public void ShareGoesToEveryBoundPlatformUntilAllAnswerAndKeyAPostsNothing()
	{
		// With no platform bound, Share returns false.
		Assert.False(SocialManager.instance.Share("hello"));

		SocialManager.instance.LogIn(SocialManager.Platform.Facebook);
		SocialManager.instance.LogIn(SocialManager.Platform.Twitter);
		Run("wait 0.1");
		// Key A prints no share result.
		Assert.DoesNotContain("Share to", Run("key A"));
		Assert.True(SocialManager.instance.Share("hello"));
		Assert.True(SocialManager.instance.isSharing);
		// isSharing stays true until both bound platforms answer during the wait, each reporting
		// success.
		string shared = Run("wait 0.1");
		Assert.Contains("Share to Facebook success!", shared);
		Assert.Contains("Share to Twitter success!", shared);
		Assert.False(SocialManager.instance.isSharing);
	}

	[Fact]
	public void OptionsControlsChangeTheSettings()
	{
		Assert.Contains("OptionsMenu: shown", Run("click Options"));
		// Volume reads 0.5 after the slide, and the Music click turns music off and colours its
		// label red.
		Run("slide Volume 0.5", "click Music");
		Assert.Equal(0.5f, GameManager.GetInstance().GetVolume());
		Assert.False(GameManager.GetInstance().IsMusicOn());
		Assert.Equal(Color.red, Find<UIStateToggleBtn>("Music").spriteText.Color);
		Assert.Equal("1.0", Find<SpriteText>("Version").Text);

		Run("click Dialogue");
		Assert.Equal(eDialogueToggle.SubtitlesOnly, GameManager.GetInstance().GetDialogueToggle());
		Run("click AutoAdvance");
		Assert.True(GameManager.GetInstance().IsDialogueAutoAdvOn());

		// Two more Dialogue clicks pass VoiceOnly and wrap round to VoicedSubtitles, three clicks
		// in all; the second AutoAdvance click turns it off again.
		Run("click Dialogue", "click Dialogue", "click AutoAdvance");
		Assert.Equal(eDialogueToggle.VoicedSubtitles, GameManager.GetInstance().GetDialogueToggle());
		Assert.False(GameManager.GetInstance().IsDialogueAutoAdvOn());
	}

	[Fact]
	public void ResolutionCyclesFullscreenThenWindowedAndAppliesOnResume()
	{
		// Two clicks reach 800x600 Windowed, but Screen.width stays 1024 until Resume applies it.
		Run("click Options", "click Resolution", "click Resolution");
		Assert.Equal("800x600 Windowed", Find<UIButton>("Resolution").Text);
		Assert.Equal(1024, Screen.width);
		Run("click Resume");
		Assert.Equal(800, Screen.width);
		Assert.False(Screen.fullScreen);

		// Three more clicks reach 1920x1080; after Resume the width changes at once, but
		// fullscreen follows only within the next two seconds.
		Run("click Resolution", "click Resolution", "click Resolution");
		Assert.Equal("1920x1080", Find<UIButton>("Resolution").Text);
		Run("click Resume");
		Assert.Equal(1920, Screen.width);
		Assert.False(Screen.fullScreen);
		Run("wait 2");
		Assert.True(Screen.fullScreen);

		// Two more clicks come round to plain 800x600, the entry without Windowed.
		Run("click Resolution", "click Resolution");
		Assert.Equal("800x600", Find<UIButton>("Resolution").Text);
	}

	[Fact]
	public void OptionsInAGameScenePauseAndDismissSavesPreferences()
	{
		// In a game scene the options button brings the panel to (0, 0, -46), pauses the player
		// and shows the default pointer. Resume moves the panel down to y -30 and undoes both.
		Run("load Room100Street", "click OptionsButton");
		Assert.Equal(new Vector3(0, 0, -46), Find<OptionsMenu>("OptionsMenu").transform.position);
		Assert.True(PlayerController.GetInstance().IsPaused());
		Assert.True(GameManager.GetInstance().IsDefaultPointerShown());

		Run("slide Volume 0.25", "click Resume");
		Assert.Equal(new Vector3(0, -30, -46), Find<OptionsMenu>("OptionsMenu").transform.position);
		Assert.False(PlayerController.GetInstance().IsPaused());
		Assert.False(GameManager.GetInstance().IsDefaultPointerShown());

		// The game is started again without clearing preferences, and the 0.25 volume comes back
		// in GameManager and on the slider.
		Host.Start();
		Assert.Equal(0.25f, GameManager.GetInstance().GetVolume());
		Assert.Equal(0.25f, Find<UISlider>("Volume").Value);
	}
}
