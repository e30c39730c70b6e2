// LocalSettings is not in the source: written from its one call (ExpertAdvisor.RunScript), the time of this machine.
using System;

namespace jallaLix
{
    internal static class LocalSettings
    {
        public static DateTime LocalTime => DateTime.Now;
    }
}
