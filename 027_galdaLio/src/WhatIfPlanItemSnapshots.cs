/*
 * Holds one what-if plan item: its conditions, creation time, notes, a strategy context snapshot
 * and an optional child item of the same type. Serialize packs these fields into a private memory
 * buffer, after a marker and a version number, and hands the buffer to LoadSave.Write. Deserialize
 * fills a buffer through LoadSave.Read and must read the fields in exactly the order Serialize
 * writes them.
 */
using galdaLio.Strategies;
using galdaLio.Serialization;
using System;
using calneVo;
using System.IO;

namespace galdaLio
{
    namespace WhatIf
    {
        public class WhatIfPlanItemSnapshots
        {
            private WhatIfPlanConditions _Conditions;
            public WhatIfPlanConditions Conditions
            {
                get { return _Conditions; }
                set { _Conditions = value; }
            }

            private DateTime _CreationDateTime;
            public DateTime CreationDateTime
            {
                get { return _CreationDateTime; }
                set { _CreationDateTime = value; }
            }

            private string _Notes;
            public string Notes
            {
                get { return _Notes; }
                set { _Notes = value; }
            }

            /// <summary>
            /// Optional nested item of the same type, serialized after all of this item's own
            /// fields.
            /// </summary>
            private WhatIfPlanItemSnapshots _Child;
            public WhatIfPlanItemSnapshots Child
            {
                get { return _Child; }
                set { _Child = value; }
            }

            /// <summary>
            /// Sets empty conditions, a UTC creation time and empty notes; Snapshot and Child stay
            /// null until assigned.
            /// </summary>
            public WhatIfPlanItemSnapshots()
            {
                _Conditions = new WhatIfPlanConditions();
                _CreationDateTime = DateTime.UtcNow;
                _Notes = string.Empty;
            }

            private StrategyContextSnapshot _Snapshot;
            public StrategyContextSnapshot Snapshot
            {
                get { return _Snapshot; }
                set { _Snapshot = value; }
            }

            internal void Serialize(BinaryWriter br)
            {
                // A null writer makes this a silent no-op, so nothing is written.
                if (br == null)
                {
                    return;
                }

                using (MemoryStream ms = new MemoryStream())
                {
                    using (BinaryWriter bw = new BinaryWriter(ms))
                    {
                        // The marker and version lead the payload; Deserialize returns null when
                        // the marker differs.
                        bw.Write(399063106);
                        bw.Write(1);
                        // BinaryWriter.Write(string) throws on null, so null notes become an empty
                        // string, which also changes the stored field.
                        if (string.IsNullOrEmpty(_Notes))
                        {
                            _Notes = string.Empty;
                        }
                        galdaLio.Serialization.SerializationSupport.WriteWhatIfPlanConditions(bw, _Conditions);
                        // Only Ticks are stored, so the DateTimeKind is lost; read back, the value
                        // has Kind Unspecified.
                        bw.Write(_CreationDateTime.Ticks);
                        bw.Write(_Notes);
                        galdaLio.Serialization.SerializationSupport.WriteStrategyContextSnapshot(bw, _Snapshot);
                        galdaLio.Serialization.SerializationSupport.WriteWhatIfPlanItemSnapshots(bw, _Child);
                        LoadSave.Write(br, ms);
                    }
                }
            }

            internal static WhatIfPlanItemSnapshots Deserialize(BinaryReader br)
            {
                if (br == null)
                {
                    return null;
                }

                using (MemoryStream ms = new MemoryStream())
                {
                    LoadSave.Read(br, ms);
                    // Rewinds the buffer after LoadSave.Read fills it; otherwise reading would
                    // start at the end of the data.
                    ms.Seek(0, SeekOrigin.Begin);
                    using (BinaryReader bw = new BinaryReader(ms))
                    {
                        if (bw.ReadInt32() != 399063106)
                        {
                            return null;
                        }
                        // The version number is skipped and not checked.
                        bw.ReadInt32();
                        // Reads fields in Serialize's order; changing one order without the other
                        // misreads every later field.
                        return new WhatIfPlanItemSnapshots
                        {
                            Conditions = galdaLio.Serialization.SerializationSupport.ReadWhatIfPlanConditions(bw),
                            CreationDateTime = new DateTime(bw.ReadInt64()),
                            Notes = bw.ReadString(),
                            Snapshot = galdaLio.Serialization.SerializationSupport.ReadStrategyContextSnapshot(bw),
                            Child = galdaLio.Serialization.SerializationSupport.ReadWhatIfPlanItemSnapshots(bw)
                        };
                    }
                }
            }
        }
    }
}
