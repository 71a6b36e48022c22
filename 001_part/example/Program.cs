// The start of part 1: plays the Unity player's part for the game's scripts, one command a line.
using System;
using UnityEngine;

Console.Write(Host.Start());
string line;
while (!Engine.Quit && (line = Console.ReadLine()) != null)
	Console.Write(Host.Run(line));
