// Types that the watchlist's string decoders are called with as typeof(...) keys (DecodeResourceString(typeof(X), ...));
// only their identity is used (the decoders' tables are not in the source). No other member of these types is used.

namespace Support
{
	internal sealed class SettingsKey { }
	internal sealed class ToolbarSettings { }
	internal sealed class MenuSettings { }
}

namespace dalmeRel.Properties
{
	internal sealed class Settings { }
}
