/*
 * Writes a what-if plan's item list to a binary stream and reads it back. Serialize builds the
 * payload in a memory buffer (a marker integer, a version integer, an item count, then each item
 * through SerializationSupport) and passes the buffer with the outer writer to LoadSave.Write.
 * Deserialize has LoadSave.Read fill a buffer, rewinds it, and parses the same layout in the same
 * order.
 */
using System.Collections.Generic;
using System.IO;
using galdaLio.Serialization;

namespace galdaLio.WhatIf
{
    public partial class WhatIfPlan
    {
        private List<WhatIfPlanItem> items;
        public List<WhatIfPlanItem> Items
        {
            get => items;
            set => items = value;
        }

        internal void Serialize(BinaryWriter bw)
        {
            if (bw == null) return;

            using (MemoryStream ms = new MemoryStream())
            using (BinaryWriter bw2 = new BinaryWriter(ms))
            {
                bw2.Write(114187758);
                bw2.Write(1);
                // A null or empty list writes a count of 0, so a reader always finds a count
                // field.
                if (Items != null && Items.Count > 0)
                {
                    bw2.Write(Items.Count);
                    foreach (WhatIfPlanItem item in Items)
                    {
                        galdaLio.Serialization.SerializationSupport.WriteWhatIfPlanItem(bw2, item);
                    }
                }
                else bw2.Write(0);
                calneVo.LoadSave.Write(bw, ms);
            }
        }
        internal static WhatIfPlan Deserialize(BinaryReader br)
        {
            if (br == null) return null;

            using (MemoryStream ms = new MemoryStream())
            {
                calneVo.LoadSave.Read(br, ms);
                ms.Seek(0, SeekOrigin.Begin);
                using (BinaryReader br2 = new BinaryReader(ms))
                {
                    // A mismatched marker returns null rather than throwing.
                    if (br2.ReadInt32() != 114187758) return null;
                    // The version value is read only to move past it and is never checked.
                    br2.ReadInt32();
                    WhatIfPlan d = new WhatIfPlan();
                    if (d.Items == null) d.Items = new List<WhatIfPlanItem>();
                    int TTN = br2.ReadInt32();
                    if (TTN > 0)
                    {
                        for (int i = 0; i < TTN; i++)
                        {
                            WhatIfPlanItem item = galdaLio.Serialization.SerializationSupport.ReadWhatIfPlanItem(br2);
                            // Null items are dropped, so the list can end up shorter than the
                            // stored count.
                            if (item != null) d.Items.Add(item);
                        }
                    }
                    return d;
                }
            }
        }

        public WhatIfPlan()
        {
            items = new List<WhatIfPlanItem>();
        }
    }
}
