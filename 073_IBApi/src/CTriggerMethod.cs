/*
 * Converts TriggerMethod values to display names by using each value's integer as an index into
 * one shared array, and converts names back by searching that array.
 */
using System;using System.Reflection; using System.Collections.Generic;

namespace IBApi
{
    public static class CTriggerMethod
    {
        public static string ToFriendlyString(this TriggerMethod th)
        {
            // A value outside 0 to 8 throws IndexOutOfRangeException.
            return friendlyNames[ (int) th ];
        }

        public static TriggerMethod FromFriendlyString( string friendlyName )
        {
            // A name not in the array yields -1, which is cast without error.
            return (TriggerMethod) Array.IndexOf( friendlyNames , friendlyName );
        }

        public static readonly string[] friendlyNames = new string[]
        {
            "Default",
            "DoubleBidAsk",
            "Last",
            "DoubleLast",
            "BidAsk",
            "Deprecated1",
            "Deprecated2",
            "LastBidAsk",
            "MidPoint"
        };
    }
}
