using calneVo;

namespace beeSettings
{
  /// <summary>
  /// Evdalor options; extended logging is off unless stored as true.
  /// </summary>
  public static class Evdalor
  {
    public static bool ExtendedLogs
    {
      get
      {
        Settings settings = Settings.Ⴍ();
        // False when there is no store or no stored value.
        return settings is not null && settings.Ⴀ(num: Watchlist.Ⴗ(num: 7, num2: 1675986741, num3: 10, num4: 11L), num2: false);
      }
      set
      {
        Settings settings = Settings.Ⴍ();
        if (settings is null)
        {
          return;
        }

        settings.Ⴐ(num: Watchlist.Ⴗ(num: 6, num2: 1675986740, num3: 3, num4: 2L), value: value);
      }
    }
  }
}
