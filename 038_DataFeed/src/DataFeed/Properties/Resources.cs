using System;
using System.Collections.Generic;
using System.Resources;
using System.Threading;
using System.Windows.Forms;

namespace DataFeed.Properties
{
    /// <summary>
    /// The part's resource class and the proxy wrappers its callers name here (written from their calls;
    /// the trailing char/int arguments are obfuscation and are ignored). The resource tables are not in the source.
    /// </summary>
    internal static partial class Resources
    {
        internal static ResourceManager OrderManager_Header_ResourceManager { get; } = new NoTableResourceManager();

        internal static bool CompareDateTimes(DateTime a, DateTime b, int key1, int key2) => a != b;

        internal static bool IsInfiniteValue(double value, char key1, char key2) => double.IsInfinity(value);

        internal static string GetPlainText(string text, int key1, int key2) => text == null ? null : System.Text.RegularExpressions.Regex.Replace(text, "<[^>]*>", string.Empty);

        internal static bool IsWithinSession(int marketId, DateTime dt, double minutesOffset, char key1, int key2) => SymbolManagerConnector.MarketTimes.IsInSession(marketId, dt, minutesOffset);

        internal static void AddClickHandler<T0, T1>(T0 control, T1 handler, int key1, int key2) where T0 : Control where T1 : Delegate => control.Click += (EventHandler)(object)handler;

        internal static void SetValueChangedTrigger(DevComponents.Editors.IntegerInput input, DevComponents.Editors.eTriggerType trigger, int key1, int key2) => input.ValueChangedTrigger = trigger;

        /// <summary>What a feed's history context holds while it waits for subscribed requests.</summary>
        internal struct SubscriptionState
        {
            public object Tag;
            public HashSet<Guid> SubscribedIds;
            public IDataFeed Feed;
            public AutoResetEvent Signal;
        }

        private sealed class NoTableResourceManager : ResourceManager
        {
            public override string GetString(string name) => null;
        }
    }
}
