using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game as the start does, with no stored preferences, and drives it with the
/// start's commands; Run returns what the start would print.
/// </summary>
public abstract class GameTest
{
	protected GameTest()
	{
		PlayerPrefs.DeleteAll();
		PlayerPrefs.Save();
		Host.Start();
	}

	protected static string Run(params string[] commands)
	{
		TextWriter console = Console.Out;
		StringWriter printed = new StringWriter();
		Console.SetOut(printed);
		try
		{
			foreach (string command in commands)
				printed.Write(Host.Run(command));
		}
		finally
		{
			Console.SetOut(console);
		}
		return printed.ToString();
	}

	protected static string Shown()
	{
		return GameObject.Find("Subtitle").GetComponent<SpriteText>().Text;
	}

	protected static T Find<T>(string name)
	{
		return GameObject.Find(name).GetComponent<T>();
	}

	protected static GameVariables Variables { get { return GameVariables.GetInstance(); } }

	protected static eInventoryItemState State(eInventoryItem item)
	{
		return InventoryManager.GetInstance().GetInventoryItemsList()[(int)item].itemState;
	}
}
