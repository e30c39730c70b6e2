using System;
using System.Text.RegularExpressions;

namespace calneVo
{
    public static partial class Extensions
    {
        // The 1-2-5 series of one decade that NiceStep, NiceNumber and RoundToPrettyNumber pick from.
        static readonly double[] z = { 1.0, 2.0, 5.0 };
        static readonly decimal[] Ⴓ = { 1m, 2m, 5m };

        // Unix epoch for the timestamp conversions.
        static readonly DateTime Ⴅ = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        // RemoveMultipleSpaces: a run of two or more spaces becomes one.
        static readonly Regex Ⴃ = new Regex("[ ]{2,}");
        static readonly string w = " ";
    }
}
