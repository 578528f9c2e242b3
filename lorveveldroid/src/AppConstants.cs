/*
 * Holds app-wide values: the personal folder path, five hex colour strings, a minimum beacon
 * version, and the shared-preferences file name that AppUtils uses for settings.
 */
using System;

namespace lorvevel.droid
{
	public class AppConstants
	{
		public static string PERSONAL_FOLDER = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
		public const string KLEUR_BLAUW = "#4e95bd";
		public const string KLEUR_ROOD = "#c6004f";
		public const string KLEUR_ORANJE = "#f39200";
		public const string KLEUR_GRIJS = "#adacac";
		public const string KLEUR_GROEN = "#00a323";
		public const float MIN_BEACON_VERSION = 18f;
		public const string PREFS_KEY = "lorvevel";
	}
}
