using DevComponents.DotNetBar.SuperGrid;
using IxroLio.Tools;
using IxroLio.UI;
using DataFeed;
using System;
using System.Collections.Generic;

using zalneBex;
using beeUI;
using calneVo;
using IxroLio.Portfolio.Resources.Controls;

namespace PortfolioCharts
{
internal sealed partial class PortfolioGridControl2 : AbstractPartControl
{
    #region Nested types

    private sealed partial class ColumnCacheEntry : GridPanel
    {
        #region Methods
        public void LoadSecurities()
        {
            object retV = Global.GetFolderFilePath(Global.layoutFolder, filesNames.expandedRows);
            if (retV is string)
            {
                var res = LoadSave.LoadFromFile<List<int>>((string)retV);
                if (res == null)
                {
#if DEBUG
                    ex2sLog(new Exception($"{typeof(PortfolioGridControl2)}/{typeof(ColumnCacheEntry)}"));
#endif
                }
                else
                {
                    List<galdaLio.Security.Properties> ll = new List<galdaLio.Security.Properties>();
                    foreach (int tmp in res)
                        try { ll.Add((galdaLio.Security.Properties)tmp); } catch { }
                    ApplyColumnProperties(ll, true);
                }
            }
        }

        public void SaveSecurities()
        {
            var properties = GetOrderedProperties();
            if (properties == null) return;

            List<int> expanded = new List<int>();
            foreach (galdaLio.Security.Properties t in properties)
                expanded.Add((int)t);

            string path = Global.GetFolderFilePath(Global.layoutFolder, filesNames.expandedRows) as string;
            if (string.IsNullOrEmpty(path)) return;
            if (LoadSave.SaveToFile<List<int>>(expanded, path)) return;

            string message = ctlPortfolio.GetSaveLayoutErrorText();
            Exception ex = LoadSave.GetLastException();
            if (ex != null)
            {
                Logger.Iceberg.Error(ex);
                message = string.Concat(message, Environment.NewLine, ex.Message);
            }
            Logger.Iceberg.Error(message);
            beeDialogs.ShowTaskError(ctlPortfolio.GetParent(), message, false, null);
        }
        #endregion
    }

    private struct BarSnapshot
    {
        public DateTime LastDate;
        public DateTime FirstDate;
        public int BarCount;
        public double LastClose;
        public double Sum;
        public double Scale;
        public double Weight;
        public double Offset;
        public double Spread;
        public double Ratio;
        public string Label;

        public BarSnapshot(BarSerie bs)
        {
            LastDate = FirstDate = DateTime.MinValue;
            BarCount = (bs != null) ? bs.Count : 0;
            LastClose = Sum = 0;
            Scale = Weight = 1;
            Offset = Spread = Ratio = 0;
            Label = string.Empty;
            if (BarCount > 0)
            {
                LastDate = bs.GetItem(0).Date;
                BarInterface b = bs.GetItem(BarCount - 1);
                FirstDate = b.Date;
                LastClose = b.Close;
            }
        }
    }
    #endregion
}
}
