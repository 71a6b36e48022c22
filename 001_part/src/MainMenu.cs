/*
 * Drives the main menu scene: the first instance registers itself, sets up button transitions and
 * the scene fade-in, and sets the Facebook and Twitter toggles from connectivity and binding
 * state. Button handlers either load another scene through GameManager or reveal a panel
 * (save/load, options, languages). While GameManager asks for a highlight, Update pulses the
 * tutorial or new-game button. Social toggles change state locally on click and start a login or
 * logout. They settle when SocialManager reports back through onLogCallBack, which Start
 * subscribes and OnDestroy unsubscribes.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour
{
    public  UIButton           m_NewButton;
    public  UIButton           m_TutorialButton;
    public  GameObject         m_QuitButton;

    /////// Social Buttons
    public  UIStateToggleBtn   m_facebook;
    public  UIStateToggleBtn   m_twitter;

    /// <summary>
    /// Pulse rate fed to Mathf.PingPong; with 0.15 the scale offset takes about 0.33 s to climb to
    /// m_Scale and as long to fall back.
    /// </summary>
    private float              m_Speed = 0.15f;
    /// <summary>
    /// Peak extra scale, so a highlighted button swings between 1.0 and 1.05 in x and y.
    /// </summary>
    private float              m_Scale = 0.05f;

    public static MainMenu     m_Instance = null;

    void Awake()
    {
        // The first instance wins; a later MainMenu destroys its own game object and leaves
        // m_Instance pointing at the first one.
        if (m_Instance == null)
        {
            m_Instance = this;
        }
        else
        {
            Destroy(gameObject);
            Debug.LogWarning("Tried to create another MainMenu");
        }
    }

    public static MainMenu GetInstance()
    {
        return( m_Instance );
    }

    // Use this for initialization
    void Start()
    {
        // Subscribed here and removed in OnDestroy, so SocialManager does not keep calling into a
        // destroyed menu.
        SocialManager.instance.OnLogCallBack += onLogCallBack;
        UnityEngine.Screen.sleepTimeout = SleepTimeout.SystemSetting;

        GameManager.GetInstance().HidePointer(false);

        GameManager.GetInstance().SetupButtonTransitions( gameObject );
        GameManager.GetInstance().SetSceneState( eSceneState.TransitionIn );
        

        checkInternetConnection();


    }

    void OnDestroy()
    {
        SocialManager.instance.OnLogCallBack -= onLogCallBack;
    }

    void Update()
    {

        // The tutorial highlight takes precedence; the new-game button only pulses when the
        // tutorial is not highlighted.
        if(GameManager.GetInstance().HighlightTutorial())
        {
			// Pulsing only in the NORMAL state leaves the button's other control states alone.
			if(m_TutorialButton.controlState == UIButton.CONTROL_STATE.NORMAL)
			{
                float scaleValue = Mathf.PingPong(Time.time * m_Speed, m_Scale);
                m_TutorialButton.transform.localScale = new Vector3(1 + scaleValue, 1 + scaleValue, 1);
			}
        }
        else if(GameManager.GetInstance().HighlightNewGame())
        {
			if(m_NewButton.controlState == UIButton.CONTROL_STATE.NORMAL)
			{
				float scaleValue = Mathf.PingPong(Time.time * m_Speed, m_Scale);
				m_NewButton.transform.localScale = new Vector3(1 + scaleValue, 1 + scaleValue, 1);
			}
        }

    }

    //////////////////
    //  Events
    //////////////////

    void New()
	{
        // Clears the new-game highlight flag in GameManager before loading the age check scene.
        GameManager.GetInstance().DisableHighlightNewGame();
		GameManager.GetInstance().LoadScene( "AgeVerification" );
	}

	void Load()
	{
		// Reveals the save/load panel first, then switches it into load mode.
		SaveLoadMenu.GetInstance().gameObject.GetComponent<UIBistateInteractivePanel>().Reveal();
        SaveLoadMenu.GetInstance().ShowForLoad();
	}

	void Options()
	{
		OptionsMenu.GetInstance().gameObject.GetComponent<UIBistateInteractivePanel>().Reveal();
	}

    void Tutorial()
    {
        GameManager.GetInstance().LoadScene("Tutorial");
    }

    void Credits()
    {
        GameManager.GetInstance().LoadScene( "Credits" );
    }

	void Quit()
	{
		Application.Quit();
	}

    void Languages()
    {
        LanguageMenu.GetInstance().gameObject.GetComponent<UIBistateInteractivePanel>().Reveal();
    }
    ////////////////////////
    ///
    /// Social Check Internet And Initialization Facebook and Twitter
    ///
    ////////////////////////
    void Facebook()
    {
        // Steps the toggle one state back from where the click left it; offline this is the only
        // change, otherwise the lines below overwrite it.
        this.m_facebook.SetToggleState(this.m_facebook.GetStateIndex(this.m_facebook.StateName) - 1);
        if (SocialManager.instance.IsInternetConnected())
        {
            // Unbound means log in and show "Off" while waiting; bound means log out and show
            // "On". The state after a login arrives later through onLogCallBack.
            if (!SocialManager.instance.Facebook_isBinded())
            {
                SocialManager.instance.LogIn(SocialManager.Platform.Facebook);
                this.m_facebook.SetToggleState("Off");
            }
            else
            {
                SocialManager.instance.LogOut(SocialManager.Platform.Facebook);
                this.m_facebook.SetToggleState("On");
            }
        }
    }
    void Twitter()
    {
        // Same flow as Facebook, for the Twitter toggle and platform.
        this.m_twitter.SetToggleState(this.m_twitter.GetStateIndex(this.m_twitter.StateName) - 1);
        if (SocialManager.instance.IsInternetConnected())
        {
            if (!SocialManager.instance.Twitter_isBinded())
            {
                SocialManager.instance.LogIn(SocialManager.Platform.Twitter);
                this.m_twitter.SetToggleState("Off");
            }
            else
            {
                SocialManager.instance.LogOut(SocialManager.Platform.Twitter);
                this.m_twitter.SetToggleState("On");
            }
        }
    }

    /// <summary>
    /// p picks the platform (0 Facebook, 1 Twitter); success true shows "Connect", false resets to
    /// "On". Other values of p are ignored.
    /// </summary>
    public void onLogCallBack(int p , bool success)
    {
        switch (p)
        {
            case 0:
                if (success)
                {
                    this.m_facebook.SetToggleState("Connect");
                    Debug.Log("WWW " + p.ToString());
                }
                else
                {
                    this.m_facebook.SetToggleState("On");
                    Debug.Log("false WWW " + p.ToString());
                }
                break;
            case 1:
                if (success)
                {
                    this.m_twitter.SetToggleState("Connect");
                    Debug.Log("WWW " + p.ToString());
                }
                else
                {
                    this.m_twitter.SetToggleState("On");
                    Debug.Log("false WWW " + p.ToString());
                }
                break;
        }
    }
    void checkInternetConnection()
    {
        // Both toggles start at "On"; only when online does a bound account lift its toggle to
        // "Connect".
        if (!SocialManager.instance.IsInternetConnected())
        {
            this.m_facebook.SetToggleState("On");
            this.m_twitter.SetToggleState("On");
        }
        else
        {
            this.m_facebook.SetToggleState("On");
            this.m_twitter.SetToggleState("On");
            if (SocialManager.instance.Facebook_isBinded())
            {
                this.m_facebook.SetToggleState("Connect");
            }
            if (SocialManager.instance.Twitter_isBinded())
            {
                this.m_twitter.SetToggleState("Connect");
            }
        }
    }
    /// <summary>
    /// Polling helper: once Facebook is bound it shows "Connect" and cancels any pending or
    /// repeating Invoke of itself; until then it does nothing.
    /// </summary>
    void checkIfConnectedFacebook()
    {
        if (SocialManager.instance.Facebook_isBinded())
        {
            this.m_facebook.SetToggleState("Connect");
            this.CancelInvoke("checkIfConnectedFacebook");
        }
    }
    /// <summary>
    /// Twitter counterpart of checkIfConnectedFacebook.
    /// </summary>
    void checkIfConnectedTwitter()
    {
        if (SocialManager.instance.Twitter_isBinded())
        {
            this.m_twitter.SetToggleState("Connect");
            this.CancelInvoke("checkIfConnectedTwitter");
        }
    }
    void GameSceneList()
    {
        GameManager.GetInstance().LoadScene("GameSceneList");
    }
}
