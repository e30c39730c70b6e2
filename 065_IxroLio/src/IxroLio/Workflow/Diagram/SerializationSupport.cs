/*
 * Saves diagram objects to a binary stream and reads them back, putting a one-byte presence flag
 * in front of each object. Each Save method writes false and then lets the object write its own
 * fields through its SaveBinaryWriter; a null object is stored as the flag true alone. Each Read
 * method reads that flag first and, only when it is false, passes the same reader on to the type's
 * static ReadBinaryReader. Reads must therefore come in the same order, and with the same types,
 * as the writes. A null writer makes a Save call write nothing, and a null reader makes a Read
 * call return null without touching the stream.
 */
using System.IO;
using IxroLio.Workflow.Diagram.Resources;

namespace IxroLio.Workflow.Diagram
{
    /// <summary>
    /// hold code to serialize and deserialize some structures in binary scheme
    /// </summary>
    public static class SerializationSupport
    {
        /// <summary>The flag that precedes each saved item: true when the item is missing.</summary>
        internal static void WriteNull(this BinaryWriter bw, bool isNull) => bw.Write(isNull);

        /// <summary>
        /// BinaryReader.ReadBoolean reads one byte and treats any nonzero byte as true. That byte
        /// must sit exactly where WriteNull put it, or every later field is read at the wrong
        /// offset. At the end of the stream, ReadBoolean throws EndOfStreamException rather than
        /// returning a value.
        /// </summary>
        internal static bool ReadNull(this BinaryReader br) => br.ReadBoolean();

        /// <summary>
        /// This is the public entry point for a whole Document. BinaryWriter.Write(bool) emits 1
        /// for true and 0 for false. A null document therefore costs a single byte of value 1,
        /// while a present one is byte 0 followed by whatever Document.SaveBinaryWriter emits.
        /// </summary>
        public static void Write(this BinaryWriter bw, Document t)
        {
            // The writer is checked before the document, so a null writer reaches neither branch
            // and the stream is left unchanged.
            if (bw != null && t!=null)
            {
                // The flag goes first because ReadDocument consumes it before it decides whether
                // any body follows.
                bw.WriteNull(false);
                t.SaveBinaryWriter(bw);
            }
            else if (bw != null)
                bw.WriteNull(true);
        }
        /// <summary>
        /// A non-null reader gives up exactly one byte before anything else happens. A null flag
        /// ends the call there, so the next read starts at the following item.
        /// </summary>
        public static Document ReadDocument(this BinaryReader br)
        {
            // The || short-circuits, so ReadNull is never called on a null reader.
            if (br == null || br.ReadNull())
                return null;
            // Reading starts immediately after the flag byte, matching where SaveBinaryWriter
            // began writing.
            return Document.ReadBinaryReader(br);
        }

        #region IntermediateNode

        /// <summary>
        /// The flag records only presence, not type. The body saved here can be decoded only by
        /// ReadIntermediateNode, because each Read method picks the decoding layout purely from
        /// which method the caller chose.
        /// </summary>
        internal static void SaveIntermediateNode(this BinaryWriter b, IntermediateNode e)
        {
            if (b != null && e != null)
            {
                b.WriteNull(false);
                e.SaveBinaryWriter(b);
            }
            else if (b != null)
                b.WriteNull(true);
        }
        /// <summary>
        /// The call pairs with SaveIntermediateNode. Reading these bytes through another type's
        /// Read method would parse the body with the wrong layout.
        /// </summary>
        internal static IntermediateNode ReadIntermediateNode(this BinaryReader b)
        {
            if (b == null || b.ReadNull())
                return null;
            return IntermediateNode.ReadBinaryReader(b);
        }

        #endregion IntermediateNode

        #region EllipseNode

        /// <summary>
        /// This follows the same flag-then-body scheme as the other Save methods, so one saved
        /// ellipse node costs one extra byte beyond its own fields.
        /// </summary>
        internal static void SaveEllipseNode(this BinaryWriter b, EllipseNode e)
        {
            if (b != null && e != null)
            {
                b.WriteNull(false);
                e.SaveBinaryWriter(b);
            }
            else if (b != null)
                b.WriteNull(true);
        }
        /// <summary>
        /// A false flag always leads to EllipseNode.ReadBinaryReader, even if the bytes were
        /// written by a different type.
        /// </summary>
        internal static EllipseNode ReadEllipseNode(this BinaryReader b)
        {
            if (b == null || b.ReadNull())
                return null;
            return EllipseNode.ReadBinaryReader(b);
        }
        #endregion EllipseNode

        #region RectangleNode

        /// <summary>
        /// A null rectangle node and a present one stay distinguishable on reading only because of
        /// the flag written here.
        /// </summary>
        internal static void SaveRectangleNode(this BinaryWriter b, RectangleNode e)
        {
            if (b != null && e != null)
            {
                b.WriteNull(false);
                e.SaveBinaryWriter(b);
            }
            else if (b != null)
                b.WriteNull(true);
        }
        /// <summary>
        /// When the flag is true, null comes back and no body bytes are consumed, because none were
        /// written.
        /// </summary>
        internal static RectangleNode ReadRectangleNode(this BinaryReader b)
        {
            if (b == null || b.ReadNull())
                return null;
            return RectangleNode.ReadBinaryReader(b);
        }

        #endregion RectangleNode

        #region RhomboidNode

        /// <summary>
        /// When the writer is null, the node is ignored entirely and no flag is recorded.
        /// </summary>
        internal static void SaveRhomboidNode(this BinaryWriter b, RhomboidNode e)
        {
            if (b != null && e != null)
            {
                b.WriteNull(false);
                e.SaveBinaryWriter(b);
            }
            else if (b != null)
                b.WriteNull(true);
        }
        /// <summary>
        /// The reader's position after this call is just past the rhomboid node's body, or just
        /// past the flag when the node was null.
        /// </summary>
        internal static RhomboidNode ReadRhomboidNode(this BinaryReader b)
        {
            if (b == null || b.ReadNull())
                return null;
            return RhomboidNode.ReadBinaryReader(b);
        }

        #endregion RhomboidNode

        #region PillNode

        /// <summary>
        /// The flag byte precedes the body that PillNode.SaveBinaryWriter writes.
        /// </summary>
        internal static void SavePillNode(this BinaryWriter b, PillNode e)
        {
            if (b != null && e != null)
            {
                b.WriteNull(false);
                e.SaveBinaryWriter(b);
            }
            else if (b != null)
                b.WriteNull(true);
        }
        /// <summary>
        /// The call mirrors SavePillNode: one flag byte, then the pill node's own layout.
        /// </summary>
        internal static PillNode ReadPillNode(this BinaryReader b)
        {
            if (b == null || b.ReadNull())
                return null;
            return PillNode.ReadBinaryReader(b);
        }

        #endregion PillNode

        #region EndNode
        /// <summary>
        /// Saving a null end node still writes one byte, so the slot keeps its place in the stream
        /// order.
        /// </summary>
        internal static void SaveEndNode(this BinaryWriter b, EndNode e)
        {
            if (b != null && e != null)
            {
                b.WriteNull(false);
                e.SaveBinaryWriter(b);
            }
            else if (b != null)
                b.WriteNull(true);
        }
        /// <summary>
        /// The end node's own ReadBinaryReader decides how many bytes the body uses; this method
        /// only skips the flag.
        /// </summary>
        internal static EndNode ReadEndNode(this BinaryReader b)
        {
            if (b == null || b.ReadNull())
                return null;
            return EndNode.ReadBinaryReader(b);
        }

        #endregion EndNode

        #region StartNode

        /// <summary>
        /// The order of Save calls for start nodes and other items must be repeated exactly by the
        /// matching Read calls.
        /// </summary>
        internal static void SaveStartNode(this BinaryWriter b, StartNode e)
        {
            if (b != null && e != null)
            {
                b.WriteNull(false);
                e.SaveBinaryWriter(b);
            }
            else if (b != null)
                b.WriteNull(true);
        }
        /// <summary>
        /// When the stream is exhausted, the flag read throws before StartNode.ReadBinaryReader is
        /// reached.
        /// </summary>
        internal static StartNode ReadStartNode(this BinaryReader b)
        {
            if (b == null || b.ReadNull())
                return null;
            return StartNode.ReadBinaryReader(b);
        }

        #endregion StartNode

        #region LineElement

        /// <summary>
        /// The layout differs from the neighbouring methods, but the behaviour is identical: the
        /// flag comes first, and only non-null lines write a body.
        /// </summary>
        internal static void SaveLineElement(this BinaryWriter b, LineElement e)
        {
            if (b!=null && e!=null) {
                b.WriteNull(false);
                e.SaveBinaryWriter(b);
            } else if (b != null)
                b.WriteNull(true);
        }
        /// <summary>
        /// The line element is rebuilt by the static LineElement.ReadBinaryReader, starting at the
        /// byte after the flag.
        /// </summary>
        internal static LineElement ReadLineElement(this BinaryReader b)
        {
            if (b == null || b.ReadNull())
                return null;
            return LineElement.ReadBinaryReader(b);
        }

        #endregion LineElement

        #region BaseLinkElement

        /// <summary>
        /// Here the body is written by the instance's SaveBinaryWriter, but it is read back through
        /// the static BaseLinkElement.ReadBinaryReader.
        /// </summary>
        internal static void SaveBaseLinkElement(this BinaryWriter b, BaseLinkElement e)
        {
            if (b != null && e != null)
            {
                b.WriteNull(false);
                e.SaveBinaryWriter(b);
            }
            else if (b != null)
                b.WriteNull(true);
        }
        /// <summary>
        /// The object returned is whatever BaseLinkElement.ReadBinaryReader builds from the body
        /// bytes.
        /// </summary>
        internal static BaseLinkElement ReadBaseLinkElement(this BinaryReader b)
        {
            if (b == null || b.ReadNull())
                return null;
            return BaseLinkElement.ReadBinaryReader(b);
        }

        #endregion BaseLinkElement

        #region RightAngleLinkElement

        /// <summary>
        /// The right-angle link gets its own Save and Read pair, so its body is always decoded with
        /// the RightAngleLinkElement layout.
        /// </summary>
        internal static void SaveRightAngleLinkElement(this BinaryWriter b, RightAngleLinkElement e)
        {
            if (b != null && e != null)
            {
                b.WriteNull(false);
                e.SaveBinaryWriter(b);
            }
            else if (b != null)
                b.WriteNull(true);
        }
        /// <summary>
        /// This must be used for bytes written by SaveRightAngleLinkElement, not by
        /// SaveBaseLinkElement.
        /// </summary>
        internal static RightAngleLinkElement ReadRightAngleLinkElement(this BinaryReader b)
        {
            if (b == null || b.ReadNull())
                return null;
            return RightAngleLinkElement.ReadBinaryReader(b);
        }

        #endregion RightAngleLinkElement

        #region StraightLinkElement

        /// <summary>
        /// Straight links follow the same one-byte presence prefix as every other saved item.
        /// </summary>
        internal static void SaveStraightLinkElement(this BinaryWriter b, StraightLinkElement e)
        {
            if (b != null && e != null)
            {
                b.WriteNull(false);
                e.SaveBinaryWriter(b);
            }
            else if (b != null)
                b.WriteNull(true);
        }
        /// <summary>
        /// The call returns null for a stored null link and otherwise rebuilds the link from its
        /// body.
        /// </summary>
        internal static StraightLinkElement ReadStraightLinkElement(this BinaryReader b)
        {
            if (b == null || b.ReadNull())
                return null;
            return StraightLinkElement.ReadBinaryReader(b);
        }

        #endregion StraightLinkElement

        #region ElementCollection

        /// <summary>
        /// A null collection and an empty one are stored differently. Null is the single byte true,
        /// while an empty collection is false followed by whatever its SaveBinaryWriter writes for
        /// zero items.
        /// </summary>
        internal static void SaveElementCollection(this BinaryWriter b, ElementCollection e)
        {
            if (b != null && e != null)
            {
                b.WriteNull(false);
                e.SaveBinaryWriter(b);
            }
            else if (b != null)
                b.WriteNull(true);
        }
        /// <summary>
        /// A collection saved as null comes back as null, not as an empty collection, so callers
        /// must handle null.
        /// </summary>
        internal static ElementCollection ReadElementCollection(this BinaryReader b)
        {
            if (b == null || b.ReadNull())
                return null;
            return ElementCollection.ReadBinaryReader(b);
        }

        #endregion ElementCollection

        #region BaseElement

        /// <summary>
        /// Passing a derived element here still pairs it with ReadBaseElement. That method calls
        /// the static BaseElement.ReadBinaryReader, not a derived type's reader.
        /// </summary>
        internal static void SaveBaseElement(this BinaryWriter b, BaseElement e)
        {
            if (b != null && e != null)
            {
                b.WriteNull(false);
                e.SaveBinaryWriter(b);
            }
            else if (b != null)
                b.WriteNull(true);
        }
        /// <summary>
        /// The body is decoded with BaseElement.ReadBinaryReader, whatever the concrete type of the
        /// element that was saved.
        /// </summary>
        internal static BaseElement ReadBaseElement(this BinaryReader b)
        {
            if (b == null || b.ReadNull())
                return null;
            return BaseElement.ReadBinaryReader(b);
        }

        #endregion BaseElement

        #region LabelElement

        /// <summary>
        /// Label elements follow the same flag-then-body order, and a null label costs one byte.
        /// </summary>
        internal static void SaveLabelElement(this BinaryWriter b, LabelElement e)
        {
            if (b != null && e != null)
            {
                b.WriteNull(false);
                e.SaveBinaryWriter(b);
            }
            else if (b != null)
                b.WriteNull(true);
        }
        /// <summary>
        /// The label's body starts right after the flag byte read here.
        /// </summary>
        internal static LabelElement ReadLabelElement(this BinaryReader b)
        {
            if (b == null || b.ReadNull())
                return null;
            return LabelElement.ReadBinaryReader(b);
        }

        #endregion LabelElement

        #region ConnectorElement

        /// <summary>
        /// Connector elements are prefixed with the presence flag like every other item.
        /// </summary>
        internal static void SaveConnectorElement(this BinaryWriter b, ConnectorElement e)
        {
            if (b != null && e != null)
            {
                b.WriteNull(false);
                e.SaveBinaryWriter(b);
            }
            else if (b != null)
                b.WriteNull(true);
        }
        /// <summary>
        /// This pairs with SaveConnectorElement; the connector's layout is defined in
        /// ConnectorElement.ReadBinaryReader.
        /// </summary>
        internal static ConnectorElement ReadConnectorElement(this BinaryReader b)
        {
            if (b == null || b.ReadNull())
                return null;
            return ConnectorElement.ReadBinaryReader(b);
        }

        #endregion ConnectorElement

        #region EllipseElement

        /// <summary>
        /// Ellipse elements are kept apart from ellipse nodes: each has its own pair of methods and
        /// its own body layout.
        /// </summary>
        internal static void SaveEllipseElement(this BinaryWriter b, EllipseElement e)
        {
            if (b != null && e != null)
            {
                b.WriteNull(false);
                e.SaveBinaryWriter(b);
            }
            else if (b != null)
                b.WriteNull(true);
        }
        /// <summary>
        /// Bytes written by SaveEllipseNode must not be read here, since the ellipse element's
        /// layout is used.
        /// </summary>
        internal static EllipseElement ReadEllipseElement(this BinaryReader b)
        {
            if (b == null || b.ReadNull())
                return null;
            return EllipseElement.ReadBinaryReader(b);
        }

        #endregion EllipseElement

        #region RectangleElement

        /// <summary>
        /// A present rectangle element writes the flag 0 and then its body, in that order.
        /// </summary>
        internal static void SaveRectangleElement(this BinaryWriter b, RectangleElement e)
        {
            if (b != null && e != null)
            {
                b.WriteNull(false);
                e.SaveBinaryWriter(b);
            }
            else if (b != null)
                b.WriteNull(true);
        }
        /// <summary>
        /// Rectangle elements are rebuilt by RectangleElement.ReadBinaryReader once the flag says
        /// the element is present.
        /// </summary>
        internal static RectangleElement ReadRectangleElement(this BinaryReader b)
        {
            if (b == null || b.ReadNull())
                return null;
            return RectangleElement.ReadBinaryReader(b);
        }

        #endregion RectangleElement

        #region CommentBoxElement

        /// <summary>
        /// The comment box's fields, whatever they are, go after the flag and are written by its
        /// own SaveBinaryWriter.
        /// </summary>
        internal static void SaveCommentBoxElement(this BinaryWriter b, CommentBoxElement e)
        {
            if (b != null && e != null)
            {
                b.WriteNull(false);
                e.SaveBinaryWriter(b);
            }
            else if (b != null)
                b.WriteNull(true);
        }
        /// <summary>
        /// When the flag is true, null is returned and the stream advances by exactly one byte.
        /// </summary>
        internal static CommentBoxElement ReadCommentBoxElement(this BinaryReader b)
        {
            if (b == null || b.ReadNull())
                return null;
            return CommentBoxElement.ReadBinaryReader(b);
        }

        #endregion CommentBoxElement

        #region PillElement

        /// <summary>
        /// Pill elements use the same presence prefix, separate from the pill node methods.
        /// </summary>
        internal static void SavePillElement(this BinaryWriter b, PillElement e)
        {
            if (b != null && e != null)
            {
                b.WriteNull(false);
                e.SaveBinaryWriter(b);
            }
            else if (b != null)
                b.WriteNull(true);
        }
        /// <summary>
        /// This must be matched with SavePillElement in the same position of the stream.
        /// </summary>
        internal static PillElement ReadPillElement(this BinaryReader b)
        {
            if (b == null || b.ReadNull())
                return null;
            return PillElement.ReadBinaryReader(b);
        }

        #endregion

        #region RhomboidElement


        /// <summary>
        /// The rhomboid element closes the set of pairs, with the same flag-then-body scheme as all
        /// the others.
        /// </summary>
        internal static void SaveRhomboidElement(this BinaryWriter b, RhomboidElement e)
        {
            if (b != null && e != null)
            {
                b.WriteNull(false);
                e.SaveBinaryWriter(b);
            }
            else if (b != null)
                b.WriteNull(true);
        }
        /// <summary>
        /// The last Read pair returns null for a stored null and otherwise calls
        /// RhomboidElement.ReadBinaryReader.
        /// </summary>
        internal static RhomboidElement ReadRhomboidElement(this BinaryReader b)
        {
            if (b == null || b.ReadNull())
                return null;
            return RhomboidElement.ReadBinaryReader(b);
        }

        #endregion RhomboidElement

    }
}
