using calneVo;
using jallaLix;
using zalneBex;
using beeScripts;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using PrinoTec;
using PrinoTec.EasyScript;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using System.Windows.Forms;

namespace brameDor
{
    [Serializable]
    public partial class ScriptedIndicator
    {
        #region strings

        public static string InvalidParameter => "Invalid Parameter";

        public static string InvalidParameterMessage => "Indicator aborted due to wrong parameter(s).\n";

        #endregion
#pragma warning disable CA1051
        public IndicatorScript script;
#pragma warning restore CA1051
        public const int NULL_COLOR = 0x7e7e7e;

        public string Name
        {
            get => name;
        }

        public string ShortName
        {
            get => String.IsNullOrEmpty(shortName) ? name : shortName;
        }

        public bool FullRedraw => m_fullRedraw;

        public bool FullRedrawOnce
        {
            get => m_fullRedrawOnce;
            set => m_fullRedrawOnce = value;
        }

        [OptionalField(VersionAdded = 2)]
        public bool percentScale;

        public ConcurrentDictionary<String, TaSdkField> Results => result;

        public ConcurrentDictionary<String, TaSdkField> CustomColors => customColors;

        public ConcurrentDictionary<Int32, TaSdkField> ResultsIndexed => resultIndexed;

        public ConcurrentDictionary<Int32, TaSdkField> CustomColorsIndexed => customColorsIndexed;

        // BinaryWriter constsnts
        const Int32 MAGIC_NUMBER = 0x1baf1c04;
        const Int32 BINARYWRITER_VERSION = 1;

        private void ProtoBeforeDeserialization()
        {
            percentScale = false;

            fileName = String.Empty;

            shortName = String.Empty;
        }

        private void ProtoAfterDeserialization()
        {
            if (engine == null)
                engine = new ScriptOutput();
            if (result == null)
                result = new ConcurrentDictionary<String, TaSdkField>();
            if (customColors == null)
                customColors = new ConcurrentDictionary<String, TaSdkField>();
            if (resultIndexed == null)
                resultIndexed = new ConcurrentDictionary<Int32, TaSdkField>();
            if (customColorsIndexed == null)
                customColorsIndexed = new ConcurrentDictionary<Int32, TaSdkField>();
        }

        private string name = String.Empty;

        [OptionalField(VersionAdded = 4)]
        private string shortName = String.Empty;
        private string source = String.Empty;
        public Guid ID = Guid.NewGuid();

        [OptionalField(VersionAdded = 3)]
        public string fileName = String.Empty;

        [NonSerialized] private ScriptOutput engine = new ScriptOutput();
        [NonSerialized] private ConcurrentDictionary<String, TaSdkField> result = new ConcurrentDictionary<String, TaSdkField>();
        [NonSerialized] private ConcurrentDictionary<String, TaSdkField> customColors = new ConcurrentDictionary<String, TaSdkField>();
        [NonSerialized] private ConcurrentDictionary<Int32, TaSdkField> resultIndexed = new ConcurrentDictionary<Int32, TaSdkField>();
        [NonSerialized] private ConcurrentDictionary<Int32, TaSdkField> customColorsIndexed = new ConcurrentDictionary<Int32, TaSdkField>();

        private bool m_fullRedraw = false;
        [NonSerialized]
        private bool m_fullRedrawOnce = false;

        [NonSerialized]
        private readonly ThreadSafeBool m_calculating = new ThreadSafeBool(false);

        [OnDeserializing]
        private void Deserializing(StreamingContext sc)
        {
            ProtoBeforeDeserialization();
        }

        [OnDeserialized]
        private void OnDeserialized(StreamingContext sc)
        {
            ProtoAfterDeserialization();
        }

        public ScriptedIndicator(String name)
        {
            this.name = name;
            script = EditorFileList.GetIndicator(name, out fileName);
            if (script == null)
                return;
            shortName = script.ShortName;
            source = EditorUtils.GetCurrentScript(script.Source, script);
            IndicatorsGroups.AddDynamicMostUsedIndicators(Name);
        }

        public ScriptedIndicator(String name, SuperGridControl grdParams)
        {
            this.name = name;
            script = EditorFileList.GetIndicator(name, out fileName);
            if (script == null)
                return;
            shortName = script.ShortName;
            EditorUtils.SaveParamList(grdParams, script);
            source = EditorUtils.GetCurrentScript(script.Source, script);
            IndicatorsGroups.AddDynamicMostUsedIndicators(Name);
        }

        public ScriptedIndicator(ScriptedIndicator src)
        {
            if (src == null)
                return;
            ID = src.ID;
            this.name = src.name;
            this.shortName = src.shortName;
            this.source = src.source;
            this.script = new IndicatorScript(src.script);
            IndicatorsGroups.AddDynamicMostUsedIndicators(Name);
        }

        // Separates the parameter values in an indicator's title, as in "Name(14,Close)".
        private const string m_Delimiter = ",";

        // For serialization
        private ScriptedIndicator()
        {
        }

        public string GetIndicatorTitle(bool forChart = false)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(name);
            List<string> l = new List<string>();

            foreach (Param p in script.Params)
            {
                string ps = p.GetParamAsString();
                if (forChart)
                    ps = ps.Replace('.', '§');

                l.Add(ps);
            }

            string all = l.StringListJoin(m_Delimiter);

            if (!String.IsNullOrEmpty(all))
            {
                sb.Append(@"(").Append(all).Append(@")");
            }

            return sb.ToString().Trim();
        }

        public string GetOutputName(Int32 index, bool forChart = false, bool avoidLongNames = false)
        {
            if (script == null)
                return String.Empty;
            if (index < 0 || index >= script.Outputs.Count)
                return String.Empty;

            StringBuilder sb = new StringBuilder();
            if (!forChart)
            {
                if (!String.IsNullOrEmpty(shortName))
                    sb.Append(shortName).Append(@" - ");
                else if (!avoidLongNames)
                    sb.Append(name).Append(@" - ");
            }
            sb.Append(script.Outputs[index].Name);

            string title = sb.ToString().Trim();
            sb.Clear();
            sb.Append(title);

            List<string> l = new List<string>();
            foreach (Param p in script.Params)
            {
                string ps = p.GetParamAsString();
                if (forChart)
                    ps = ps.Replace('.', '§');

                l.Add(ps);
            }

            string param_title = l.StringListJoin(m_Delimiter);

            if (!String.IsNullOrEmpty(param_title))
            {
                sb.Append(@"(").Append(param_title).Append(@")");
            }

            return sb.ToString().Trim();
        }

        public string GetOutputTitle(Int32 index, bool withParameters, bool avoidLongNames)
        {
            String s = GetOutputName(index, false, avoidLongNames);
            if (!withParameters)
            {
                Int32 j = s.IndexOf('(');
                if (j > 0)
                    s = s.Substring(0, j);
            }
            return s;
        }

        public Int32 GetOutputIndexFromName(String outputName, bool forChart = false, bool avoidLongNames = false)
        {
            if (script == null || script.Outputs == null)
                return -1;

            outputName = outputName.Trim();

            for (int i = 0; i < script.Outputs.Count; i++)
                if (GetOutputName(i, forChart, avoidLongNames).Trim().Equals(outputName))
                    return i;

            return -1;
        }

        public Int32 GetOutputIndexFromTitle(String outputTitle, bool withParameters, bool avoidLongNames)
        {
            if (script == null || script.Outputs == null)
                return -1;

            outputTitle = outputTitle.Trim();

            Int32 n = outputTitle.IndexOf('(');
            if (n > 0)
                outputTitle = outputTitle.Substring(0, n);

            for (int i = 0; i < script.Outputs.Count; i++)
                if (GetOutputTitle(i, withParameters, avoidLongNames).Trim().Equals(outputTitle))
                    return i;

            return -1;
        }

        #region ResultUtils

        private void CleanInit(ref TaSdkField field)
        {
            if (field == null)
                return;

            if (field.DataLength < 1)
                return;

            if (Math.Abs(field.Data[field.DataLength - 1] - -987654321.0) < Double.Epsilon)
                m_fullRedraw = true;

            for (int i = 0; i < field.DataLength; i++)
            {
                if (Math.Abs(field.Data[i]) > Double.Epsilon)
                    break;
                field.Data[i] = -987654321.0;
            }
        }

        private static void AdjustScale(ref TaSdkField field)
        {
            if (field == null)
                return;

            if (field.DataLength < 1)
                return;

            var max = Double.PositiveInfinity;
            var min = Double.NegativeInfinity;

            for (int i = 0; i < field.DataLength; i++)
            {
                if (Math.Abs(field.Data[i] - -987654321.0) < Double.Epsilon)
                    continue;
                max = Math.Min(max, field.Data[i]);
                min = Math.Max(min, field.Data[i]);
            }

            if (Double.IsInfinity(max) || Double.IsInfinity(min))
                return;

            var interval = (min - max) / 100;
            if (Math.Abs(interval) < Double.Epsilon)
                return;

            for (int i = 0; i < field.DataLength; i++)
            {
                if (Math.Abs(field.Data[i] - -987654321.0) < Double.Epsilon)
                    continue;
                field.Data[i] = (field.Data[i] - max) / interval;
            }
        }

        public ConcurrentDictionary<String, TaSdkField> Calculate(BarSerie bars, bool UseRequiredBars, bool forChart)
        {
            try
            {
                if (!m_calculating.CompareExchange(false, true))
                    return result;

                try
                {
                    INT_Calculate(bars, UseRequiredBars, forChart);
                }
                catch (Exception e)
                {
                    Logger.Main.Error(e);
                }
                finally
                {
                    m_calculating.Value = false;
                }

                return result;
            }
            catch (Exception ex)
            {
                Logger.Main.Error(ex);
            }

            return result;
        }

        private ConcurrentDictionary<String, TaSdkField> INT_Calculate(BarSerie bars, bool UseRequiredBars, bool forChart)
        {
            if (result == null)
                result = new ConcurrentDictionary<String, TaSdkField>();
            if (customColors == null)
                customColors = new ConcurrentDictionary<String, TaSdkField>();
            if (resultIndexed == null)
                resultIndexed = new ConcurrentDictionary<Int32, TaSdkField>();
            if (customColorsIndexed == null)
                customColorsIndexed = new ConcurrentDictionary<Int32, TaSdkField>();

            m_fullRedraw = false;

            result.Clear();
            customColors.Clear();
            resultIndexed.Clear();
            customColorsIndexed.Clear();

            if (String.IsNullOrEmpty(source))
                return result;

            if (script == null)
                return result;

            if (bars == null || bars.Count < 1)
                return result;

            if (engine == null)
                engine = new ScriptOutput();

            engine.m_records = bars;

            engine.UseRequiredBars = false;
            engine.RequiredBars = 65000;

            bool bbl = false;
            string error = String.Empty;

            var samples = engine.GetScriptOutput(source, out error, GlobalContants.UserFunctions, ref bbl);
            if (!String.IsNullOrEmpty(error))
                return result;
            if (samples == null)
                return result;

            if (script.Outputs == null)
                return result;

            for (int i = 0; i < script.Outputs.Count; i++)
            {
                String key = $"TaSdkField_{i + 1}";
                if (!samples.TryGetValue(key, out TaSdkField field))
                    continue;
                if (field == null)
                    continue;

                CleanInit(ref field);
                if (percentScale)
                    AdjustScale(ref field);
                field.Alias = GetOutputName(i, forChart);
                result.AddOrUpdate(field.Alias, field, (oldk, oldv) => oldv);
                resultIndexed.AddOrUpdate(i, field, (oldk, oldv) => oldv);

                key = $"TaSdkFieldColor_{i + 1}";
                if (samples.TryGetValue(key, out field))
                {
                    if (field == null)
                        continue;
                    CleanInit(ref field);
                    field.Alias = GetOutputName(i, forChart);
                    customColors.AddOrUpdate(field.Alias, field, (oldk, oldv) => oldv);
                    customColorsIndexed.AddOrUpdate(i, field, (oldk, oldv) => oldv);
                }
            }

            return result;
        }

        #endregion

        #region Verify

        public bool VerifyParams()
        {
            if (String.IsNullOrEmpty(source))
                return true;

            string name = new Validator().Validate(source, GlobalContants.UserFunctions);
            if (String.IsNullOrEmpty(name))
                return true;

            beeDialogs.ShowTaskError(ScriptedIndicator.InvalidParameter, ScriptedIndicator.InvalidParameterMessage + name, true);
            return false;
        }

        #endregion

        private static HashSet<string> GetIndicatorsByDirectory(string folder, bool withWatchlistFolders)
        {
            var indicators = new HashSet<string>();

            string[] array = Directory.GetDirectories(folder);
            string[] moreIndicators = Directory.GetFiles(folder, Strings.EasyScriptExtension);
            Array.Sort(array);
            Array.Sort(moreIndicators);

            var indicatorsArrays = array;

            for (int i = 0; i < indicatorsArrays.Length; i++)
            {
                var directory = Path.GetFileName(indicatorsArrays[i]);

                if (!withWatchlistFolders && directory.Trim().ToUpper() == @"@")
                    continue;

                foreach (var item in GetIndicatorsByDirectory(Path.Combine(folder, directory), withWatchlistFolders))
                {
                    indicators.Add(Path.GetFileName(item));
                }
            }

            indicatorsArrays = moreIndicators;

            for (int i = 0; i < indicatorsArrays.Length; i++)
            {
                var indicator = indicatorsArrays[i];
                indicators.Add(Path.GetFileNameWithoutExtension(indicator));
            }

            return indicators;
        }

        /// <summary>Sets whether the indicator draws over the price chart.</summary>
        internal static void ConfigureIndicator<T0>(T0 script, bool overlay, int key1, int key2) where T0 : IndicatorScript => script.Overlay = overlay;

        public static List<string> GetIndicators(bool withWatchlistFolders)
        {
            var folder = brameDorFolders.indicatorFolder;
            Directory.CreateDirectory(folder);

            var files = GetIndicatorsByDirectory(folder, withWatchlistFolders);

            var list = files.ToList();
            list.Sort();

            return list;
        }

        #region SERIALIZATION

        internal void SaveBinaryWriter(BinaryWriter bw)
        {
            if (bw == null)
                return;

            using (MemoryStream ms = new MemoryStream())
            using (BinaryWriter kk = new BinaryWriter(ms))
            {
                kk.Write(MAGIC_NUMBER);
                kk.Write(BINARYWRITER_VERSION);

                if (name == null)
                    name = String.Empty;
                kk.Write(name);
                if (shortName == null)
                    shortName = String.Empty;
                kk.Write(shortName);
                if (source == null)
                    source = String.Empty;
                kk.Write(source);
                if (fileName == null)
                    fileName = String.Empty;

                kk.Write(script);
                kk.Write(ID.ToByteArray());
                kk.Write(m_fullRedraw);
                kk.Write(m_fullRedrawOnce);
                kk.Write(percentScale);
                kk.Write(fileName);

                LoadSave.Write(bw, ms);
            }
        }

        internal static ScriptedIndicator ReadBinaryReader(BinaryReader br)
        {
            if (br == null)
                return null;

            using (MemoryStream ms = new MemoryStream())
            {
                LoadSave.Read(br, ms);
                ms.Seek(0, SeekOrigin.Begin);

                using (BinaryReader bw = new BinaryReader(ms))
                {
                    if (bw.ReadInt32() != MAGIC_NUMBER)
                        return null;

                    bw.ReadInt32();

                    var inst = new ScriptedIndicator();

                    inst.name = bw.ReadString();
                    inst.shortName = bw.ReadString();
                    inst.source = bw.ReadString();

                    inst.script = IndicatorScript.ReadAsBinary(bw);
                    inst.ID = new Guid(bw.ReadBytes(16));
                    inst.m_fullRedraw = bw.ReadBoolean();
                    inst.m_fullRedrawOnce = bw.ReadBoolean();
                    inst.percentScale = bw.ReadBoolean();
                    inst.fileName = bw.ReadString();

                    inst.ProtoAfterDeserialization();
                    return inst;
                }
            }
        }

        #endregion
    }
}
