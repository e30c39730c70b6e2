namespace IB.Properties
{
    internal partial class Resources
    {
        /// <summary>The status text the progress window shows once its close button is pressed.</summary>
        internal static string CloseFormMessage => ResourceManager.GetString("CloseFormMessage", Culture);
    }
}
