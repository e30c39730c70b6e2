/*
 * Round-trips a plan item (its conditions, creation time, notes, element list and one optional
 * child item) through a binary format. Save buffers the fields in a memory stream behind a
 * signature and a version number, then passes that buffer to LoadSave.Write. Load gets the buffer
 * back through LoadSave.Read and reads the same fields in the same order. Load returns null for a
 * null reader or for a buffer that starts with a different signature.
 */
using System;
using System.IO;
using System.Collections.Generic;
using galdaLio.Strategies;
using galdaLio.Serialization;
using calneVo;

namespace galdaLio.WhatIf
{
    public partial class WhatIfPlanItem
    {
        /// <summary>
        /// Written first so that Load can reject a buffer that is not a plan item; changing this
        /// value makes data saved earlier load as null.
        /// </summary>
        private const int SerializationSignature = 958181248;
        /// <summary>
        /// Written after the signature, but Load reads this value and discards it.
        /// </summary>
        private const int SerializationVersion = 1;

        #region Properties
        public WhatIfPlanConditions Conditions { get; set; }
        public List<WhatIfPlanElement> Elements { get; private set; }
        public DateTime CreationDateTime { get; set; }
        public string Notes { get; set; }
        public WhatIfPlanItem Child { get; set; }
        #endregion Properties

        #region Constructors
        public WhatIfPlanItem() : base()
        {
            // MinValue has zero ticks, so an unset time saves as 0 and loads back as MinValue.
            CreationDateTime = DateTime.MinValue;
            Conditions = new WhatIfPlanConditions();
            Elements = new List<WhatIfPlanElement>();
            Notes = string.Empty;
        }
        #endregion Constructors

        #region Serialization
        internal void Save(BinaryWriter bw)
        {
            // A null writer makes Save do nothing, and no exception is thrown.
            if (bw == null) return;
            MemoryStream ms = new MemoryStream();
            try
            {
                using (BinaryWriter writer = new BinaryWriter(ms))
                {
                    writer.Write(SerializationSignature);
                    writer.Write(SerializationVersion);
                    galdaLio.Serialization.SerializationSupport.WriteWhatIfPlanConditions(writer, Conditions);
                    // Only the ticks are stored, so the DateTime's Kind is lost; Load rebuilds the
                    // value as Unspecified.
                    writer.Write(CreationDateTime.Ticks);
                    writer.Write(Notes);
                    // A null list and an empty list both write a count of 0, and both load back as
                    // an empty list.
                    if (Elements == null || Elements.Count < 1)
                    {
                        writer.Write(0);
                    }
                    else
                    {
                        writer.Write(Elements.Count);
                        foreach (object value in Elements)
                        {
                            galdaLio.Serialization.SerializationSupport.WriteWhatIfPlanElement(writer, (WhatIfPlanElement)value);
                        }
                    }
                    // Child is written last and Load reads it last, so any new field must be added
                    // in the same position on both sides.
                    galdaLio.Serialization.SerializationSupport.WriteWhatIfPlanItem(writer, Child);
                    LoadSave.Write(bw, ms);
                }
            }
            finally
            {
                if (ms is MemoryStream) ms.Dispose();
            }
        }
        internal static WhatIfPlanItem Load(BinaryReader br)
        {
            if (br == null) return null;
            System.IO.MemoryStream ms = new System.IO.MemoryStream();
            try
            {
                LoadSave.Read(br, ms);
                ms.Seek(0, System.IO.SeekOrigin.Begin);
                using (System.IO.BinaryReader reader = new System.IO.BinaryReader(ms))
                {
                    object result = null;
                    int signature = reader.ReadInt32();
                    if (signature == SerializationSignature)
                    {
                        // The version value is skipped here; no code branches on it.
                        reader.ReadInt32();
                        result = new WhatIfPlanItem()
                        {
                            Conditions = galdaLio.Serialization.SerializationSupport.ReadWhatIfPlanConditions(reader),
                            CreationDateTime = new DateTime(reader.ReadInt64()),
                            Notes = reader.ReadString(),
                        };
                        (result as WhatIfPlanItem).Elements = new List<WhatIfPlanElement>();
                        int count = reader.ReadInt32();
                        for (int i = 0; i < count; i++)
                        {
                            object element = galdaLio.Serialization.SerializationSupport.ReadWhatIfPlanElement(reader);
                            // Elements that read back as null are dropped, so three stored
                            // elements with one null read leave two in the list.
                            if (element != null)
                            {
                                (result as WhatIfPlanItem).Elements.Add((WhatIfPlanElement)element);
                            }
                        }
                        (result as WhatIfPlanItem).Child = galdaLio.Serialization.SerializationSupport.ReadWhatIfPlanItem(reader);
                        return result as WhatIfPlanItem;
                    }
                }
            }
            finally
            {
                if (ms is System.IO.MemoryStream) ms.Dispose();
            }
            // Reached only when the signature does not match.
            return null;
        }
        #endregion Serialization
    }
}
