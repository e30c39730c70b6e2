/*
 * Describes a symbol selection that is always in session, with a trading day running from midnight
 * to 23:59:59.999. It also provides binary save and load through the base class. A nested
 * serializer sends reads and writes to the static ReadBinaryData and the instance SaveBinaryData,
 * so that instances of this type can pass through SymbolSelectionSerializer.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using beeUI;
using DataFeed;

namespace FendetixClient
{
    internal sealed class TradingSymbolSelection2 : DataFeed.SymbolSelection
    {
        internal InstrumentBuilder Settings;

        /// <summary>
        /// A helper fills the new instance from this one, and then Settings is assigned separately,
        /// so the copy carries this selection's Settings as well.
        /// </summary>
        public override DataFeed.SymbolSelection CreateCopy()
        {
            TradingSymbolSelection2 copy;
            AssemblyResolveHandler.CopySelectionFrom<DataFeed.SymbolSelection, DataFeed.SymbolSelection>((copy = new TradingSymbolSelection2()), this, 'ʧ', 655);
            copy.Settings = this.Settings;
            return copy;
        }

        public override double GetOrderAmount(double amount, double price)
        {
            return amount;
        }

        /// <summary>
        /// Always true, so no time falls outside a session for this selection.
        /// </summary>
        public override bool IsInSession(DateTime now)
        {
            return true;
        }

        public override bool IsInSession(DateTime now, double price, bool bTwoSides)
        {
            return true;
        }

        public override void GetCurrentTimeSession(DateTime now, out DateTime opentime, out DateTime closetime)
        {
            DateTime current = AssemblyResolveHandler.GetCurrentTime('f', '\t');
            opentime = JsonRestSerializer.GetDatePart(ref current, 1, 46);
            // When opentime is midnight, closetime is 23:59:59.999 of the same day, one
            // millisecond before the next day's opentime.
            closetime = opentime.AddDays(1).AddMilliseconds(-1);
        }

        public override void GetTodayTimeSession(DateTime now, out DateTime opentime, out DateTime closetime)
        {
            DateTime current = AssemblyResolveHandler.GetCurrentTime('Ŧ', 'ĉ');
            opentime = JsonRestSerializer.GetDatePart(ref current, 758, 729);
            closetime = opentime.AddDays(1).AddMilliseconds(-1);
        }

        public override void GetTradingHours(DateTime now, Action<TimeSpan, TimeSpan, bool> TradingHoursCallback)
        {
            // The callback may be null. It gets the same whole-day span that the out overload
            // below returns.
            TradingHoursCallback?.Invoke(TimeSpan.Zero, new TimeSpan(0, 23, 59, 59, 999), true);
        }

        public override void GetTradingHours(DateTime now, out TimeSpan a, out TimeSpan b, out bool bclosed_if_logged)
        {
            a = TimeSpan.Zero;
            b = new TimeSpan(0, 23, 59, 59, 999);
            bclosed_if_logged = true;
        }

        public override void SaveBinaryWriter(BinaryWriter w)
        {
            // ReadBinaryData passes this same integer to ReadBinaryReaderBase, so the two values
            // must stay equal for a saved selection to load again.
            SaveBinaryWriterBase(w, 512995918);
        }

        internal void SaveBinaryData(BinaryWriter w)
        {
            ControlHelperB.ႳႼ<DataFeed.SymbolSelection, BinaryWriter>(this, w, 'Ͷ', '̪');
        }

        internal static TradingSymbolSelection2 ReadBinaryData(MemoryStream ms)
        {
            TradingSymbolSelection2 s = new TradingSymbolSelection2();
            // If the base read fails, null is returned instead of a partly read instance.
            if (!s.ReadBinaryReaderBase(ms, 512995918))
            {
                return null;
            }
            return s;
        }

        public TradingSymbolSelection2()
        { }

        internal sealed class TradingSymbolSelectionSerializer : SymbolSelectionSerializer
        {
            public override SymbolSelection ReadBinaryReader(MemoryStream ms)
            {
                return TradingSymbolSelection2.ReadBinaryData(ms);
            }

            public override void SaveBinaryWriter(BinaryWriter w, SymbolSelection ss)
            {
                // Any other SymbolSelection type is skipped, and nothing is written for it.
                if (ss is TradingSymbolSelection2 a)
                {
                    a.SaveBinaryData(w);
                }
                return;
            }

            public TradingSymbolSelectionSerializer()
            { }
        }

        internal sealed class SessionFormFields
        {
            internal beeUI.beeDoubleInput PriceInput;
            internal IContainer Components;
            internal Side OrderSide;
            internal Color HighlightColor;
            internal SymbolSelection Selection;

            internal SessionFormFields()
            { }
        }
    }
}
