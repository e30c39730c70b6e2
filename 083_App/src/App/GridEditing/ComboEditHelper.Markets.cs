// The market list of the grid's MARKET column (cachedItems), which no file of this part loads: it is
// read from the markets that SymbolManagerConnector.Connection holds for the symbol database.
using System;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace App.GridEditing
{
    internal static partial class ComboEditHelper
    {
        /// <summary>
        /// Builds the market list once and keeps it in cachedItems; on failure it logs and returns
        /// null without caching, so the next call retries.
        /// </summary>
        private static ComboCache LoadItems(Font font)
        {
            if (cachedItems != null)
                return cachedItems;
            ComboCache comboCache = new ComboCache();
            try
            {
                SymbolManagerConnector.Connection.ReadSharedData(AppSettings.ConnectionPrimary);
                StringBuilder stringBuilder = new StringBuilder();
                foreach (var market in SymbolManagerConnector.Connection.markets.OrderBy(m => m.Key))
                {
                    comboCache.Items.Add(new beeUI.ComboItem(market.Value.Name, market.Key));
                    stringBuilder.AppendLine(market.Value.Name);
                }
                int num = TextRenderer.MeasureText(stringBuilder.ToString(), font ?? Control.DefaultFont, new Size(2000, 2000), TextFormatFlags.TextBoxControl).Width;
                if (num < 1)
                    num = 100;
                comboCache.Position = num + SystemInformation.VerticalScrollBarWidth + 8;
            }
            catch (Exception ex)
            {
                zalneBex.Logger.SymbolManager.Error(ex);
                return null;
            }
            cachedItems = comboCache;
            return comboCache;
        }
    }
}
