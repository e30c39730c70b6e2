/*
 * Provides thin static setters for DotNetBar panel, style and button properties and for
 * table-layout rows, plus a cached record of a level, a date and two sorted point maps that can be
 * stored as a binary block. CacheEntry.WriteTo builds the record in a private memory buffer and
 * hands it, with the outer writer, to a save routine. ReadFrom copies a block from an outer reader
 * into its own buffer and parses it back in the same field order. Both paths log any exception
 * rather than rethrow it, and ReadFrom returns null for a missing reader, a wrong marker or broken
 * data.
 */
using DevComponents.DotNetBar;
using IxroLio.UI;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace App.Charting
{
    internal sealed partial class ComparisonPart : AbstractPartControl
    {
        internal static void ApplyColorScheme<T0>(T0 panel, eDotNetBarStyle style, short key1, char key2) where T0 : PanelControl
        {
            panel.ColorSchemeStyle = style;
        }

        /// <summary>
        /// Gives the element a uniform frame by setting all four borders to one width; a width of
        /// zero sets every side to zero.
        /// </summary>
        internal static void ApplyBorderWidths<T0>(T0 elementStyle, int width, short key1, int key2) where T0 : ElementStyle
        {
            elementStyle.BorderBottomWidth = width;
            elementStyle.BorderLeftWidth = width;
            elementStyle.BorderRightWidth = width;
            elementStyle.BorderTopWidth = width;
        }

        internal static void ApplyColorTable<T0>(T0 button, eButtonColor colorTable, short key1, short key2) where T0 : ButtonX
        {
            button.ColorTable = colorTable;
        }

        internal static void ApplyRowSpan<T0, T1>(T0 table, T1 control, int rowSpan, short key1, char key2) where T0 : TableLayoutPanel where T1 : Control
        {
            table.SetRowSpan(control, rowSpan);
        }

        /// <summary>
        /// Takes the date by reference but only reads it; the result is the OLE Automation day
        /// count, the same form CacheEntry uses for its stored date.
        /// </summary>
        internal static double ConvertToOleDate(ref DateTime date, char key1, short key2)
        {
            return date.ToOADate();
        }

        internal static RowStyle GetRowStyle<T0>(T0 rowStyles, int index, short key1, int key2) where T0 : TableLayoutRowStyleCollection
        {
            return rowStyles[index];
        }

        private sealed class ChartEntry
        {
            public double Low;
            public double High;
        }

        private sealed partial class CacheEntry
        {
            private DateTime Timestamp;
            private double LastValue;
            /// <summary>
            /// Held readonly; WriteTo writes a count of zero when this map is null.
            /// </summary>
            private readonly SortedDictionary<double, double> Points;
            private IxroLio.Volatility.Controls.ctlVolatility.VolatilityOptions Settings;

            public DateTime Date
            {
                get
                {
                    return Timestamp;
                }
                set
                {
                    Timestamp = value;
                }
            }

            public double Level
            {
                get
                {
                    return LastValue;
                }
                set
                {
                    LastValue = value;
                }
            }

            public SortedDictionary<double, double> Points2
            {
                get
                {
                    return Points;
                }
            }

            /// <summary>
            /// Unlike Points2, this map is not held by the entry itself but read from the Settings
            /// object on every access. Writing and reading it therefore go through whatever
            /// Settings refers to at that moment.
            /// </summary>
            public SortedDictionary<double, double> SourcePoints
            {
                get
                {
                    return Settings.Ⴄ;
                }
            }

            /// <summary>
            /// Layout, in order: int marker, int version 1, double level, double OLE date, then for
            /// each map an int count followed by key/value double pairs. The header takes 4+4+8+8 =
            /// 24 bytes, and a map with 2 entries adds 4 + 2×16 = 36 bytes. ReadFrom depends on
            /// this exact order.
            /// </summary>
            private void WriteTo(BinaryWriter writer)
            {
                using (var mem = new MemoryStream())
                using (var wr = new BinaryWriter(mem))
                {
                    try
                    {
                        wr.Write(764962171);
                        wr.Write(1);

                        //the level
                        wr.Write(Level);
                        //the date
                        wr.Write(Date.ToOADate());

                        var c = Points2?.Count ?? 0;
                        wr.Write(c);
                        if (c > 0)
                        {
                            foreach (var kvp in Points2)
                            {
                                wr.Write(kvp.Key);
                                wr.Write(kvp.Value);
                            }
                        }

                        c = SourcePoints?.Count ?? 0;
                        wr.Write(c);
                        if (c > 0)
                        {
                            foreach (var kvp in SourcePoints)
                            {
                                wr.Write(kvp.Key);
                                wr.Write(kvp.Value);
                            }
                        }

                        // Reached only when every field has been written into the buffer; if an
                        // earlier write throws, the catch logs it and nothing is handed to the
                        // outer writer.
                        calneVo.LoadSave.Write(writer, mem);
                    }
                    catch (Exception e)
                    {
                        zalneBex.Logger.Iceberg.Error(e);
                    }
                }
            }

            private static CacheEntry ReadFrom(BinaryReader reader)
            {
                if (reader == null) return null;

                using (var mem = new MemoryStream())
                {
                    // Copies this entry's block from the outer reader into a private buffer. A
                    // failed copy is logged and null is returned.
                    try
                    {
                        IxroLio.Volatility.Resources.CtlSkewness.Ⴓ<BinaryReader, MemoryStream>(reader, mem, 288, 355);
                    }
                    catch (Exception e)
                    {
                        zalneBex.Logger.Iceberg.Error(e);
                        return null;
                    }
                    // Rewinds the buffer so that parsing starts at the first byte copied into it,
                    // wherever the copy left the position; otherwise the first read could hit the
                    // end of the stream.
                    mem.Seek(0L, SeekOrigin.Begin);
                    using (var rdr = new BinaryReader(mem))
                    {
                        try
                        {
                            // Rejects with null any block that does not start with the marker
                            // WriteTo puts first, instead of parsing it.
                            if (rdr.ReadInt32() != 764962171)
                                return null;

                            // Reads the version only to move past it; any value is accepted and
                            // the layout is assumed unchanged.
                            rdr.ReadInt32(); // the version

                            var obj = new CacheEntry();

                            //the level
                            obj.Level = rdr.ReadDouble();

                            //the date
                            obj.Date = DateTime.FromOADate(rdr.ReadDouble());

                            var c = rdr.ReadInt32();
                            // A zero or negative count skips the loop and leaves the map empty.
                            if (c > 0)
                            {
                                for (int i = 0; i < c; i++)
                                {
                                    var d = rdr.ReadDouble();
                                    var u = rdr.ReadDouble();

                                    // SortedDictionary.Add throws on a repeated key, so a block
                                    // with duplicate keys yields null rather than a partial entry.
                                    obj.Points2.Add(d, u);
                                }
                            }

                            c = rdr.ReadInt32();
                            if (c > 0)
                            {
                                for (int i = 0; i < c; i++)
                                {
                                    var d = rdr.ReadDouble();
                                    var u = rdr.ReadDouble();
                                    obj.SourcePoints.Add(d, u);
                                }
                            }

                            // Returns the entry only after both maps have been read in full; a
                            // block that ends early throws EndOfStreamException, which the catch
                            // below logs and turns into null.
                            return obj;
                        }
                        catch (Exception e)
                        {
                            zalneBex.Logger.Iceberg.Error(e);
                            return null;
                        }
                    }
                }
            }
        }
    }
}
