using calneVo;
using galdaLio.Options.FX;
using galdaLio.Strategies;
using galdaLio.Trades;

using System;
using System.Collections.Generic;
using System.IO;

namespace galdaLio.Portfolio
{
    public partial class PortfolioLayout
    {
        private const Int32 CoreId = 490558094;
        private const Int32 Version2 = 2;

        private static string FileSettings;
        private FXOptionFendetixBlackScholesPut.IntListPair Layout;
        private List<Int32> dailyRealizedColumns;

        static PortfolioLayout()
        {
            FileSettings = String.Empty;
        }

        public PortfolioLayout()
        {
            // A new instance reads nothing from disk; it always starts from the built-in defaults,
            // never from a saved file.
            if (String.IsNullOrEmpty(FileSettings))
                FileSettings = DefaultFileName;

            // Totals go into SecondaryIndices and strategies into PrimaryIndices. The file format
            // depends on this mapping, so swapping it would load saved layouts into the wrong
            // grid.
            Import(PortfolioData.GetDefaultLayout(), ref Layout.SecondaryIndices);
            Import(StrategyContext.GetDefaultLayout(false), ref Layout.PrimaryIndices);
            Import(Trade.GetDefaultLayout(true), ref dailyRealizedColumns);
        }

        public PortfolioLayout(PortfolioLayout rhs)
        {
            // A null source leaves every list null. The getters then still return built-in
            // defaults.
            if (rhs == null)
                return;

            // The fallback layout comes from GetDefault, so it may read the saved default file.
            // Any list the copied layout lacks is replaced by the default's own list, which is
            // shared rather than copied.
            var portfolioLayout = GetDefault();
            if (portfolioLayout is PortfolioLayout)
            {
                if (portfolioLayout.Layout.SecondaryIndices == null)
                {
                    portfolioLayout.Layout.SecondaryIndices = new List<Int32>();
                }
                if (portfolioLayout.Layout.PrimaryIndices == null)
                {
                    portfolioLayout.Layout.PrimaryIndices = new List<Int32>();
                }
                if (portfolioLayout.dailyRealizedColumns == null)
                {
                    portfolioLayout.dailyRealizedColumns = new List<Int32>();
                }
            }
            
            Layout.SecondaryIndices = rhs.Layout.SecondaryIndices != null ? new List<Int32>(rhs.Layout.SecondaryIndices) : portfolioLayout is PortfolioLayout ? portfolioLayout.Layout.SecondaryIndices : null;
            Layout.PrimaryIndices = rhs.Layout.PrimaryIndices != null ? new List<Int32>(rhs.Layout.PrimaryIndices) : portfolioLayout is PortfolioLayout ? portfolioLayout.Layout.PrimaryIndices : null;
            dailyRealizedColumns = rhs.dailyRealizedColumns != null ? new List<Int32>(rhs.dailyRealizedColumns) : portfolioLayout is PortfolioLayout ? portfolioLayout.dailyRealizedColumns : null;
        }

        public List<PortfolioData.Properties> TotalsColumns
        {
            get { return GetTotalsColumns(); }
            set { SetTotalsColumns(value); }
        }

        public List<StrategyContext.Properties> StrategiesColumns
        {
            get { return GetStrategiesColumns(); }
            set { SetStrategiesColumns(value); }
        }

        public List<Trade.Properties> DailyRealizedColumns
        {
            get { return GetDailyRealizedColumns(); }
            set { SetDailyRealizedColumns(value); }
        }

        public void UseDefault(Boolean totals = true, Boolean strategies = true, Boolean dailyRealized = true)
        {
            // If the saved file can't be loaded, GetDefault returns null and nothing is reset.
            var portfolioLayout = PortfolioLayout.GetDefault();
            if (!(portfolioLayout is PortfolioLayout))
                return;

            if (totals)
            {
                // This assigns the default's list instead of a copy. That is harmless because
                // GetDefault builds a fresh instance each time.
                Layout.SecondaryIndices = portfolioLayout.Layout.SecondaryIndices ?? new List<Int32>();
            }

            if (strategies)
            {
                Layout.PrimaryIndices = portfolioLayout.Layout.PrimaryIndices ?? new List<Int32>();
            }

            if (dailyRealized)
            {
                dailyRealizedColumns = portfolioLayout.dailyRealizedColumns ?? new List<Int32>();
            }
        }

        /// <summary>
        /// Deleting the file makes later GetDefault calls fall back to the built-in defaults.
        /// </summary>
        public static void ResetDefault()
        {
            if (String.IsNullOrEmpty(FileSettings))
                FileSettings = DefaultFileName;

            if (File.Exists(FileSettings))
            {
                File.Delete(FileSettings);
            }
        }

        public static PortfolioLayout GetDefault()
        {
            if (String.IsNullOrEmpty(FileSettings))
                FileSettings = DefaultFileName;

            if (File.Exists(FileSettings))
            {
                return LoadFromFile(FileSettings);
            }
            else
            {
                return (new PortfolioLayout());
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public Boolean SetAsDefault()
        {
            return SaveToFile(FileSettings);
        }

        #region Private methods

        private List<PortfolioData.Properties> GetTotalsColumns()
        {
            // Null and empty lists both mean "use the defaults", so a layout can never show zero
            // columns.
            if (this.Layout.SecondaryIndices == null)
                return PortfolioData.GetDefaultLayout();

            if (this.Layout.SecondaryIndices.Count < 1)
                return PortfolioData.GetDefaultLayout();

            return Export<PortfolioData.Properties>(this.Layout.SecondaryIndices);
        }

        private List<StrategyContext.Properties> GetStrategiesColumns()
        {
            if (this.Layout.PrimaryIndices == null)
                return StrategyContext.GetDefaultLayout(false);

            if (this.Layout.PrimaryIndices.Count < 1)
                return StrategyContext.GetDefaultLayout(false);

            return Export<StrategyContext.Properties>(this.Layout.PrimaryIndices);
        }

        private List<Trade.Properties> GetDailyRealizedColumns()
        {
            if (this.dailyRealizedColumns == null)
                return Trade.GetDefaultLayout(true);

            if (this.dailyRealizedColumns.Count < 1)
                return Trade.GetDefaultLayout(true);

            return Export<Trade.Properties>(this.dailyRealizedColumns);
        }

        /// <summary>
        /// Stored integers that no longer match a defined enum member are dropped silently. For
        /// example, [3, 999] keeps only 3 when 999 is not defined. Order and duplicates are kept.
        /// </summary>
        private List<E> Export<E>(List<Int32> l) where E : Enum
        {
            if (l == null)
                return null;

            var columns = new List<E>();
            var t = typeof(E);
            foreach (var i in l)
            {
                try
                {
                    if (Enum.IsDefined(t, i))
                        columns.Add((E)Enum.ToObject(t, i));
                }
                catch { }
            }

            return columns;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        private void SetTotalsColumns(List<PortfolioData.Properties> l)
        {
            Import(l, ref Layout.SecondaryIndices);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        private void SetStrategiesColumns(List<StrategyContext.Properties> l)
        {
            Import(l, ref Layout.PrimaryIndices);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        private void SetDailyRealizedColumns(List<Trade.Properties> l)
        {
            Import(l, ref dailyRealizedColumns);
        }

        /// <summary>
        /// A null or empty input leaves the target unchanged, so clearing all columns through a
        /// setter is impossible.
        /// </summary>
        private static void Import<E>(List<E> l1, ref List<Int32> l2) where E : Enum
        {
            if (l1 == null)
                return;

            if (l1.Count < 1)
                return;

            if (l2 == null)
            {
                l2 = new List<int>();
            }
            else
            {
                // The existing list is cleared in place, so any instance sharing it (see the copy
                // constructor and UseDefault) sees the change too.
                l2.Clear();
            }

            foreach (E i in l1)
            {
                l2.Add(Convert.ToInt32(i));
            }
        }


        internal void Serialize(System.IO.BinaryWriter bw)
        {
            if (bw == null)
                return;

            // The payload is built in a separate buffer and then written as one block to bw.
            // Deserialize copies that block back before parsing.
            using (var ms = new System.IO.MemoryStream())
            {
                using (var bw2 = new System.IO.BinaryWriter(ms))
                {
                    // The header is CoreId and then the version, in that order. Deserialize
                    // rejects anything whose first Int32 differs from CoreId.
                    bw2.Write(CoreId);
                    bw2.Write(Version2);

                    bw2.WriteObject(Layout.SecondaryIndices);
                    bw2.WriteObject(Layout.PrimaryIndices);
                    // Daily columns were added in version 2. This must stay after the two older
                    // lists so version 1 readers keep the same offsets.
                    bw2.WriteObject(dailyRealizedColumns);
                    bw.Write(ms);
                }
            }
        }

        internal static PortfolioLayout Deserialize(System.IO.BinaryReader br)
        {
            if (br == null)
                return null;

            using (var ms = new System.IO.MemoryStream())
            {
                // Parsing works on an in-memory copy, so reading the header can't leave the source
                // reader partly consumed.
                LoadSave.Read(br, ms);
                ms.Seek(0, System.IO.SeekOrigin.Begin);

                using (var br2 = new System.IO.BinaryReader(ms))
                {
                    if (br2.ReadInt32() != CoreId)
                        return null;

                    var version = br2.ReadInt32();

                    // The constructor has already filled every list with defaults. A version 1
                    // file therefore keeps default daily columns, because that list is never read.
                    var layout = new PortfolioLayout();
                    layout.Layout.SecondaryIndices = br2.ReadObject<List<Int32>>();
                    layout.Layout.PrimaryIndices = br2.ReadObject<List<Int32>>();
                    if (version > 1)
                    {
                        layout.dailyRealizedColumns = br2.ReadObject<List<Int32>>();
                    }

                    // A missing or empty saved list is refilled with defaults, so a loaded layout
                    // always has columns in every group.
                    if (layout.Layout.SecondaryIndices == null || layout.Layout.SecondaryIndices.Count < 1)
                    {
                        Import(PortfolioData.GetDefaultLayout(), ref layout.Layout.SecondaryIndices);
                    }

                    if (layout.Layout.PrimaryIndices == null || layout.Layout.PrimaryIndices.Count < 1)
                    {
                        Import(StrategyContext.GetDefaultLayout(false), ref layout.Layout.PrimaryIndices);
                    }

                    if (layout.dailyRealizedColumns == null || layout.dailyRealizedColumns.Count < 1)
                    {
                        Import(Trade.GetDefaultLayout(true), ref layout.dailyRealizedColumns);
                    }

                    return layout;
                }
            }
        }
        #endregion
    }
}
