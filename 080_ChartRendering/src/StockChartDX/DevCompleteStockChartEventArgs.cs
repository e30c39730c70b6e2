using System;
using System.Collections.Generic;
using DataFeed;
using StockChartDX.PriceStyles.Settings;
using StockChartDX.StudyPresentation;
using System.ComponentModel;
using System.Security.Cryptography;
using unvell.D2DLib;

namespace StockChartDX
{
    /// <summary>
    /// Args for opening of settings window
    /// </summary>
    public class OnOpenColoredAreasSettingsArgs : EventArgs
    {
        /// <summary>
        /// Chart Panel Index
        /// </summary>
        public int PanelIndex = -1;
    }

    /// <summary>
    /// Args for changing of panel indexes
    /// </summary>
    public class OnPanelsIndexesChangedArgs : EventArgs
    {
        /// <summary>
        /// Container for all panel's changed indexes. Key is current index, value is new one.
        /// </summary>
        public Dictionary<int, int> ChangedIndexes;
    }

    /// <summary>
    /// Args for notifications about flatting all open position through reversal
    /// </summary>
    public class OnFlatOpenPositionArgs : EventArgs
    {
        /// <summary>
        /// Symbol with open position
        /// </summary>
        public SymbolSelection Symbol;
        /// <summary>
        /// Quantity of open position
        /// </summary>
        public double Quantity;
    }
}
