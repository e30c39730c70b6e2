/*
 * Saves and loads one chart indicator (its script, group name, numbered series names, panel index
 * and position) and builds it either from a legacy beeChart indicator or as a copy of another.
 * SaveBinaryWriter writes the fields after a magic number and version into a private memory
 * buffer, then passes the whole buffer to the caller's writer through LoadSave.Write.
 * ReadBinaryReader reverses this through LoadSave.Read, so the field order in both methods must
 * stay identical.
 */
using System;
using System.Collections.Generic;
using System.IO;
using unvell.D2DLib;
using brameDor;

namespace miraFen
{
    public class TChartIndicator
    {
        public string GroupName = string.Empty;
        public int PanelIndex;
        /// <summary>
        /// Stays NaN until set, because neither the default nor the legacy constructor assigns it.
        /// </summary>
        public D2DPoint Position = D2DPoint.NaN;
        public brameDor.ScriptedIndicator Script;
        public Dictionary<int, string> SeriesNames = new Dictionary<int, string>();

        public TChartIndicator()
        {
        }

        /// <summary>
        /// A null source leaves every field at its default instead of throwing.
        /// </summary>
        internal TChartIndicator(beeChart.TChartIndicator oldIndicator)
        {
            if (oldIndicator == null)
            {
                return;
            }

            GroupName = oldIndicator.groupName;
            PanelIndex = oldIndicator.panel;
            Script = oldIndicator.script;
            if (oldIndicator.seriesNames != null)
            {
                // Keys are renumbered 0, 1, 2… in enumeration order, so the old keys are dropped:
                // old entries {5:"A", 9:"B"} become {0:"A", 1:"B"}.
                var index = 0;
                foreach (var sname in oldIndicator.seriesNames)
                {
                    SeriesNames.Add(index++, sname.Value);
                }
            }
        }

        /// <summary>
        /// The script and the series dictionary are given new instances, so changing the copy's
        /// series names does not change rhs.
        /// </summary>
        public TChartIndicator(TChartIndicator rhs)
        {
            if (rhs != null)
            {
                Script = new brameDor.ScriptedIndicator(rhs.Script);
                GroupName = rhs.GroupName;
                SeriesNames = new Dictionary<int, string>(rhs.SeriesNames);
                PanelIndex = rhs.PanelIndex;
                Position = rhs.Position;
            }
        }

        /// <summary>
        /// Guarantees a non-null SeriesNames after loading, which ToString and the Count check
        /// depend on.
        /// </summary>
        private void ProtoAfterDeserialization()
        {
            if (SeriesNames == null)
            {
                SeriesNames = new Dictionary<int, string>();
            }
        }

        /// <summary>
        /// The group name wins when set; otherwise series names are joined with dashes, so {0:"MA",
        /// 1:"EMA"} gives "MA-EMA", and with no names the type name is returned.
        /// </summary>
        public override string ToString()
        {
            return GroupName == string.Empty
                ? SeriesNames.Count > 0
                    ? string.Join("-", SeriesNames.Values)
                    : base.ToString()
                : GroupName;
        }

        /// <summary>
        /// A null writer writes nothing, so the stream gets no record at all.
        /// </summary>
        internal void SaveBinaryWriter(BinaryWriter bw)
        {
            if (bw == null)
            {
                return;
            }

            using (var memorystream = new MemoryStream())
            {
                using (var binarywriter = new BinaryWriter(memorystream))
                {
                    binarywriter.Write(MAGIC_NUMBER);
                    binarywriter.Write(BINARYWRITER_VERSION);
                    // BinaryWriter.Write(string) throws on null, so null is replaced by empty;
                    // this also changes the field itself.
                    if (GroupName == null)
                    {
                        GroupName = string.Empty;
                    }

                    binarywriter.Write(Script);
                    binarywriter.Write(GroupName);
                    calneVo.LoadSave.WriteObject(binarywriter, SeriesNames);
                    binarywriter.Write(PanelIndex);
                    binarywriter.Write(Position.x);
                    binarywriter.Write(Position.y);

                    // Runs only after every field is in the buffer, so the caller's stream
                    // receives the whole record in one call.
                    calneVo.LoadSave.Write(bw, memorystream);
                }
            }
        }

        internal static TChartIndicator ReadBinaryReader(BinaryReader br)
        {
            if (br == null)
            {
                return null;
            }

            // Takes the one length-prefixed block that SaveBinaryWriter handed to LoadSave.Write, so
            // what follows the record in the stream stays for the caller.
            using (var memorystream = new MemoryStream())
            {
                calneVo.LoadSave.Read(br, memorystream);
                memorystream.Seek(0, SeekOrigin.Begin);
                using (var binarywriter = new BinaryReader(memorystream))
                {
                    // On a magic mismatch the method returns null, but the block has already been
                    // taken from br, so the stream stays aligned.
                    if (binarywriter.ReadInt32() == MAGIC_NUMBER)
                    {
                        // The version is read only to skip it, so no field is chosen by its value.
                        binarywriter.ReadInt32();
                        var cindicator = new TChartIndicator
                        {
                            Script = binarywriter.ReadScriptedIndicator(),
                            GroupName = binarywriter.ReadString(),
                            SeriesNames = calneVo.LoadSave.ReadObject<Dictionary<int, string>>(binarywriter),
                            PanelIndex = binarywriter.ReadInt32()
                        };
                        // X is read before Y, matching the write order.
                        var x = binarywriter.ReadSingle();
                        var y = binarywriter.ReadSingle();
                        cindicator.Position = new D2DPoint(x, y);
                        cindicator.ProtoAfterDeserialization();
                        return cindicator;
                    }

                    return null;
                }
            }
        }

        #region Serialization Constants

        private const int MAGIC_NUMBER = 245317849;
        private const int BINARYWRITER_VERSION = 2;

        #endregion
    }
}
