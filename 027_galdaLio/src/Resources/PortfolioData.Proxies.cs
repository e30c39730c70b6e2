using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using DataFeed;

namespace galdaLio.Resources
{
    // Proxy wrappers the callers name in this class: each does what its name says; the trailing
    // int/char arguments are obfuscation and ignored. A decoder's table is not in the source, so it returns no text.
    internal partial class PortfolioData
    {
        internal static int GetSmartMoveCount(OrderSmartMove smartMove, int key1, char key2) => smartMove.MoveTicks;
        internal static string AutoSaveAsFailed => "";
        internal static string WarningBookEditStrategyModified => "";
        internal static string PortfolioReplaceStrategy => "";
        internal static string DataFeedsNotConnectedCaption => "";
        internal static string DataFeedsNotConnectedMessage => "";
        internal static string MissingStrategiesCancel => "";
        internal static string MissingStrategiesContinue => "";
        internal static string MissingStrategiesMessage => "";
        internal static string MissingStrategiesTitle => "";
        internal static string PortfolioData4 => "";
        internal static string PortfolioData5 => "";
        internal static string PortfolioData6 => "";
        internal static string StrategyFileAlreadyExists => "";
        internal static string StrategyInstanceIsNull => "";
    }
}
