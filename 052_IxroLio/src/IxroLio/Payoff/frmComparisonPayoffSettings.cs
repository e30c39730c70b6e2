/*
 * A settings dialog for a comparison payoff chart control. When the constructor gets a payoff
 * control, it loads the template colors, greek options, visibility flags and a list of future
 * expiry dates into two tabs. The input tab is `input` and the colors tab is `cPayoffCharting1`.
 * Nothing changes on the chart until Apply. Apply writes the tabs back to the strategy's
 * PayoffTemplate and to the payoff control, sets the preferred analysis date, calls ApplyTemplate
 * and closes with OK. Reset only changes the controls on screen. `m_payoff` is the shared state,
 * and every method that reads it first returns early when it is null.
 */
using DataFeed;
using IxroLio.Payoff.Forms;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using galdaLio;
using galdaLio.Strategies;
using beeUI;
using System.Linq;
using calneVo;
using IxroLio.Payoff.Controls;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Rendering;
using System.IO;
using DevComponents.DotNetBar.Metro;

namespace IxroLio.Payoff
{
    public class frmComparisonPayoffSettings : MetroForm
    {
        /// <summary>
        /// The payoff control being edited. It is assigned only in the constructor and only when
        /// non-null; if it is null, Apply returns without setting a DialogResult.
        /// </summary>
        protected ctlComparisonPayoff m_payoff;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// This button has no Click handler; its DialogResult of Cancel closes the dialog without
        /// applying anything.
        /// </summary>
        private DevComponents.DotNetBar.ButtonX sshowhistory;
        /// <summary>
        /// Wired to ResetPressed.
        /// </summary>
        private DevComponents.DotNetBar.ButtonX buttonItem1;
        private DevComponents.DotNetBar.SuperTabControl tabControl1;
        private DevComponents.DotNetBar.SuperTabControlPanel SuperTabControlPanel1;
        private DevComponents.DotNetBar.SuperTabControlPanel SuperTabControlPanel2;
        private DevComponents.DotNetBar.PanelEx helppanel;
        private DevComponents.DotNetBar.PanelEx panelEx1;
        private beeUI.beeTableLayoutPanel icotableLayoutPanel1;
        private ctlComparisonPayoffInput input;
        private DevComponents.DotNetBar.SuperTabItem superTabItem1;
        private ctlComparisonPayoffColors cPayoffCharting1;
        private DevComponents.DotNetBar.SuperTabItem superTabItem2;
        /// <summary>
        /// Wired to ApplyPressed, the only path that writes settings back.
        /// </summary>
        private DevComponents.DotNetBar.ButtonX buttonX2;
        private DevComponents.DotNetBar.PanelEx panelEx2;

        /// <summary>
        /// Sizes, positions and texts come from the form's resources through ApplyResources, so
        /// most of the layout is not visible here. Layout is suspended for the whole build and
        /// resumed at the end so that nested panels are laid out once.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmComparisonPayoffSettings));
            this.icotableLayoutPanel1 = new beeUI.beeTableLayoutPanel();
            this.tabControl1 = new DevComponents.DotNetBar.SuperTabControl();
            this.SuperTabControlPanel1 = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.helppanel = new DevComponents.DotNetBar.PanelEx();
            this.input = new ctlComparisonPayoffInput();
            this.superTabItem1 = new DevComponents.DotNetBar.SuperTabItem();
            this.SuperTabControlPanel2 = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.cPayoffCharting1 = new ctlComparisonPayoffColors();
            this.superTabItem2 = new DevComponents.DotNetBar.SuperTabItem();
            this.buttonItem1 = new DevComponents.DotNetBar.ButtonX();
            this.sshowhistory = new DevComponents.DotNetBar.ButtonX();
            this.buttonX2 = new DevComponents.DotNetBar.ButtonX();
            this.panelEx2 = new DevComponents.DotNetBar.PanelEx();
            this.icotableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.SuperTabControlPanel1.SuspendLayout();
            this.helppanel.SuspendLayout();
            this.SuperTabControlPanel2.SuspendLayout();
            this.panelEx1.SuspendLayout();
            this.panelEx2.SuspendLayout();
            this.SuspendLayout();
            // icotableLayoutPanel1
            this.icotableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.icotableLayoutPanel1, "icotableLayoutPanel1");
            this.icotableLayoutPanel1.Controls.Add(this.tabControl1, 1, 0);
            this.icotableLayoutPanel1.Controls.Add(this.buttonItem1, 1, 1);
            this.icotableLayoutPanel1.Controls.Add(this.sshowhistory, 4, 1);
            this.icotableLayoutPanel1.Controls.Add(this.buttonX2, 3, 1);
            this.icotableLayoutPanel1.Name = "icotableLayoutPanel1";
            // tabControl1
            this.tabControl1.CloseButtonOnTabsAlwaysDisplayed = false;
            this.icotableLayoutPanel1.SetColumnSpan(this.tabControl1, 4);
            this.tabControl1.ControlBox.CloseBox.Name = "";
            this.tabControl1.ControlBox.MenuBox.Name = "";
            this.tabControl1.ControlBox.Name = "";
            this.tabControl1.ControlBox.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.tabControl1.ControlBox.MenuBox,
            this.tabControl1.ControlBox.CloseBox});
            this.tabControl1.Controls.Add(this.SuperTabControlPanel1);
            this.tabControl1.Controls.Add(this.SuperTabControlPanel2);
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.HorizontalText = false;
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.ReorderTabsEnabled = true;
            this.tabControl1.SelectedTabIndex = 0;
            this.tabControl1.TabLayoutType = DevComponents.DotNetBar.eSuperTabLayoutType.MultiLine;
            this.tabControl1.Tabs.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.superTabItem1,
            this.superTabItem2});
            this.tabControl1.TabStyle = DevComponents.DotNetBar.eSuperTabStyle.VisualStudio2008Dock;
            // SuperTabControlPanel1
            this.SuperTabControlPanel1.Controls.Add(this.helppanel);
            resources.ApplyResources(this.SuperTabControlPanel1, "SuperTabControlPanel1");
            this.SuperTabControlPanel1.Name = "SuperTabControlPanel1";
            this.SuperTabControlPanel1.TabItem = this.superTabItem1;
            // helppanel
            this.helppanel.CanvasColor = System.Drawing.Color.Empty;
            this.helppanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.helppanel.Controls.Add(this.input);
            this.helppanel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.helppanel, "helppanel");
            this.helppanel.Name = "helppanel";
            this.helppanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.helppanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.helppanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.helppanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.helppanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.helppanel.Style.GradientAngle = 90;
            // input
            this.input.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.input, "input");
            this.input.Name = "input";
            // superTabItem1
            this.superTabItem1.AttachedControl = this.SuperTabControlPanel1;
            this.superTabItem1.GlobalItem = false;
            this.superTabItem1.Name = "superTabItem1";
            this.superTabItem1.PredefinedColor = DevComponents.DotNetBar.eTabItemColor.Blue;
            resources.ApplyResources(this.superTabItem1, "superTabItem1");
            // SuperTabControlPanel2
            this.SuperTabControlPanel2.Controls.Add(this.panelEx1);
            resources.ApplyResources(this.SuperTabControlPanel2, "SuperTabControlPanel2");
            this.SuperTabControlPanel2.Name = "SuperTabControlPanel2";
            this.SuperTabControlPanel2.TabItem = this.superTabItem2;
            // panelEx1
            this.panelEx1.CanvasColor = System.Drawing.Color.Empty;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx1.Controls.Add(this.cPayoffCharting1);
            this.panelEx1.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.panelEx1, "panelEx1");
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            // cPayoffCharting1
            this.cPayoffCharting1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.cPayoffCharting1, "cPayoffCharting1");
            this.cPayoffCharting1.Name = "cPayoffCharting1";
            // superTabItem2
            this.superTabItem2.AttachedControl = this.SuperTabControlPanel2;
            this.superTabItem2.GlobalItem = false;
            this.superTabItem2.Name = "subTabItem2";
            this.superTabItem2.PredefinedColor = DevComponents.DotNetBar.eTabItemColor.Yellow;
            resources.ApplyResources(this.superTabItem2, "superTabItem2");
            // buttonItem1
            this.buttonItem1.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.buttonItem1, "buttonItem1");
            this.buttonItem1.Name = "buttonItem1";
            this.buttonItem1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonItem1.Click += new System.EventHandler(this.ResetPressed);
            // sshowhistory
            this.sshowhistory.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.sshowhistory.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.sshowhistory, "sshowhistory");
            this.sshowhistory.Name = "sshowhistory";
            this.sshowhistory.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // buttonX2
            this.buttonX2.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.buttonX2, "buttonX2");
            this.buttonX2.Name = "buttonX2";
            this.buttonX2.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX2.Click += new System.EventHandler(this.ApplyPressed);
            // panelEx2
            this.panelEx2.CanvasColor = System.Drawing.Color.Empty;
            this.panelEx2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx2.Controls.Add(this.icotableLayoutPanel1);
            this.panelEx2.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.panelEx2, "panelEx2");
            this.panelEx2.Name = "panelEx2";
            this.panelEx2.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx2.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx2.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx2.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx2.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx2.Style.GradientAngle = 90;
            // frmPayoffTemplateSettings
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.panelEx2);
            this.DoubleBuffered = true;
            this.MaximizeBox = false;
            this.Name = "frmPayoffTemplateSettings";
            this.icotableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.SuperTabControlPanel1.ResumeLayout(false);
            this.helppanel.ResumeLayout(false);
            this.SuperTabControlPanel2.ResumeLayout(false);
            this.panelEx1.ResumeLayout(false);
            this.panelEx2.ResumeLayout(false);
            this.ResumeLayout(false);

        }


        /// <summary>
        /// A preferredExpiry of DateTime.MinValue means no preference, and the nearest future
        /// expiry is selected instead.
        /// </summary>
        public frmComparisonPayoffSettings( ctlComparisonPayoff payoff, DateTime preferredExpiry )
        {
            InitializeComponent();

            string s;

            // The icon file is optional; if it is missing, the form keeps its resource icon.
            s = Path.Combine( AppDomain.CurrentDomain.BaseDirectory, "galdaLio.ico" );

            if ( File.Exists( s ) )
                this.Icon = new Icon( s );

            // Paints the tab strip with the current Metro canvas color. The control box glyph is
            // black on light canvases (luminance above 127) and white on dark ones, so it stays
            // readable.
            SuperTabLinearGradientColorTable background = tabControl1.TabStripColor.Background;
            background.Colors = new Color[] { StyleManager.MetroColorGeneratorParameters.CanvasColor };

            tabControl1.TabStripColor.ControlBoxDefault.Image = StyleManager.MetroColorGeneratorParameters.CanvasColor.Luminance() > 127 ? Color.Black : Color.White;

            tabControl1.SelectedTabIndex = 0;
            // The order matters. Restore first sets the greek options and the template colors.
            // UpdateControlsState then overwrites the StdDev, Montecarlo and Excursion colors with
            // the payoff control's own values, so for those three the control wins over the
            // template.
            if ( payoff != null )
            {
                m_payoff = payoff;
                Restore();
                PopulatePotentialExpires( preferredExpiry );
                UpdateControlsState();
            }

        }
        /// <summary>
        /// Copies the control's flags and numbers into the input tab.
        /// </summary>
        void UpdateControlsState()
        {
            if ( m_payoff == null )
                return;

            #region fill data
            input.MainStrategyVisible.Checked = m_payoff.MainStrategyVisible;
            input.MainStrategyLegsVisible.Checked = m_payoff.MainStrategyLegsVisible;
            input.Strategy1Visible.Checked = m_payoff.Strategy1Visible;
            input.Strategy2Visible.Checked = m_payoff.Strategy2Visible;
            input.Strategy3Visible.Checked = m_payoff.Strategy3Visible;
            input.Strategy4Visible.Checked = m_payoff.Strategy4Visible;
            input.Strategy1LegsVisible.Checked = m_payoff.Strategy1LegsVisible;
            input.Strategy2LegsVisible.Checked = m_payoff.Strategy2LegsVisible;
            input.Strategy3LegsVisible.Checked = m_payoff.Strategy3LegsVisible;
            input.Strategy4LegsVisible.Checked = m_payoff.Strategy4LegsVisible;
            input.AtNowVisible.Checked = m_payoff.AtNowVisible;
            input.HasInfoBar.Checked = m_payoff.HasInfoBar;
            input.StdDevVisible.Checked = m_payoff.StdDevVisible;
            input.StdDevDeviations.Value = m_payoff.StdDevDeviations;
            input.StdDevDays.Value = m_payoff.StdDevDays;
            input.MontecarloVisible.Checked = m_payoff.MontecarloVisible;
            input.ExcursionVisible.Checked = m_payoff.ExcursionVisible;
            input.ExcursionDays.Value = m_payoff.ExcursionDays;
            cPayoffCharting1.StdDevColor.SelectedColor = m_payoff.StdDevColor;
            cPayoffCharting1.MontecarloColor.SelectedColor = m_payoff.MontecarloColor;
            cPayoffCharting1.ExcursionColor.SelectedColor = m_payoff.ExcursionColor;
            #endregion

            // These are called directly with null sender and args after every value is set, so
            // each sees the final checked states.
            input.UpdateStrategyState( null, null );
            input.UpdateLegsState( null, null );
            input.UpdateStdDevState( null, null );
            input.UpdateMontecarloState( null, null );
            input.UpdateExcursionState( null, null );
        }
        /// <summary>
        /// Builds the expiry combo from the main strategy's expiries plus those of the four working
        /// strategies, keeping only dates after today. Example, with today as Jun 1 and no
        /// preference: the expiries Jun 20 and Jul 18 are both listed and Jun 20 is selected.
        /// </summary>
        private void PopulatePotentialExpires( DateTime preferredExpiry )
        {
            List<OptionChainTradingClassExpirySelection> pe;
            if ( m_payoff == null )
                return;

            if ( m_payoff.Strategy == null )
                return;

            input.cbExisting.Items.Clear();

            pe = ( new List<OptionChainTradingClassExpirySelection>( m_payoff.Strategy.Expiries ) );

            // This needs at least four working strategies; a null entry is skipped inside
            // AddExpiries.
            AddExpiries( ref pe, m_payoff.WorkingStrategies[0] );
            AddExpiries( ref pe, m_payoff.WorkingStrategies[1] );
            AddExpiries( ref pe, m_payoff.WorkingStrategies[2] );
            AddExpiries( ref pe, m_payoff.WorkingStrategies[3] );

            DateTime today = DateTime.Today;
            // The comparison is strict, so an expiry falling on today is dropped.
            pe = pe.Where( e => e.Expiry > today ).ToList();
            pe.Sort();

            // A preference that is earlier than today is clamped to today before matching.
            DateTime _nearestMonthlyOnStart = preferredExpiry;
            if ( _nearestMonthlyOnStart == DateTime.MinValue )
            {
                if ( pe.Count > 0 )
                {
                    _nearestMonthlyOnStart = (
                                        from e in pe
                                        select e.Expiry ).Min();
                }
                else
                {
                    _nearestMonthlyOnStart = today;
                }
            }

            if ( _nearestMonthlyOnStart < today )
                _nearestMonthlyOnStart = today;

            if ( pe.Count >= 1 )
            {
                // Distinct collapses selections that share a date, so each date appears once in
                // the combo. The starting date is then replaced by FindNearest's result over these
                // dates.
                var f = ( from e in pe
                          select e.Expiry ).Distinct().ToList();

                _nearestMonthlyOnStart = f.FindNearest( _nearestMonthlyOnStart );

                foreach ( DateTime e in f )
                {
                    input.cbExisting.Items.Add( new ComboItem( e.ToString( "d" ), e ) );
                }
            }
            else
            {
                // With no future expiries, the combo gets a single item holding the preferred
                // date, or today.
                input.cbExisting.Items.Add( new ComboItem( _nearestMonthlyOnStart.ToString( "d" ), _nearestMonthlyOnStart ) );
            }

            // Selection uses exact DateTime equality; if no item matches, the combo's selection is
            // left unchanged.
            SelectExpiry( input.cbExisting, _nearestMonthlyOnStart );
        }

        /// <summary>
        /// Appends strategy expiries that are not already in dv, using the element type's equality.
        /// A null list, strategy or expiry collection adds nothing.
        /// </summary>
        private static void AddExpiries( ref List<OptionChainTradingClassExpirySelection> dv, StrategyContext strategy )
        {
            if ( dv == null )
                return;

            if ( strategy == null )
                return;

            if ( strategy.Expiries == null )
                return;

            foreach ( var o in strategy.Expiries )
            {
                if ( dv.Contains( o ) == false )
                {
                    dv.Add( o );
                }
            }
        }

        /// <summary>
        /// Scans the items in order and selects the first ComboItem whose DateTime value equals
        /// newDate. Items that are not ComboItems are skipped, and the method does nothing when no
        /// item matches.
        /// </summary>
        private static void SelectExpiry( ComboBoxEx control, DateTime newDate )
        {
            if ( control == null )
                return;

            int count = control.Items.Count;
            for ( int i = 0; i < count; ++i )
            {
                ComboItem cb = control.Items[i] as ComboItem;
                if ( cb == null )
                    continue;

                DateTime cont = (DateTime)cb.Value;
                if ( cont != newDate )
                    continue;

                control.SelectedIndex = i;
                return;
            }
        }

        /// <summary>
        /// Loads template-based settings: the colors, the greek axis and show-greek checkboxes, and
        /// the selected greek. Each checkbox is followed by its Update call so that the dependent
        /// controls match it.
        /// </summary>
        private void Restore()
        {
            if ( m_payoff == null )
                return;

            if ( m_payoff.Strategy == null )
                return;

            if ( m_payoff.Strategy.PayoffTemplate == null )
                return;

            cPayoffColorsCustomization( m_payoff.Strategy.PayoffTemplate );

            input.cGreeksVisibility.Checked = m_payoff.LefAxisGreek;
            input.UpdateGreekAxisState( this, EventArgs.Empty );

            input.cShowGreek.Checked = m_payoff.Strategy.PayoffTemplate.ShowGreek;
            input.UpdateGreekState( this, EventArgs.Empty );

            int index = input.cbgreek.Items.IndexOf( m_payoff.Strategy.PayoffTemplate.SelectedGreek );
            // If the template's greek is not in the combo, the combo keeps its current selection.
            if ( index < 0 )
                return;

            input.cbgreek.SelectedIndex = index;
        }
        /// <summary>
        /// Copies template colors into the color pickers. The crosshair background is split into an
        /// opaque color (alpha forced to 255) and a transparency slider that holds its alpha. For
        /// example, ARGB(128, 0, 0, 255) shows opaque blue with the slider at 128. ApplyPressed
        /// recombines the two.
        /// </summary>
        private void cPayoffColorsCustomization( PayoffChartTemplate pct )
        {
            if ( pct == null )
                return;

            //UPDATE CSR LINES AND BACKGROUND COLORS
            cPayoffCharting1.cpbtnCrosshairColor.SelectedColor = pct.CrosshairColor;
            cPayoffCharting1.cpBtnCrosshairText.SelectedColor = pct.CrosshairForeground;
            cPayoffCharting1.cpbtnUnderlyingLine.SelectedColor = pct.UnderlyingColor;
            cPayoffCharting1.cpbtnBkg.SelectedColor = pct.ChartBackColor;
            cPayoffCharting1.cpbtnMinPnL.SelectedColor = pct.MinPnlColor;
            cPayoffCharting1.cpbtnMaxPnL.SelectedColor = pct.MaxPnlColor;
            cPayoffCharting1.cpbtnNegativeBkg.SelectedColor = pct.NegativeChartBackgroundColor;
            cPayoffCharting1.cpbtnNegativePnL.SelectedColor = pct.NegativeAreaColor;
            cPayoffCharting1.cpbtnPositiveBkg.SelectedColor = pct.PositiveChartBackgroundColor;
            cPayoffCharting1.cpbtnPositivePnL.SelectedColor = pct.PositiveAreaColor;

            cPayoffCharting1.StdDevColor.SelectedColor = pct.StddevColor;
            cPayoffCharting1.MontecarloColor.SelectedColor = pct.MontecarloColor;

            cPayoffCharting1.ExcursionColor.SelectedColor = pct.UnderlyingExcursionColor;
            cPayoffCharting1.cpbtnCrossHair.SelectedColor = Color.FromArgb( 255, pct.CrosshairBackground );
            cPayoffCharting1.cpbtnCrossHairTransparency.Value = pct.CrosshairBackground.A;
            cPayoffCharting1.cpbtnLabelColor.SelectedColor = pct.GreekColor;
        }
        /// <summary>
        /// Writes the colors to the shared PayoffTemplate, then the flags and numbers to the payoff
        /// control. It then sets the analysis date, redraws through ApplyTemplate and closes with
        /// OK.
        /// </summary>
        void ApplyPressed( object a, System.EventArgs b )
        {
            if ( m_payoff == null )
                return;

            if ( m_payoff.Strategy == null )
                return;

            PayoffChartTemplate tempt = m_payoff.Strategy.PayoffTemplate;

            if ( tempt == null )
                return;

            tempt.CrosshairColor = cPayoffCharting1.cpbtnCrosshairColor.SelectedColor;
            tempt.CrosshairForeground = cPayoffCharting1.cpBtnCrosshairText.SelectedColor;
            tempt.UnderlyingColor = cPayoffCharting1.cpbtnUnderlyingLine.SelectedColor;
            tempt.ChartBackColor = cPayoffCharting1.cpbtnBkg.SelectedColor;
            tempt.MinPnlColor = cPayoffCharting1.cpbtnMinPnL.SelectedColor;
            tempt.MaxPnlColor = cPayoffCharting1.cpbtnMaxPnL.SelectedColor;
            tempt.NegativeChartBackgroundColor = cPayoffCharting1.cpbtnNegativeBkg.SelectedColor;
            tempt.NegativeAreaColor = cPayoffCharting1.cpbtnNegativePnL.SelectedColor;
            tempt.PositiveChartBackgroundColor = cPayoffCharting1.cpbtnPositiveBkg.SelectedColor;
            tempt.PositiveAreaColor = cPayoffCharting1.cpbtnPositivePnL.SelectedColor;
            // Rebuilds the crosshair background from the slider's alpha and the picker's RGB,
            // undoing the split made in cPayoffColorsCustomization.
            tempt.CrosshairBackground = Color.FromArgb( cPayoffCharting1.cpbtnCrossHairTransparency.Value, cPayoffCharting1.cpbtnCrossHair.SelectedColor );
            tempt.GreekColor = cPayoffCharting1.cpbtnLabelColor.SelectedColor;

            // At least one strategy must stay visible. If all five are unchecked, the main
            // strategy is re-checked, both on screen and in what gets saved.
            if ( !input.MainStrategyVisible.Checked
                && !input.Strategy1Visible.Checked
                && !input.Strategy2Visible.Checked
                && !input.Strategy3Visible.Checked
                && !input.Strategy4Visible.Checked )
            {
                input.MainStrategyVisible.Checked = true;
            }

            #region save to the function payoff parameters

            m_payoff.MainStrategyVisible = input.MainStrategyVisible.Checked;
            m_payoff.MainStrategyLegsVisible = input.MainStrategyLegsVisible.Checked;
            m_payoff.Strategy1Visible = input.Strategy1Visible.Checked;
            m_payoff.Strategy2Visible = input.Strategy2Visible.Checked;
            m_payoff.Strategy3Visible = input.Strategy3Visible.Checked;
            m_payoff.Strategy4Visible = input.Strategy4Visible.Checked;
            m_payoff.Strategy1LegsVisible = input.Strategy1LegsVisible.Checked;
            m_payoff.Strategy2LegsVisible = input.Strategy2LegsVisible.Checked;
            m_payoff.Strategy3LegsVisible = input.Strategy3LegsVisible.Checked;
            m_payoff.Strategy4LegsVisible = input.Strategy4LegsVisible.Checked;
            m_payoff.AtNowVisible = input.AtNowVisible.Checked;
            m_payoff.HasInfoBar = input.HasInfoBar.Checked;
            m_payoff.StdDevVisible = input.StdDevVisible.Checked;
            m_payoff.StdDevDeviations = input.StdDevDeviations.Value;
            m_payoff.StdDevColor = cPayoffCharting1.StdDevColor.SelectedColor;
            m_payoff.StdDevDays = input.StdDevDays.Value;
            m_payoff.MontecarloVisible = input.MontecarloVisible.Checked;
            m_payoff.MontecarloColor = cPayoffCharting1.MontecarloColor.SelectedColor;
            m_payoff.ExcursionVisible = input.ExcursionVisible.Checked;
            m_payoff.ExcursionDays = input.ExcursionDays.Value;
            m_payoff.ExcursionColor = cPayoffCharting1.ExcursionColor.SelectedColor;

            m_payoff.LefAxisGreek = input.cGreeksVisibility.Checked;

            m_payoff.Strategy.PayoffTemplate.ShowGreek = input.cShowGreek.Checked;
            // The greek combo's items are StrategyContext.Properties values, so its selected item
            // is cast back to that enum.
            m_payoff.Strategy.PayoffTemplate.SelectedGreek = (StrategyContext.Properties)input.cbgreek.SelectedItem;
            #endregion

            #region apply to payoffchart
            // DateTime.MinValue is saved when no expiry item is selected, matching the
            // constructor's meaning of no preference.
            DateTime dt = DateTime.MinValue;

            ComboItem cb = input.cbExisting.SelectedItem as ComboItem;
            if ( cb != null )
            {
                DateTime temp = (DateTime)cb.Value;
                if ( temp > DateTime.MinValue )
                    dt = temp;
            }

            m_payoff.PreferredAnalysisDate = dt;
            m_payoff.ApplyTemplate();

            // Setting DialogResult on a modal form closes it and returns OK to the caller.
            DialogResult = DialogResult.OK;
            #endregion

        }

        /// <summary>
        /// Resets the color pickers to a new PayoffChartTemplate's defaults and unchecks every legs
        /// checkbox and the greek axis checkbox. Other visibility flags and numbers are left as
        /// they are, and nothing reaches the chart until Apply is pressed.
        /// </summary>
        void ResetPressed( object sender, EventArgs e )
        {
            var template = new PayoffChartTemplate();
            cPayoffColorsCustomization( template );

            input.Strategy1LegsVisible.Checked = false;
            input.Strategy2LegsVisible.Checked = false;
            input.Strategy3LegsVisible.Checked = false;
            input.Strategy4LegsVisible.Checked = false;
            input.MainStrategyLegsVisible.Checked = false;
            input.cGreeksVisibility.Checked = false;
        }

        /// <summary>
        /// Disposes the designer component container when disposing is true, then lets the base
        /// form release its controls.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if ( disposing )
            {
                if ( components != null )
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
    }

}
