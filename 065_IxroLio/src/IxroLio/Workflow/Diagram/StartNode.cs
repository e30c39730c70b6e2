namespace IxroLio.Workflow.Diagram
{
    using System;
    using System.IO;
    using calneVo;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Security.Permissions;


    /// <summary>
    /// Start node drawn with a pill shape.
    /// </summary>
    [Serializable()]
    public class StartNode: PillNode
    {
        /// <summary>
        /// Identifies a StartNode record. The reader returns null when the first Int32 of the
        /// stream differs from this value.
        /// </summary>
        internal const int MAGIC_NUMBER = 746281501;  // [StartNode]
        private const int BINARYWRITER_VERSION = 1;

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <b>StartNode</b> class.
        /// </summary>
        public StartNode(): this(0, 0, 100, 100)
        {
        }


        /// <summary>
        /// Initializes a new instance of the <b>StartNode</b> class with the 
        /// specified values.
        /// </summary>
        /// <param name="rec">System.Drawing.Rectangle that represent the bounds 
        /// of the node.</param>
        public StartNode(Rectangle rec): this(rec.Location, rec.Size)
        {
        }


        /// <summary>
        /// Initializes a new instance of the <b>StartNode</b> class with the 
        /// specified values.
        /// </summary>
        /// <param name="l">Location of the node.</param>
        /// <param name="s">Size of the node.</param>
        public StartNode(Point l, Size s): this(l.X, l.Y, s.Width, s.Height)
        {
        }


        /// <summary>
        /// Initializes a new instance of the <b>StartNode</b> class with the 
        /// specified values.
        /// </summary>
        /// <param name="top">Top position of the bounding rectangle of the node.</param>
        /// <param name="left">Left position of the bounding rectangle of the node.</param>
        /// <param name="width">Width of the node.</param>
        /// <param name="height">Height of the node.</param>
        public StartNode(int top, int left, int width, int height): base(top, left, width, height)
        {
            pill = new PillElement(top, left, width, height);

            SyncContructors();

            m_text = Texts.GetValue("PillNode");
        }


        #endregion

        #region Save/Load methods

        internal override void SaveBinaryWriter(BinaryWriter bw)
        {
            // NOTE: ************************************   
            // You must to save first this entity
            // and later linked Drawing objects
            if (bw != null)
            {
                using (MemoryStream ms = new MemoryStream())
                {
                    using (BinaryWriter bw2 = new BinaryWriter(ms))
                    {
                        // Record layout is the magic number followed by the base data. No version
                        // field is written here, and the reader expects none.
                        bw2.Write(StartNode.MAGIC_NUMBER);
                        base.INT_SaveBinaryWriter(bw2);
                        // The whole record is built in ms first and then passed to the outer
                        // writer in one block.
                        base.SaveMemoryStream(bw, ms);
                    }
                }
            }
        }

        static internal StartNode ReadBinaryReader(BinaryReader br)
        {
            if (br != null)
            {
                using (MemoryStream ms = new MemoryStream())
                {
                    // Copies the record into a MemoryStream so the overload below can rewind it
                    // and read it from offset zero.
                    CopyStream(br, ms);
					
                    return ReadBinaryReader(ms);
                }
            }
            else
            {
                return null;
            }
        }

        static internal StartNode ReadBinaryReader(MemoryStream ms)
        {
            if (ms == null)
            {
                return null;
            }

            // A freshly written or copied stream sits at its end, so rewind before reading the
            // magic number.
            ms.Seek(0, SeekOrigin.Begin);

            // Disposing the BinaryReader also closes ms, so the caller cannot reuse the stream
            // after this call.
            using (BinaryReader br = new BinaryReader(ms))
            {
                if (br.ReadInt32() == MAGIC_NUMBER)
                {
                    // Created with the default 0, 0, 100, 100 bounds before the stored data is
                    // applied.
                    StartNode obj = new StartNode();

                    obj.INT_ReadBinaryReader(br);
                    
                    return obj;
                }
                else
                {
                    // A wrong magic number gives null, not an exception, so callers must check the
                    // result.
                    return null;
                }
            }
        }


        #endregion
    }
}
