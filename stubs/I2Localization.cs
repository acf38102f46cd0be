// Stand-in for the I2 Localization plug-in, which can't be had here: the languages are those that
// the game's localization data, Languages.txt, lists one a line; the first is current at start.
using System;
using System.IO;

namespace I2.Loc
{
	public static class LocalizationManager
	{
		static string[] languages = File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "Languages.txt"));
		public static string CurrentLanguage = languages[0];

		public static bool HasLanguage(string name)
		{
			return Array.IndexOf(languages, name) >= 0;
		}
	}
}
