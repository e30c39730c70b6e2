/*
 * Wraps a scripted alert so it can be stored and restored. Only a Guid, the alert's identification
 * and a title flag are persisted; the live alert object is rebuilt from the identification through
 * jallaLix.EditorUtils.GenerateAlert. There are two load paths, and both end in
 * ProtoAfterDeserialization: formatter deserialization through the OnDeserializing and
 * OnDeserialized hooks, and the framed binary format of SaveBinaryWriter and ReadBinaryReader. The
 * copy constructor follows the same rule and regenerates the alert instead of sharing the source's
 * instance.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using calneVo;
using zalneBex;
using PrinoTec.EasyScript;

namespace lorreRia
{
    public class DataManagerAlert
    {
        /// <summary>
        /// Persisted key from which m_script is regenerated; the Script setter keeps it in step
        /// with the assigned alert.
        /// </summary>
        private AlertIdentification m_identification;
        /// <summary>
        /// Not stored; rebuilt from m_identification after each load.
        /// </summary>
        [NonSerialized]
        private PrinoTec.EasyScript.Alert m_script;

        public System.Guid ID = System.Guid.NewGuid();

        public PrinoTec.EasyScript.Alert Script
        {
            get { return m_script; }
            // Assigning an alert also captures its identification, so the next save writes the
            // identification of the most recently assigned alert.
            set
            { 
                m_script = value;
                m_identification = value.identification;
            }
        }

        [NonSerialized]
        public GridCell Cell2;

        /// <summary>
        /// Absent in data written before this field existed. OnDeserializing presets it to true so
        /// such data loads with the flag set, because formatter deserialization does not run field
        /// initializers.
        /// </summary>
        [OptionalField(VersionAdded=2)]
        public bool ShowParametersInTitle = true;

        public DataManagerAlert()
        {
        }

        public DataManagerAlert(PrinoTec.EasyScript.Alert alert)
        {
            this.ID = Guid.NewGuid();
            this.ShowParametersInTitle = true;
            this.Script = alert;
        }

        public DataManagerAlert(DataManagerAlert src)
        {
            this.ID = Guid.NewGuid();
            this.ShowParametersInTitle = true;
            if (src == null) return;

            // The copy takes the source's ID, replacing the fresh Guid assigned above, so both
            // objects carry the same ID.
            this.ID = src.ID;
            this.m_identification = src.m_identification;
            m_script = jallaLix.EditorUtils.GenerateAlert(m_identification);
            // Shares the source's grid cell reference rather than creating a new cell.
            this.Cell2 = src.Cell2;

            this.ShowParametersInTitle = src.ShowParametersInTitle;
        }

        private void ProtoBeforeDeserialization()
        {
            this.ShowParametersInTitle = true;
        }

        [OnDeserializing]
        protected void OnDeserializing(StreamingContext sc)
        {
            ProtoBeforeDeserialization();
        }

        private void ProtoAfterDeserialization()
        {
            m_script =
                (m_identification == null ? null : jallaLix.EditorUtils.GenerateAlert(m_identification));
        }

        [OnDeserialized]
        protected void OnDeserialized(StreamingContext sc)
        {
            ProtoAfterDeserialization();
        }

        private const int MAGIC_NUMBER = 474624755;
        private const int BINARYWRITER_VERSION = 1;

        internal void SaveBinaryWriter(BinaryWriter bw)
        {
            if (bw == null) return;
            
            using (var ms = new MemoryStream())
            {
                using (var wr = new BinaryWriter(ms))
                {
                    wr.Write(MAGIC_NUMBER);
                    wr.Write(BINARYWRITER_VERSION);
                    wr.Write(this.ID.ToByteArray());


                    wr.Write(this.m_identification);
                    wr.Write(this.ShowParametersInTitle);
                }
                // The record is built in memory first and then handed whole to LoadSave.Write;
                // ReadBinaryReader reverses this with LoadSave.Read.
                LoadSave.Write(bw, ms);
            }
        }

        internal static DataManagerAlert ReadBinaryReader(BinaryReader br)
        {
            if (br == null) return null;

            using (var ms = new MemoryStream())
            {
                LoadSave.Read(br, ms);

                // Rewind so parsing starts at the magic number instead of wherever LoadSave.Read
                // left the position.
                ms.Seek(0, SeekOrigin.Begin);
                using (var r = new BinaryReader(ms))
                {
                    // A wrong magic number yields null rather than an exception; the version is
                    // read only to step past it.
                    if (r.ReadInt32() != MAGIC_NUMBER) return null;
                    r.ReadInt32(); // BINARYWRITER_VERSION

                    // Initializer assignments run in order, so the fields are read exactly as
                    // SaveBinaryWriter wrote them: 16 Guid bytes, then the identification, then
                    // the flag.
                    var value = new DataManagerAlert()
                    {
                        ID = new Guid(r.ReadBytes(16)),
                        m_identification = r.ReadAlertIdentification(),
                        ShowParametersInTitle = r.ReadBoolean(),
                    };
                    value.ProtoAfterDeserialization();
                    return value;
                }
            }
        }
    }
}
