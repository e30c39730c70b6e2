using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

namespace beeBookDX
{
	partial class frmBook
	{
		IContainer components;
		RibbonControl ribbonControl1;
		ButtonItem buttonItemOrderQueue;

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public override DataFeed.IDataFeed DataFeed
		{
			get { return m_book?.Datafeed; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public override DataFeed.SymbolSelection Symbol
		{
			get { return m_book?.SymbolSelection; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public override DataFeed.MultiLegSymbol MultiLegSymbol
		{
			get { return null; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public override Color BorderColor
		{
			get { return m_book?.BorderColor ?? Color.White; }
			set
			{
				if (m_book != null)
					m_book.BorderColor = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public override object RequestTag
		{
			get { return m_book?.RequestTag; }
			set
			{
				if (m_book != null)
					m_book.RequestTag = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public override CtlBaseBook Book
		{
			get { return m_book; }
		}

		void InitializeComponent()
		{
			components = new Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(frmBook));
			ribbonControl1 = new RibbonControl();
			imageListIcons = new ImageList(components);
			buttonItemOrderQueue = new ButtonItem();
			qatCustomizeItem2 = new QatCustomizeItem();
			panelEx2 = new PanelEx();
			SuspendLayout();
			// 
			// ribbonControl1
			// 
			ribbonControl1.BackgroundStyle.CornerType = eCornerType.Square;
			ribbonControl1.CaptionVisible = true;
			ribbonControl1.Dock = DockStyle.Top;
			ribbonControl1.EnableQatPlacement = false;
			ribbonControl1.Images = imageListIcons;
			ribbonControl1.ImagesLarge = imageListIcons;
			ribbonControl1.ImagesMedium = imageListIcons;
			ribbonControl1.KeyTipsFont = new Font("Tahoma", 7F);
			ribbonControl1.Location = new Point(5, 1);
			ribbonControl1.Name = "ribbonControl1";
			ribbonControl1.Padding = new Padding(0, 0, 0, 3);
			ribbonControl1.QuickToolbarItems.AddRange(new BaseItem[] { buttonItemOrderQueue, qatCustomizeItem2 });
			ribbonControl1.Size = new Size(310, 26);
			ribbonControl1.Style = eDotNetBarStyle.OfficeMobile2014;
			ribbonControl1.TabGroupHeight = 14;
			ribbonControl1.TabIndex = 0;
			ribbonControl1.Text = "ribbonControl1";
			ribbonControl1.UseCustomizeDialog = false;
			// 
			// imageListIcons
			// 
			imageListIcons.ImageStream = (ImageListStreamer)resources.GetObject("imageListPictures.ImageStream");
			imageListIcons.TransparentColor = Color.Transparent;
			imageListIcons.Images.SetKeyName(0, "gearTwoCogs_icon&24.png");
			imageListIcons.Images.SetKeyName(1, "arrowSmallDown_icon&32.png");
			imageListIcons.Images.SetKeyName(2, "restore_icon&24.png");
			imageListIcons.Images.SetKeyName(3, "app2_icon&24.png");
			imageListIcons.Images.SetKeyName(4, "checkboxEmpty3_icon&24.png");
			imageListIcons.Images.SetKeyName(5, "checked4_icon&24.png");
			// 
			// buttonItemOrderQueue
			// 
			buttonItemOrderQueue.ButtonStyle = eButtonStyle.ImageAndText;
			buttonItemOrderQueue.ImageIndex = 4;
			buttonItemOrderQueue.Name = "buttonItemOrderQueue";
			buttonItemOrderQueue.SymbolColor = Color.White;
			buttonItemOrderQueue.SymbolSize = 14F;
			buttonItemOrderQueue.Tooltip = "Order Queue";
			buttonItemOrderQueue.Click += buttonItemOrderQueue_Click;
			// 
			// qatCustomizeItem2
			// 
			qatCustomizeItem2.Name = "qatCustomizeItem2";
			qatCustomizeItem2.Visible = false;
			// 
			// panelEx2
			// 
			panelEx2.CanvasColor = SystemColors.Control;
			panelEx2.ColorSchemeStyle = eDotNetBarStyle.OfficeMobile2014;
			panelEx2.DisabledBackColor = Color.Empty;
			panelEx2.Dock = DockStyle.Fill;
			panelEx2.Location = new Point(5, 27);
			panelEx2.Name = "panelEx2";
			panelEx2.Size = new Size(310, 671);
			panelEx2.Style.Alignment = StringAlignment.Center;
			panelEx2.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			panelEx2.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
			panelEx2.Style.Border = eBorderType.SingleLine;
			panelEx2.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			panelEx2.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			panelEx2.Style.GradientAngle = 90;
			panelEx2.TabIndex = 2;
			// 
			// frmBook
			// 
			AutoScaleDimensions = new SizeF(7F, 14F);
			AutoScaleMode = AutoScaleMode.Font;
			ClientSize = new Size(320, 700);
			Controls.Add(panelEx2);
			Controls.Add(ribbonControl1);
			EnableGlass = false;
			Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
			ForeColor = Color.White;
			MaximizeBox = false;
			MinimumSize = new Size(16, 440);
			Name = "frmBook";
			StartPosition = FormStartPosition.CenterScreen;
			Text = "Bookmap";
			FormClosing += frmBook_FormClosing;
			ResumeLayout(false);

		}

		QatCustomizeItem qatCustomizeItem2;
		PanelEx panelEx2;
		ImageList imageListIcons;
	}
}
