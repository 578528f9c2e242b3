using System;
using Android.App;

// Starts the app in the Android host and passes each input line to it, printing the screen after each:
// tap <id> | type <id> <text> | pick <listid> <row> | ok | cancel | back | swipe <id> <n> | wait <ms> | show
var host = AndroidHost.Start (typeof (lorvevel.droid.Splash).Assembly);
Console.WriteLine (host.Screen ());
string line;
while ((line = Console.ReadLine ()) != null) {
	var w = line.Trim ().Split (' ', 3, StringSplitOptions.RemoveEmptyEntries);
	if (w.Length == 0)
		continue;
	try {
		switch (w [0]) {
		case "tap": host.Tap (w [1]); break;
		case "type": host.Type (w [1], w.Length > 2 ? w [2] : ""); break;
		case "pick": host.Pick (w [1], int.Parse (w [2])); break;
		case "ok": host.PressDialog ("positive"); break;
		case "cancel": host.PressDialog ("negative"); break;
		case "back": host.Back (); break;
		case "swipe": host.Swipe (w [1], int.Parse (w [2])); break;
		case "wait": host.Wait (int.Parse (w [1])); break;
		case "show": break;
		default: Console.WriteLine ("unknown command: " + w [0]); continue;
		}
	} catch (Exception e) when (e is ArgumentException || e is InvalidOperationException || e is IndexOutOfRangeException || e is FormatException) {
		Console.WriteLine ("! " + e.Message);
	}
	Console.WriteLine ("> " + line);
	Console.WriteLine (host.Screen ());
}
host.Stop ();
