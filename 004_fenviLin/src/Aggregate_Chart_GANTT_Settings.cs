/*
 * Holds the colour scheme of an aggregate Gantt chart and stores it in files. The static
 * constructor builds two preset schemes once. The Default property copies one of them, chosen by
 * the DotNetBar Metro base colour, and then overlays theme colours on the copy. Save_inFile writes
 * a GZip file that holds a payload of a magic number, a version and ten ARGB ints, passed through
 * calneVo.LoadSave. Load_FromFile reads that format back. If anything throws, it retries the file
 * as BinaryFormatter data limited to this type and Color, and it returns null if that also fails.
 */
using System;
using System.Drawing;

using DevComponents.DotNetBar;
using System.IO;
using System.IO.Compression;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

using zalneBex;
using calneVo;

namespace fenviLin
{

    /// <summary>
    /// The attribute lets BinaryFormatter handle this type, which the fallback path of
    /// Load_FromFile depends on.
    /// </summary>
    [Serializable]
    public class Aggregate_Chart_GANTT_Settings
    {
        /// <summary>
        /// The order of these fields does not set the file layout; the binary layout comes only
        /// from the explicit write and read order in the Opr_Binary methods.
        /// </summary>
        public Color BackgroundTop_Color;
        public Color backgroundBottom_Color;

        public Color InnerBackgroundTop_color;
        public Color InnerbackgroundBottom_color;

        public Color Text_color;
        public Color Grid_color;

        public Color AggregateSerie_color;
        public Color SignalSerie_color;
        public Color WinnerSerie_color;
        public Color LoserSerie_color;



        // default settings

        private static readonly Aggregate_Chart_GANTT_Settings Default_Dark_Aggregate_Chart_GANTT_Settings;
        /// <summary>
        /// Both presets are private and read only by Default, which always copies them, so callers
        /// can change the result without touching the shared instances.
        /// </summary>
        private static readonly Aggregate_Chart_GANTT_Settings Default_Light_Aggregate_Chart_GANTT_Settings;

        static Aggregate_Chart_GANTT_Settings()
        {
            // Default uses this preset when the red channel of the base colour is above 127.
            Default_Dark_Aggregate_Chart_GANTT_Settings = new Aggregate_Chart_GANTT_Settings()
            {
                SignalSerie_color = My.Resources.Resources.Aggregate_Chart_GANTT_SignalSerie_Color_Dark,
                WinnerSerie_color = My.Resources.Resources.Aggregate_Chart_GANTT_WinnerSerie_Color_Dark,
                LoserSerie_color = My.Resources.Resources.Aggregate_Chart_GANTT_LoserSerie_Color_Dark,

                backgroundBottom_Color = Color.Transparent,
                BackgroundTop_Color = Color.FromArgb(0, 0, 153),

                Grid_color = Color.Silver,
                InnerbackgroundBottom_color = Color.Transparent,
                InnerBackgroundTop_color = Color.Transparent,
                Text_color = Color.Black,

                AggregateSerie_color = My.Resources.Resources.Aggregate_Chart_GANTT_AggregateSerie_Color_Dark,
            };

            // Default overwrites BackgroundTop, backgroundBottom, SignalSerie and AggregateSerie
            // on its copy, so only the text, grid, inner background, winner and loser colours of
            // either preset reach callers.
            Default_Light_Aggregate_Chart_GANTT_Settings = new Aggregate_Chart_GANTT_Settings()
            {
                SignalSerie_color = My.Resources.Resources.Aggregate_Chart_GANTT_SignalSerie_Color_Light,
                WinnerSerie_color = My.Resources.Resources.Aggregate_Chart_GANTT_WinnerSerie_Color_Light,
                LoserSerie_color = Color.Red,

                backgroundBottom_Color = Color.FromArgb(16, 26, 50),
                BackgroundTop_Color = Color.FromArgb(5, 97, 136),

                Grid_color = Color.Silver,
                InnerbackgroundBottom_color = Color.Transparent,
                InnerBackgroundTop_color = Color.Transparent,

                Text_color = Color.Black,

                AggregateSerie_color = Color.Yellow,
            };
        }


        /// <summary>
        /// Leaves every colour as Color.Empty. The object initializers in this class rely on this
        /// constructor.
        /// </summary>
        public Aggregate_Chart_GANTT_Settings()
        { }

        /// <summary>
        /// Copies every field, and Color is a struct, so the copy shares no state with rhs. A null
        /// rhs gives an all-Empty instance. Any new colour field must be added here and in both
        /// Opr_Binary methods.
        /// </summary>
        public Aggregate_Chart_GANTT_Settings(Aggregate_Chart_GANTT_Settings rhs)
        {
            if (rhs != null)
            {
                BackgroundTop_Color = rhs.BackgroundTop_Color;
                backgroundBottom_Color = rhs.backgroundBottom_Color;

                InnerBackgroundTop_color = rhs.InnerBackgroundTop_color;
                InnerbackgroundBottom_color = rhs.InnerbackgroundBottom_color;

                Text_color = rhs.Text_color;
                Grid_color = rhs.Grid_color;

                SignalSerie_color = rhs.SignalSerie_color;
                WinnerSerie_color = rhs.WinnerSerie_color;
                LoserSerie_color = rhs.LoserSerie_color;

                AggregateSerie_color = rhs.AggregateSerie_color;
            }
        }

        public static Aggregate_Chart_GANTT_Settings Default_Aggregate_Chart_GANTT_Settings
        {
            get
            {
                Aggregate_Chart_GANTT_Settings tempDefault_Aggregate_Chart_GANTT_Settings = null;

                // Only the red channel is tested: a base of (200, 30, 30) picks the dark preset,
                // while (100, 220, 220) picks the light one.
                if (StyleManager.MetroColorGeneratorParameters.BaseColor.R > 127)
                {
                    tempDefault_Aggregate_Chart_GANTT_Settings = new Aggregate_Chart_GANTT_Settings(Default_Dark_Aggregate_Chart_GANTT_Settings);
                }
                else
                {
                    tempDefault_Aggregate_Chart_GANTT_Settings = new Aggregate_Chart_GANTT_Settings(Default_Light_Aggregate_Chart_GANTT_Settings);
                }

                // The top background takes the base colour and the bottom background takes the
                // canvas colour, whatever preset was chosen.
                tempDefault_Aggregate_Chart_GANTT_Settings.BackgroundTop_Color = StyleManager.MetroColorGeneratorParameters.BaseColor;
                tempDefault_Aggregate_Chart_GANTT_Settings.backgroundBottom_Color = StyleManager.MetroColorGeneratorParameters.CanvasColor;

                tempDefault_Aggregate_Chart_GANTT_Settings.SignalSerie_color = StyleManager.MetroColorGeneratorParameters.BaseColor;
                // This must run after SignalSerie_color has been set on the line above, because
                // AggregateSerie_color is derived from it.
                tempDefault_Aggregate_Chart_GANTT_Settings.AggregateSerie_color = tempDefault_Aggregate_Chart_GANTT_Settings.SignalSerie_color.Inverse();

                return tempDefault_Aggregate_Chart_GANTT_Settings;
            }
        }

        /// <summary>
        /// Returns null for a blank name, for a GZip payload whose magic number does not match (no
        /// fallback is tried in that case), or when both formats fail. A missing file also ends as
        /// null, because the fallback's ReadAllBytes throws too.
        /// </summary>
        public static Aggregate_Chart_GANTT_Settings Load_FromFile(string CompleteFileName)
        {
            Aggregate_Chart_GANTT_Settings _Aggregate_Chart_GANTT_Settings = null;

            if (!string.IsNullOrWhiteSpace(CompleteFileName))
            {
                try
                {
                    // FileShare.ReadWrite lets the read go ahead while another handle has the file
                    // open for writing.
                    using (FileStream FileStream = new FileStream(CompleteFileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    {
                        using (GZipStream zip = new GZipStream(FileStream, CompressionMode.Decompress))
                        {
                            using (BinaryReader reader = new BinaryReader(zip))
                            {
                                _Aggregate_Chart_GANTT_Settings = Opr_Binary_Aggregate_Chart_GANTT_Settings(reader);
                            }
                        }
                    }
                }
                catch (Exception)
                {
                    // Any exception from the GZip path lands here, such as a file that is not GZip
                    // or a payload cut short. The first exception is discarded and never logged.
                    try
                    {
                        // see if is a BinaryFormatter ?
                        BinaryFormatter binaryFormatter = new BinaryFormatter();
                        // The binder makes deserialization throw a SerializationException for any
                        // type other than the two it allows. The catch below logs that exception
                        // and the method returns null.
                        binaryFormatter.Binder = new SettingsBinder();

                        var fileBytes = My.MyProject.Computer.FileSystem.ReadAllBytes(CompleteFileName);

                        Aggregate_Chart_GANTT_Settings _temp;
                        using (MemoryStream ms = new MemoryStream(fileBytes))
                        {
                            _temp = (Aggregate_Chart_GANTT_Settings)binaryFormatter.Deserialize(ms);
                        }

                        _Aggregate_Chart_GANTT_Settings = _temp;
                    }
                    catch (Exception ex1)
                    {
                        // default settings
                        _Aggregate_Chart_GANTT_Settings = null;

                        // Only the failure of the fallback is logged.
                        Logger.Main.Error(ex1);
                    }
                }
            }

            return _Aggregate_Chart_GANTT_Settings;
        }

        /// <summary>
        /// Matches on the full type name alone and ignores assemblyName, so a file written by
        /// another build of the same type still binds.
        /// </summary>
        private sealed class SettingsBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                if (typeName == typeof(Aggregate_Chart_GANTT_Settings).FullName)
                {
                    return typeof(Aggregate_Chart_GANTT_Settings);
                }

                if (typeName == typeof(Color).FullName)
                {
                    return typeof(Color);
                }

                throw new SerializationException("Unexpected type in settings file: " + typeName);
            }
        }

        /// <summary>
        /// Does nothing for a blank name. FileMode.Create truncates an existing file. Errors are
        /// logged and not rethrown, so the caller cannot tell whether the save worked.
        /// </summary>
        public void Save_inFile(string CompleteFileName)
        {
            if (!string.IsNullOrWhiteSpace(CompleteFileName))
            {
                try
                {
                    using (FileStream FileStream = new FileStream(CompleteFileName, FileMode.Create))
                    {
                        using (GZipStream zip = new GZipStream(FileStream, CompressionMode.Compress))
                        {
                            // Disposing the writer closes the GZip stream and then the file, which
                            // writes the GZip trailer. A file missing that trailer would fail to
                            // decompress and fall through to the BinaryFormatter path on load.
                            using (BinaryWriter writer = new BinaryWriter(zip))
                            {
                                Opr_Binary_Aggregate_Chart_GANTT_Settings(writer);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Logger.Main.Error(ex);
                }
            }
        }


        /// <summary>
        /// This value is the first Int32 of the payload. The reader compares against the same
        /// number as a literal rather than this constant, so both must change together.
        /// </summary>
        private const int MAGIC_NUMBER = 850316771;
        /// <summary>
        /// This value is written but the reader discards it, so every file is parsed with the
        /// current layout.
        /// </summary>
        private const int BINARYWRITER_VERSION = 1;

        /// <summary>
        /// Builds the payload in a MemoryStream first and then hands it to LoadSave.Write with the
        /// outer writer. The payload is 2 header ints plus 10 colours, 12 × 4 = 48 bytes. A null
        /// writer writes nothing, which leaves Save_inFile with an empty GZip file.
        /// </summary>
        internal void Opr_Binary_Aggregate_Chart_GANTT_Settings(BinaryWriter _BinaryWriter)
        {
            if (_BinaryWriter != null)
            {
                using (var ms = new MemoryStream())
                {
                    using (var writer = new BinaryWriter(ms))
                    {
                        writer.Write(MAGIC_NUMBER);
                        writer.Write(BINARYWRITER_VERSION);

                        // ToArgb packs alpha, red, green and blue into one Int32. The order of
                        // these ten writes must match the initializer in the reader exactly.
                        writer.Write(BackgroundTop_Color.ToArgb());
                        writer.Write(backgroundBottom_Color.ToArgb());
                        
                        writer.Write(InnerBackgroundTop_color.ToArgb());
                        writer.Write(InnerbackgroundBottom_color.ToArgb());                       
                        
                        writer.Write(Text_color.ToArgb());
                        writer.Write(Grid_color.ToArgb());                      

                        writer.Write(AggregateSerie_color.ToArgb());

                        writer.Write(SignalSerie_color.ToArgb());
                        writer.Write(WinnerSerie_color.ToArgb());
                        writer.Write(LoserSerie_color.ToArgb());
                        // The call sits inside the inner using, so ms is still open when it is
                        // passed on.
                        calneVo.LoadSave.Write(_BinaryWriter, ms);
                    }
                }
            }
        }

        /// <summary>
        /// Returns null for a null reader or a wrong magic number. A payload cut short makes
        /// ReadInt32 throw, which propagates to the caller.
        /// </summary>
        internal static Aggregate_Chart_GANTT_Settings Opr_Binary_Aggregate_Chart_GANTT_Settings(BinaryReader _BinaryReader)
        {
            Aggregate_Chart_GANTT_Settings Aggregate_Chart_GANTT_Settings = null;

            if (_BinaryReader != null)
            {
                using (var ms = new MemoryStream())
                {
                    // LoadSave.Read fills ms. Seek then rewinds it, so parsing starts at the first
                    // byte wherever the fill left the position.
                    calneVo.LoadSave.Read(_BinaryReader, ms);
                    ms.Seek(0, SeekOrigin.Begin);

                    using (BinaryReader reader = new BinaryReader(ms))
                    {
                        if (reader.ReadInt32() != 850316771)
                        {
                            return null;
                        }

                        // Reads the version to move past it and does not check it.
                        reader.ReadInt32();

                        // FromArgb(int) gives unnamed colours. A saved Color.Transparent comes
                        // back with the same ARGB but does not equal Color.Transparent under ==,
                        // so compare restored colours with ToArgb.
                        Aggregate_Chart_GANTT_Settings = new Aggregate_Chart_GANTT_Settings()
                        {
                            BackgroundTop_Color = Color.FromArgb(reader.ReadInt32()),
                            backgroundBottom_Color = Color.FromArgb(reader.ReadInt32()),

                            InnerBackgroundTop_color = Color.FromArgb(reader.ReadInt32()),
                            InnerbackgroundBottom_color = Color.FromArgb(reader.ReadInt32()),
                            
                            Text_color = Color.FromArgb(reader.ReadInt32()),
                            Grid_color = Color.FromArgb(reader.ReadInt32()),

                            AggregateSerie_color = Color.FromArgb(reader.ReadInt32()),

                            SignalSerie_color = Color.FromArgb(reader.ReadInt32()),
                            WinnerSerie_color = Color.FromArgb(reader.ReadInt32()),
                            LoserSerie_color = Color.FromArgb(reader.ReadInt32()),
                        };
                    }
                }
            }

            return Aggregate_Chart_GANTT_Settings;
        }
    }
}
