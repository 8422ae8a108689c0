// Plays the scene named on the command line, Scene2 when none is, with the player's commands read from
// standard input, one a line, until Scene1 is asked for or the input ends.
using System;

Host host = new Host ();
string line;
if (host.load (args.Length > 0 ? args[0] : "Scene2")) {
	while (!host.ended && (line = Console.ReadLine ()) != null) host.run (line);
}
