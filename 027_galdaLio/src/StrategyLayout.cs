/*
 * Keeps five column layouts, each a list of int values, for strategies, legs, chain, trades and
 * order manager, and stores them as a gzip-compressed binary file at one static path. By default
 * the constructor reads that saved file once, and each Restore method then copies the saved list
 * into its field or, when the saved list is missing or empty, fills the field from the matching
 * default layout. WriteLayout and ReadLayout put a marker and a version int in front of the five
 * lists. SaveToFileBinary and LoadFromFileBinary wrap those lists in file and compression streams
 * and turn failures into false or null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using calneVo;
using renlaVel;
using beeHistoricalData;
using zalneBex;
using galdaLio.Resources;
using DataFeed;

namespace galdaLio
{
    public class StrategyLayout
    {
        #region Private fields

        /// <summary>
        /// Path of the saved default layout, computed once by the static initializer and shared by
        /// the clear, save and load methods; ClearUserDefinedDefaultStrategyLayout recomputes it
        /// when it is empty.
        /// </summary>
        private static string s_UserPlanLocation = System.IO.Path.Combine(GreeksComposition.Ⴃ(721, 'ʿ'), EquityChartTemplate.ResolveText(6, null, 129501775, 26));

        /// <summary>
        /// Leg and chain layouts as int lists; null means the list has not been filled yet, which
        /// is what the matching Restore method checks before filling it.
        /// </summary>
        private List<int> m_legSizeAndStartLocation, m_chainSizeAndStartLocation;
        /// <summary>
        /// Holds the other three layouts: Primary for strategy columns, Secondary for trades,
        /// Tertiary for the order manager.
        /// </summary>
        private OptionBlackScholesCall.IndexGroups m_StrategyStorage;

        #endregion

        #region Public properties

        /// <summary>
        /// These raw accessors hand out the stored lists themselves, so a caller that edits one
        /// changes this layout, and they can return null when the field has not been filled.
        /// </summary>
        public List<int> StrategyProperties { get { return m_StrategyStorage.Primary; } }
        public List<int> LegsProperties { get { return m_legSizeAndStartLocation; } }
        public List<int> ChainProperies { get { return m_chainSizeAndStartLocation; } }
        public List<int> TradesProperties { get { return m_StrategyStorage.Secondary; } }
        public List<int> OrderManagerProperties { get { return m_StrategyStorage.Tertiary; } }

        /// <summary>
        /// Converts each stored int to the enum; when Primary is null it returns the default
        /// computed with false for the Monte Carlo flag, whatever flag the constructor got.
        /// </summary>
        public List<StrategyContext.Properties> StrategyPropertiesList
        {
            get
            {
                if (m_StrategyStorage.Primary != null)
                {
                    List<StrategyContext.Properties> returnValue = new List<StrategyContext.Properties>();
                    foreach (int property in m_StrategyStorage.Primary)
                        returnValue.Add((StrategyContext.Properties)property);
                    return returnValue;
                }
                return StrategyContext.GetDefaultLayout(false);
            }
        }

        /// <summary>
        /// Same conversion for legs; a non-null but empty stored list yields an empty result rather
        /// than the default.
        /// </summary>
        public List<Security.Properties> LegsPropertiesList
        {
            get
            {
                if (m_legSizeAndStartLocation != null)
                {
                    List<Security.Properties> returnValue = new List<Security.Properties>();
                    foreach (int property in m_legSizeAndStartLocation)
                        returnValue.Add((Security.Properties)property);
                    return returnValue;
                }
                else
                    return Security.GetDefaultLayout();
            }
        }

        /// <summary>
        /// LINQ form of the same null-or-default rule for trades.
        /// </summary>
        public List<Trade.Properties> TradesPropertiesList
        {
            get
            {
                return (m_StrategyStorage.Secondary != null) ?
                    m_StrategyStorage.Secondary.Select(p => (Trade.Properties)p).ToList() :
                    Trade.GetDefaultLayout(false);
            }
        }

        #endregion

        #region Public properties, methods and events

        /// <summary>
        /// With readDefault true the saved user layout is read and any gaps are filled from
        /// defaults; with false every field is left unset so ReadLayout can assign the lists read
        /// from a stream. useMontecarloMaxProfitLoss only reaches the strategy default.
        /// </summary>
        public StrategyLayout(bool readDefault = true, bool useMontecarloMaxProfitLoss = false)
        {
            if (readDefault)
                LoadStrategyLayout(useMontecarloMaxProfitLoss);
        }

        #endregion

        #region Private methods

        private void RestoreStrategyProperties(StrategyLayout restore, bool useMontecarloMaxProfitLoss)
        {
            object defaultLayout = null;

            // Returns early when Primary is already set, so an existing layout is never
            // overwritten.
            if (m_StrategyStorage.Primary != null)
                return;
            m_StrategyStorage.Primary = new List<int>();

            // A null restore, a missing list or an empty list all fall back to defaults; for
            // example a saved list [3, 7] is copied as is, while an empty saved list gives the
            // default strategy columns.
            if (restore == null || restore.StrategyProperties == null || restore.StrategyProperties.Count <= 0)
                defaultLayout = StrategyContext.GetDefaultLayout(useMontecarloMaxProfitLoss);
            else
                m_StrategyStorage.Primary.AddRange(restore.StrategyProperties);

            // The default is held as object and type-checked, so if it is not a list of that enum,
            // Primary stays an empty list.
            if (defaultLayout is List<StrategyContext.Properties>)
                foreach (StrategyContext.Properties property in (List<StrategyContext.Properties>)defaultLayout)
                    m_StrategyStorage.Primary.Add((int)property);
        }

        private void RestoreLegsProperties(StrategyLayout restore)
        {
            object defaultLayout = null;

            if (m_legSizeAndStartLocation != null)
                return;
            m_legSizeAndStartLocation = new List<int>();

            if (restore == null || restore.LegsProperties == null || restore.LegsProperties.Count <= 0)
                defaultLayout = Security.GetDefaultLayout();
            else
                m_legSizeAndStartLocation.AddRange(restore.LegsProperties);

            if (defaultLayout is List<Security.Properties>)
                foreach (Security.Properties property in (List<Security.Properties>)defaultLayout)
                    m_legSizeAndStartLocation.Add((int)property);
        }

        private void RestoreChainProperties(StrategyLayout restore)
        {
            object defaultLayout;

            if (m_chainSizeAndStartLocation != null)
                return;

            // Unlike the strategy, leg and trade restores, the saved chain list is assigned by
            // reference rather than copied, so this layout and the restore object share one list.
            if (restore == null || restore.ChainProperies == null || restore.ChainProperies.Count <= 0)
                defaultLayout = Option.GetSelectedIndices();
            else
            {
                m_chainSizeAndStartLocation = restore.ChainProperies;
                return;
            }

            // If the default is not a List<int>, null included, an empty list is used so the field
            // is not left null after a restore.
            m_chainSizeAndStartLocation = defaultLayout as List<int> ?? new List<int>();
        }

        private void RestoreTradesProperties(StrategyLayout restore)
        {
            object defaultLayout = null;

            // Same pattern as the strategy restore, using the trade default and no Monte Carlo
            // flag.
            if (m_StrategyStorage.Secondary != null)
                return;
            m_StrategyStorage.Secondary = new List<int>();

            if (restore == null || restore.TradesProperties == null || restore.TradesProperties.Count <= 0)
                defaultLayout = Trade.GetDefaultLayout(false);
            else
                m_StrategyStorage.Secondary.AddRange(restore.TradesProperties);

            if (defaultLayout is List<Trade.Properties>)
                foreach (Trade.Properties property in (List<Trade.Properties>)defaultLayout)
                    m_StrategyStorage.Secondary.Add((int)property);
        }

        private void RestoreOrderMgrProperties(StrategyLayout restore)
        {
            object defaultLayout;

            if (m_StrategyStorage.Tertiary != null)
                return;

            // Same shape as the chain restore: a saved list is shared by reference, and a default
            // that is not a List<int> becomes an empty list.
            if (restore == null || restore.OrderManagerProperties == null || restore.OrderManagerProperties.Count <= 0)
                defaultLayout = ctlOrderManager.GetDefaultLayout();
            else
            {
                m_StrategyStorage.Tertiary = restore.OrderManagerProperties;
                return;
            }

            m_StrategyStorage.Tertiary = defaultLayout as List<int> ?? new List<int>();
        }

        private void LoadStrategyLayout(bool useMontecarloMaxProfitLoss)
        {
            object restoreLayout = null;

            // The saved file is read once and the same object, possibly null, goes to all five
            // restores; each fills only its own field and falls back to defaults on its own.
            restoreLayout = LoadUserDefinedDefaultStrategyLayout();

            // first start off with the strategies...
            RestoreStrategyProperties(restoreLayout as StrategyLayout, useMontecarloMaxProfitLoss);
            RestoreLegsProperties((StrategyLayout)restoreLayout);
            RestoreChainProperties((StrategyLayout)restoreLayout);
            RestoreTradesProperties(restoreLayout as StrategyLayout);
            RestoreOrderMgrProperties(restoreLayout as StrategyLayout);
        }

        #endregion

        #region Static methods

        public static void ClearUserDefinedDefaultStrategyLayout()
        {
            // An empty path is recomputed here before deleting, while save and load simply return
            // on an empty path.
            if (string.IsNullOrEmpty(s_UserPlanLocation))
                s_UserPlanLocation = ChainSelection.CombinePath<string, string>(GreeksComposition.Ⴃ(88, '6'), FXOptionCall.DecodeString(null, 14, 2131617145, 6), 644, 744);
            if (string.IsNullOrEmpty(s_UserPlanLocation))
                return;
            // Once the file is gone, later loads return null, so every layout falls back to
            // defaults.
            if (System.IO.File.Exists(s_UserPlanLocation))
                System.IO.File.Delete(s_UserPlanLocation);
        }

        public void SaveAsUserDefinedDefaultStrategyLayout()
        {
            // A failed write shows an error dialog instead of throwing, since SaveToFileBinary
            // already catches and logs the exception.
            if (string.IsNullOrEmpty(s_UserPlanLocation))
                return;
            if (!SaveToFileBinary(s_UserPlanLocation))
                beeUI.beeDialogs.ShowTaskError(galdaLio.Resources.Security.ႭႥ(), galdaLio.Resources.Security.ႭႭ(), false, (System.Windows.Forms.IWin32Window)null);
        }

        public static StrategyLayout LoadUserDefinedDefaultStrategyLayout()
        {
            if (string.IsNullOrEmpty(s_UserPlanLocation))
                return null;
            if(!System.IO.File.Exists(s_UserPlanLocation))
                return null;
            Exception outException;
            // Load errors are logged and the exception itself is discarded, so a caller sees only
            // null, the same as for a missing file.
            return LoadFromFileBinary(s_UserPlanLocation, true, out outException);
        }

        #endregion

        #region Serialization

        internal void WriteLayout(System.IO.BinaryWriter bw)
        {
            // A null writer writes nothing.
            if (bw == null)
                return;
            // The layout is first built in a memory buffer, which is then passed together with the
            // outer writer to TradeList.WriteToStream.
            using (System.IO.MemoryStream stream = new System.IO.MemoryStream())
            {
                using (System.IO.BinaryWriter subW = new System.IO.BinaryWriter(stream))
                {
                    // ReadLayout checks this marker int, and reads the 1 that follows as a version
                    // value that it ignores.
                    subW.Write(847355852);
                    subW.Write(1);

                    // The five lists are written in a fixed order, and ReadLayout must read them
                    // in that same order; changing one side without the other assigns lists to the
                    // wrong fields.
                    subW.WriteObject<List<int>>(m_StrategyStorage.Primary);
                    subW.WriteObject<List<int>>(m_legSizeAndStartLocation);
                    subW.WriteObject<List<int>>(m_chainSizeAndStartLocation);
                    subW.WriteObject<List<int>>(m_StrategyStorage.Secondary);
                    subW.WriteObject<List<int>>(m_StrategyStorage.Tertiary);

                    TradeList.WriteToStream<System.IO.MemoryStream, System.IO.BinaryWriter>(bw, stream, 0, '\u007F');
                }
            }
        }

        internal static StrategyLayout ReadLayout(System.IO.BinaryReader br)
        {
            if (br == null)
                return (StrategyLayout)null;
            using (System.IO.MemoryStream stream = new System.IO.MemoryStream())
            {
                // The layout bytes are read from the outer reader into a memory buffer, which is
                // rewound so parsing starts at the marker.
                DailyRealizedTrade.ReadFromStream<System.IO.MemoryStream, System.IO.BinaryReader>(br, stream, 716, 'ʑ');
                stream.Seek(0, System.IO.SeekOrigin.Begin);

                using (System.IO.BinaryReader subR = new System.IO.BinaryReader(stream))
                {
                    // A wrong marker gives null rather than an exception.
                    if (subR.ReadInt32() != 847355852)
                        return null;
                    subR.ReadInt32();

                    // Built without reading defaults, so the fields hold exactly what the stream
                    // contains and no default filling follows.
                    StrategyLayout mr = new StrategyLayout(false, false);

                    mr.m_StrategyStorage.Primary = (List<int>)subR.ReadObject<List<int>>();
                    mr.m_legSizeAndStartLocation = subR.ReadObject<List<int>>();
                    mr.m_chainSizeAndStartLocation = subR.ReadObject<List<int>>();
                    mr.m_StrategyStorage.Secondary = (List<int>)subR.ReadObject<List<int>>();
                    mr.m_StrategyStorage.Tertiary = subR.ReadObject<List<int>>();

                    return mr;
                }
            }
        }

        #endregion

        #region File methods

        public bool SaveToFileBinary(string fileName)
        {
            bool r = false;
            try
            {
                // FileMode.Create replaces any existing file; because the gzip stream is created
                // with leaveOpen false, disposing it also closes the file stream.
                using (System.IO.Stream fsStream = new System.IO.FileStream(fileName, System.IO.FileMode.Create))
                {
                    using (System.IO.Stream tfStream = new System.IO.Compression.GZipStream(fsStream, System.IO.Compression.CompressionMode.Compress, false))
                    {
                        using (System.IO.BinaryWriter w = new System.IO.BinaryWriter(tfStream))
                        {
                            WriteLayout(w);
                        }
                    }
                }
                r = true;
            }
            catch (Exception ex)
            {
                // Any exception, including one raised while creating the file, is logged and
                // reported as false.
                GammaScalping.LogException<zalneBex.Logger, Exception>(OptionBinomialAmericanCall.GetIcebergLogger('˪', '˔'), ex, 115, '9');
                r = false;
            }
            return r;
        }

        public static StrategyLayout LoadFromFileBinary(string fileName, bool logErrors, out Exception outException)
        {
            outException = null;
            if (!System.IO.File.Exists(fileName))
                return null;

            object r = null;
            try
            {
                // FileShare.ReadWrite lets the file be opened while other handles are reading or
                // writing it.
                using (System.IO.Stream fsStream = new System.IO.FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite))
                {
                    using (System.IO.Stream tfStream = new System.IO.Compression.GZipStream(fsStream, System.IO.Compression.CompressionMode.Decompress, false))
                    {
                        using (System.IO.BinaryReader br = new System.IO.BinaryReader(tfStream))
                        {
                            r =  ReadLayout(br);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception goes out through outException and is logged only when logErrors is
                // true; null is returned either way, and also when ReadLayout rejects the marker,
                // in which case outException stays null.
                outException = ex;
                if (logErrors)
                    OptionBinomialAmericanCall.GetIcebergLogger('ƻ', 'ƅ').Error(ex);
                r = null;
            }

            return (StrategyLayout)r;
        }

        #endregion
    }
}
