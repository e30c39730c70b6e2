/*
 * Gives the data feed a symbol-picking dialog, a display name and two orderings for symbol
 * selections. SelectSymbols sets up the selection window from flag bits, shows it modally and
 * returns the chosen symbols, or an empty list on cancel. CompareOrderSymbols builds on
 * CompareRealtimeSymbols, which orders by data feed and then identifier, and breaks ties by broker
 * account.
 */
#pragma warning disable CS8618

using System.Runtime.CompilerServices;
using OrderEntry;

namespace TelvaLio
{
    using DataFeed;
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using zalneBex;

    public partial class BririRio : IDataFeed
    {
        #region RealTime Streaming
        /// <summary>
        /// Order Management: handles the opening of the symbol selection window that is used to make your selection of symbols
        /// </summary>
        public List<SymbolSelection> SelectSymbols(SymbolSelectionFlags flags, SymbolSelection previousSymbol = null, List<int> filterCategories = null)
        {
            // Made before the try so the caller always gets a list back, even when the dialog is
            // cancelled or an exception is logged.
            List<SymbolSelection> symsels = new List<SymbolSelection>();
            try
            {
                using BrokerSymbolWindow selector = new BrokerSymbolWindow(this);
                {
                    // Each flag switches on one window option; for example Streaming|Historical
                    // turns those two on and leaves broker order and broker option off.
                    selector.StreamingOn = flags.HasFlag(SymbolSelectionFlags.Streaming);
                    selector.HistoricalOn = flags.HasFlag(SymbolSelectionFlags.Historical);
                    selector.BrokerOrderOn = flags.HasFlag(SymbolSelectionFlags.BrokerOrder);
                    selector.BrokerOptionsOn = flags.HasFlag(SymbolSelectionFlags.BrokerOption);
                    selector.FilterCategories = filterCategories;
                }

                if (previousSymbol != null)
                {
                    //locate the previous datafeed and symbols and select
                    selector.SelectExternalSymbol(previousSymbol);
                }

                // Only an OK result adds the selections; the using declaration disposes the window
                // when the try block ends.
                if (selector.ShowDialog() == DialogResult.OK)
                {
                    symsels.AddRange(selector.MultipleSelection);
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed, so the caller gets the list as it stands
                // instead of an exception.
                Logger.DFRalvezo.Error(ex);
            }
            return symsels;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public SymbolSelection GetSymbolSelectionFromSymbolManagerID(int symbolManagerID, BrokerOrderParameters bop)
        {
            return null;
        }
        #endregion
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public override string ToString()
        {
            return TelvaLio.Resources.LanguageStrings.STR_BririRio;
        }
        
        #region Things that map to using objects as list keys
        /// <summary>
        /// Null sorts before any selection and two nulls are equal; for example feeds "A" and "B"
        /// order by feed whatever the identifiers are.
        /// </summary>
        public int CompareRealtimeSymbols(SymbolSelection s1, SymbolSelection s2)
        {
            if (s1 == null)
                return s2 == null ? 0 : -1;
            else if (s2 == null)
                return 1;
            int i = string.Compare(s1.DataFeed, s2.DataFeed);
            return i != 0 ? i :
            string.Compare(s1.Identifier, s2.Identifier);
        }

        public int CompareOrderSymbols(SymbolSelection s1, SymbolSelection s2)
        {
            int i = CompareRealtimeSymbols(s1, s2);

            // Reaching the null test with i == 0 means both are null, because a single null would
            // have given a non-zero result.
            if (i != 0 || s1 == null)
                return i;
            else if (s1.BrokerOrderParameters == null)
                return s2.BrokerOrderParameters == null ? 0 : -1;
            else if (s2.BrokerOrderParameters == null)
                return 1;

            // The account only decides the order when data feed and identifier are equal and both
            // sides have broker order parameters.
            return string.Compare(s1.BrokerOrderParameters.Account, s2.BrokerOrderParameters.Account);
        }
        #endregion
    }
}

#pragma warning restore CS8618
