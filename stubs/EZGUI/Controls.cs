// Stand-in for the EZ GUI controls (not rebuilt): a click, a slide or typed text reaches the control's method,
// toggles step through their states, panels run their transitions.
using System;
using System.Linq;
using UnityEngine;

public class UIManager : MonoBehaviour
{
	public static UIManager instance;
	public bool blockInput;
	public ControlBase FocusObject;

	void Awake()
	{
		instance = this;
	}
}

public class ControlBase : MonoBehaviour
{
	public MonoBehaviour scriptWithMethodToInvoke;
	public string methodToInvoke;
	public bool controlIsEnabled = true;
	public AudioSource soundOnClick;
	public string text;

	public string Text { get { return text; } set { text = value; } }

	// Only when enabled, with its collider on, and input not blocked.
	protected bool Ready()
	{
		return controlIsEnabled && (gameObject.collider == null || gameObject.collider.enabled) && !(UIManager.instance != null && UIManager.instance.blockInput);
	}

	protected void Send()
	{
		if (scriptWithMethodToInvoke != null && methodToInvoke != string.Empty)
			scriptWithMethodToInvoke.Invoke(methodToInvoke, 0);
	}

	public void Click()
	{
		if (!Ready())
			return;
		Pressed();
		if (soundOnClick != null)
			soundOnClick.Play();
		Send();
	}

	protected virtual void Pressed()
	{
	}
}

public class UIButton : ControlBase
{
	public enum CONTROL_STATE { NORMAL, OVER, ACTIVE, DISABLED }
	public CONTROL_STATE controlState;
	public EZTransition[] transitions = { new EZTransition("Normal"), new EZTransition("Over"), new EZTransition("Active"), new EZTransition("Disabled") };

	/// <summary>
	/// Active and then Normal run back to back in one call, so the button never stays Active,
	/// unlike EZ GUI, where it stays Active while pressed.
	/// </summary>
	protected override void Pressed()
	{
		controlState = CONTROL_STATE.ACTIVE;
		transitions[(int)controlState].Start(gameObject);
		controlState = CONTROL_STATE.NORMAL;
		transitions[(int)controlState].Start(gameObject);
	}
}

public class UIStateToggleBtn : ControlBase
{
	public string[] states;
	public SpriteText spriteText;
	private int m_State;

	public string StateName { get { return states[m_State]; } }
	public int GetStateIndex(string state) { return Array.IndexOf(states, state); }
	public void SetToggleState(int state) { m_State = (state % states.Length + states.Length) % states.Length; }
	public void SetToggleState(string state) { SetToggleState(GetStateIndex(state)); }

	protected override void Pressed()
	{
		SetToggleState(m_State + 1);
	}
}

public class UISlider : ControlBase
{
	public float Value;
	public float defaultValue;

	public void Slide(float value)
	{
		if (Ready())
		{
			Value = value;
			Send();
		}
	}
}

public class UITextField : ControlBase
{
	public void Type(string typed)
	{
		if (Ready())
		{
			Text = typed;
			Send();
		}
	}
}

public class SpriteText : MonoBehaviour
{
	public string text;
	public Color Color;
	public TextAsset font;

	public string Text { get { return text; } set { text = value; } }
}

public class EZAnimation
{
	public enum ANIM_TYPE { Translation, Scale }
	public enum EASING_TYPE { Linear }
	public enum ANIM_MODE { By, FromTo }
}

public class AnimParams
{
	public EZAnimation.ANIM_TYPE type;
	public EZAnimation.EASING_TYPE easing;
	public EZAnimation.ANIM_MODE mode;
	public Vector3 vec;
	public Vector3 vec2;
}

public class EZTransition
{
	public string name;
	private AnimParams[] m_Elements = { };
	private Action<EZTransition> m_StartDelegates;

	public EZTransition(string name)
	{
		this.name = name;
	}

	public AnimParams AddElement(EZAnimation.ANIM_TYPE type)
	{
		AnimParams element = new AnimParams { type = type };
		m_Elements = m_Elements.Append(element).ToArray();
		return element;
	}

	public void AddTransitionStartDelegate(Action<EZTransition> startDelegate)
	{
		m_StartDelegates += startDelegate;
	}

	// The start delegates, then the elements: a translation moves the object by vec (By) or to vec2 (FromTo), a scale sizes it to vec.
	public void Start(GameObject target)
	{
		if (m_StartDelegates != null)
			m_StartDelegates(this);
		// Each element jumps straight to its end value and easing is ignored, whereas EZ GUI plays
		// transition elements as animations over time.
		foreach (AnimParams element in m_Elements)
		{
			if (element.type == EZAnimation.ANIM_TYPE.Translation)
				target.transform.position = element.mode == EZAnimation.ANIM_MODE.By ? target.transform.position + element.vec : element.vec2;
			else
				target.transform.localScale = element.vec;
		}
	}
}

public class EZTransitionList
{
	public EZTransition[] list;

	public EZTransitionList(params string[] names)
	{
		list = names.Select(n => new EZTransition(n)).ToArray();
	}
}

public class UIBistateInteractivePanel : MonoBehaviour
{
	public EZTransitionList Transitions = new EZTransitionList("Bring In Forward", "Bring In Back", "Dismiss Forward", "Dismiss Back");
	public bool IsShowing;

	public void Reveal()
	{
		IsShowing = true;
		Transitions.list[0].Start(gameObject);
	}

	public void Hide()
	{
		IsShowing = false;
		Transitions.list[2].Start(gameObject);
	}
}
