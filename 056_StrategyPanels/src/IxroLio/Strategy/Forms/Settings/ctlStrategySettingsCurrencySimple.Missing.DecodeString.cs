namespace IxroLio.Strategy.Forms.Settings
{
    public partial class ctlStrategySettingsCurrencySimple
    {
        /// <summary>String decoder the strategy panels call through this class; its table is not in the source, so it returns no text.</summary>
        internal static string DecodeString(int length, char key, int id)
        {
            return string.Empty;
        }
    }
}
