/*
 * Runs a payphone close-up: a keypad builds a dashed phone number, some numbers start a connected
 * dialogue, and the hook button restarts the dial tone. Update does three things each frame. It
 * runs a one-time scene setup that either resets the phone or, if a call was ringing, plays the
 * Mad Libs reply. It enables keypad colliders only while the player's verb is Do. It also finishes
 * the not-in-service sequence once its sound ends. The Mad Libs flow steps a question counter
 * stored in GameVariables, collects each answer through a text box, and later fills the answers
 * into localized reply lines.
 */
using UnityEngine;

public class PayphoneMenu : MonoBehaviour
{
    public AudioSource m_SFXDialToneStart;
    public AudioSource m_SFXDialToneLoop;

    public SpriteText m_DialedNumber;

    public GameObject m_ConnectedDialogue;

    public GameObject m_NotInServiceDialogue;
    public AudioSource m_NotInServiceSFX;
    /// <summary>
    /// Set while the not-in-service sound plays; Update clears it and unblocks input when the sound
    /// stops.
    /// </summary>
    private bool m_DoingNotInService = false;

    public GameObject m_MadLibsDialogue;
    public GameObject m_MadLibsInputBox;
    public UITextField m_MadLibsInputText;
    public GameObject m_MadLibsResponseDialogue;


    /// <summary>
    /// Tracks whether keypad colliders are on, so Update only touches them when the verb state
    /// changes.
    /// </summary>
    private bool m_Enabled = true;

    /// <summary>
    /// True until Update has done its one-time scene setup.
    /// </summary>
    private bool m_SetupScene = true;

    void Update()
    {
        // Waits until GameVariables exists; the ringing branch also waits for the scene to finish
        // transitioning in.
        if( GameVariables.GetInstance() != null && m_SetupScene == true )
        {
            // left the scene before ever starting the phone
            if( GameVariables.GetInstance().GetBool( eGameVariable.PayphoneRinging ) == false )
            {
                m_SetupScene = false;
                Reset();
            }
            else if( GameManager.GetInstance().GetSceneState() == eSceneState.In )
            {
                m_SetupScene = false;
                // Clearing the ringing flag first makes the reply play only once.
                GameVariables.GetInstance().UpdateBool( eGameVariable.PayphoneRinging, false );
                MadLibsResponse();
            }
        }

        if (PlayerController.GetInstance() != null)
        {
            // Colliders are switched rather than the buttons, so the keypad only takes clicks in
            // the Do verb state.
            if (m_Enabled == false && PlayerController.GetInstance().GetVerbState() == eVerbState.Do)
            {
                m_Enabled = true;
                UIButton[] buttons = gameObject.GetComponentsInChildren<UIButton>();
                foreach (UIButton button in buttons)
                {
                    button.gameObject.collider.enabled = true;
                }
            }
            else if (m_Enabled == true && PlayerController.GetInstance().GetVerbState() != eVerbState.Do)
            {
                m_Enabled = false;
                UIButton[] buttons = gameObject.GetComponentsInChildren<UIButton>();
                foreach (UIButton button in buttons)
                {
                    button.gameObject.collider.enabled = false;
                }
            }
        }

        // Input stays blocked for the whole not-in-service sound; the follow-up dialogue starts
        // only after it finishes.
        if( m_DoingNotInService == true && m_NotInServiceSFX.isPlaying == false )
        {
            m_DoingNotInService = false;
            GameManager.GetInstance().BlockInput( false );
            GameManager.GetInstance().DoVerbOverrideBase( m_NotInServiceDialogue );
        }
    }

    private void Press(char c)
    {
        // Dashes are for display only; they are stripped, the new key is appended, and the raw
        // digits are checked.
        string number = m_DialedNumber.text.Replace( "-", string.Empty );
        number += c;

        // A connection happens at 11 digits starting with 1, at 7 digits not starting with 1
        // except the one excluded value, or at exactly the one listed 10-digit value; other inputs
        // just keep collecting keys.
        if( ( number[0] == '1' && number.Length == 11 ) ||
            ( number[0] != '1' && number.Length == 7 && number != "5550100" ) ||
            ( number.Length == 10 && number == "5550100999") )
        {
            GameVariables.GetInstance().UpdateString( eGameVariable.DialedNumber, number );
            GameManager.GetInstance().DoVerbOverrideBase( m_ConnectedDialogue );
        }
 
        // Dashes go in from the right: "1234567" becomes "123-4567", "2345678901" becomes
        // "234-567-8901", and "12345678901" becomes "1-234-567-8901" after the third insert at
        // index 1.
        if (number.Length > 4)
        {
            number = number.Insert( number.Length - 4, "-" );
            if (number.Length > 8)
            {
                number = number.Insert( number.Length - 8, "-" );
                if( number.Length > 12 )
                {
                    number = number.Insert( 1, "-" );
                }
            }
        }

        m_DialedNumber.Text = number;

        // Any key press silences both dial tone sources.
        StopDialTone();
    }

    private void StopDialTone()
    {
        m_SFXDialToneStart.Stop();
        m_SFXDialToneLoop.Stop();
    }

    private void Reset()
    {
        // The start tone and the loop are queued with slightly different delays, and the dialed
        // text is cleared.
        m_SFXDialToneStart.PlayDelayed( 0.50f );
        m_SFXDialToneLoop.PlayDelayed( 0.666f );
        m_DialedNumber.Text = string.Empty;
    }

    private void StartMadLibs()
    {
        // Starting at -1 makes the first DoMadLibs call ask question 0.
        GameVariables.GetInstance().UpdateInt( eGameVariable.MadlibsQuestionNumber, -1 );
        DoMadLibs();
    }

    private void DoMadLibs()
    {
        int questionNum = GameVariables.GetInstance().GetInt( eGameVariable.MadlibsQuestionNumber ) + 1;
        // The stored number only advances while the next one is within the count of eMadLibs
        // values; after that the flow stops.
        if( questionNum <= System.Enum.GetValues( typeof( eMadLibs ) ).Length )
        {
            GameVariables.GetInstance().UpdateInt( eGameVariable.MadlibsQuestionNumber, questionNum );
            GameManager.GetInstance().DoVerbOverrideBase( m_MadLibsDialogue );
        }
    }

    private void GetInput()
    {
        // Keeps the current dialogue on screen and gives the text field keyboard focus while the
        // player types.
        TextDisplay.GetInstance().PreventAutoDismiss( true );
        GameManager.GetInstance().ShowDefaultPointer(true);
        m_MadLibsInputBox.SetActive( true );
        m_MadLibsInputText.Text = string.Empty;
        UIManager.instance.FocusObject = m_MadLibsInputText;
    }

    private void Hook()
    {
        Reset();
    }

    private void Button0()
    {
        Press( '0' );
    }

    private void Button1()
    {
        Press( '1' );
    }

    private void Button2()
    {
        Press( '2' );
    }

    private void Button3()
    {
        Press( '3' );
    }

    private void Button4()
    {
        Press( '4' );
    }

    private void Button5()
    {
        Press( '5' );
    }

    private void Button6()
    {
        Press( '6' );
    }

    private void Button7()
    {
        Press( '7' );
    }

    private void Button8()
    {
        Press( '8' );
    }

    private void Button9()
    {
        Press( '9' );
    }

    private void ButtonStar()
    {
        Press( '*' );
    }

    private void ButtonPound()
    {
        Press( '#' );
    }

    private void MadLibsOKButton()
    {
        // The stored question number is cast to eMadLibs, so it picks the slot that receives the
        // typed answer; the box then closes and the next question follows.
        eMadLibs question = (eMadLibs)GameVariables.GetInstance().GetInt( eGameVariable.MadlibsQuestionNumber );
        MadLibs.GetInstance().SetString( question, m_MadLibsInputText.text );
        GameManager.GetInstance().ShowDefaultPointer(false);
        m_MadLibsInputBox.SetActive( false );
        TextDisplay.GetInstance().PreventAutoDismiss( false );
        DoMadLibs();
    }


    private void NotInService()
    {
        // Starts the not-in-service sequence; Update finishes it.
        m_DoingNotInService = true;
        m_NotInServiceSFX.Play();
        GameManager.GetInstance().BlockInput( true );
    }

    private void MadLibsResponse()
    {
        // Entries 1 to 4 of the reply dialogue get their text replaced by localized lines with the
        // %-placeholders filled from the stored answers; entry 0 is left as it is.
        VerbOverrideBase vo = m_MadLibsResponseDialogue.GetComponent< VerbOverrideBase >();
        string resp;

        resp = LocalizationManager.LocalizeString( "<stringid:36,65>" );
        resp = resp.Replace( "%LoverName", MadLibs.GetInstance().GetString( eMadLibs.LoverName ) );
        resp = resp.Replace( "%LoverLocation", MadLibs.GetInstance().GetString( eMadLibs.LoverLocation ) );
        resp = resp.Replace( "%LarryClothing", MadLibs.GetInstance().GetString( eMadLibs.LarryClothing ));
        vo.m_VerbActionsList[ 1 ].showText = resp;

        resp = LocalizationManager.LocalizeString( "<stringid:36,66>" );
        resp = resp.Replace( "%LoverClothing", MadLibs.GetInstance().GetString( eMadLibs.LoverClothing ) );
        resp = resp.Replace( "%LarryVideo", MadLibs.GetInstance().GetString( eMadLibs.LarryVideo ) );
        vo.m_VerbActionsList[ 2 ].showText = resp;

        resp = LocalizationManager.LocalizeString( "<stringid:36,67>" );
        resp = resp.Replace( "%LarryBody", MadLibs.GetInstance().GetString( eMadLibs.LarryBody ) );
        resp = resp.Replace( "%LoverObject", MadLibs.GetInstance().GetString( eMadLibs.LoverObject ) );
        resp = resp.Replace( "%LoverBody", MadLibs.GetInstance().GetString( eMadLibs.LoverBody ) );
        vo.m_VerbActionsList[ 3 ].showText = resp;

        resp = LocalizationManager.LocalizeString( "<stringid:36,68>" );
        resp = resp.Replace( "%LoverTogether", MadLibs.GetInstance().GetString( eMadLibs.LoverTogether ) );
        vo.m_VerbActionsList[ 4 ].showText = resp;

        GameManager.GetInstance().DoVerbOverrideBase( m_MadLibsResponseDialogue );
    }

    private void SwitchToDo()
    {
        // Sets the Do verb only when it is not already active.
        if (PlayerController.GetInstance().GetVerbState() != eVerbState.Do)
        {
            PlayerController.GetInstance().SetVerbState(eVerbState.Do, true);
        }
    }
}
