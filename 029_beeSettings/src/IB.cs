/*
 * Exposes IB connection and data options as static properties over whatever Settings.Ⴍ() returns
 * at the moment of access. Getters pass Settings a name and a default. For most bool flags the
 * default is true, and a missing instance also reads as true. Setters return early when no
 * instance exists. Every name comes from Watchlist.Ⴗ, except OrdersOutsideRTH, which builds its
 * name through Watchlist.Ⴀ.
 */
using calneVo;

namespace beeSettings
{
  public static class IB
  {
    public static int FutureChainMode
    {
      get
      {
        Settings settings = Settings.Ⴍ();
        // The chain mode falls back to 1, the same number passed as num2.
        return settings is not null ? settings.Ⴍ(num: Watchlist.Ⴗ(num: 7, num2: 1675985946, num3: 10, num4: 11L), num2: 1) : 1;
      }
      set
      {
        Settings settings = Settings.Ⴍ();
        if (settings is null)
        {
          return;
        }

        settings.Ⴄ(num: Watchlist.Ⴗ(num: 6, num2: 1675985947, num3: 3, num4: 2L), value: value);
      }
    }

    public static bool AutoReconnect
    {
      get
      {
        Settings settings = Settings.Ⴍ();
        // Written as a ternary rather than ||, but it behaves the same: true with no instance,
        // otherwise the result of Ⴀ.
        return settings is not null ? settings.Ⴀ(num: Watchlist.Ⴗ(num: 7, num2: 1675985922, num3: 17, num4: 3L), num2: true) : true;
      }
      set
      {
        Settings settings = Settings.Ⴍ();
        if (settings is null)
        {
          return;
        }

        settings.Ⴐ(num: Watchlist.Ⴗ(num: 1, num2: 1675985924, num3: 15, num4: 13L), value: value);
      }
    }

    public static bool ShowDisclaimer
    {
      get
      {
        Settings settings = Settings.Ⴍ();
        // Reads true when no instance exists, since || stops before calling Ⴀ.
        return settings is null || settings.Ⴀ(num: Watchlist.Ⴗ(num: 1, num2: 1675986161, num3: 7, num4: 12L), num2: true);
      }
      set
      {
        Settings settings = Settings.Ⴍ();
        if (settings is null)
        {
          return;
        }

        settings.Ⴐ(num: Watchlist.Ⴗ(num: 0, num2: 1675986160, num3: 18, num4: 3L), value: value);
      }
    }

    public static bool ConvertCacheFileNames
    {
      get
      {
        Settings settings = Settings.Ⴍ();
        return settings is null || settings.Ⴀ(num: Watchlist.Ⴗ(num: 8, num2: 1675986132, num3: 15, num4: 13L), num2: true);
      }
      set
      {
        Settings settings = Settings.Ⴍ();
        if (settings is null)
        {
          return;
        }

        settings.Ⴐ(num: Watchlist.Ⴗ(num: 4, num2: 1675986136, num3: 12, num4: 15L), value: value);
      }
    }

    public static string HistoryCountSoftLimit
    {
      get
      {
        Settings settings = Settings.Ⴍ();
        // Typed as string rather than a number; it reads as string.Empty when no instance exists.
        return settings is not null ? settings.Ⴅ(num: Watchlist.Ⴗ(num: 4, num2: 1675986111, num3: 15, num4: 0L), num2: string.Empty) : string.Empty;
      }
      set
      {
        Settings settings = Settings.Ⴍ();
        if (settings is null)
        {
          return;
        }

        settings.Ⴈ(num: Watchlist.Ⴗ(num: 6, num2: 1675986109, num3: 13, num4: 9L), value: value);
      }
    }

    public static bool OrdersOutsideRTH
    {
      get
      {
        Settings settings = Settings.Ⴍ();
        // The name here comes from Watchlist.Ⴀ with a null literal instead of Watchlist.Ⴗ. A
        // missing instance still returns true.
        return settings is null || settings.Ⴀ(num: Watchlist.Ⴀ(num: 0, literal: null, num2: 9, num3: 742880315), num2: true);
      }
      set
      {
        Settings settings = Settings.Ⴍ();
        if (settings is null)
        {
          return;
        }

        // The setter also builds its name through Watchlist.Ⴀ before calling Ⴐ.
        settings.Ⴐ(num: Watchlist.Ⴀ(num: 1, literal: null, num2: 7, num3: 742880314), value: value);
      }
    }
  }
}
