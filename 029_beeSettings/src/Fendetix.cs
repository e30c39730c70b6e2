/*
 * Keeps Fendetix connection options as static properties that look up Settings.Ⴍ() on each access
 * and hold no state of their own. Each getter hands Settings a Watchlist.Ⴗ-built name and a
 * default: the bool property goes through Ⴀ, the int property through Ⴍ and the string properties
 * through Ⴅ. The matching setters call Ⴐ, Ⴄ and Ⴈ. Without an instance, every write is silently
 * dropped.
 */
using calneVo;

namespace beeSettings
{
  /// <summary>
  /// Fendetix options. Credentials default to an empty string and e-mail notification to false when
  /// no store exists.
  /// </summary>
  public static partial class Fendetix
  {
    public static bool NotifyDisconnectViaEMail
    {
      get
      {
        Settings settings = Settings.Ⴍ();
        return settings is not null && settings.Ⴀ(num: Watchlist.Ⴗ(num: 7, num2: 1675988778, num3: 10, num4: 11L), num2: false);
      }
      set
      {
        Settings settings = Settings.Ⴍ();
        if (settings is null)
        {
          return;
        }

        settings.Ⴐ(num: Watchlist.Ⴗ(num: 6, num2: 1675988779, num3: 3, num4: 2L), value: value);
      }
    }

    public static int Envirnment
    {
      get
      {
        Settings settings = Settings.Ⴍ();
        // Reads as 1 both when there is no instance and as the num2 argument handed to Ⴍ.
        return settings is not null ? settings.Ⴍ(num: Watchlist.Ⴗ(num: 7, num2: 1675988749, num3: 17, num4: 3L), num2: 1) : 1;
      }
      set
      {
        Settings settings = Settings.Ⴍ();
        if (settings is null)
        {
          return;
        }

        settings.Ⴄ(num: Watchlist.Ⴗ(num: 1, num2: 1675988747, num3: 15, num4: 13L), value: value);
      }
    }

    public static string AccessKey
    {
      get
      {
        Settings settings = Settings.Ⴍ();
        // This branch yields string.Empty rather than null when no instance exists.
        return settings is not null ? settings.Ⴅ(num: Watchlist.Ⴗ(num: 1, num2: 1675988981, num3: 7, num4: 12L), num2: string.Empty) : string.Empty;
      }
      set
      {
        Settings settings = Settings.Ⴍ();
        if (settings is null)
        {
          return;
        }

        // Writes the key through Ⴈ only after the null check, so a value set before an instance
        // exists is lost.
        settings.Ⴈ(num: Watchlist.Ⴗ(num: 0, num2: 1675988980, num3: 18, num4: 3L), value: value);
      }
    }

    public static string AccessSecret
    {
      get
      {
        Settings settings = Settings.Ⴍ();
        return settings is not null ? settings.Ⴅ(num: Watchlist.Ⴗ(num: 8, num2: 1675988968, num3: 15, num4: 13L), num2: string.Empty) : string.Empty;
      }
      set
      {
        Settings settings = Settings.Ⴍ();
        if (settings is null)
        {
          return;
        }

        settings.Ⴈ(num: Watchlist.Ⴗ(num: 4, num2: 1675988964, num3: 12, num4: 15L), value: value);
      }
    }
  }
}
