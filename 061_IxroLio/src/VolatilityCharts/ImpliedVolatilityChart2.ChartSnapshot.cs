/*
 * Saves a chart snapshot (a level, a timestamp and two sorted double-to-double series) to a
 * gzip-compressed file and parses it back. SaveToFile opens the file, wraps it in compression and
 * a binary writer, and calls Serialize. Serialize builds the whole record in memory before passing
 * it to LoadSave.Write. Deserialize pulls the record into memory through
 * ChartPartControl.ReadFromStream and then parses it. Both sides must keep the same layout: a
 * marker int, a format int, the level, the timestamp, then each series as a count followed by
 * key/value pairs.
 */
namespace VolatilityCharts {
    using calneVo;
    using zalneBex;
    using IxroLio.UI;
    using IxroLio.Volatility.Resources;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;

    internal sealed partial class ImpliedVolatilityChart2 : AbstractPartControl {

        internal static void LogWarning<T0, T1>(T0 logger, T1 message, short tag1, short tag2) where T0 : Logger {
            logger.Warn(message);
        }

        internal static void SetImagePadding<T0, T1>(T0 style, T1 padding, int tag1, int tag2)
            where T0 : DevComponents.DotNetBar.SuperGrid.Style.CellVisualStyle
            where T1 : DevComponents.DotNetBar.SuperGrid.Style.Padding {
            style.ImagePadding = padding;
        }

        internal static DevComponents.DotNetBar.SuperGrid.Style.GroupHeaderVisualStyles GetGroupHeaderStyle<T0>(T0 styles, char tag1, int tag2)
            where T0 : DevComponents.DotNetBar.SuperGrid.Style.DefaultVisualStyles {
            // The as cast yields null when GroupHeaderStyles is not a GroupHeaderVisualStyles, so
            // callers must handle null.
            return styles.GroupHeaderStyles as DevComponents.DotNetBar.SuperGrid.Style.GroupHeaderVisualStyles;
        }

        internal static void SetSysFunction<T0>(T0 colors, Color color, char tag1, char tag2)
            where T0 : DevComponents.DotNetBar.SuperGrid.ExpressionColors {
            colors.SysFunction = color;
        }

        private sealed class ChainEntry {
            public double Minimum;
            public double Maximum;
        }

        private sealed partial class ChartSnapshot {
            /// <summary>
            /// Keys stay in ascending order, so the pairs are written to file in that order.
            /// </summary>
            private readonly SortedDictionary<double, double> primarySeries;
            private readonly SortedDictionary<double, double> probabilityByStrike;
            /// <summary>
            /// Holds both the level and the timestamp; the four accessors below read and write its
            /// Value and Timestamp.
            /// </summary>
            private StringTable.TimedValue settings;

            public System.DateTime GetTimestamp () {
                var pus = this.settings; return pus.Timestamp;
            }

            public void SetTimestamp ( System.DateTime tri ) {
                var snapshot = this;
                var value = tri; snapshot.settings.Timestamp = value;
            }

            public double GetLevel () {
                return this.settings.Value;
            }

            public void SetLevel ( double chips ) {
                var snapshot = this;
                var value = chips;
                snapshot.settings.Value = value;
            }

            public SortedDictionary<double, double> GetPrimarySeries ( ) {
                return primarySeries;
            }

            public SortedDictionary<double, double> GetSecondarySeries ( ) {
                return probabilityByStrike;
            }

            public bool SaveToFile(string ii) {
                try {
                    // FileMode.Create overwrites any existing file. The nested usings dispose the
                    // writer, then the gzip stream, then the file, so compressed data is flushed
                    // before the file closes.
                    using (var str = new FileStream(ii, FileMode.Create)) {
                        using (var gz = new System.IO.Compression.GZipStream(str, System.IO.Compression.CompressionMode.Compress, false)) {
                            using (var writer = new BinaryWriter(gz)) {
                                this.Serialize(writer);
                            }
                        }
                    }

                    // Exceptions inside Serialize are logged there and don't reach the catch
                    // below, so only failures in opening, compressing or closing the file return
                    // false.
                    return true;
                }
                catch (Exception ex) {
                    ctlImpliedVolatilityStandard.LogError(ImpliedVolatilityChart.ResolveLogger(649, 755), ex, 557, 'ɝ');
                }

                return false;
            }

            private void Serialize(BinaryWriter writer) {
                using (var mem = new MemoryStream()) {
                    using (var smallwriter = new BinaryWriter(mem)) {
                        try {
                            // The marker and format number come first. Deserialize rejects any
                            // record whose first int differs from this marker, and it reads past
                            // the second int without checking it.
                            smallwriter.Write(764962171);
                            smallwriter.Write(1);
                            smallwriter.Write(this.GetLevel());
                            // ToBinary keeps the DateTimeKind, so FromBinary on load restores the
                            // same kind.
                            smallwriter.Write(this.GetTimestamp().ToBinary());

                            // A null series is written as count 0 with no pairs, so the reader
                            // sees none.
                            var sd1 = this.GetPrimarySeries()?.Count ?? 0;
                            smallwriter.Write(sd1);

                            if (sd1 > 0) {
                                foreach (var i in this.GetPrimarySeries()) {
                                    smallwriter.Write(i.Key);
                                    smallwriter.Write(i.Value);
                                }
                            }

                            var sd = this.GetSecondarySeries()?.Count ?? 0;
                            smallwriter.Write(sd);

                            if (sd > 0) {
                                foreach (var i in this.GetSecondarySeries()) {
                                    smallwriter.Write(i.Key);
                                    smallwriter.Write(i.Value);
                                }
                            }

                            // The record is complete in memory before this single call, so an
                            // exception while building it means nothing is passed on.
                            LoadSave.Write(writer, mem);
                        }
                        catch (Exception ex) {
                            Logger.Iceberg.Error(ex);
                        }
                    }
                }
            }

            /// <summary>
            /// Returns null for a null reader, a marker mismatch, or any exception while parsing,
            /// such as a truncated record or a duplicate key.
            /// </summary>
            private static ChartSnapshot Deserialize(BinaryReader reader) {
                if (reader == null) {
                    return null;
                }

                using (var mem = new MemoryStream()) {
                    // Copies the stored record into mem; the seek rewinds it so parsing starts at
                    // the marker.
                    ChartPartControl.ReadFromStream(reader, mem, 'Ĳ', 328);
                    mem.Seek(0, SeekOrigin.Begin);

                    using (var reader1 = new BinaryReader(mem)) {
                        try {
                            if (reader1.ReadInt32() != 764962171) {
                                return null;
                            }

                            reader1.ReadInt32();

                            var res = new ChartSnapshot();
                            res.SetLevel(reader1.ReadDouble());
                            res.SetTimestamp(DateTime.FromBinary(reader1.ReadInt64()));
                            var sd = reader1.ReadInt32();

                            for (var i = 0; i < sd; ++i) {
                                // C# evaluates arguments left to right, so the first double is the
                                // key and the second is the value, matching Serialize. A repeated
                                // key makes Add throw, which ends in the catch with a null result.
                                res.GetPrimarySeries().Add(reader1.ReadDouble(), reader1.ReadDouble());
                            }

                            // The count variable is reused for the second series, whose count
                            // follows directly after the first series' pairs.
                            sd = reader1.ReadInt32();

                            for (var i = 0; i < sd; ++i) {
                                res.GetSecondarySeries().Add(reader1.ReadDouble(), reader1.ReadDouble());
                            }

                            return res;
                        }
                        catch (Exception ex) {
                            Logger.Iceberg.Error(ex);
                            return null;
                        }
                    }
                }
            }
        }
    }
}
