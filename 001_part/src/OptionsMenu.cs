/*
 * Options panel that lives across scene loads as a single instance and slides between an
 * off-screen and an on-screen position. Start adds translation animations to the panel's show and
 * hide transitions. It then copies volume, music, dialogue mode, auto-advance and the current
 * screen mode from GameManager and Screen into the controls. Button handlers write changes
 * straight back to GameManager, while resolution clicks only stage a size and fullscreen flag that
 * Resume applies when the panel closes. Transition start callbacks pause and unpause the game when
 * shown in-game and save preferences on dismiss.
 */
using UnityEngine;

public class OptionsMenu : MonoBehaviour
{
    private static OptionsMenu m_Instance;

    /// <summary>
    /// Set in Start from this game object's panel component; Resume relies on it.
    /// </summary>
    [HideInInspector]
    public UIBistateInteractivePanel m_Panel;

    public UISlider m_VolumeSlider;

    public UIStateToggleBtn m_MusicToggle;
    public UIStateToggleBtn m_DialogueToggle;
    public UIStateToggleBtn m_DialogueAutoAdvToggle;
    public UIButton m_ResolutionToggle;
    public GameObject resList;
    public SpriteText m_VersionText;

    /// <summary>
    /// Available screen modes, read once in Start; ToggleResolution cycles through them.
    /// </summary>
    private Resolution[] res;
    /// <summary>
    /// Staged width and height: starts as the screen size at Start, is changed by ToggleResolution
    /// and is applied by Resume. Only width and height are used.
    /// </summary>
    private Resolution resumeResolution;
    private bool fullscreen;
    /// <summary>
    /// Click counter for ToggleResolution: even values mean fullscreen, odd values windowed, and
    /// half of it indexes res.
    /// </summary>
    private int resolutionStep;
    private bool resolutionClicked = false;

	void Awake()
	{
        // Only the first instance is kept; a later copy destroys its own game object.
        if (m_Instance == null)
        {
            m_Instance = this;
        }
        else
        {
            Destroy( gameObject );
            Debug.LogWarning( "Tried to create another OptionsMenu" );
        }

        FontManager.m_instance.setChildren(gameObject);
	}
	
	static public OptionsMenu GetInstance()
	{
		return( m_Instance );
	}

	void Start ()
    {
        // Keeps the panel, and the staged state in its fields, alive through scene loads.
        DontDestroyOnLoad( gameObject );

        // The panel is shown at the origin and parked 30 units below it; both positions keep z at
        // -46.
        Vector3 onScreen  = new Vector3( 0, 0, -46 );
        Vector3 offScreen = new Vector3( 0, -30, -46 );

        gameObject.transform.position = offScreen;

        m_Panel = gameObject.GetComponent<UIBistateInteractivePanel>();

        // Transition 0 gets an off-to-on-screen slide and transition 2 the reverse; both report
        // their start to TransitionStartDelegate, which tells them apart by name.
        EZTransition transition = m_Panel.Transitions.list[0];
        AnimParams animation = transition.AddElement(EZAnimation.ANIM_TYPE.Translation);
        animation.easing  = EZAnimation.EASING_TYPE.Linear;
        animation.mode    = EZAnimation.ANIM_MODE.FromTo;
        animation.vec     = offScreen;
        animation.vec2    = onScreen;
        transition.AddTransitionStartDelegate(TransitionStartDelegate);

        transition = m_Panel.Transitions.list[2];
        animation = transition.AddElement( EZAnimation.ANIM_TYPE.Translation);
        animation.easing  = EZAnimation.EASING_TYPE.Linear;
        animation.mode    = EZAnimation.ANIM_MODE.FromTo;
        animation.vec     = onScreen;
        animation.vec2    = offScreen;
        transition.AddTransitionStartDelegate(TransitionStartDelegate);

        GameManager.GetInstance().SetupButtonTransitions( gameObject );
        GameManager.GetInstance().SetupButtonSFX( gameObject );

        // The slider's reset value and current value both come from the stored volume.
        m_VolumeSlider.defaultValue = GameManager.GetInstance().GetVolume();
        m_VolumeSlider.Value = GameManager.GetInstance().GetVolume();

        // Only the off case is set here; otherwise the toggle keeps its default state. The color
        // is then matched to whichever state it shows.
        if (GameManager.GetInstance().IsMusicOn() == false)
        {
            m_MusicToggle.SetToggleState("Off");
        }
        SetToggleColor(m_MusicToggle);

        if (GameManager.GetInstance().IsDialogueAutoAdvOn() == false)
        {
            m_DialogueAutoAdvToggle.SetToggleState("Off");
        }
        SetToggleColor(m_DialogueAutoAdvToggle);


        // Auto-advance can only be changed in the voiced-with-subtitles mode; the other two modes
        // disable that toggle.
        switch (GameManager.GetInstance().GetDialogueToggle())
        {
            case eDialogueToggle.VoicedSubtitles:
                {
                    m_DialogueToggle.SetToggleState("VoicedSubtitles");
                    m_DialogueAutoAdvToggle.controlIsEnabled = true;
                    break;
                }
            case eDialogueToggle.SubtitlesOnly:
                {
                    m_DialogueToggle.SetToggleState("SubtitlesOnly");
                    m_DialogueAutoAdvToggle.controlIsEnabled = false;
                    break;
                }
            case eDialogueToggle.VoiceOnly:
                {
                    m_DialogueToggle.SetToggleState("VoiceOnly");
                    m_DialogueAutoAdvToggle.controlIsEnabled = false;
                    break;
                }
        }
        m_VersionText.Text = GameManager.GetInstance().m_VersionString;

        // The current size and fullscreen flag become the staged values, so Resume changes nothing
        // unless a resolution click alters them. The label shows the same values, with " Windowed"
        // when not fullscreen.
        res = Screen.resolutions;

        resumeResolution.width = Screen.width;
        resumeResolution.height = Screen.height;
        fullscreen = Screen.fullScreen;

        if (fullscreen)
            m_ResolutionToggle.Text = resumeResolution.width + "x" + resumeResolution.height;
        else
            m_ResolutionToggle.Text = resumeResolution.width + "x" + resumeResolution.height + " Windowed";
    }

    void TransitionStartDelegate(EZTransition transition)
    {
        // Pause and pointer changes apply only inside a game scene; saving on dismiss happens in
        // any scene.
        if (GameManager.GetInstance().IsCurrentSceneInGame())
        {
            if (transition.name == "Bring In Forward")
            {
                PlayerController.GetInstance().PauseGame(true);
                GameManager.GetInstance().ShowDefaultPointer( true );
            }
            else if (transition.name == "Dismiss Forward")
            {
                PlayerController.GetInstance().PauseGame( false );
                GameManager.GetInstance().ShowDefaultPointer( false );
            }
        }

        if( transition.name == "Dismiss Forward" )
        {
            GameManager.GetInstance().SavePreferences();
        }
    }

    public void Resume()
    {
        m_Panel.Hide();
        Debug.Log(resumeResolution.height + " " + resumeResolution.width + " " + fullscreen);

        // Nothing is applied when the staged mode already matches the screen.
        if (Screen.width != resumeResolution.width || Screen.height != resumeResolution.height || Screen.fullScreen != fullscreen)
        {
            // A 1920x1080 fullscreen choice is first applied windowed, and resolutionChange
            // switches to fullscreen at the same size two seconds later.
            if (resumeResolution.width == 1920 && resumeResolution.height == 1080 && fullscreen)
            {
                Screen.SetResolution(resumeResolution.width, resumeResolution.height, false);
                Invoke("resolutionChange", 2f);
            }
            else
            {
                Screen.SetResolution(resumeResolution.width, resumeResolution.height, fullscreen);
            }
        }
    }


    //EVENTS

    void SetVolume()
    {
        GameManager.GetInstance().SetVolume( m_VolumeSlider.Value, true );
    }

    void SetToggleColor(UIStateToggleBtn tb)
    {
        // Only "On" and "Off" get a color; other states leave the text color as it is.
        if (tb.StateName == "On")
        {
            tb.spriteText.Color = Color.green;
        }
        else if (tb.StateName == "Off")
        {
            tb.spriteText.Color = Color.red;
        }
    }

    void ToggleMusic()
    {
        // Reads the state the click has already switched to and passes it on to GameManager.
        if (m_MusicToggle.StateName == "On")
        {
            GameManager.GetInstance().SetMusicOn( true, true );
        }
        else if (m_MusicToggle.StateName == "Off")
        {
            GameManager.GetInstance().SetMusicOn( false, true );
        }
        SetToggleColor(m_MusicToggle);
    }

    void ToggleDialogue()
    {
        // Same mode-to-auto-advance rule as in Start, now also storing the chosen mode.
        switch (m_DialogueToggle.StateName)
        {
            case "VoicedSubtitles":
                {
                    GameManager.GetInstance().SetDialogueToggle( eDialogueToggle.VoicedSubtitles, true );
                    m_DialogueAutoAdvToggle.controlIsEnabled = true;
                    break;
                }
            case "SubtitlesOnly":
                {
                    GameManager.GetInstance().SetDialogueToggle( eDialogueToggle.SubtitlesOnly, true );
                    m_DialogueAutoAdvToggle.controlIsEnabled = false;
                    break;
                }
            case "VoiceOnly":
                {
                    GameManager.GetInstance().SetDialogueToggle( eDialogueToggle.VoiceOnly, true );
                    m_DialogueAutoAdvToggle.controlIsEnabled = false;
                    break;
                }
        }
    }

    void ToggleDialogueAutoAdv()
    {
        if (m_DialogueAutoAdvToggle.StateName == "On")
        {
            GameManager.GetInstance().SetDialogueAutoAdvOn( true, true );
        }
        else if (m_DialogueAutoAdvToggle.StateName == "Off")
        {
            GameManager.GetInstance().SetDialogueAutoAdvOn( false, true );
        }
        SetToggleColor(m_DialogueAutoAdvToggle);
    }

    /// <summary>
    /// Each resolution takes two steps: an even resolutionStep is fullscreen, an odd one windowed,
    /// and k = resolutionStep / 2 picks the entry. With 3 resolutions, resolutionStep runs 0 to 5
    /// and wraps to 0 after 5 (last one windowed).
    /// </summary>
    void ToggleResolution()
    {
        // Example with 3 entries: step 0 shows res[0] fullscreen and moves to 1, step 1 shows
        // res[0] windowed and moves to 2, and step 4 shows res[2] fullscreen.
        int k = resolutionStep / 2;
        if (resolutionStep % 2 == 1)
        {
            // When k is past the end, the click only resets resolutionStep and the label stays as
            // it was; with an empty list every click does this.
            if (k < res.Length)
            {
                m_ResolutionToggle.Text = res[k].width + "x" + res[k].height + " Windowed";
                // Only the staged values change here; the screen itself changes when Resume runs.
                fullscreen = false;
                resumeResolution.width = res[k].width;
                resumeResolution.height = res[k].height;
                // The last windowed slot, 2 * res.Length - 1, wraps back to the first fullscreen
                // entry.
                if (resolutionStep == ((res.Length * 2) - 1))
                    resolutionStep = 0;
                else
                    resolutionStep++;
            }
            else
                resolutionStep = 0;

        }
        else if (resolutionStep % 2 == 0)
        {
            if (k < res.Length)
            {
                m_ResolutionToggle.Text = res[k].width + "x" + res[k].height;
                fullscreen = true;
                resumeResolution.width = res[k].width;
                resumeResolution.height = res[k].height;
                if (resolutionStep == (res.Length * 2))
                    resolutionStep = 0;
                else
                    resolutionStep++;
            }
            else
                resolutionStep = 0;
        }
    }

    /// <summary>
    /// Second half of the delayed 1920x1080 switch started in Resume, using the staged size.
    /// </summary>
    void resolutionChange()
    {
        Screen.SetResolution(resumeResolution.width, resumeResolution.height, true);
    }

}
