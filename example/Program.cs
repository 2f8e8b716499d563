// The start: builds the levels, loads the menu and runs typed commands, one a line.
using System;
using System.Globalization;
using UnityEngine;

Levels.Register();
Engine.Load(0);
Console.WriteLine("commands: tap X Y (screen pixel, top-left origin), wait S, axis Horizontal V");
// The loop ends when input runs out or once Application.Quit sets Engine.quit; a line that fits no
// command is skipped without running a frame or printing anything.
for (string line; !Engine.quit && (line = Console.ReadLine()) != null; )
{
	string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	float Number(int i) => float.Parse(word[i], CultureInfo.InvariantCulture);
	if (word.Length == 3 && word[0] == "tap")
		Engine.Tap(Number(1), Number(2));
	else if (word.Length == 2 && word[0] == "wait")
		Engine.Wait(Number(1));
	else if (word.Length == 3 && word[0] == "axis")
		Engine.Axes[word[1]] = Number(2);
	else
		continue;
	// After each command, every scene object is printed with its tag, position and animator
	// values, then each texture that the last frame drew.
	foreach (var shown in Engine.Scene)
		Console.WriteLine($"{shown.name} [{shown.tag}] {shown.transform.position} {shown.GetComponent<Animator>()}");
	foreach (var drawn in Engine.Drawn)
		Console.WriteLine("  draw " + drawn);
}
