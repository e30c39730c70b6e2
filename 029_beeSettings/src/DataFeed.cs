/*
 * Two data-feed flags that read as true when Settings.Ⴍ() returns null. Otherwise each returns
 * what Ⴀ gives for a Watchlist.Ⴗ-built name, with true passed as num2. Setters return early
 * without an instance.
 */
using calneVo;

namespace beeSettings
{
  public static class DataFeed
  {
    public static bool ShowSelectionHelp
    {
      get
      {
        // The type pattern both checks for null and binds settings, so Ⴀ is called only when an
        // instance exists.
        return (!(Settings.Ⴍ() is Settings settings) || settings.Ⴀ(num: Watchlist.Ⴗ(num: 2, num2: 1675986300, num3: 29, num4: 7L), num2: true));
      }
      set
      {
        Settings settings = Settings.Ⴍ();
        if (settings is null)
        {
          return;
        }

        settings.Ⴐ(num: Watchlist.Ⴗ(num: 5, num2: 1675986299, num3: 27, num4: 12L), value: value);
      }
    }

    public static bool ShowRealTimeConnectionsWarning
    {
      get
      {
        Settings settings = Settings.Ⴍ();
        return settings is null || settings.Ⴀ(num: Watchlist.Ⴗ(num: 7, num2: 1675986421, num3: 22, num4: 0L), num2: true);
      }
      set
      {
        Settings settings = Settings.Ⴍ();
        if (settings is null)
        {
          return;
        }

        settings.Ⴐ(num: Watchlist.Ⴗ(num: 7, num2: 1675986421, num3: 4, num4: 6L), value: value);
      }
    }
  }
}
