/*
 * Decides how the player character approaches a clicked scene object, then runs the verb chosen on
 * it. GoToInteract is called first: it picks the point to walk to and returns whether the verb
 * should run on arrival, and for Walk it stores that answer in m_GoToWalk for Walk() to read
 * later. StartInteraction then sends the verb to one handler, which tries the object's
 * VerbOverride components of that verb's type before falling back to a character script or a log
 * line. EndInteraction closes every override component on the object.
 */
using UnityEngine;

public class InteractiveObjects : MonoBehaviour
{
	public string m_LoadSceneName;
	public string m_HotspotName;
	public bool m_GoToLook;
	public bool m_GoToDo;
	public bool m_GoToSay;
	public bool m_GoToZipper;
	public bool m_GoToTasteSmell;
	public bool m_GoToInventoryItem;
	public GameObject m_DestinationObject;
	public GameObject m_SpeakerObject;
	public bool m_FallThroughDefault;

	public InGamePointsManager.eGamePoints[] pp;
	public int[] points;

	/// <summary>
	/// Only the Walk case of GoToInteract writes this, so Walk() sees the answer from the latest
	/// GoToInteract call, or true if none has run yet.
	/// </summary>
	private bool m_GoToWalk = true;	// Needs to be false for Player Character only.

	private void showPoints ()
	{
		InGamePointsManager.instance.AddPoints (pp [0], points [0]);
	}

	private void showPoints1 ()
	{
		InGamePointsManager.instance.AddPoints (pp [1], points [1]);
	}

	/// <summary>
	/// Returns false with a zero position when the player character object is absent. Otherwise the
	/// destination object's position wins; with none, Walk uses the clicked point and every other
	/// verb uses this object's own position.
	/// </summary>
	public bool GoToInteract(eVerbState verbState, Vector3 hitPos, out Vector3 interactPos)
	{
		if(PlayerController.GetInstance().GetLarryObject() == null)
		{
			interactPos = Vector3.zero;
			return false;
		}

		bool goToVerbAction = false;

		// Interaction Position
		if(m_DestinationObject == null)
		{
			if(verbState == eVerbState.Walk)
				interactPos = hitPos;
			else
				interactPos = this.gameObject.transform.position;
		}
		else
		{
			interactPos = m_DestinationObject.transform.position;
		}

		// Should we do the verb actions once Player Character gets there?
		switch(verbState)
		{
		case eVerbState.Walk:
		{
			// Don't walk to yourself.
			if(this.gameObject.tag == "Larry")
			{
				goToVerbAction = false;
				m_GoToWalk = goToVerbAction;
				break;
			}
			
			// Check for VerbOverride components.
			bool overrideGoTo;
			bool goToAct;
			// Walk defaults to true: a valid override whose OverrideGoTo returns false keeps true,
			// and only one that claims the go-to decision can replace it with goToAct.
			VerbOverrideBase[] verbList = this.gameObject.GetComponents<VerbOverrideWalk>();
			if(HasValidOverride(verbList, out overrideGoTo, out goToAct)) {
				if(!overrideGoTo)
				{
					goToVerbAction = true;
				}
				else
				{
					goToVerbAction = goToAct;
				}
			}
			else
			{
				goToVerbAction = true;
			}
			m_GoToWalk = goToVerbAction;
			break;
		}
		case eVerbState.Look:
		{
			bool overrideGoTo;
			bool goToAct;
			// Unlike Walk, the result stays false unless a valid override exists; m_GoToLook is
			// read only when that override leaves the go-to decision alone. The Do, Say, Zipper,
			// TasteSmell and InventoryItem cases follow the same pattern with their own flag and
			// override type.
			VerbOverrideBase[] verbList = this.gameObject.GetComponents<VerbOverrideLook>();
			if(HasValidOverride(verbList, out overrideGoTo, out goToAct)) 
			{
				if(!overrideGoTo)
				{
					goToVerbAction = m_GoToLook;
				}
				else
				{
					goToVerbAction = goToAct;
				}
			}
			break;
		}
		case eVerbState.Do:
		{
			bool overrideGoTo;
			bool goToAct;
			VerbOverrideBase[] verbList = this.gameObject.GetComponents<VerbOverrideDo>();
			if(HasValidOverride(verbList, out overrideGoTo, out goToAct)) 
			{
				if(!overrideGoTo)
				{
					goToVerbAction = m_GoToDo;
				}
				else
				{
					goToVerbAction = goToAct;
				}
			}
			break;
		}
		case eVerbState.Say:
		{
			bool overrideGoTo;
			bool goToAct;
			VerbOverrideBase[] verbList = this.gameObject.GetComponents<VerbOverrideSay>();
			if(HasValidOverride(verbList, out overrideGoTo, out goToAct)) 
			{
				if(!overrideGoTo)
				{
					goToVerbAction = m_GoToSay;
				}
				else
				{
					goToVerbAction = goToAct;
				}
			}
			break;
		}
		case eVerbState.Zipper:
		{
			bool overrideGoTo;
			bool goToAct;
			VerbOverrideBase[] verbList = this.gameObject.GetComponents<VerbOverrideZipper>();
			if(HasValidOverride(verbList, out overrideGoTo, out goToAct)) 
			{
				if(!overrideGoTo)
				{
					goToVerbAction = m_GoToZipper;
				}
				else
				{
					goToVerbAction = goToAct;
				}
			}
			break;
		}
		case eVerbState.TasteSmell:
		{
			bool overrideGoTo;
			bool goToAct;
			VerbOverrideBase[] verbList = this.gameObject.GetComponents<VerbOverrideTasteSmell>();
			if(HasValidOverride(verbList, out overrideGoTo, out goToAct)) 
			{
				if(!overrideGoTo)
				{
					goToVerbAction = m_GoToTasteSmell;
				}
				else
				{
					goToVerbAction = goToAct;
				}
			}
			break;
		}
		case eVerbState.InventoryItem:
		{
			bool overrideGoTo;
			bool goToAct;
			VerbOverrideInventoryItem[] verbList = this.gameObject.GetComponents<VerbOverrideInventoryItem>();
			if(HasValidInventoryOverride(verbList, out overrideGoTo, out goToAct)) 
			{
				if(!overrideGoTo)
				{
					goToVerbAction = m_GoToInventoryItem;
				}
				else
				{
					goToVerbAction = goToAct;
				}
			}
			break;
		}
		}

		return goToVerbAction;
	}

	/// <summary>
	/// The first override in component order whose IsValid is true decides both outputs, and later
	/// ones are never asked. With none valid, or an empty array, all three results are false.
	/// </summary>
	public bool HasValidOverride(VerbOverrideBase[] verbList, out bool overrideGoto, out bool goToAct)
	{
		for(int v=0; v<verbList.Length; v++)
		{
			if(verbList[v].IsValid()) {
				overrideGoto = verbList[v].OverrideGoTo(out goToAct);
				return true;
			}
		}
		overrideGoto = false;
		goToAct = false;
		return false;
	}

	/// <summary>
	/// Same first-valid-wins search as HasValidOverride above, run over the inventory-item override
	/// array.
	/// </summary>
	private bool HasValidInventoryOverride(VerbOverrideInventoryItem[] verbList, out bool overrideGoto, out bool goToAct)
	{
		for(int v=0; v<verbList.Length; v++)
		{
			if(verbList[v].IsValid()) {
				overrideGoto = verbList[v].OverrideGoTo(out goToAct);
				return true;
			}
		}
		overrideGoto = false;
		goToAct = false;
		return false;
	}
	
	public bool HasValidOverride(VerbOverrideBase[] verbList)
	{
		for(int v=0; v<verbList.Length; v++)
		{
			if(verbList[v].IsValid())
				return true;
		}
		return false;
	}

	/// <summary>
	/// Reports whether any component of the verb's override type is valid, without calling
	/// OverrideGoTo or starting anything; a verb with no case gives false.
	/// </summary>
	public bool HasValidOverride(eVerbState vs)
	{
		switch(vs)
		{
		case eVerbState.Walk:
			return HasValidOverride(this.gameObject.GetComponents<VerbOverrideWalk>());
		case eVerbState.Look:
			return HasValidOverride(this.gameObject.GetComponents<VerbOverrideLook>());
		case eVerbState.Do:
			return HasValidOverride(this.gameObject.GetComponents<VerbOverrideDo>());
		case eVerbState.Say:
			return HasValidOverride(this.gameObject.GetComponents<VerbOverrideSay>());
		case eVerbState.Zipper:
			return HasValidOverride(this.gameObject.GetComponents<VerbOverrideZipper>());
		case eVerbState.TasteSmell:
			return HasValidOverride(this.gameObject.GetComponents<VerbOverrideTasteSmell>());
		case eVerbState.InventoryItem:
			VerbOverrideInventoryItem[] verbList = this.gameObject.GetComponents<VerbOverrideInventoryItem>();
			for(int v=0; v<verbList.Length; v++)
			{
				if(verbList[v].IsValid())
					return true;
			}
			return false;
		}
		return false;
	}

	public void StartInteraction(eVerbState vs)
	{
		switch(vs)
		{
		case eVerbState.Walk:
			Walk();
			break;
		case eVerbState.Look:
			Look();
			break;
		case eVerbState.Do:
			Do();
			break;
		case eVerbState.Say:
			Say();
			break;
		case eVerbState.Zipper:
			Zipper();
			break;
		case eVerbState.TasteSmell:
			TasteSmell();
			break;
		case eVerbState.InventoryItem:
			InventoryItem();
			break;
		}
	}

	/// <summary>
	/// Calls EndVerbActions on every VerbOverrideBase component on the object, whatever verb
	/// started the interaction.
	/// </summary>
	public void EndInteraction()
	{
		VerbOverrideBase[] verbList = this.gameObject.GetComponents<VerbOverrideBase>();
		foreach(VerbOverrideBase v in verbList)
		{
			v.EndVerbActions();
		}
	}

	/// <summary>
	/// Tries overrides in component order and stops at the first whose StartVerbActions returns
	/// true, so at most one starts per call; returns false if none did.
	/// </summary>
	private bool RunVerbInteraction(VerbOverrideBase[] verbList)
	{
		foreach(VerbOverrideBase v in verbList)
		{
			// Verb interaction is only allowed once.
			if(v.StartVerbActions())
				return true;
		}
		return false;
	}

	private void Walk()
	{
		VerbOverrideWalk[] verbList = this.gameObject.GetComponents<VerbOverrideWalk>();
		// The character is set idle only when a walk-to applies and no scene is going to be
		// loaded.
		if(m_GoToWalk && m_LoadSceneName == string.Empty)
		{
			PlayerController.GetInstance().SetToIdle();
		}

		// A valid walk override replaces the scene load completely, even when m_LoadSceneName is
		// set.
		if((verbList.Length > 0) && HasValidOverride(verbList))
		{
			RunVerbInteraction(verbList);
		}
		else
		{
			if(m_LoadSceneName != string.Empty)
			{
				// Just Walk/Load Scene.
				GameManager.GetInstance().LoadScene(m_LoadSceneName);

				if(m_LoadSceneName == "Room170MuggersAlley")
				{
					// Update Muggers Alley Left so that the Player Character appears on the correct side of the alley.
					StickToEdge ste = this.gameObject.GetComponent<StickToEdge>();
					// The flag is written as the opposite of this object's edge: a Left edge sets
					// MuggersAlleyLeft false, a Right edge sets it true. Without a StickToEdge
					// component the flag keeps its previous value.
					if(ste != null)
					{
						if(ste.m_EdgePosition == StickToEdge.eEdgePosition.Left)
						{
							GameVariables.GetInstance().UpdateBool(eGameVariable.MuggersAlleyLeft, false);
						}
						else
						{
							GameVariables.GetInstance().UpdateBool(eGameVariable.MuggersAlleyLeft, true);
						}
					}
				}
			}
		}
	}

	private void Look()
	{
		if(m_GoToLook)
		{
			PlayerController.GetInstance().SetToIdle();
		}

		VerbOverrideLook[] verbList = this.gameObject.GetComponents<VerbOverrideLook>();

		// The empty branch is the success path, meaning an override started. Otherwise an object
		// tagged Larry runs the character script, and anything else only logs the missing line.
		// Do, Say, Zipper, TasteSmell and InventoryItem below repeat this shape with their own
		// flag and override type.
		if((verbList.Length > 0) && RunVerbInteraction(verbList))
		{
		}
		else
		{
			bool hasScriptToRun = CheckForLarry();
			if(!hasScriptToRun)
			{										
				Debug.Log(this.gameObject.name + " missing Look line.");
			}
		}
	}

	private void Do()
	{
		if(m_GoToDo)
		{
			PlayerController.GetInstance().SetToIdle();
		}

		VerbOverrideDo[] verbList = this.gameObject.GetComponents<VerbOverrideDo>();
		
		if((verbList.Length > 0) && RunVerbInteraction(verbList))
		{
		}
		else
		{
			bool hasScriptToRun = CheckForLarry();
			if(!hasScriptToRun)
			{								
				Debug.Log(this.gameObject.name + " missing Do line.");
			}
		}
	}

	private void Say()
	{
		if(m_GoToSay)
		{
			PlayerController.GetInstance().SetToIdle();
		}

		VerbOverrideSay[] verbList = this.gameObject.GetComponents<VerbOverrideSay>();

		if((verbList.Length > 0) && RunVerbInteraction(verbList))
		{
		}
		else
		{
			bool hasScriptToRun = CheckForLarry();
			if(!hasScriptToRun)
			{							
				Debug.Log(this.gameObject.name + " missing Say line.");
			}
		}
	}

	private void Zipper()
	{
		if(m_GoToZipper)
		{
			PlayerController.GetInstance().SetToIdle();
		}

		VerbOverrideZipper[] verbList = this.gameObject.GetComponents<VerbOverrideZipper>();

		if((verbList.Length > 0) && RunVerbInteraction(verbList))
		{
		}
		else
		{
			bool hasScriptToRun = CheckForLarry();
			if(!hasScriptToRun)
			{								
				Debug.Log(this.gameObject.name + " missing Zipper line.");
			}
		}
	}

	private void TasteSmell()
	{
		if(m_GoToTasteSmell)
		{
			PlayerController.GetInstance().SetToIdle();
		}

		VerbOverrideTasteSmell[] verbList = this.gameObject.GetComponents<VerbOverrideTasteSmell>();
		
		if((verbList.Length > 0) && RunVerbInteraction(verbList))
		{
		}
		else
		{
			bool hasScriptToRun = CheckForLarry();
			if(!hasScriptToRun)
			{								
				Debug.Log(this.gameObject.name + " missing Taste/Smell line.");
			}
		}
	}

	private void InventoryItem()
	{
		if(m_GoToInventoryItem)
		{
			PlayerController.GetInstance().SetToIdle();
		}

		VerbOverrideInventoryItem[] verbList = this.gameObject.GetComponents<VerbOverrideInventoryItem>();
		
		if((verbList.Length > 0) && RunVerbInteraction(verbList))
		{
		}
		else
		{
			bool hasScriptToRun = CheckForLarry();
			if(!hasScriptToRun)
			{								
				Debug.Log(this.gameObject.name + " missing Inventory Item line.");
			}
		}
	}

	/// <summary>
	/// True only for an object tagged Larry whose name is not LarryScript, after asking
	/// PlayerController to run its script; the LarryScript object itself returns false, so the
	/// caller logs instead.
	/// </summary>
	private bool CheckForLarry()
	{
		if(this.gameObject.tag == "Larry")
		{
			if(this.gameObject.name != "LarryScript")
			{
				PlayerController.GetInstance().DoLarryScript();
				return true;
			}
		}
		return false;
	}
}
