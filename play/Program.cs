// The start: plays the game on typed input, one command a line, and prints the screen after each.
// Its arguments, if any, are the text of the notification that the player opened to start the game.
using System;
using UnityEngine;

AndroidJavaClass.openedNotification = string.Join (" ", args);
Commands.Start ();
Console.Write (Commands.Screen ());
for (string line; (line = Console.ReadLine ()) != null;) {
	Console.Write (Commands.Run (line));
	Console.Write (Commands.Screen ());
}
