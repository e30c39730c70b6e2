namespace IxroLio.Workflow.Diagram
{
	using System;
	using System.IO;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.ComponentModel;
	using App.Labels;


	/// <summary>
	/// Represent a link element that contains a line and a 
	/// label.
	/// </summary>
	[Serializable()]
	public class StraightLinkElement : BaseLinkElement, IControllable, ILabelElement
	{
		/// <summary>
		/// Identifies a StraightLinkElement record. The reader returns null on a mismatch.
		/// </summary>
		internal const int MAGIC_NUMBER = 54643367;  // [StraightLinkElement]
		private const int BINARYWRITER_VERSION = 1;

		#region Inner Fields

		/// <summary>
		/// Set at field level so the parameterless constructor used by the loader still has a line.
		/// Loading replaces it.
		/// </summary>
		protected LineElement line1 = new LineElement(0, 0, 0, 0);
		protected LabelElement label = new LabelElement();

		/// <summary>
		/// Not serialized. GetElement rebuilds it on first use after deserialization.
		/// </summary>
		[NonSerialized]
		private LineElementPainter controller = null;

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="StraightLinkElement"/> class.
		/// </summary>
		/// <param name="conn1">First connection point.</param>
		/// <param name="conn2">Second connection poiny.</param>
		internal StraightLinkElement(ConnectorElement conn1, 
			ConnectorElement conn2): base(conn1, conn2)
		{
			// refresh internal associations
			label.SetParent(line1);
		}


		/// <summary>
		/// Initializes a new instance of the <see cref="StraightLinkElement"/> class.
		/// </summary>
		StraightLinkElement()
		{
		}


		#endregion

		#region Dispose methods

		protected override void Dispose(bool disposing)
		{	
			if (disposing)
			{
				if (this.line1 != null)
				{
					this.line1.Dispose();
					this.line1 = null;
				}

				if (this.label != null)
				{
					this.label.Dispose();
					this.label = null;
				}

				if (this.controller != null)
				{
					this.controller.Dispose();
					this.controller = null;
				}
			}
			
			base.Dispose (disposing);
		}


		#endregion

		#region Public interface properties

		/// <summary>
		/// Returns the last calculated point without calling CalcLink, so it can be stale until
		/// Location or Size is read.
		/// </summary>
		[Browsable(false)]
		public override Point Point1
		{
			get 
			{
				return line1.Point1;
			}
		}


		[Browsable(false)]
		public override Point Point2
		{
			get
			{
				return line1.Point2;
			}
		}


		/// <include file='docs.xml' path='docs/alias[@name="PublicVirtualBorderColorProperty"]/*' />
		public override Color BorderColor
		{
			get {return line1.BorderColor;}
			set {line1.BorderColor = value;}
		}


		/// <include file='docs.xml' path='docs/alias[@name="PublicVirtualBorderWidthProperty"]/*' />
		public override int BorderWidth
		{
			 get{return line1.BorderWidth;}
			 set{line1.BorderWidth = value;}
		}


		public override Point Location
		{
			get
			{
				// Necesary to refresh Point1 and Point2
				CalcLink();

                return line1.Location;
			}
		}


		public override Size Size
		{
			get
			{		
				// Necesary to refresh Point1 and Point2
				CalcLink();

				return line1.Size;
			}
		}


		public override int Opacity
		{
			get
			{
				return line1.Opacity;
			}
			set
			{
				line1.Opacity = value;
			}
		}


		public override LineCap StartCap
		{
			get
			{
				return line1.StartCap;
			}
			set
			{
				line1.StartCap = value;
			}
		}


		public override LineCap EndCap
		{
			get
			{
				return line1.EndCap;
			}
			set
			{
				line1.EndCap = value;
			}
		}


		public override LineElement[] Lines
		{
			// A new array is returned on each call, but it holds the live line1, so changes to its
			// element affect this link.
			get {return new LineElement[]{line1};}
		}


		#endregion

		#region Drawing methods

		internal override void Draw(Graphics g)
		{
			IsInvalidated = false;

			line1.Draw(g);
		}


		internal override void CalcLink()
		{
			// Necesary to refresh Point1 and Point2
			if (needCalcLink)
			{
				// check only one line
				if (line1 != null)
				{
					// Each end is the connector's centre, and integer division truncates. For
					// example, location (10, 20) with size 5x6 gives (12, 23).
					Point p1 = connector1.Location;
					Point p2 =  connector2.Location;
					Size s1 = connector1.Size;
					Size s2 = connector2.Size;

					// center of the first connection point
					line1.Point1 = new Point(p1.X + s1.Width / 2, p1.Y + s1.Height / 2);

					// center of the second connection point
					line1.Point2 = new Point(p2.X + s2.Width / 2, p2.Y + s2.Height / 2);

					// Calc accurate line points
					line1.CalcLine();
				}

				// Cleared even when line1 is null. Reads stay cheap until the flag is set again.
				needCalcLink = false;
			}
		}


		#endregion
		#region Public calc point methods

		ConnectorLink IControllable.GetElement()
		{
			if (controller == null)
			{
				// Created once and cached. It wraps the line1 instance that exists at that moment.
				controller = new LineElementPainter(line1);
			}

			return controller;
		}


		#endregion

		/// <summary>
		/// Gets or sets a label attached to the line.
		/// </summary>
		public virtual LabelElement Label
		{
			get {return label;}
			// Changing the label raises an appearance change so views can redraw.
			set{label = value; OnAppearanceChanged(EventArgs.Empty);}
		}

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
						bw2.Write(StraightLinkElement.MAGIC_NUMBER);
						// The reader reads this version value and discards it.
						bw2.Write(BINARYWRITER_VERSION);
                        // The write order here (base data, line, label) must match the read order
                        // in ReadBinaryReader(MemoryStream).
                        base.INT_SaveBinaryWriter(bw2);
                        SerializationSupport.SaveLineElement(bw2, line1);
                        SerializationSupport.SaveLabelElement(bw2, label);
						base.SaveMemoryStream(bw, ms);
                    }
				}
			}
		}


		static internal StraightLinkElement ReadBinaryReader(BinaryReader br)
		{
			if (br != null)
			{
				using (MemoryStream ms = new MemoryStream())
				{
					CopyStream(br, ms);

					return ReadBinaryReader(ms);
				}
			}
			else
			{
				return null;
			}
		}

		static internal StraightLinkElement ReadBinaryReader(MemoryStream ms)
		{
			if (ms == null)
			{
				return null;
			}

			ms.Seek(0, SeekOrigin.Begin);

			using (BinaryReader br = new BinaryReader(ms))
			{
				if (br.ReadInt32() == MAGIC_NUMBER)
				{
					br.ReadInt32(); // BINARYWRITER_VERSION

					StraightLinkElement obj = new StraightLinkElement();

                    // Reads in the same order that SaveBinaryWriter writes.
                    obj.INT_ReadBinaryReader(br);
					obj.line1 = SerializationSupport.ReadLineElement(br);
					obj.label = SerializationSupport.ReadLabelElement(br);
					obj.label.SetParent(obj.line1);
					
					return obj;
				}
				else
				{
					return null;
				}
			}
		}


		#endregion
	}
}
