/*
 * Exposes stored user and application settings as static properties, plus a file retention period
 * in days. The OldFiles static constructor runs once: it reads a text value, extracts and parses a
 * number from it, clamps that number and stores it in DaysToKeep, and each early return leaves the
 * default in place. Every accessor calls Settings.GetCurrent() on each use. When there is no
 * current settings object, it returns a fixed default and drops any write.
 */
using System;
using zalneBex;

namespace beeSettings
{
	public static class OldFiles
	{
		/// <summary>
		/// Stays 30 whenever the static constructor returns early or throws before the assignment
		/// below.
		/// </summary>
		public static int DaysToKeep { get; set; } = 30;

		static OldFiles()
		{
			try
			{
				var text = brameDor.ManualOrders.GetValue(254, 238);
				if (brameDor.AutoOrders.Evaluate<string>(text, 'ƽ', 502))
				{
					return;
				}
				var value = Fendetix.ReadValue<string, string>(text, Watchlist.DecryptString(7, 1675985806, 10, 11L), '7', '1');
				if (!brameDor.AutoOrders.Evaluate<string>(value, 'Ǣ', 430))
				{
					return;
				}
				var result = 0;
				// On a parse failure the method returns before the assignment, so DaysToKeep keeps
				// its default.
				if (!SymbolManager.Login.TryParse<string>(Watchlist.ConvertString<string>(value, 517, 'ɵ'), ref result, 'ƣ', 'Ǻ'))
				{
					return;
				}
				// Clamps to 1–100: 0 becomes 1, 250 becomes 100, and 45 stays 45.
				result = Math.Min(Math.Max(result, 1), 100);
				DaysToKeep = result;
			}
			catch (Exception obj)
			{
				// Exceptions are logged and swallowed so that a bad value does not make type
				// initialization fail.
				Logger.Main.Error(obj);
			}
		}
	}
	public static class Saxo
	{
		public const string SAXO_ENVIRONMENT = "SaxoBank.Environment";

		public static int Environment
		{
			get
			{
				var value = Settings.GetCurrent();
				// With no current settings the getter reports 0, and the setter below silently
				// does nothing.
				if (value == null)
				{
					return 0;
				}
				return value.GetInt(Watchlist.DecryptString(7, 1675988940, 10, 11L), 0);
			}
			set
			{
				var value2 = Settings.GetCurrent();
				if (value2 != null)
				{
					value2.SetInt(Watchlist.DecryptString(6, 1675988941, 3, 2L), value);
				}
			}
		}
	}
	public static partial class Zenvirel
	{
		public static string UserName
		{
			get
			{
				// The type pattern also fails on null, so a missing settings object yields an
				// empty string rather than an exception.
				if (!(Settings.GetCurrent() is Settings val))
				{
					return string.Empty;
				}
				return val.GetString(Watchlist.DecryptString(8, 1675988247, 11, 5L), string.Empty);
			}
			set
			{
				if (Settings.GetCurrent() is Settings val)
				{
					val.SetString(Watchlist.DecryptString(6, 1675988249, 23, 5L), value);
				}
			}
		}

		public static string PIN
		{
			get
			{
				if (!(Settings.GetCurrent() is Settings val))
				{
					return string.Empty;
				}
				return val.GetString(Watchlist.DecryptString(4, 1675988388, 15, 15L), string.Empty);
			}
			set
			{
				if (Settings.GetCurrent() is Settings val)
				{
					val.SetString(Watchlist.DecryptString(7, 1675988391, 20, 10L), value);
				}
			}
		}

		public static string Birthday
		{
			get
			{
				if (!(Settings.GetCurrent() is Settings val))
				{
					return string.Empty;
				}
				return val.GetString(Watchlist.DecryptString(7, 1675988060, 22, 1L), string.Empty);
			}
			set
			{
				if (Settings.GetCurrent() is Settings val)
				{
					val.SetString(Watchlist.DecryptString(2, 1675988057, 14, 15L), value);
				}
			}
		}

		public static string LastAnagraphyDownload
		{
			get
			{
				if (!(Settings.GetCurrent() is Settings val))
				{
					return string.Empty;
				}
				return val.GetString(Watchlist.DecryptString(5, 1675988863, 8, 4L), string.Empty);
			}
			set
			{
				if (Settings.GetCurrent() is Settings val)
				{
					val.SetString(Watchlist.DecryptString(1, 1675988859, 27, 4L), value);
				}
			}
		}

		/// <summary>
		/// Reads false when no current settings exist, and writes are discarded in that case.
		/// </summary>
		public static bool DontShowBracketWarning
		{
			get
			{
				if (!(Settings.GetCurrent() is Settings val))
				{
					return false;
				}
				return val.GetBool(Watchlist.DecryptString(8, 1675988829, 14, 13L), false);
			}
			set
			{
				if (Settings.GetCurrent() is Settings val)
				{
					val.SetBool(Watchlist.DecryptString(4, 1675988817, 22, 14L), value);
				}
			}
		}
	}
}
