namespace App.Ribbon
{
    /// <summary>
    /// The flags of the Win32 SetThreadExecutionState call that MainForm makes (not in the source;
    /// written from MainForm's calls, which name the continuous flag in two ways).
    /// </summary>
    [System.Flags]
    internal enum ExecutionState : uint
    {
        ES_SYSTEM_REQUIRED = 0x00000001,
        ES_CONTINUOUS = 0x80000000,
        Continuous = ES_CONTINUOUS,
    }
}
