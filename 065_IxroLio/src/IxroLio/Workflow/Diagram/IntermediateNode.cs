/*
 * An ellipse diagram node, 25 by 25 by default, that records which link type leaves it and colours
 * itself to match. Setting OutputLinkType stores the type and sets fill and border colours for
 * null, straight or right-angle, yes and no links; any other type keeps the current colours. Its
 * field save appends a version and the link type's name after the base fields, and reading takes
 * them back in the same order through the property, so the colours follow the loaded type.
 * Whole-node save and load wrap these fields in a memory stream headed by MAGIC_NUMBER.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using App.Labels;

namespace IxroLio.Workflow.Diagram
{
	[Serializable()]
	public class IntermediateNode : EllipseNode
	{
		private Type outputLinkType;
		internal const int MAGIC_NUMBER = 0x233D6CE5;
		private const int BINARYWRITER_VERSION = 1;

		public Type OutputLinkType 
		{
			get { return outputLinkType; }
			set { setOutputLinkType(value); }
		}

        /// <summary>
        /// The default node sits at 0,0 with a 25 by 25 size.
        /// </summary>
        public IntermediateNode() : this(0,0,25,25)
		{
		}
  
		public IntermediateNode(Rectangle rec) : this(rec.Location,rec.Size)
		{
		}
        
		public IntermediateNode(Point l, Size s) : this(l.X,l.Y,s.Width,s.Height)
		{
		}
        
		public IntermediateNode(int top, int left, int width, int height):base(top,left,width,height)
		{
			ellipse = new EllipseElement(top,left,width,height);
			SyncContructors();
		}

		/// <summary>
		/// The type is stored before the colour checks, so it is kept even when no branch matches.
		/// </summary>
		private void setOutputLinkType(Type type) 
		{
			this.outputLinkType = type;
			if (type == null)
			{
                ellipse.FillColor1 = RoundedShapeElement.PickColor('ž', 275);
                ellipse.FillColor2 = Color.FromArgb(32, 58, 113);
                ellipse.BorderColor = RightAngleLinkLabelController.GetColor(723, 'ʹ');
            }
			else if (type == typeof(StraightLinkElement) || type == typeof(RightAngleLinkElement)) 
			{
				ellipse.FillColor1 = RoundedShapeElement.PickColor('\u009E', 240);
				ellipse.FillColor2 = RoundedShapeElement.PickColor('͜', 819);
				ellipse.BorderColor = RightAngleLinkLabelController.GetColor(699, '˓');
			}
			else if (type == typeof(YesLinkElement))
			{
				// A yes link gives green fills with a lime border, while a no link below gives
				// dark red fills with a red border.
				ellipse.FillColor1 = Color.FromArgb(0,192,0);
				ellipse.FillColor2 = Color.Green;
				ellipse.BorderColor = Color.Lime;
			}
			else if (type == typeof(NoLinkElement)) 
			{
				ellipse.FillColor1 = Color.FromArgb(192,0,0);
				ellipse.FillColor2 = Color.FromArgb(128,0,0);
				ellipse.BorderColor = Color.Red;
			}
		}

        #region Binary Serialization

        internal override void INT_SaveBinaryWriter(BinaryWriter b)
        {
            if (b == null)
                return;
            // The order here is base fields, then version, then type name, and
            // INT_ReadBinaryReader must read them back in exactly this order.
            base.INT_SaveBinaryWriter(b);
            // A null type is written as an empty string, so a string value is always written.
            string s = (outputLinkType == null) ? String.Empty : Designer.GetTypeName(outputLinkType, 560, 532);
            b.Write(BINARYWRITER_VERSION);
            b.Write(s);
        }

        internal override void INT_ReadBinaryReader(BinaryReader b)
        {
            if (b == null)
                return;

            base.INT_ReadBinaryReader(b);
            int version = b.ReadInt32();
            // With throwOnError set to false, a name that cannot be resolved gives null, which the
            // setter treats the same as having no link type.
            Type t = Type.GetType(b.ReadString(), false);
            // Assigning through the property rather than the field makes the ellipse colours get
            // recomputed for the loaded type.
            OutputLinkType = t;
        }
		
		internal override void SaveBinaryWriter(BinaryWriter bw)
		{
			if (bw == null)
				return;

			using (MemoryStream ms = new MemoryStream())
			using (BinaryWriter b = new BinaryWriter(ms))
			{
                b.Write(MAGIC_NUMBER);
                INT_SaveBinaryWriter(b);
                ElementRenderer.WriteStreamTo(bw, ms, '\u0006', 103);
            }
			return;
		}

		internal static IntermediateNode ReadBinaryReader(BinaryReader br) 
		{
			if (br == null) 
				return null;

			using (MemoryStream ms = new MemoryStream())
			{
                RoundedShapeElement.ReadItems(br, ms, 457, 485);
                return ReadBinaryReader(ms);
            }			
		}

		internal static IntermediateNode ReadBinaryReader(MemoryStream ms) 
		{
			if (ms == null) 
				return null;
			// Rewind so the magic number check starts at the first byte.
			ms.Seek(0, SeekOrigin.Begin);
			using (BinaryReader b = new BinaryReader(ms))
			{
                if (b.ReadInt32() != MAGIC_NUMBER)
					return null;
				
				// A default node is built first and then overwritten with the stored fields.
				IntermediateNode node = new IntermediateNode();
				
				node.INT_ReadBinaryReader(b);
				return node;
            }
		}
        #endregion
    }
}
