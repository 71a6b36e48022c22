/*
 * Checks inventory items in the street scene: Look and Do on held items, lines built from game
 * variables, using one item on another, combining the perfume's four ingredients, a scene-specific
 * dialogue, and picking up an item lying in the scene. Items are chosen by clicking their names.
 * With the InventoryItem verb, the first click picks the held item and the second picks the
 * target.
 */
using UnityEngine;
using Xunit;

public class InventoryTests : GameTest
{
	public InventoryTests()
	{
		Run("load Room100Street");
	}

	[Fact]
	public void LookAndDoRunTheItemsOverridesOrLogTheMissingLine()
	{
		Run("verb Look", "click Civet");
		Assert.Equal("The civet smells awful.", Shown());
		Run("click Wallet");
		Assert.Equal("Your wallet holds $94.", Shown());
		// Do on Wallet has no line, so the missing line is logged; Do on BreathSpray still shows
		// its count of uses.
		Assert.Contains("Missing 'do' line for Wallet", Run("verb Do", "click Wallet"));
		Run("click BreathSpray");
		Assert.Equal("The breath spray has 3 uses left.", Shown());
	}

	[Fact]
	public void TheBottleNamesItsContentsInFlagOrder()
	{
		Run("verb Look", "click EmptyBottle");
		Assert.Equal(string.Empty, Shown());
		// Vodka is set before Jasmine, yet the line names jasmine first, so the wording follows
		// the flags' fixed order rather than the order they were set in.
		Variables.UpdateBool(eGameVariable.BottleWithVodka, true);
		Variables.UpdateBool(eGameVariable.BottleWithJasmine, true);
		Run("click EmptyBottle");
		Assert.Equal("The bottle holds jasmine flowers and vodka.", Shown());
	}

	[Fact]
	public void UsingAnItemWithNoOverrideShowsTheHeldItemsLineOrTheCombinedOne()
	{
		// Wallet held and used on Civet gives the civet's own line; Magazine held and used on
		// Wallet gives a combined line naming both items.
		Run("verb InventoryItem", "click Wallet", "click Civet");
		Assert.Equal("The civet is not for sale.", Shown());
		Run("verb Walk", "verb InventoryItem", "click Magazine", "click Wallet");
		Assert.Equal("Using magazine on wallet gets you nowhere.", Shown());
	}

	[Fact]
	public void BungeesTieOnlyToSingleBungees()
	{
		// Bungee B tied to bungee A works; the long bungee used on the tied pair gets a refusal
		// line instead.
		Run("verb InventoryItem", "click BungeeB", "click BungeeA");
		Assert.Equal("You tie the blue bungee to the red bungee.", Shown());
		Run("verb Walk", "verb InventoryItem", "click BungeeLong", "click BungeeComboAB");
		Assert.Equal("The bungees are tied as far as they go; the long bungee stays loose.", Shown());
	}

	[Fact]
	public void AllFourIngredientsMakeThePerfume()
	{
		// The verb is set once. Each pass holds one ingredient and uses it on EmptyBottle; after
		// three passes the bottle is still in the inventory, Civet is Used and nothing is held.
		// Vodka, the fourth, uses up the bottle and puts Perfume in the inventory.
		Run("verb InventoryItem");
		foreach (string ingredient in new[] { "Civet", "JasmineFlowers", "Ambergris" })
			Run("click " + ingredient, "click EmptyBottle");
		Assert.True(Variables.GetBool(eGameVariable.BottleWithAmbergris));
		Assert.Equal(eInventoryItemState.Used, State(eInventoryItem.Civet));
		Assert.Equal(eInventoryItemState.InInventory, State(eInventoryItem.EmptyBottle));
		Assert.Equal(eInventoryItem.None, InventoryMenu.GetInstance().GetOtherItemID());

		Run("click Vodka", "click EmptyBottle");
		Assert.Equal(eInventoryItemState.Used, State(eInventoryItem.EmptyBottle));
		Assert.Equal(eInventoryItemState.InInventory, State(eInventoryItem.Perfume));
	}

	[Fact]
	public void DrinkingInThisRoomRunsItsSceneSpecificDialogue()
	{
		// Do on Vodka in Room100Street gives this room's own line.
		Run("verb Do", "click Vodka");
		Assert.Equal("Not here, Larry. Save it.", Shown());
	}

	[Fact]
	public void APickedUpSceneItemVanishesWithASoundAndStaysGoneSilently()
	{
		// Run's log reports FloorMagazine gone and EmptyRack placed, and the PickUp sound plays.
		// After the scene is loaded again, the magazine stays gone, the rack stays and the sound
		// is silent.
		string picked = Run("verb Do", "click FloorMagazine", "wait 0.5");
		Assert.Contains("FloorMagazine: gone", picked);
		Assert.Contains("EmptyRack: at", picked);
		Assert.True(Find<AudioSource>("PickUp").isPlaying);
		Assert.Equal(eInventoryItemState.InInventory, State(eInventoryItem.Magazine));
		Assert.Equal("You pick up the magazine.", Shown());

		Run("wait 1", "load Room100Street");
		Assert.Null(GameObject.Find("FloorMagazine"));
		Assert.NotNull(GameObject.Find("EmptyRack"));
		Assert.False(Find<AudioSource>("PickUp").isPlaying);
	}
}
