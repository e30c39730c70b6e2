using System;

namespace zalneBex
{
    // Not in the source: the static error entry 046's WorkspaceData calls when saving a workspace fails
    // (Logger.HandleException("WorkspaceData", ex)): the error goes to the main log with the name of the class it came from.
    public partial class Logger
    {
        public static void HandleException(string source, Exception exception)
        {
            Main.Error(source, exception);
        }
    }
}
