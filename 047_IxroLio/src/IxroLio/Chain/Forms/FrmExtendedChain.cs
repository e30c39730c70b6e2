/*
 * Hosts one chain control that fills the window, set up as an editable chain with real-time data.
 * The constructor builds the layout, forces the window handle, records the creating thread and
 * wires the chain's events. Each strategy change moves an after-calculate subscription to the new
 * strategy, whose calculations then refresh the chain. Close called from another thread posts a
 * message to the stored handle.
 */
using galdaLio.Strategies;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;
using IxroLio.Chain.Controls;
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace IxroLio.Chain.Forms
{
    /// <summary>
    /// Represents a forms containing a maximized chain panel
    /// 
    /// </summary>
	public partial class FrmExtendedChain : MetroForm
	{
        /// <summary>
        /// Id of the thread that ran the constructor, which Close compares against the current
        /// thread.
        /// </summary>
        private readonly int MainThreadID;
        public ctlChain chain;
        private IContainer components;
        private PanelEx panelEx;
        private HandleRef handle;

        public FrmExtendedChain()
        {
            this.InitializeComponent();
            Resources.ctlComparison.PrepareControl(this, 332, 374);
            // Creating the handle here means the HandleRef below wraps a real window before the
            // form is shown.
            if (!this.IsHandleCreated)
                this.CreateHandle();
            this.handle = new HandleRef(this, this.Handle);
            string iconPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Resources.FrmMissingUnderlyingPrice.DecodeString(null, 215175385, 1), Resources.ctlChain.DecodeString(null, 1182289002, null, 8));
            // If the file is absent, the form keeps its default icon.
            if (File.Exists(iconPath))
                this.Icon = new Icon(iconPath);
            // These settings run after InitializeComponent, so their values win; StrikeColors, for
            // example, becomes White, Black, (255,223,127), Black.
            this.chain.BookAvailable = false;
            this.chain.CanEdit = true;
            this.chain.CanHaveRealTime = true;
            this.chain.ColorExpiryBack = Resources.FrmMissingUnderlyingPrice.GetStatusColor(239, 195);
            this.chain.ColorExpirySelectedBack = frmQuickComparison.ႣႼ(749, 677);
            this.chain.ColorExpirySelectedText = ctlQuickComparison.ResolveColor(82, 'p');
            this.chain.ColorExpiryText = ctlQuickComparison.ResolveColor(592, 'ɲ');
            this.chain.ColorStrikeBack = ctlQuickComparison.ResolveColor(487, 'ǆ');
            this.chain.ColorStrikeSelectedBack = Color.FromArgb(byte.MaxValue, 223, 127);
            this.chain.ColorStrikeSelectedText = ctlQuickComparison.ResolveColor(18, '0');
            this.chain.ColorStrikeText = ctlQuickComparison.ResolveColor(434, 'Ɛ');
            this.chain.ControlMode = ctlChain.ChainControlMode.Chain;
            this.chain.DefaultLayout = ctlChain.ChainInitialLayout.EXTENDED_CHAIN;
            this.chain.ExpiryColors = new Color[4]
      {
        Resources.FrmMissingUnderlyingPrice.GetStatusColor(71, 107),
        ctlQuickComparison.ResolveColor(917, 'η'),
        frmQuickComparison.ႣႼ(440, 496),
        ctlQuickComparison.ResolveColor(836, 'ͦ')
      };
            this.chain.LegendVisible = true;
            this.chain.NumExpiries = 4;
            this.chain.NumStrikesFromATM = 9;
            this.chain.SelectedExpiry = null;
            this.chain.StrikeColors = new Color[4]
      {
        Color.White,
        Color.Black,
        Color.FromArgb(byte.MaxValue, 223, 127),
        Color.Black
      };
            this.chain.WhatIf = false;
            this.chain.viewModeMenuItem.Visible = false;
            this.chain.OnStrategyChanged += new ctlChain.OnStrategyChangedDelegate(this.chain_OnStrategyChanged);
            this.chain.OnLayoutChanged += new EventHandler(this.chain_OnLayoutChanged);
            this.MainThreadID = Thread.CurrentThread.ManagedThreadId;
        }

		public event EventHandler OnLayoutChanged;

		private void chain_OnLayoutChanged(object sender, EventArgs e)
		{
			// The local copy keeps a handler removed between the null check and the call from
			// causing a null invoke.
			EventHandler onLayoutChanged = OnLayoutChanged;
			if (onLayoutChanged == null)
			{
				return;
			}
			onLayoutChanged(this, e);
		}

		private void chain_OnStrategyChanged(object sender, StrategyContext oldStrategy, StrategyContext newStrategy)
		{
			if (oldStrategy != null)
			{
				// Unsubscribing the old strategy stops its calculations from refreshing the chain
				// and prevents handlers from stacking up if it is selected again.
				oldStrategy.OnAfterCalculate -= new EventHandler<EventArgs>(chain_OnStrategyChanged);
			}
			if (newStrategy != null)
			{
				newStrategy.OnAfterCalculate += new EventHandler<EventArgs>(chain_OnStrategyChanged);
			}
		}

		private void chain_OnStrategyChanged(object sender, EventArgs e)
		{
			// Exceptions from Refresh are discarded and never reach the code raising
			// OnAfterCalculate.
			try
			{
				chain.Refresh();
			}
			catch
			{
			}
		}

		/// <summary>
		/// This hides Form.Close instead of overriding it, so a call through a Form-typed reference
		/// skips these checks. If either IsControlActive call returns true, the method returns
		/// without doing anything.
		/// </summary>
		public void Close()
		{
            if (CtlSimpleChain.IsControlActive(this, 963, 991))
                return;
            if (CtlSimpleChain.IsControlActive(this, 61, 39))
                return;
            if (Thread.CurrentThread.ManagedThreadId != this.MainThreadID)
            {
                // Off the creating thread, message 16 is queued to the window's own thread instead
                // of touching the form here.
                UIExtensions.PostMessage(this.handle, (uint) 16, IntPtr.Zero, IntPtr.Zero);
            }
            else
            {
                base.Close();
            }
		}

		protected override void Dispose(bool disposing)
		{
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

		/// <summary>
		/// The chain sits inside panelEx, and both fill the 1008 by 562 client area; layout stays
		/// suspended until every property is set.
		/// </summary>
		private void InitializeComponent()
		{
			chain = new ctlChain();
			panelEx = new PanelEx();
			panelEx.SuspendLayout();
			SuspendLayout();
			chain.BookAvailable = false;
			chain.CanEdit = true;
			chain.CanHaveRealTime = true;
			chain.ColorExpiryBack = Resources.FrmMissingUnderlyingPrice.GetStatusColor(648, 676);
			chain.ColorExpirySelectedBack = frmQuickComparison.ႣႼ(304, 376);
			chain.ColorExpirySelectedText = ctlQuickComparison.ResolveColor(233, 'Ë');
			chain.ColorExpiryText = ctlQuickComparison.ResolveColor(262, 'Ĥ');
			chain.ColorStrikeBack = ctlQuickComparison.ResolveColor(201, 'è');
			chain.ColorStrikeSelectedBack = Color.FromArgb(255, 223, 127);
			chain.ColorStrikeSelectedText = ctlQuickComparison.ResolveColor(484, 'ǆ');
			chain.ColorStrikeText = ctlQuickComparison.ResolveColor(850, 'Ͱ');
			chain.ControlMode = ctlChain.ChainControlMode.Chain;
			chain.DefaultLayout = ctlChain.ChainInitialLayout.EXTENDED_CHAIN;
			chain.Dock = DockStyle.Fill;
			chain.ExpiryColors = new Color[]
			{
				Resources.FrmMissingUnderlyingPrice.GetStatusColor(102, 74),
				ctlQuickComparison.ResolveColor(505, 'Ǜ'),
				frmQuickComparison.ႣႼ(163, 235),
				ctlQuickComparison.ResolveColor(318, 'Ĝ')
			};
			chain.Font = new Font(CtlSimpleChain.ReadResourceString(null, 4, 193703827), 9f);
			chain.LegendVisible = true;
			chain.Location = new Point(0, 0);
			chain.Name = Resources.ctlChain.DecodeString(null, 1182285827, null, 0);
			chain.NumExpiries = 4;
			chain.NumStrikesFromATM = 9;
			chain.SelectedExpiry = null;
			chain.Size = new Size(1008, 562);
			chain.StrikeColors = new Color[]
			{
				ctlQuickComparison.ResolveColor(483, 'ǂ'),
				ctlQuickComparison.ResolveColor(933, '·'),
				Color.FromArgb(255, 223, 127),
				ctlQuickComparison.ResolveColor(1004, 'ώ')
			};
			chain.TabIndex = 0;
			chain.WhatIf = false;
			chain.WhatIfAnalysisDate = new DateTime(0L);
			chain.WhatIfUnderlyingPrice = double.NaN;
			chain.WhatIfVolatilityChange = 0d;
			panelEx.CanvasColor = Color.Empty;
			panelEx.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			panelEx.Controls.Add(this.chain);
			panelEx.DisabledBackColor = Color.Empty;
			panelEx.Dock = DockStyle.Fill;
			panelEx.Location = new Point(0, 0);
			panelEx.Name = WhatIfSettings.Ⴍ(11L, 1052197949, 0);
			panelEx.Size = new Size(1008, 562);
			panelEx.Style.Alignment = StringAlignment.Center;
			panelEx.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			panelEx.Style.Border = eBorderType.SingleLine;
			panelEx.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			panelEx.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			panelEx.Style.GradientAngle = 90;
			panelEx.TabIndex = 1;
			base.AutoScaleDimensions = new SizeF(7f, 14f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new Size(1008, 562);
			base.Controls.Add(panelEx);
            DoubleBuffered = true;
            Font = new Font(CtlSimpleChain.ReadResourceString(null, 4, 193703827), 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.MinimumSize = new Size(640, 480);
            base.Name = Resources.FrmMissingUnderlyingPrice.DecodeString(null, 215177749, 1);
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = ctlQuickComparison.DecodeString(966053917, null, 1);
            panelEx.ResumeLayout(false);
            base.ResumeLayout(false);
        }

	}
}
