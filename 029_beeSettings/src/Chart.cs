/*
 * Holds three chart options as static properties that call Settings.Ⴍ() on every get and set, so
 * no Settings instance is cached between calls. A getter passes Settings a name built by
 * Watchlist.Ⴗ together with a default value. If no instance is returned, the getter gives back
 * that same default directly, and the setter stores nothing.
 */
using calneVo;

namespace beeSettings
{
  public static class Chart
  {
    public static int QuantityAmountMode
    {
      get
      {
        Settings settings = Settings.Ⴍ();
        // With no instance the mode reads as 0, the same value passed as num2.
        return settings is not null ? settings.Ⴍ(Watchlist.Ⴗ(num: 8, num2: 1675986226, num3: 29, num4: 3L), num2: 0) : 0;
      }
      set
      {
        Settings settings = Settings.Ⴍ();
        if (settings is null)
        {
          return;
        }

        settings.Ⴄ(Watchlist.Ⴗ(num: 4, num2: 1675986238, num3: 10, num4: 0L), value);
      }
    }

    public static int QuantityAmountValue
    {
      get
      {
        Settings settings = Settings.Ⴍ();
        return settings is not null ? settings.Ⴍ(num: Watchlist.Ⴗ(num: 1, num2: 1675986377, num3: 0, num4: 6L), num2: 1) : 1;
      }
      set
      {
        Settings settings = Settings.Ⴍ();
        if (settings is null)
        {
          return;
        }

        settings.Ⴄ(num: Watchlist.Ⴗ(num: 5, num2: 1675986381, num3: 13, num4: 2L), value: value);
      }
    }

    public static bool OptionsStrategyLinkEnabled
    {
      get
      {
        Settings settings = Settings.Ⴍ();
        // The || short-circuits, so a null instance yields true without calling Ⴀ.
        return settings is null || settings.Ⴀ(num: Watchlist.Ⴗ(num: 7, num2: 1675986310, num3: 13, num4: 4L), num2: true);
      }
      set
      {
        Settings settings = Settings.Ⴍ();
        if (settings is null)
        {
          return;
        }

        settings.Ⴐ(num: Watchlist.Ⴗ(num: 6, num2: 1675986311, num3: 9, num4: 14L), value: value);
      }
    }
  }
}
