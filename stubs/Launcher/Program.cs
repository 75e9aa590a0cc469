// The phone's launcher and touch screen: starts the app on the stand-in phone (storage folder from
// the first argument) and reads commands, one a line, each once the phone is quiet:
// screen, tap ID [N], type ID TEXT, pick ID N, press TEXT, back, wait SECONDS, quit.
using System;
using System.Globalization;
using System.IO;
using Android;

var storage = args.Length > 0 ? args[0]
	: Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "callerex-phone");
try
{
	var phone = Phone.Start(typeof(CALLEREX.AppSettings).Assembly, storage);
	string line;
	while ((line = Console.ReadLine()) != null)
	{
		var words = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			continue;
		Console.WriteLine("> " + line.Trim());
		try
		{
			switch (words[0])
			{
				case "screen": Console.Write(phone.Screen()); break;
				case "tap": phone.Tap(words[1], words.Length > 2 ? int.Parse(words[2]) : 0); break;
				case "type": phone.Type(words[1], words.Length > 2 ? words[2] : ""); break;
				case "pick": phone.Pick(words[1], int.Parse(words[2])); break;
				case "press": phone.Press(line.Trim().Substring(5).Trim()); break;
				case "back": phone.Back(); break;
				case "wait": phone.Wait(double.Parse(words[1], CultureInfo.InvariantCulture)); break;
				case "quit": return 0;
				default: Console.WriteLine("commands: screen, tap ID [N], type ID TEXT, pick ID N, press TEXT, back, wait SECONDS, quit"); break;
			}
		}
		catch (Exception e) when (e is TouchException || e is FormatException || e is IndexOutOfRangeException)
		{
			Console.WriteLine(e is TouchException ? e.Message : "commands: screen, tap ID [N], type ID TEXT, pick ID N, press TEXT, back, wait SECONDS, quit");
		}
	}
	return 0;
}
catch (AppCrashedException)
{
	return 1;
}
