using zalneBex;

namespace IB.Properties
{
    // Holder of the obfuscator's logger proxy that the request dispatcher calls.
    internal partial class Resources
    {
        /// <summary>Gets (creating it once) the named logger into the given field.</summary>
        internal static Logger GetLoggerInstance<T>(ref Logger logger, T logName, int key1, char key2)
        {
            return Logger.GetLoggerInstance(ref logger, logName as string);
        }
    }
}
