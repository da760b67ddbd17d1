// The start: plays the game on typed input, one command a line, and prints the screen after each.
using System;

Commands.Start ();
Console.Write (Commands.Screen ());
for (string line; (line = Console.ReadLine ()) != null;) {
	Console.Write (Commands.Run (line));
	Console.Write (Commands.Screen ());
}
