/*
 * Holds nine chart colours (outer and inner background stops, text, grid and three series) and
 * stores them in a gzip-compressed binary file. The Default property picks a light or dark preset
 * by the brightness of the current Metro canvas colour, copies it, then replaces the background
 * and signal colours with theme colours. Save_inFile opens the file, wraps it in GZip and a
 * BinaryWriter, and calls Serialize_forSave, which writes a magic number, a version and each
 * colour as an ARGB int to a memory buffer handed to LoadSave.Write. Load_FromFile reverses this
 * through Serialize_fromLoad; if that throws, it rereads the file with a BinaryFormatter limited
 * by SettingsBinder to this class and Color.
 */
using System;
using System.IO;
using System.Drawing;
using System.IO.Compression;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using calneVo;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro.ColorTables;

namespace fenviLin;

/// <summary>
/// BinaryFormatter only deserializes types marked Serializable, so the fallback in Load_FromFile
/// relies on this attribute.
/// </summary>
[Serializable()]
public class Aggregate_Chart_CHARTS_Settings
{
    /// <summary>
    /// Unset fields stay Color.Empty; it saves as ARGB 0 and reloads as transparent black, which is
    /// not IsEmpty.
    /// </summary>
    public Color BackgroundTop_Color = default;
    public Color backgroundBottom_Color = default;
    public Color InnerBackgroundTop_color = default;
    public Color InnerbackgroundBottom_color = default;
    public Color Text_color = default;
    public Color Grid_color = default;
    public Color SignalSerie_color = default;
    public Color WinnerSerie_color = default;
    public Color LoserSerie_color = default;

    /// <summary>
    /// The Default property overwrites both background stops and the signal colour, so from either
    /// preset only the grid, text, winner, loser and inner colours survive.
    /// </summary>
    private static readonly Aggregate_Chart_CHARTS_Settings Default_Dark_Aggregate_Chart_Charts_Settings = new Aggregate_Chart_CHARTS_Settings()
    {
        SignalSerie_color = Color.Gold,
        WinnerSerie_color = Color.LimeGreen,
        LoserSerie_color = Color.OrangeRed,
        backgroundBottom_Color = Color.Black,
        BackgroundTop_Color = Color.FromArgb(0, 0, 153),
        Grid_color = Color.DimGray,
        InnerbackgroundBottom_color = Color.Transparent,
        InnerBackgroundTop_color = Color.Transparent,
        Text_color = Color.White
    };

    private static readonly Aggregate_Chart_CHARTS_Settings Default_Light_Aggregate_Chart_Charts_Settings = new Aggregate_Chart_CHARTS_Settings()
    {
        SignalSerie_color = Color.Blue,
        WinnerSerie_color = Color.Green,
        LoserSerie_color = Color.Red,
        backgroundBottom_Color = Color.FromArgb(16, 26, 50),
        BackgroundTop_Color = Color.FromArgb(5, 97, 136),
        Grid_color = Color.Silver,
        InnerbackgroundBottom_color = Color.Transparent,
        InnerBackgroundTop_color = Color.Transparent,
        Text_color = Color.Black
    };

    /// <summary>
    /// Written first and checked first on load; a mismatch makes Serialize_fromLoad return null.
    /// The version is written but skipped unchecked on load.
    /// </summary>
    private const int MAGIC_NUMBER = 682892180;
    private const int BINARYWRITER_VERSION = 1;

    public static Aggregate_Chart_CHARTS_Settings Default_Aggregate_Chart_Charts_Settings
    {
        get
        {
            Aggregate_Chart_CHARTS_Settings result;
            MetroColorGeneratorParameters @params = StyleManager.MetroColorGeneratorParameters;
            // GetBrightness returns 0 to 1, scaled here to 0 to 255 and truncated: white gives
            // 255, light; a brightness of 0.5 gives (int)127.5 = 127, not above 127, so dark.
            if ((int)(@params.CanvasColor.GetBrightness() * 255) > 127)
                result = new Aggregate_Chart_CHARTS_Settings(Default_Light_Aggregate_Chart_Charts_Settings);
            else
                result = new Aggregate_Chart_CHARTS_Settings(Default_Dark_Aggregate_Chart_Charts_Settings);

            // Top and bottom background get the same canvas colour.
            result.BackgroundTop_Color = @params.CanvasColor;
            result.backgroundBottom_Color = StyleManager.MetroColorGeneratorParameters.CanvasColor;
            result.SignalSerie_color = StyleManager.MetroColorGeneratorParameters.BaseColor;

            return result;
        }
    }

    public Aggregate_Chart_CHARTS_Settings()
    {
    }

    public Aggregate_Chart_CHARTS_Settings(Aggregate_Chart_CHARTS_Settings rhs)
    {
        {
            // A null source leaves every colour at its default.
            if (rhs is not null)
            {
                this.BackgroundTop_Color = rhs.BackgroundTop_Color;
                this.backgroundBottom_Color = rhs.backgroundBottom_Color;
                this.InnerBackgroundTop_color = rhs.InnerBackgroundTop_color;
                this.InnerbackgroundBottom_color = rhs.InnerbackgroundBottom_color;
                this.Text_color = rhs.Text_color;
                this.Grid_color = rhs.Grid_color;
                this.SignalSerie_color = rhs.SignalSerie_color;
                this.WinnerSerie_color = rhs.WinnerSerie_color;
                this.LoserSerie_color = rhs.LoserSerie_color;
            }
        }
    }

    public void Save_inFile(string CompleteFileName)
    {

        // A null or empty name does nothing; I/O and compression errors are logged, not thrown.
        if (!string.IsNullOrEmpty(CompleteFileName))
        {

            try
            {
                {
                    // FileMode.Create replaces any existing file; the writer, gzip stream and file
                    // stream are disposed in reverse order, which flushes the compressed data.
                    using var withBlock = new System.IO.FileStream(CompleteFileName, System.IO.FileMode.Create);
                    using (var gzip = new GZipStream(withBlock, CompressionMode.Compress, false))
                    {
                        using var bin = new System.IO.BinaryWriter(gzip);
                        Serialize_forSave(bin);
                    }
                }
            }
            catch (Exception ex)
            {
                zalneBex.Logger.Main.Error(ex);
            }
        }
    }

    internal void Serialize_forSave(System.IO.BinaryWriter Writer)
    {
        // A null writer writes nothing.
        if (Writer is null)
            return;
        {
            // Fields go to a memory buffer first: two header ints and nine colour ints, 44 bytes,
            // in an order that Serialize_fromLoad must read back exactly.
            var withBlock = new System.IO.MemoryStream();
            using (var Buffer = new System.IO.BinaryWriter(withBlock))
            {
                Buffer.Write(MAGIC_NUMBER);
                Buffer.Write(BINARYWRITER_VERSION);

                Buffer.Write(this.BackgroundTop_Color.ToArgb());
                Buffer.Write(this.backgroundBottom_Color.ToArgb());
                Buffer.Write(this.InnerBackgroundTop_color.ToArgb());
                Buffer.Write(this.InnerbackgroundBottom_color.ToArgb());
                Buffer.Write(this.Text_color.ToArgb());

                Buffer.Write(this.Grid_color.ToArgb());
                Buffer.Write(this.SignalSerie_color.ToArgb());
                Buffer.Write(this.WinnerSerie_color.ToArgb());
                Buffer.Write(this.LoserSerie_color.ToArgb());


                // Called inside the using block so the buffer's stream is still open when
                // LoadSave.Write receives it.
                LoadSave.Write(Writer, (MemoryStream)Buffer.BaseStream);
            }
        }
    }

    internal static Aggregate_Chart_CHARTS_Settings Serialize_fromLoad(System.IO.BinaryReader Reader)
    {
        if (Reader is null)
            return null;
        {
            var withBlock = new System.IO.MemoryStream();

            // LoadSave.Read fills the buffer from the reader, leaving the position at its end, so
            // it is rewound before parsing.
            LoadSave.Read(Reader, withBlock);
            withBlock.Seek(0L, System.IO.SeekOrigin.Begin);

            using (var bin = new System.IO.BinaryReader(withBlock))
            {
                // A wrong header returns null; this does not trigger the BinaryFormatter fallback
                // in Load_FromFile, since only exceptions do.
                if (bin.ReadInt32() != MAGIC_NUMBER)
                    return null;
                bin.ReadInt32(); // version

                // A buffer shorter than nine ints makes ReadInt32 throw EndOfStreamException,
                // which Load_FromFile catches and answers with the fallback.
                return new Aggregate_Chart_CHARTS_Settings
                {
                    BackgroundTop_Color = Color.FromArgb(bin.ReadInt32()),
                    backgroundBottom_Color = Color.FromArgb(bin.ReadInt32()),
                    InnerBackgroundTop_color = Color.FromArgb(bin.ReadInt32()),
                    InnerbackgroundBottom_color = Color.FromArgb(bin.ReadInt32()),
                    Text_color = Color.FromArgb(bin.ReadInt32()),
                    Grid_color = Color.FromArgb(bin.ReadInt32()),
                    SignalSerie_color = Color.FromArgb(bin.ReadInt32()),
                    WinnerSerie_color = Color.FromArgb(bin.ReadInt32()),
                    LoserSerie_color = Color.FromArgb(bin.ReadInt32())
                };
            }
        }
    }

    public static Aggregate_Chart_CHARTS_Settings Load_FromFile(string CompleteFileName)
    {
        // A name without a dot returns null without opening anything; a null name throws here,
        // outside the try.
        if (CompleteFileName.Contains("."))
        {

            try

            {
                { using var f = new System.IO.FileStream(CompleteFileName, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite);
                    using (var gzip = new System.IO.Compression.GZipStream(f, System.IO.Compression.CompressionMode.Decompress, false))
                    {
                        using var bin = new System.IO.BinaryReader(gzip);
                        // Data that is not gzip throws in the stream and falls through to the
                        // catch below.
                        return Serialize_fromLoad(bin);
                    }
                }
            }


            catch (Exception ex)
            {
                // SetProjectError and ClearProjectError maintain the Visual Basic Err state around
                // each caught exception.
                Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(ex);
                try
                {
                    // SettingsBinder lets only this class and Color be bound; any other type in
                    // the stream raises SerializationException, caught below.
                    var bin = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter { Binder = new SettingsBinder() };
                    byte[] dat = System.IO.File.ReadAllBytes(CompleteFileName);
                    var ms = new System.IO.MemoryStream(dat);
                    Aggregate_Chart_CHARTS_Settings sett = default;
                    using (var withBlock = ms)
                    {
                        sett = (Aggregate_Chart_CHARTS_Settings)bin.Deserialize(withBlock);
                    }

                    Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
                    return sett;
                }
                catch (Exception ex1)
                {
                    Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(ex1);
                    // Reached only when both the gzip format and the BinaryFormatter format fail;
                    // the error is logged and null returned.
                    zalneBex.Logger.Main.Error(ex1);
                    Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
                    return null;
                }
            }
        }

        return null;
    }

    private sealed class SettingsBinder : SerializationBinder
    {
        /// <summary>
        /// The assembly name is ignored; types are matched by full name alone.
        /// </summary>
        public override Type BindToType(string assemblyName, string typeName)
        {
            if (typeName == typeof(Aggregate_Chart_CHARTS_Settings).FullName)
                return typeof(Aggregate_Chart_CHARTS_Settings);
            if (typeName == typeof(Color).FullName)
                return typeof(Color);
            throw new SerializationException("Unexpected type: " + typeName);
        }
    }
}
