/*
 * Exposes stored application settings as static properties, grouped into window and login classes,
 * each reading and writing one keyed item on the current Settings instance. Every getter returns a
 * fixed default, and every setter does nothing, when Settings.Instance is not a Settings object,
 * for example when it is null. Small generic helpers close a connection, clear a parameter
 * collection and parse an integer.
 */
using System.Data.Common;
using System.Data.SQLite;
using System.Resources;

using calneVo;
using zalneBex;
using brameDor.Extensions;

namespace beeSettings
{
    public static partial class SymbolManager
	{
		public static bool DeleteExpiredSecurities
		{
			get => !(Settings.Instance is Settings profile2)
				? false
				: profile2.GetItem(2.As11(22045), false);
			set
			{
				if (!(Settings.Instance is Settings profile2))
					return;
				profile2.SetItem(2.As11(22045), value);
			}
		}

		/// <summary>
		/// Being generic lets any DbConnection subtype be passed, such as a SQLiteConnection,
		/// without a cast.
		/// </summary>
		internal static void CloseConnection<T>(T connection) where T : DbConnection
		{
			connection.Close();
		}

		internal static void ClearParameters<T>(T parameters) where T : DbParameterCollection
		{
			parameters.Clear();
		}

		#region Nested type: Window
		public static class Window
		{
			public static int State
			{
				get
				{
					// Falls back to 2 when no settings are loaded; because the setter writes the
					// same key, a stored value is what the getter reads back.
					return !(Settings.Instance is Settings profile2)
						? 2
						: profile2.GetItem(3.As11(21760), 2);
				}
				set
				{
					if (!(Settings.Instance is Settings profile2))
						return;
					profile2.SetItem(3.As11(21760), value);
				}
			}

			public static string Position
			{
				get
				{
					return !(Settings.Instance is Settings profile2)
						? string.Empty
						: profile2.GetItem(4.As11(21983), string.Empty);
				}
				set
				{
					if (!(Settings.Instance is Settings profile2))
						return;
					profile2.SetItem(4.As11(21983), value);
				}
			}

			public static string Size
			{
				get
				{
					return !(Settings.Instance is Settings profile2)
						? string.Empty
						: profile2.GetItem(5.As11(21963), string.Empty);
				}
				set
				{
					if (!(Settings.Instance is Settings profile2))
						return;
					profile2.SetItem(5.As11(21963), value);
				}
			}
		}
		#endregion

		#region Nested type: Login
		public static partial class Login
		{
			public static string LastLoginUserName
			{
				get
				{
					return !(Settings.Instance is Settings profile2)
						? string.Empty
						: profile2.GetItem(8.As11(22021), string.Empty);
				}
				set
				{
					if (!(Settings.Instance is Settings profile2))
						return;
					profile2.SetItem(8.As11(22021), value);
				}
			}

			internal static bool TryParseInt<T>(T value, ref int result) where T : class
			{
				// The value is cast through object to string, so any T other than string throws
				// InvalidCastException; a null string makes TryParse return false and set result
				// to 0.
				return int.TryParse((string)(object)value, out result);
			}
		}
        #endregion
    }
}
