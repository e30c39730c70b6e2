/*
 * Holds seven chart colors, supplies theme-based defaults, and saves or loads them as a file.
 * Defaults copy one of two static presets, picked by the brightness of the Metro canvas color,
 * then replace the background and series colors with the current theme colors. Saving gzips a
 * payload built by WriteToStream: a magic number, a version and the seven colors as ARGB integers.
 * Loading reverses that through ReadFromStream; if that path throws, the raw file is retried as a
 * BinaryFormatter graph limited by SettingsBinder. Load failures are logged and give null.
 */
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Drawing;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO.Compression;
using zalneBex;
using calneVo;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro.ColorTables;
using System.Security;
using System.IO;

namespace fenviLin
{
    /// <summary>
    /// The attribute is needed by the BinaryFormatter fallback in Load_FromFile; the gzip format
    /// does not use it.
    /// </summary>
    [Serializable]
    public class Aggregate_Chart_Settings
    {

        public Aggregate_Chart_Settings()
        {
        }

        [SecuritySafeCritical]
        static Aggregate_Chart_Settings()
        {
            // Built once by the static constructor; the dark preset is chosen when the canvas red
            // channel is 127 or lower.
            Default_Dark_Aggregate_Chart_Settings = new Aggregate_Chart_Settings
            {
                AggregateSerie_color = Color.Yellow,
                BackgroundTop_Color = Color.FromArgb(0, 0, 153),
                backgroundBottom_Color = Color.Transparent,
                Grid_color = Color.Silver,
                InnerBackgroundTop_color = Color.Transparent,
                InnerbackgroundBottom_color = Color.Transparent,
                Text_color = Color.Gainsboro
            };
            Default_Light_Aggregate_Chart_Settings = new Aggregate_Chart_Settings
            {
                AggregateSerie_color = Color.Red,
                BackgroundTop_Color = Color.FromArgb(5, 97, 136),
                backgroundBottom_Color = Color.FromArgb(16, 26, 50),
                Grid_color = Color.Silver,
                InnerBackgroundTop_color = Color.Transparent,
                InnerbackgroundBottom_color = Color.Transparent,
                Text_color = Color.Black
            };
        }
        /// <summary>
        /// Copies all seven colors field by field; a null rhs leaves every color at its default,
        /// Color.Empty, which ToArgb later writes as 0.
        /// </summary>
        public Aggregate_Chart_Settings(Aggregate_Chart_Settings rhs) : this()
        {
            if (rhs != null)
            {
                this.BackgroundTop_Color = rhs.BackgroundTop_Color;
                this.backgroundBottom_Color = rhs.backgroundBottom_Color;
                this.InnerBackgroundTop_color = rhs.InnerBackgroundTop_color;
                this.InnerbackgroundBottom_color = rhs.InnerbackgroundBottom_color;
                this.Text_color = rhs.Text_color;
                this.Grid_color = rhs.Grid_color;
                this.AggregateSerie_color = rhs.AggregateSerie_color;
            }
        }
        /// <summary>
        /// WriteToStream and ReadFromStream handle these seven fields in the same fixed order; a
        /// new color must be added to both at the same position.
        /// </summary>
        public Color BackgroundTop_Color;

        public Color backgroundBottom_Color;

        public Color InnerBackgroundTop_color;

        public Color InnerbackgroundBottom_color;

        public Color Text_color;

        public Color Grid_color;

        public Color AggregateSerie_color;

        public static Aggregate_Chart_Settings Default_Aggregate_Chart_Settings
        {
            get
            {
                Aggregate_Chart_Settings value;
                MetroColorGeneratorParameters parameters = StyleManager.MetroColorGeneratorParameters;
                // Only the red channel decides: a canvas with R 240 gets the light preset, and one
                // with R 127 gets the dark preset.
                if (parameters.CanvasColor.R > 127)
                {
                    value = Default_Light_Aggregate_Chart_Settings;
                }
                else
                {
                    value = Default_Dark_Aggregate_Chart_Settings;
                }
                // Returns a copy so callers cannot change the shared presets; only grid, text and
                // inner colors keep their preset values.
                return new Aggregate_Chart_Settings(value)
                {
                    BackgroundTop_Color = StyleManager.MetroColorGeneratorParameters.CanvasColor,
                    backgroundBottom_Color = StyleManager.MetroColorGeneratorParameters.CanvasColor,
                    AggregateSerie_color = StyleManager.MetroColorGeneratorParameters.BaseColor
                };
            }
        }
        /// <summary>
        /// The reference is readonly but the fields are mutable, so these presets are only handed
        /// out through copies.
        /// </summary>
        private static readonly Aggregate_Chart_Settings Default_Dark_Aggregate_Chart_Settings;

        private static readonly Aggregate_Chart_Settings Default_Light_Aggregate_Chart_Settings;

        public static Aggregate_Chart_Settings Load_FromFile(string CompleteFileName)
        {
            Aggregate_Chart_Settings result = null;
            // Operators.CompareString treats null as an empty string, so a null name also returns
            // null.
            if (Operators.CompareString(CompleteFileName, "", false) == 0)
            {
                return null;
            }
            try
            {
                // FileShare.ReadWrite lets the file open while another handle is still writing to
                // it.
                using (FileStream fileStream = new FileStream(CompleteFileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    using (GZipStream gzipStream = new GZipStream(fileStream, CompressionMode.Decompress, false))
                    {
                        using (BinaryReader binaryReader = new BinaryReader(gzipStream))
                        {
                            result = ReadFromStream(binaryReader);
                            // Returning inside the using blocks still disposes the reader, the
                            // gzip stream and the file.
                            return result;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure on the gzip path, such as a file that is not gzip data or is too
                // short, falls through to the BinaryFormatter attempt.
                ProjectData.SetProjectError(ex);
                try
                {
                    BinaryFormatter binaryFormatter = new BinaryFormatter();
                    // The binder limits which types the formatter may create while deserializing.
                    binaryFormatter.Binder = new SettingsBinder();
                    // The whole file is read without gzip decompression, so this path only
                    // succeeds on files holding a plain serialized graph.
                    byte[] buffer = My.MyProject.Computer.FileSystem.ReadAllBytes(CompleteFileName);
                    Aggregate_Chart_Settings impl;
                    using (Stream serializationStream = new MemoryStream(buffer))
                    {
                        impl = (Aggregate_Chart_Settings)binaryFormatter.Deserialize(serializationStream);
                    }
                    result = impl;
                    ProjectData.ClearProjectError();
                }
                catch (Exception ex3)
                {
                    ProjectData.SetProjectError(ex3);
                    Exception ex4 = ex3;
                    // An error on the fallback is only logged; the method then returns null.
                    Logger.Main.Error(ex4);
                    ProjectData.ClearProjectError();
                }
                ProjectData.ClearProjectError();
            }
            // Null here means both formats failed or the magic number did not match.
            return result;
        }

        /// <summary>
        /// An empty or null name does nothing, and write errors are logged, not thrown, so callers
        /// get no signal of failure.
        /// </summary>
        public void Save_inFile(string CompleteFileName)
        {
            if (Operators.CompareString(CompleteFileName, "", false) != 0)
            {
                try
                {
                    // FileMode.Create truncates any existing file before the new data is written.
                    using (FileStream fileStream = new FileStream(CompleteFileName, FileMode.Create))
                    {
                        using (GZipStream gzipStream = new GZipStream(fileStream, CompressionMode.Compress, false))
                        {
                            BinaryWriter binaryWriter = new BinaryWriter(gzipStream);
                            // Disposing the writer closes the gzip stream, which writes its final
                            // block before the file stream closes.
                            using (binaryWriter)
                            {
                                WriteToStream(binaryWriter);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    ProjectData.SetProjectError(ex);
                    Exception ex2 = ex;
                    Logger.Main.Error(ex2);
                    ProjectData.ClearProjectError();
                }
            }
        }

        /// <summary>
        /// The payload is built in memory first and then handed to LoadSave.Write, whose format
        /// LoadSave.Read in ReadFromStream must mirror; a null writer writes nothing.
        /// </summary>
        internal void WriteToStream(BinaryWriter writer)
        {
            if (writer != null)
            {
                MemoryStream memoryStream = new MemoryStream();
                try
                {
                    BinaryWriter binaryWriter = new BinaryWriter(memoryStream);
                    try
                    {
                        // Payload layout: magic int32, version int32, then seven ARGB int32
                        // values, 36 bytes in all.
                        binaryWriter.Write(MAGIC_NUMBER);
                        binaryWriter.Write(BINARYWRITER_VERSION);
                        binaryWriter.Write(this.BackgroundTop_Color.ToArgb());
                        binaryWriter.Write(this.backgroundBottom_Color.ToArgb());
                        binaryWriter.Write(this.InnerBackgroundTop_color.ToArgb());
                        binaryWriter.Write(this.InnerbackgroundBottom_color.ToArgb());
                        binaryWriter.Write(this.Text_color.ToArgb());
                        binaryWriter.Write(this.Grid_color.ToArgb());
                        binaryWriter.Write(this.AggregateSerie_color.ToArgb());
                        // The payload must be complete before this call, so all fields are written
                        // first.
                        LoadSave.Write(writer, memoryStream);
                    }
                    finally
                    {
                        if (binaryWriter != null)
                        {
                            ((IDisposable)binaryWriter).Dispose();
                        }
                    }
                }
                finally
                {
                    if (memoryStream != null)
                    {
                        ((IDisposable)memoryStream).Dispose();
                    }
                }
            }
        }
        /// <summary>
        /// Returns null for a null reader or a wrong magic number; a truncated payload throws
        /// EndOfStreamException to the caller.
        /// </summary>
        internal static Aggregate_Chart_Settings ReadFromStream(BinaryReader reader)
        {
            Aggregate_Chart_Settings result;
            if (reader == null)
            {
                result = null;
            }
            else
            {
                MemoryStream memoryStream = new MemoryStream();
                try
                {
                    // LoadSave.Read fills the buffer and leaves its position at the end, so the
                    // seek is needed before reading.
                    LoadSave.Read(reader, memoryStream);
                    memoryStream.Seek(0L, SeekOrigin.Begin);
                    BinaryReader binaryReader = new BinaryReader(memoryStream);
                    try
                    {
                        // A mismatch returns null without throwing, so Load_FromFile does not try
                        // its fallback in that case.
                        if (binaryReader.ReadInt32() != MAGIC_NUMBER)
                        {
                            result = null;
                            return result;
                        }
                        // The version is read only to move past it; its value is not checked.
                        binaryReader.ReadInt32();
                        // Colors come back from raw ARGB, so Color.Yellow saved as -256 reloads as
                        // the same ARGB value but is no longer a named color, and Equals against
                        // Color.Yellow is false.
                        result = new Aggregate_Chart_Settings
                        {
                            BackgroundTop_Color = Color.FromArgb(binaryReader.ReadInt32()),
                            backgroundBottom_Color = Color.FromArgb(binaryReader.ReadInt32()),
                            InnerBackgroundTop_color = Color.FromArgb(binaryReader.ReadInt32()),
                            InnerbackgroundBottom_color = Color.FromArgb(binaryReader.ReadInt32()),
                            Text_color = Color.FromArgb(binaryReader.ReadInt32()),
                            Grid_color = Color.FromArgb(binaryReader.ReadInt32()),
                            AggregateSerie_color = Color.FromArgb(binaryReader.ReadInt32())
                        };
                    }
                    finally
                    {
                        if (binaryReader != null)
                        {
                            ((IDisposable)binaryReader).Dispose();
                        }
                    }
                }
                finally
                {
                    if (memoryStream != null)
                    {
                        ((IDisposable)memoryStream).Dispose();
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Changing this value would make every existing file read as null.
        /// </summary>
        private const int MAGIC_NUMBER = 428838338;

        /// <summary>
        /// Written into every payload, though ReadFromStream skips it on reading.
        /// </summary>
        private const int BINARYWRITER_VERSION = 1;

        /// <summary>
        /// Matches on type name only and ignores the assembly name; any other type throws
        /// SerializationException, which Load_FromFile's inner catch logs.
        /// </summary>
        private sealed class SettingsBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                if (string.Equals(typeName, typeof(Aggregate_Chart_Settings).FullName, StringComparison.Ordinal))
                {
                    return typeof(Aggregate_Chart_Settings);
                }
                if (string.Equals(typeName, typeof(Color).FullName, StringComparison.Ordinal))
                {
                    return typeof(Color);
                }
                throw new SerializationException("Unexpected type in settings file.");
            }
        }
    }
}
