/*
 * Builds a fixed-size dialog that shows a chart group's color and name and lets the user switch
 * four of its flags on or off. The constructor that takes a group fills the controls from it and
 * stores the group on groupControls. OnOkClick later copies the check states back onto that stored
 * group. InitializeComponent has to run before either step, because it creates the controls that
 * both of them use. The static methods at the end are small forwarders, and two of them choose
 * their result by combining their key arguments.
 */
namespace App.PriceStyles
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using DevComponents.DotNetBar.Metro;

    internal sealed class ChartGroupDialog : MetroForm
    {
        private beeUI.beeTableLayoutPanel layoutPanel;
        private System.Windows.Forms.Label nameLabel;
        private System.Windows.Forms.Label indicatorsLabel;
        private DevComponents.DotNetBar.ButtonX cancelButton;
        private DevComponents.DotNetBar.PanelEx mainPanel;
        private DevComponents.DotNetBar.Controls.CheckBoxX symbolCheckBox;
        private DevComponents.DotNetBar.Controls.CheckBoxX templateCheckBox;
        private miraFen.Resources.chartSignal.ChartSignalControls groupControls;

        public ChartGroupDialog()
        {
            this.groupControls = new miraFen.Resources.chartSignal.ChartSignalControls();
            this.InitializeComponent();
            string iconPath = ParameterRangeDialog.CombinePath<string, string, string>(
                ChartGroupForm.Ⴀ<System.AppDomain>(ResourceLookup.ႷႰ('Į', 310), 519, 635),
                miraFen.Resources.beeAnalyzerDialogManager.Ⴅ(null, 7, 736735218, 9L),
                RenkoSettingsControl.ႣႨ(6, 1L, 1868265516),
                'ǲ',
                409);
            // The icon is loaded only when the built path points to an existing file. Otherwise
            // the form keeps its default icon.
            if (System.IO.File.Exists(iconPath))
            {
                this.Icon = new System.Drawing.Icon(iconPath);
            }
        }

        public ChartGroupDialog(calneVo.ChartGroup group)
        {
            this.groupControls = new miraFen.Resources.chartSignal.ChartSignalControls();
            this.InitializeComponent();
            string iconPath = ParameterRangeDialog.CombinePath<string, string, string>(
                ChartGroupForm.Ⴀ<System.AppDomain>(ResourceLookup.ႷႰ('\u0095', 141), 473, 421),
                miraFen.Resources.beeAnalyzerDialogManager.Ⴅ(null, 6, 736735219, 3L),
                RenkoSettingsControl.ႣႨ(6, 0L, 1868265516),
                '\u001F',
                116);
            if (ChartSelectionPanel.IsExistingFile<string>(iconPath, 39, 0))
            {
                miraFen.Resources.Images.ႤႣ<System.Drawing.Icon, DevComponents.DotNetBar.OfficeForm>(
                    this,
                    new System.Drawing.Icon(iconPath),
                    'U',
                    0);
            }
            // The group is stored even when it is null. In that case OnOkClick returns at once, so
            // pressing OK changes no data.
            this.groupControls.Ⴍ = group;
            if (group != null)
            {
                PriceStyleSettingsForm3.SetControlColor<System.Windows.Forms.Control>(this.groupControls.Ⴅ, group.GroupColor, 338, 374);
                PriceStyleSettingsForm3.SetControlText2<string, System.Windows.Forms.Control>(this.nameLabel, group.Name, 331, 'Ĺ');
                this.symbolCheckBox.Checked = group.Symbol;
                this.groupControls.Ⴃ.Checked = group.TimeFrame;
                this.groupControls.Ⴗ.Checked = group.Indicators;
                this.templateCheckBox.Checked = group.Template;
            }
        }

        /// <summary>
        /// Three flags are read through a helper that takes each check box, while Template is read
        /// straight from Checked. The group object itself is changed and nothing is returned, so a
        /// caller sees the edits by keeping its own reference to the group.
        /// </summary>
        private void OnOkClick(System.Object sender, System.EventArgs e)
        {
            if (this.groupControls.Ⴍ == null)
            {
                return;
            }
            this.groupControls.Ⴍ.Symbol = miraFen.Properties.Resources.Ⴜ<DevComponents.DotNetBar.Controls.CheckBoxX>(this.symbolCheckBox, 484, 'ǆ');
            this.groupControls.Ⴍ.TimeFrame = miraFen.Properties.Resources.Ⴜ<DevComponents.DotNetBar.Controls.CheckBoxX>(this.groupControls.Ⴃ, 449, 'ǣ');
            this.groupControls.Ⴍ.Indicators = miraFen.Properties.Resources.Ⴜ<DevComponents.DotNetBar.Controls.CheckBoxX>(this.groupControls.Ⴗ, 584, 'ɪ');
            this.groupControls.Ⴍ.Template = this.templateCheckBox.Checked;
        }

        /// <summary>
        /// The container created first in InitializeComponent owns the ambient style manager, so
        /// disposing it releases that component along with the form.
        /// </summary>
        protected override void Dispose(System.Boolean disposing)
        {
            if ((disposing) && (this.groupControls.Ⴓ != null))
            {
                this.groupControls.Ⴓ.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Controls are created first, then placed in layoutPanel and configured, and layout is
        /// resumed only at the end. layoutPanel is nested in mainPanel, which is the form's only
        /// directly added control.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupControls.Ⴓ = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager
                resources = new System.ComponentModel.ComponentResourceManager(typeof(ChartGroupDialog));
            this.layoutPanel = new beeUI.beeTableLayoutPanel();
            this.nameLabel = new System.Windows.Forms.Label();
            this.groupControls.Ⴈ = new System.Windows.Forms.Label();
            this.groupControls.Ⴐ = new System.Windows.Forms.Label();
            this.indicatorsLabel = new System.Windows.Forms.Label();
            this.groupControls.Ⴄ = new System.Windows.Forms.Label();
            this.groupControls.Ⴀ = new DevComponents.DotNetBar.ButtonX();
            this.cancelButton = new DevComponents.DotNetBar.ButtonX();
            this.symbolCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.groupControls.Ⴃ = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.groupControls.Ⴗ = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.templateCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.groupControls.Ⴅ = new System.Windows.Forms.Panel();
            this.mainPanel = new DevComponents.DotNetBar.PanelEx();
            this.groupControls.Ⴜ = new DevComponents.DotNetBar.StyleManagerAmbient(this.groupControls.Ⴓ);
            FootprintSettingsForm.ShowControl<System.Windows.Forms.Control>(this.layoutPanel, 'Ƕ', 469);
            FootprintSettingsForm.ShowControl<System.Windows.Forms.Control>(this.mainPanel, 'ʹ', 855);
            FootprintSettingsForm.SuspendAndRefresh<System.Windows.Forms.Control>(this, 200, 143);
            PriceStyleSettingsForm3.SetControlColor<System.Windows.Forms.Control>(this.layoutPanel, miraFen.Resources.frmStrategySettings.Ⴄ(72, 99), 505, 477);
            VolumeOverlayOptionsPanel.ApplyResourceText<System.String, System.ComponentModel.ComponentResourceManager, System.Object>(
                resources,
                this.layoutPanel,
                TypeHelpers.ႭႤ(6, 1553595119, typeof(BarDataGridForm.ColumnKind), 6),
                395,
                502);
            miraFen.Resources.ctlSidebarExpert.Ⴗ<System.Windows.Forms.TableLayoutControlCollection, System.Windows.Forms.Control>(
                ControlLayoutHelper.Ⴜ<System.Windows.Forms.TableLayoutPanel>(this.layoutPanel, 208, 'Ã'),
                this.nameLabel,
                1,
                0,
                'ω',
                910);
            miraFen.Resources.ctlSidebarExpert.Ⴗ<System.Windows.Forms.TableLayoutControlCollection, System.Windows.Forms.Control>(
                ControlLayoutHelper.Ⴜ<System.Windows.Forms.TableLayoutPanel>(this.layoutPanel, 172, '¿'),
                this.groupControls.Ⴈ,
                1,
                1,
                'υ',
                898);
            miraFen.Resources.ctlSidebarExpert.Ⴗ<System.Windows.Forms.TableLayoutControlCollection, System.Windows.Forms.Control>(
                ControlLayoutHelper.Ⴜ<System.Windows.Forms.TableLayoutPanel>(this.layoutPanel, 430, 'ƽ'),
                this.groupControls.Ⴐ,
                1,
                2,
                'Ο',
                984);
            miraFen.Resources.ctlSidebarExpert.Ⴗ<System.Windows.Forms.TableLayoutControlCollection, System.Windows.Forms.Control>(
                ControlLayoutHelper.Ⴜ<System.Windows.Forms.TableLayoutPanel>(this.layoutPanel, 443, 'ƨ'),
                this.indicatorsLabel,
                1,
                3,
                '͊',
                781);
            miraFen.Resources.ctlSidebarExpert.Ⴗ<System.Windows.Forms.TableLayoutControlCollection, System.Windows.Forms.Control>(
                ControlLayoutHelper.Ⴜ<System.Windows.Forms.TableLayoutPanel>(this.layoutPanel, 518, 'ȕ'),
                this.groupControls.Ⴄ,
                1,
                4,
                'ɲ',
                565);
            miraFen.Resources.ctlSidebarExpert.Ⴗ<System.Windows.Forms.TableLayoutControlCollection, System.Windows.Forms.Control>(
                ControlLayoutHelper.Ⴜ<System.Windows.Forms.TableLayoutPanel>(this.layoutPanel, 515, 'Ȑ'),
                this.groupControls.Ⴀ,
                2,
                6,
                'ÿ',
                184);
            miraFen.Resources.ctlSidebarExpert.Ⴗ<System.Windows.Forms.TableLayoutControlCollection, System.Windows.Forms.Control>(
                ControlLayoutHelper.Ⴜ<System.Windows.Forms.TableLayoutPanel>(this.layoutPanel, 968, 'ϛ'),
                this.cancelButton,
                3,
                6,
                'Ϥ',
                931);
            miraFen.Resources.ctlSidebarExpert.Ⴗ<System.Windows.Forms.TableLayoutControlCollection, System.Windows.Forms.Control>(
                ControlLayoutHelper.Ⴜ<System.Windows.Forms.TableLayoutPanel>(this.layoutPanel, 909, 'Ξ'),
                this.symbolCheckBox,
                3,
                1,
                'ϋ',
                908);
            miraFen.Resources.ctlSidebarExpert.Ⴗ<System.Windows.Forms.TableLayoutControlCollection, System.Windows.Forms.Control>(
                ControlLayoutHelper.Ⴜ<System.Windows.Forms.TableLayoutPanel>(this.layoutPanel, 434, 'ơ'),
                this.groupControls.Ⴃ,
                3,
                2,
                'Ǖ',
                402);
            miraFen.Resources.ctlSidebarExpert.Ⴗ<System.Windows.Forms.TableLayoutControlCollection, System.Windows.Forms.Control>(
                ControlLayoutHelper.Ⴜ<System.Windows.Forms.TableLayoutPanel>(this.layoutPanel, 826, '̩'),
                this.groupControls.Ⴗ,
                3,
                3,
                '\u008A',
                205);
            miraFen.Resources.ctlSidebarExpert.Ⴗ<System.Windows.Forms.TableLayoutControlCollection, System.Windows.Forms.Control>(
                ControlLayoutHelper.Ⴜ<System.Windows.Forms.TableLayoutPanel>(this.layoutPanel, 251, 'è'),
                this.templateCheckBox,
                3,
                4,
                'Ū',
                301);
            miraFen.Resources.ctlSidebarExpert.Ⴗ<System.Windows.Forms.TableLayoutControlCollection, System.Windows.Forms.Control>(
                ControlLayoutHelper.Ⴜ<System.Windows.Forms.TableLayoutPanel>(this.layoutPanel, 190, '\u00AD'),
                this.groupControls.Ⴅ,
                0,
                0,
                '´',
                243);
            PriceStyleOptionsPanel.SetControlName<System.Windows.Forms.Control, System.String>(
                this.layoutPanel,
                TypeHelpers.ႭႤ(2, 1553595115, typeof(CancelOrderForm.SortHelper), 17),
                855,
                803);
            VolumeOverlayOptionsPanel.ApplyResourceText<System.String, System.ComponentModel.ComponentResourceManager, System.Object>(
                resources,
                this.nameLabel,
                miraFen.Properties.Resources.Ⴄ(null, 1, 1934101969),
                365,
                272);
            ComboCell.Ⴄ<System.Windows.Forms.TableLayoutPanel, System.Windows.Forms.Control>(
                this.layoutPanel,
                this.nameLabel,
                3,
                'ʰ',
                'ʴ');
            PriceStyleOptionsPanel.SetControlName<System.Windows.Forms.Control, System.String>(
                this.nameLabel,
                miraFen.Properties.Resources.Ⴄ(null, 5, 1934101973),
                1010,
                902);
            VolumeOverlayOptionsPanel.ApplyResourceText<System.String, System.ComponentModel.ComponentResourceManager, System.Object>(
                resources,
                this.groupControls.Ⴈ,
                miraFen.Resources.Images.Ⴗ(4L, 1376436805, 5),
                204,
                177);
            ComboCell.Ⴄ<System.Windows.Forms.TableLayoutPanel, System.Windows.Forms.Control>(
                this.layoutPanel,
                this.groupControls.Ⴈ,
                2,
                '¾',
                'º');
            PriceStyleOptionsPanel.SetControlName<System.Windows.Forms.Control, System.String>(
                this.groupControls.Ⴈ,
                miraFen.Resources.Images.Ⴗ(15L, 1376436801, 1),
                293,
                337);
            VolumeOverlayOptionsPanel.ApplyResourceText<System.String, System.ComponentModel.ComponentResourceManager, System.Object>(
                resources,
                this.groupControls.Ⴐ,
                miraFen.Resources.ctlChartRibbon.Ⴐ(27, 1049562665, 6),
                708,
                697);
            ComboCell.Ⴄ<System.Windows.Forms.TableLayoutPanel, System.Windows.Forms.Control>(
                this.layoutPanel,
                this.groupControls.Ⴐ,
                2,
                'ɴ',
                'ɰ');
            PriceStyleOptionsPanel.SetControlName<System.Windows.Forms.Control, System.String>(
                this.groupControls.Ⴐ,
                miraFen.Resources.ctlChartRibbon.Ⴐ(31, 1049562671, 0),
                470,
                418);
            VolumeOverlayOptionsPanel.ApplyResourceText<System.String, System.ComponentModel.ComponentResourceManager, System.Object>(
                resources,
                this.indicatorsLabel,
                ResourceLookup.Ⴓ(0, null, null, 2009569445),
                635,
                518);
            ComboCell.Ⴄ<System.Windows.Forms.TableLayoutPanel, System.Windows.Forms.Control>(
                this.layoutPanel,
                this.indicatorsLabel,
                2,
                'ș',
                'ȝ');
            PriceStyleOptionsPanel.SetControlName<System.Windows.Forms.Control, System.String>(
                this.indicatorsLabel,
                ResourceLookup.Ⴓ(7, null, null, 2009569442),
                2,
                118);
            VolumeOverlayOptionsPanel.ApplyResourceText<System.String, System.ComponentModel.ComponentResourceManager, System.Object>(
                resources,
                this.groupControls.Ⴄ,
                miraFen.Properties.Resources.Ⴄ(null, 4, 1934101968),
                712,
                693);
            ComboCell.Ⴄ<System.Windows.Forms.TableLayoutPanel, System.Windows.Forms.Control>(
                this.layoutPanel,
                this.groupControls.Ⴄ,
                2,
                'ϟ',
                'ϛ');
            PriceStyleOptionsPanel.SetControlName<System.Windows.Forms.Control, System.String>(
                this.groupControls.Ⴄ,
                miraFen.Properties.Resources.Ⴄ(null, 1, 1934101973),
                154,
                238);
            StrategySettingsForm.SetAccessibleRole<System.Windows.Forms.Control>(this.groupControls.Ⴀ, System.Windows.Forms.AccessibleRole.PushButton, 1020, 'Ϲ');
            CandlesVolumeStyleForm.SetDialogResult<DevComponents.DotNetBar.ButtonX>(this.groupControls.Ⴀ, System.Windows.Forms.DialogResult.OK, 298, 269);
            VolumeOverlayOptionsPanel.ApplyResourceText<System.String, System.ComponentModel.ComponentResourceManager, System.Object>(
                resources,
                this.groupControls.Ⴀ,
                TypeHelpers.ႭႤ(6, 1553595109, typeof(miraFen.ctlChart.ႭႣႷႥ), 4),
                406,
                491);
            PriceStyleOptionsPanel.SetControlName<System.Windows.Forms.Control, System.String>(
                this.groupControls.Ⴀ,
                TypeHelpers.ႭႤ(0, 1553595107, typeof(PriceStyleTpoForm), 14),
                407,
                483);
            miraFen.Resources.FrmColoredAreas.Ⴗ<DevComponents.DotNetBar.PopupItemControl>(
                this.groupControls.Ⴀ,
                DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled,
                'ͥ',
                '̽');
            PriceStyleOptionsPanel.Ⴗ<System.EventHandler, System.Windows.Forms.Control>(this.groupControls.Ⴀ, new System.EventHandler(this.OnOkClick), 94, 75);
            StrategySettingsForm.SetAccessibleRole<System.Windows.Forms.Control>(this.cancelButton, System.Windows.Forms.AccessibleRole.PushButton, 490, 'ǯ');
            CandlesVolumeStyleForm.SetDialogResult<DevComponents.DotNetBar.ButtonX>(this.cancelButton, System.Windows.Forms.DialogResult.Cancel, 510, 473);
            VolumeOverlayOptionsPanel.ApplyResourceText<System.String, System.ComponentModel.ComponentResourceManager, System.Object>(
                resources,
                this.cancelButton,
                miraFen.Resources.ctlChart.Ⴅ(4, 1009522253, null, null),
                689,
                716);
            PriceStyleOptionsPanel.SetControlName<System.Windows.Forms.Control, System.String>(
                this.cancelButton,
                miraFen.Resources.ctlChart.Ⴅ(1, 1009522248, null, null),
                637,
                521);
            miraFen.Resources.FrmColoredAreas.Ⴗ<DevComponents.DotNetBar.PopupItemControl>(
                this.cancelButton,
                DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled,
                'ƶ',
                'Ǯ');
            ChartGroupForm.ApplyCornerType<DevComponents.DotNetBar.ElementStyle>(
                miraFen.Resources.chartBacktest.ႳႭ<DevComponents.DotNetBar.BaseItemControl>(this.symbolCheckBox, 755, 'ˤ'),
                DevComponents.DotNetBar.eCornerType.Square,
                'ğ',
                272);
            VolumeOverlayOptionsPanel.ApplyResourceText<System.String, System.ComponentModel.ComponentResourceManager, System.Object>(
                resources,
                this.symbolCheckBox,
                miraFen.Resources.beeAnalyzerDialogManager.Ⴅ(null, 2, 736734969, 5L),
                303,
                338);
            PriceStyleOptionsPanel.SetControlName<System.Windows.Forms.Control, System.String>(
                this.symbolCheckBox,
                miraFen.Resources.beeAnalyzerDialogManager.Ⴅ(null, 7, 736734972, 10L),
                378,
                270);
            RenkoSettingsControl.ႳႳ<DevComponents.DotNetBar.BaseItemControl>(this.symbolCheckBox, DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled, 888, '͙');
            ChartGroupForm.ApplyCornerType<DevComponents.DotNetBar.ElementStyle>(
                miraFen.Resources.chartBacktest.ႳႭ<DevComponents.DotNetBar.BaseItemControl>(this.groupControls.Ⴃ, 795, '̌'),
                DevComponents.DotNetBar.eCornerType.Square,
                '\u000B',
                4);
            VolumeOverlayOptionsPanel.ApplyResourceText<System.String, System.ComponentModel.ComponentResourceManager, System.Object>(
                resources,
                this.groupControls.Ⴃ,
                miraFen.Properties.Resources.Ⴄ(null, 3, 1934101976),
                223,
                162);
            PriceStyleOptionsPanel.SetControlName<System.Windows.Forms.Control, System.String>(
                this.groupControls.Ⴃ,
                miraFen.Properties.Resources.Ⴄ(null, 2, 1934101977),
                217,
                173);
            RenkoSettingsControl.ႳႳ<DevComponents.DotNetBar.BaseItemControl>(this.groupControls.Ⴃ, DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled, 203, 'ê');
            ChartGroupForm.ApplyCornerType<DevComponents.DotNetBar.ElementStyle>(
                miraFen.Resources.chartBacktest.ႳႭ<DevComponents.DotNetBar.BaseItemControl>(this.groupControls.Ⴗ, 546, 'ȵ'),
                DevComponents.DotNetBar.eCornerType.Square,
                'ʘ',
                663);
            resources.ApplyResources(this.groupControls.Ⴗ, TypeHelpers.ႭႤ(0, 1553595126, typeof(PriceStyleDialog), 29));
            this.groupControls.Ⴗ.Name = TypeHelpers.ႭႤ(4, 1553595122, typeof(GridExtensions), 11);
            this.groupControls.Ⴗ.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.templateCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.templateCheckBox, RenkoSettingsControl.ႣႨ(2, 8L, 1868265862));
            this.templateCheckBox.Name = RenkoSettingsControl.ႣႨ(0, 11L, 1868265860);
            this.templateCheckBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.groupControls.Ⴅ.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.groupControls.Ⴅ, ResourceLookup.Ⴓ(1, null, null, 2009569420));
            this.groupControls.Ⴜ.SetEnableAmbientSettings(this.groupControls.Ⴅ, DevComponents.DotNetBar.eAmbientSettings.BackColor | DevComponents.DotNetBar.eAmbientSettings.ChildControls);
            this.groupControls.Ⴅ.Name = ResourceLookup.Ⴓ(4, null, null, 2009569417);
            this.mainPanel.CanvasColor = System.Drawing.SystemColors.Control;
            this.mainPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.mainPanel.Controls.Add(this.layoutPanel);
            this.mainPanel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.mainPanel, miraFen.Resources.ctlChartRibbon.Ⴐ(0, 1049562656, 5));
            this.mainPanel.Name = miraFen.Resources.ctlChartRibbon.Ⴐ(24, 1049562657, 4);
            this.mainPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.mainPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.mainPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.mainPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.mainPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.mainPanel.Style.GradientAngle = 90;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, ResourceLookup.Ⴓ(0, null, null, 2009569453));
            this.Controls.Add(this.mainPanel);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = TypeHelpers.ႭႤ(8, 1553594562, typeof(miraFen.Resources.CtlPriceSyleTPOOther), 15);
            this.layoutPanel.ResumeLayout(performLayout: false);
            this.layoutPanel.PerformLayout();
            this.mainPanel.ResumeLayout(performLayout: false);
            this.ResumeLayout(performLayout: false);
        }

        static ChartGroupDialog()
        {
            miraFen.Resources.frmSelectChart.Ⴐ();
        }

        /// <summary>
        /// Only BeginUpdate is called, so the caller must call EndUpdate on the same combo box for
        /// it to redraw.
        /// </summary>
        internal static void ConfigureComboBox<T0>(T0 comboBox, char keyA, short keyB) where T0 : System.Windows.Forms.ComboBox
        {
            comboBox.BeginUpdate();
        }

        internal static System.Boolean ReadTpoOption<T0>(T0 parameters, System.Int32 keyA, short keyB) where T0 : StockChartDX.TPOParameters
        {
            // The two keys pick the option. For example, keyA 5 and keyB 20 give 5 ^ 20 = 17,
            // which selects case 0 (SplitLetters). Any pair whose XOR falls outside 17 to 19
            // returns true.
            switch ((keyB ^ keyA) - 17)
            {
                case 0:
                    return parameters.SplitLetters;
                case 1:
                    return parameters.IsOpenRangeLineVisible;
                case 2:
                    return parameters.IsInitialBalance2Visible;
                default:
                    return true;
            }
        }

        internal static System.Int32 ReadRenkoPeriod<T0>(T0 parameters, System.Int32 keyA, short keyB) where T0 : StockChartDX.RenkoParameters
        {
            // ATRPeriods is returned only when keyA ^ keyB equals 63, for example 60 ^ 3. Any
            // other pair returns keyA unchanged.
            if (((keyA ^ keyB) - 63) == 0)
            {
                return parameters.ATRPeriods;
            }
            return keyA;
        }

        internal static DataFeed.IDataFeed FindDataFeed<T0>(T0 selection, char keyA, short keyB) where T0 : DataFeed.SymbolSelection
        {
            return DataFeed.AvailableDataFeeds.GetBySymbolSelection(selection);
        }

        internal static void SetProfitLossType(System.Guid historyContextId, DataFeed.ProfitLossPrice price, short keyA, short keyB)
        {
            DataFeed.HistoryContextManager.SetProfitLossPriceType(historyContextId, price);
        }

        internal static void ChangeSelection<T0, T1>(T0 book, T1 selection, double value, bool flag, char keyA, short keyB) where T0 : DataFeed.CtlBaseBook where T1 : DataFeed.SymbolSelection
        {
            book.ChangeChartSelection(selection, value, flag);
        }

        internal static void RemoveSymbol<T0, T1>(T0 chart, T1 symbol, short keyA, char keyB) where T0 : StockChartDX.StockChartControl where T1 : class
        {
            // The double cast throws InvalidCastException when symbol is neither a string nor
            // null.
            chart.RemoveSymbolObject((string)(object)symbol);
        }
    }
}
