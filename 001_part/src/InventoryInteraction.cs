/*
 * Handles the player using a verb on an item in the inventory menu. StartInventoryInteraction
 * reads the current verb from PlayerController, stores it in m_VerbState and sends Look, Do and
 * InventoryItem to handlers that first try the item's VerbOverride components. When none starts,
 * Look and Do only log, while combining two items falls back to a generic line chosen by the other
 * item and then to a shared line naming both items. DoSpecial and DoSceneSpecificInteraction read
 * the stored m_VerbState, so they depend on StartInventoryInteraction having run first.
 */
using UnityEngine;

public class InventoryInteraction : MonoBehaviour
{
	public eInventoryItem m_ItemID;
	/// <summary>
	/// When empty, Start uses the enum name as the display name; otherwise Start passes the text
	/// through LocalizationManager.LocalizeString.
	/// </summary>
	public string m_ItemName = string.Empty;
	private eVerbState m_VerbState;

	public InGamePointsManager.eGamePoints pp;
	public int points;

	private void showPoints ()
	{
		InGamePointsManager.instance.AddPoints (pp, points);
	}

	/// <summary>
	/// Runs once, so every handler that inserts m_ItemName into text relies on Start having
	/// finished; before that they would see the raw inspector value.
	/// </summary>
	void Start()
	{
		if(m_ItemName == string.Empty)
		{
			m_ItemName = m_ItemID.ToString();
		}
		else
		{
			m_ItemName = LocalizationManager.LocalizeString(m_ItemName);
		}
	}
	
	public void StartInventoryInteraction()
	{
		m_VerbState = PlayerController.GetInstance().GetVerbState();

		// Verbs other than Look, Do and InventoryItem do nothing here, though m_VerbState still
		// records them.
		switch(m_VerbState)
		{
		case eVerbState.Look:
			Look();
			break;
		case eVerbState.Do:
			Do();
			break;
		case eVerbState.InventoryItem:
			InventoryItem();
			break;
		}
	}
	
	private void Look()
	{
		VerbOverrideLook[] verbList = this.gameObject.GetComponents<VerbOverrideLook>();
		
		// An override that starts ends the interaction; otherwise only a log line marks the
		// missing text, and nothing is shown to the player. Do below works the same way.
		if((verbList.Length > 0) && RunVerbInteraction(verbList))
		{
		}
		else
		{
			Debug.Log("Missing 'look' line for " + m_ItemID);
		}
	}

	private void Do()
	{
		VerbOverrideDo[] verbList = this.gameObject.GetComponents<VerbOverrideDo>();
		
		if((verbList.Length > 0) && RunVerbInteraction(verbList))
		{
		}
		else
		{
			Debug.Log("Missing 'do' line for " + m_ItemID);
		}
	}

	private void InventoryItem()
	{
		VerbOverrideInventoryItem[] verbList = this.gameObject.GetComponents<VerbOverrideInventoryItem>();
		
		// Fallback order: a started override, then DoGeneric for the other selected item, then a
		// shared line with %Item1 set to the other item's name and %Item2 set to this item's name.
		if((verbList.Length > 0) && RunVerbInteraction(verbList))
		{
		}
		else
		{
			if(!DoGeneric())
			{
				eInventoryItem invItem = InventoryMenu.GetInstance().GetOtherItemID();
				string displayText = LocalizationManager.LocalizeString("<stringid:3,7>");
				displayText = displayText.Replace("%Item1", InventoryMenu.GetInstance().GetItemName(invItem));
				displayText = displayText.Replace("%Item2", m_ItemName);
				
				TextDisplay.GetInstance().ShowSpeakerText(displayText, eTextSpeaker.Narrator, null, false);

			}
		}
	}

	/// <summary>
	/// Stops at the first override whose StartVerbActions returns true, so at most one starts per
	/// call; false when none does or the array is empty.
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

	private void DoSceneSpecificInteraction()
	{
		// Hide the Inventory Menu before starting because we are leaving the scene.
		InventoryMenu.GetInstance().Hide();

		// If stuff needs to happen in the scene...
		string sceneName = GameVariables.GetInstance().GetString(eGameVariable.CurrentSceneName);
		eInventoryItem otherItem = eInventoryItem.None;
		// Only the InventoryItem verb passes a second item; for Look and Do the manager gets
		// eInventoryItem.None along with the current scene name and this item.
		if(m_VerbState == eVerbState.InventoryItem)
		{
			otherItem = InventoryMenu.GetInstance().GetOtherItemID();
		}
		InventoryManager.GetInstance().DoSceneSpecificInteraction(sceneName, m_ItemID, otherItem);
	}

	private void DoSpecial()
	{		
		// Some special interactions like 'look at wallet' and 'do breath spray'.
		switch(m_VerbState)
		{
		case eVerbState.Look:
			if(m_ItemID == eInventoryItem.Wallet)
			{
				// Every %Money in the localized text becomes the current TotalMoney value.
				string displayText = LocalizationManager.LocalizeString("<stringid:3,238>");
				int money = GameVariables.GetInstance().GetInt(eGameVariable.TotalMoney);
				displayText = displayText.Replace("%Money", money.ToString());
				
				TextDisplay.GetInstance().ShowSpeakerText(displayText, eTextSpeaker.Narrator, null, false);
			}
			else if(m_ItemID == eInventoryItem.EmptyBottle)
			{
				// Counts how many of the four bottle flags are set, each bool adding 0 or 1
				// through Convert.ToInt32. A count of 0 or 4 returns before any text is chosen, so
				// nothing is shown.
				int bottleCount = 0;
				bottleCount += System.Convert.ToInt32(GameVariables.GetInstance().GetBool(eGameVariable.BottleWithCivet));
				bottleCount += System.Convert.ToInt32(GameVariables.GetInstance().GetBool(eGameVariable.BottleWithJasmine));
				bottleCount += System.Convert.ToInt32(GameVariables.GetInstance().GetBool(eGameVariable.BottleWithAmbergris));
				bottleCount += System.Convert.ToInt32(GameVariables.GetInstance().GetBool(eGameVariable.BottleWithVodka));
				
				string displayText = string.Empty;
				if(bottleCount == 0 || bottleCount == 4) // bottleCount == 4 - Should never happen.
				{
					return;
				}
				else if(bottleCount == 1) {
					displayText = LocalizationManager.LocalizeString("<stringid:3,87>");
				}
				else if(bottleCount == 2) {
					displayText = LocalizationManager.LocalizeString("<stringid:3,88>");
				}
				else if(bottleCount == 3) {
					displayText = LocalizationManager.LocalizeString("<stringid:3,89>");
				}
				
				string[] itemNames = new string[4];
				itemNames[0] = InventoryMenu.GetInstance().GetItemName(eInventoryItem.Civet);
				itemNames[1] = InventoryMenu.GetInstance().GetItemName(eInventoryItem.JasmineFlowers);
				itemNames[2] = InventoryMenu.GetInstance().GetItemName(eInventoryItem.Ambergris);
				itemNames[3] = InventoryMenu.GetInstance().GetItemName(eInventoryItem.Vodka);
				
				// The loop reaches each flag by adding i to BottleWithCivet, so the four bottle
				// variables must be consecutive enum values in the same order as itemNames.
				// Example: Jasmine and Vodka set gives bottleCount 2; i=1 fills %Item1 with the
				// jasmine name, i=3 fills %Item2 with the vodka name, and bcount reaching 2 ends
				// the loop.
				int gamevarID = (int)eGameVariable.BottleWithCivet;
				int bcount = 0;
				for(int i=0; i<4; i++)
				{
					eGameVariable gv = (eGameVariable)(gamevarID + i);
					if(GameVariables.GetInstance().GetBool(gv) && (bottleCount > bcount))
					{
						bcount++;
						if(bcount == 1)
							displayText = displayText.Replace("%Item1", itemNames[i]);
						else if(bcount == 2)
							displayText = displayText.Replace("%Item2", itemNames[i]);
						else if(bcount == 3)
							displayText = displayText.Replace("%Item3", itemNames[i]);
						
						if(bottleCount == bcount)
							break;
					}
				}
				
				TextDisplay.GetInstance().ShowSpeakerText(displayText, eTextSpeaker.Narrator, null, false);
			}
			break;
		case eVerbState.Do:
			if(m_ItemID == eInventoryItem.BreathSpray)
			{
				string displayText = LocalizationManager.LocalizeString("<stringid:3,25>");
				int uses = GameVariables.GetInstance().GetInt(eGameVariable.BreathSprayUses);
				// Replacing "%" swaps every percent sign in the text for the uses count, not just
				// one placeholder.
				displayText = displayText.Replace("%", uses.ToString());

				TextDisplay.GetInstance().ShowSpeakerText(displayText, eTextSpeaker.Narrator, null, false);
			}
			break;
		case eVerbState.InventoryItem:
			eInventoryItem otherItem = InventoryMenu.GetInstance().GetOtherItemID();
			// A two-bungee combo combined with any single bungee shows one line with the single
			// bungee's name in place of every percent sign; any other item combined with a combo
			// shows nothing here.
			if(m_ItemID == eInventoryItem.BungeeComboAB || m_ItemID == eInventoryItem.BungeeComboALong || m_ItemID == eInventoryItem.BungeeComboBLong)
			{
				if(otherItem == eInventoryItem.BungeeA || otherItem == eInventoryItem.BungeeB || otherItem == eInventoryItem.BungeeLong)
				{
					string displayText = LocalizationManager.LocalizeString("<stringid:3,29>");
					displayText = displayText.Replace("%", InventoryMenu.GetInstance().GetItemName(otherItem));
					
					TextDisplay.GetInstance().ShowSpeakerText(displayText, eTextSpeaker.Narrator, null, false);
				}
			}
			else if(m_ItemID == eInventoryItem.BungeeA || m_ItemID == eInventoryItem.BungeeB || m_ItemID == eInventoryItem.BungeeLong)
			{
				// Two single bungees show a line where %Bungee1 is the other selected bungee and
				// %Bungee2 is this one.
				if(otherItem == eInventoryItem.BungeeA || otherItem == eInventoryItem.BungeeB || otherItem == eInventoryItem.BungeeLong)
				{
					string displayText = LocalizationManager.LocalizeString("<stringid:3,30>");
					displayText = displayText.Replace("%Bungee1", InventoryMenu.GetInstance().GetItemName(otherItem));
					displayText = displayText.Replace("%Bungee2", m_ItemName);
					
					TextDisplay.GetInstance().ShowSpeakerText(displayText, eTextSpeaker.Narrator, null, false);
				}
			}
			else if(m_ItemID == eInventoryItem.EmptyBottle)
			{
				// The empty bottle combined with any of the four ingredients hands off to
				// InventoryMenu.MakePerfume; other items do nothing here.
				if(otherItem == eInventoryItem.Civet || otherItem == eInventoryItem.JasmineFlowers || otherItem == eInventoryItem.Ambergris || otherItem == eInventoryItem.Vodka)
				{
					InventoryMenu.GetInstance().MakePerfume();
				}
			}
			break;
		}
	}

	private bool DoGeneric()
	{
		// Picks text by the other selected item only, not by this item; some items share a line,
		// and an item without a case leaves the text empty, so the method returns false and the
		// caller shows its shared fallback.
		eInventoryItem invItem = InventoryMenu.GetInstance().GetOtherItemID();
		string displayText = string.Empty;

		switch(invItem)
		{
		case eInventoryItem.BreathSpray:
			displayText = LocalizationManager.LocalizeString("<stringid:3,100>");
			break;
		case eInventoryItem.Wallet:
			displayText = LocalizationManager.LocalizeString("<stringid:3,101>");
			break;
		case eInventoryItem.Whiskey:
			displayText = LocalizationManager.LocalizeString("<stringid:3,102>");
			break;
		case eInventoryItem.Password:
			displayText = LocalizationManager.LocalizeString("<stringid:3,103>");
			break;
		case eInventoryItem.Vodka:
			displayText = LocalizationManager.LocalizeString("<stringid:3,104>");
			break;
		case eInventoryItem.BoxWine:
			displayText = LocalizationManager.LocalizeString("<stringid:3,105>");
			break;
		case eInventoryItem.Coaster:
			displayText = LocalizationManager.LocalizeString("<stringid:3,106>");
			break;
		case eInventoryItem.DeadRemote:
			displayText = LocalizationManager.LocalizeString("<stringid:3,107>");
			break;
		case eInventoryItem.WorkingRemote:
			displayText = LocalizationManager.LocalizeString("<stringid:3,109>");
			break;
		case eInventoryItem.DiamondRing:
			displayText = LocalizationManager.LocalizeString("<stringid:3,110>");
			break;
		case eInventoryItem.Batteries:
			displayText = LocalizationManager.LocalizeString("<stringid:3,111>");
			break;
		case eInventoryItem.HotSauce:
			displayText = LocalizationManager.LocalizeString("<stringid:3,112>");
			break;
		case eInventoryItem.EmptyBottle:
			displayText = LocalizationManager.LocalizeString("<stringid:3,113>");
			break;
		case eInventoryItem.Perfume:
			displayText = LocalizationManager.LocalizeString("<stringid:3,114>");
			break;
		case eInventoryItem.JasmineFlowers:
			displayText = LocalizationManager.LocalizeString("<stringid:3,115>");
			break;
		case eInventoryItem.Ambergris:
			displayText = LocalizationManager.LocalizeString("<stringid:3,116>");
			break;
		case eInventoryItem.CandyBox:
			displayText = LocalizationManager.LocalizeString("<stringid:3,117>");
			break;
		case eInventoryItem.Rose:
			displayText = LocalizationManager.LocalizeString("<stringid:3,118>");
			break;
		case eInventoryItem.SpanishFly:
			displayText = LocalizationManager.LocalizeString("<stringid:3,119>");
			break;
		case eInventoryItem.Hammer:
			displayText = LocalizationManager.LocalizeString("<stringid:3,120>");
			break;
		case eInventoryItem.DeadSquid:
			displayText = LocalizationManager.LocalizeString("<stringid:3,121>");
			break;
		case eInventoryItem.Civet:
			displayText = LocalizationManager.LocalizeString("<stringid:3,122>");
			break;
		case eInventoryItem.LatexRepairKit:
			displayText = LocalizationManager.LocalizeString("<stringid:3,123>");
			break;
		case eInventoryItem.BlowUpDoll:
			displayText = LocalizationManager.LocalizeString("<stringid:3,124>");
			break;
		case eInventoryItem.PatchedBlowUpDoll:
			displayText = LocalizationManager.LocalizeString("<stringid:3,125>");
			break;
		case eInventoryItem.Condom:
			displayText = LocalizationManager.LocalizeString("<stringid:3,126>");
			break;
		case eInventoryItem.Key:
			displayText = LocalizationManager.LocalizeString("<stringid:3,127>");
			break;
		case eInventoryItem.BungeeComboAll:
			displayText = LocalizationManager.LocalizeString("<stringid:3,128>");
			break;
		case eInventoryItem.BungeeComboAB:
			displayText = LocalizationManager.LocalizeString("<stringid:3,129>");
			break;
		case eInventoryItem.BungeeComboALong:
		case eInventoryItem.BungeeComboBLong:
			displayText = LocalizationManager.LocalizeString("<stringid:3,130>");
			break;
		case eInventoryItem.BungeeA:
		case eInventoryItem.BungeeB:
			displayText = LocalizationManager.LocalizeString("<stringid:3,131>");
			break;
		case eInventoryItem.BungeeLong:
			displayText = LocalizationManager.LocalizeString("<stringid:3,132>");
			break;
		case eInventoryItem.PocketKnife:
			displayText = LocalizationManager.LocalizeString("<stringid:3,134>");
			break;
		case eInventoryItem.HeliumTank:
			displayText = LocalizationManager.LocalizeString("<stringid:3,135>");
			break;
		case eInventoryItem.DiscoPass:
			displayText = LocalizationManager.LocalizeString("<stringid:3,136>");
			break;
		case eInventoryItem.Apple:
			displayText = LocalizationManager.LocalizeString("<stringid:3,137>");
			break;
		case eInventoryItem.Coveralls:
			displayText = LocalizationManager.LocalizeString("<stringid:3,138>");
			break;
		case eInventoryItem.Magazine:
			displayText = LocalizationManager.LocalizeString("<stringid:3,139>");
			break;
		}

		if(displayText == string.Empty)
			return false;

		// Every percent sign becomes this item's display name, so a line with one % gets
		// m_ItemName in that spot.
		displayText = displayText.Replace("%", m_ItemName);
		TextDisplay.GetInstance().ShowSpeakerText(displayText, eTextSpeaker.Narrator, null, false);
		return true;
	}
}
