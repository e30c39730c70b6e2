/*
 * Builds a Metro-styled settings dialog in which the user picks one of two ComboChoice values from
 * a drop-down list and closes the form with OK or Cancel. The constructor creates the layout
 * holder, lets InitializeComponent build and place the controls inside it, loads an icon when its
 * file exists, makes sure the window handle exists, and then fills and preselects the list.
 * Afterwards GetSelectedValue reads the chosen item back. The rest of the class is static one-line
 * helpers that set or read a single property on the object passed in, plus small holder types made
 * only of fields.
 */
namespace PortfolioCharts
{
    using IxroLio.UI;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using DevComponents.DotNetBar;
    using IxroLio.Portfolio.Import;
    using galdaLio;
    using IxroLio.Portfolio.Resources;

    internal sealed partial class HedgeSettingsForm : DevComponents.DotNetBar.Metro.MetroForm
    {
        /// <summary>
        /// Disposed by Dispose only when it is non-null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label;
        private DevComponents.DotNetBar.ButtonX okButton;
        private DevComponents.DotNetBar.ButtonX cancelButton;
        /// <summary>
        /// Holds the host panel, table layout and selector combo that InitializeComponent assigns
        /// into, so it must exist before that method runs.
        /// </summary>
        private PortfolioSettingsControl4.LayoutControls layout;

        /// <summary>
        /// Unboxes the selected ComboItem's Value back to ComboChoice. If nothing is selected, or
        /// the item is not a ComboItem, or the unboxing throws, it returns (ComboChoice)1. A null
        /// Value or a non-enum Value would make the unboxing throw. So a cleared selection reports
        /// the same value as the second list item.
        /// </summary>
        public ComboChoice GetSelectedValue()
        {
            beeUI.ComboItem item = layout.Selector.SelectedItem as beeUI.ComboItem;
            if (item == null)
            {
                return (ComboChoice)1;
            }
            ComboChoice choice;
            try
            {
                choice = (ComboChoice)item.Value;
            }
            catch
            {
                choice = (ComboChoice)1;
            }
            return choice;
        }

        public HedgeSettingsForm()
        {
            // Must come before InitializeComponent, which writes layout.HostPanel, TableLayout and
            // Selector; without it those writes would throw NullReferenceException.
            layout = new PortfolioSettingsControl4.LayoutControls();
            InitializeComponent();
            // The icon path is the application base directory joined with two strings returned by
            // resource lookups.
            string iconPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.GetString(2, 205945751, 0), IxroLio.Portfolio.Resources.Forms.frmHedgeSettings.GetString(634196438, 4, 2, 3));
            // File.Exists guards the Icon constructor, which throws on a missing file; without the
            // file the form keeps its default icon.
            if (IsValidPath<string>(iconPath, 151, '\u0099'))
            {
                this.Icon = new System.Drawing.Icon(iconPath);
            }
            PortfolioMarginsSettingsControl.EnsureCreated<System.Windows.Forms.Control>(this, 480, 396);
            // Creates the handle explicitly only when the focusable check returns false.
            if (!OptionPanelState.IsControlFocusable<System.Windows.Forms.Control>(this, 'Į', 'Ņ'))
            {
                this.CreateHandle();
            }
            // Reading Handle creates the window handle if it does not exist yet, so the handle is
            // present before the list is filled.
            _ = base.Handle;
            // Items are added in order, so index 0 carries (ComboChoice)0 and index 1 carries
            // (ComboChoice)1. Selecting index 0 means a dialog confirmed without a change reports
            // 0.
            layout.Selector.Items.Add(new beeUI.ComboItem(IxroLio.Portfolio.Resources.Forms.frmHedgeSettings.GetString(634196313, 6, 13, 2), (ComboChoice)0));
            layout.Selector.Items.Add(new beeUI.ComboItem(PortfolioChartControl2.DecodeText(7, 975720145, null), (ComboChoice)1));
            layout.Selector.SelectedIndex = 0;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Suspends layout on the panel, the table and the form while properties and localized
        /// resources are applied, which avoids a layout pass for each change. It places the
        /// controls by (column, row): label at (1,1), selector at (2,1) spanning two columns, OK at
        /// (2,3) and Cancel at (3,3). The buttons' DialogResult values set the form's result when
        /// clicked. Layout is resumed at the end, and PerformLayout on the table applies the queued
        /// arrangement.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HedgeSettingsForm));
            layout.HostPanel = new DevComponents.DotNetBar.PanelEx();
            layout.TableLayout = new beeUI.beeTableLayoutPanel();
            label = new System.Windows.Forms.Label();
            layout.Selector = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            okButton = new DevComponents.DotNetBar.ButtonX();
            cancelButton = new DevComponents.DotNetBar.ButtonX();
            layout.HostPanel.SuspendLayout();
            layout.TableLayout.SuspendLayout();
            this.SuspendLayout();

            layout.HostPanel.CanvasColor = System.Drawing.Color.Empty;
            layout.HostPanel.ColorSchemeStyle = (DevComponents.DotNetBar.eDotNetBarStyle)9;
            layout.HostPanel.Controls.Add(layout.TableLayout);
            layout.HostPanel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(layout.HostPanel, IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.GetString(8, 205945633, 11));
            layout.HostPanel.Name = IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.GetString(1, 205945640, 2);
            layout.HostPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            layout.HostPanel.Style.BackColor1.ColorSchemePart = (DevComponents.DotNetBar.eColorSchemePart)51;
            layout.HostPanel.Style.Border = (DevComponents.DotNetBar.eBorderType)1;
            layout.HostPanel.Style.BorderColor.ColorSchemePart = (DevComponents.DotNetBar.eColorSchemePart)53;
            layout.HostPanel.Style.ForeColor.ColorSchemePart = (DevComponents.DotNetBar.eColorSchemePart)54;
            layout.HostPanel.Style.GradientAngle = 90;

            resources.ApplyResources(layout.TableLayout, IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.GetString(8, 205945794, 10));
            layout.TableLayout.Controls.Add(label, 1, 1);
            layout.TableLayout.Controls.Add(layout.Selector, 2, 1);
            layout.TableLayout.Controls.Add(okButton, 2, 3);
            layout.TableLayout.Controls.Add(cancelButton, 3, 3);
            layout.TableLayout.Name = IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.GetString(8, 205945794, 6);

            resources.ApplyResources(label, IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.GetTypedString(1085295506, null, 7, typeof(PortfolioGridControl2.AlertGridPanel.ItemHolderAlpha)));
            label.Name = IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.GetTypedString(1085295510, null, 3, typeof(BloombergStrategyImporter2));

            layout.TableLayout.SetColumnSpan(layout.Selector, 2);
            layout.Selector.DisplayMember = FontFactory.GetString(22, 141280413, 8);
            resources.ApplyResources(layout.Selector, IxroLio.Portfolio.Resources.Forms.frmHedgeSettings.GetString(634196583, 7, 13, 6));
            layout.Selector.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            layout.Selector.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            layout.Selector.FormattingEnabled = true;
            layout.Selector.Name = IxroLio.Portfolio.Resources.Forms.frmHedgeSettings.GetString(634196581, 5, 6, 15);
            layout.Selector.Style = (DevComponents.DotNetBar.eDotNetBarStyle)9;

            okButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(okButton, IxroLio.Portfolio.Resources.Import.DateFormatPattern(null, 7, 375084465, null));
            okButton.Name = IxroLio.Portfolio.Resources.Import.DateFormatPattern(null, 4, 375084466, null);
            okButton.Style = (DevComponents.DotNetBar.eDotNetBarStyle)9;

            cancelButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(cancelButton, PortfolioTabView2.LookupString(1879564145, typeof(ChartPartControl), 5, '¶'));
            cancelButton.Name = PortfolioTabView2.LookupString(1879564151, typeof(AnalysisPanel.AnalysisView), 3, '#');
            cancelButton.Style = (DevComponents.DotNetBar.eDotNetBarStyle)9;

            resources.ApplyResources(this, IxroLio.Portfolio.Resources.Controls.ctlCommitmentPieChart.DecodeString(1864660869, 4, null));
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            base.Controls.Add(layout.HostPanel);
            this.DoubleBuffered = true;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.GetString(1, 205945410, 10);
            layout.HostPanel.ResumeLayout(false);
            layout.TableLayout.ResumeLayout(false);
            layout.TableLayout.PerformLayout();
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Runs once, before the first instance is created or any static member is used.
        /// </summary>
        static HedgeSettingsForm()
        {
            ChartPartControl.AttachResourceResolver();
        }

        /// <summary>
        /// A T0 that is not a string becomes null through the as cast, and File.Exists returns
        /// false for null, empty or inaccessible paths. The int and char arguments do not affect
        /// the result.
        /// </summary>
        internal static bool IsValidPath<T0>(T0 path, int unused1, char unused2) where T0 : class
        {
            return System.IO.File.Exists(path as string);
        }

        internal static void SetControlLocation<T0>(T0 control, System.Drawing.Point location, int unused1, int unused2) where T0 : System.Windows.Forms.Control
        {
            control.Location = location;
        }

        /// <summary>
        /// Forwards the handle, message and both parameters to beeUI.UIExtensions.PostMessage and
        /// returns its result; the char and short arguments are not passed on.
        /// </summary>
        internal static bool SendWindowMessage(System.Runtime.InteropServices.HandleRef handle, uint message, IntPtr wParam, IntPtr lParam, char unused1, short unused2)
        {
            return beeUI.UIExtensions.PostMessage(handle, message, wParam, lParam);
        }

        internal static void SetCalloutLineColor<T0>(T0 labelStyle, System.Drawing.Color color, int unused1, short unused2) where T0 : System.Windows.Forms.DataVisualization.Charting.SmartLabelStyle
        {
            labelStyle.CalloutLineColor = color;
        }

        internal static void SetTitleDocking<T0>(T0 title, System.Windows.Forms.DataVisualization.Charting.Docking docking, char unused1, char unused2) where T0 : System.Windows.Forms.DataVisualization.Charting.Title
        {
            title.Docking = docking;
        }

        internal static string GetLabelToolTip<T0>(T0 properties, int unused1, short unused2) where T0 : System.Windows.Forms.DataVisualization.Charting.DataPointCustomProperties
        {
            return properties.Label;
        }

        /// <summary>
        /// The as cast stores null as the ToolTip when toolTip is not a string.
        /// </summary>
        internal static void SetLabelToolTip<T0, T1>(T1 properties, T0 toolTip, char unused1, short unused2) where T0 : class where T1 : System.Windows.Forms.DataVisualization.Charting.DataPointCustomProperties
        {
            properties.ToolTip = toolTip as string;
        }

        internal static void SetChartPalette<T0>(T0 chart, System.Windows.Forms.DataVisualization.Charting.ChartColorPalette palette, short unused1, char unused2) where T0 : System.Windows.Forms.DataVisualization.Charting.Chart
        {
            chart.Palette = palette;
        }

        internal static IxroLio.Workflow.WorkflowManager GetWorkflowManager<T0>(T0 extension, char unused1, int unused2) where T0 : IxroLio.Workflow.WorkflowExtension
        {
            return extension.Manager;
        }

        internal static System.Windows.Forms.Control GetParentControl<T0>(T0 control, short unused1, short unused2) where T0 : System.Windows.Forms.Control
        {
            return control.Parent;
        }

        internal static void AddFormClosingHandler<T0, T1>(T0 form, T1 handler, int unused1, int unused2) where T0 : System.Windows.Forms.Form where T1 : class
        {
            // The cast through object throws InvalidCastException unless handler really is a
            // FormClosingEventHandler. A null handler adds nothing.
            form.FormClosing += (System.Windows.Forms.FormClosingEventHandler)(object)handler;
        }

        internal static void SetHorizontalText<T0>(T0 tabControl, bool horizontal, short unused1, short unused2) where T0 : DevComponents.DotNetBar.SuperTabControl
        {
            tabControl.HorizontalText = horizontal;
        }

        internal static System.Drawing.Color GetBackgroundBottomColor<T0>(T0 settings, char unused1, int unused2) where T0 : galdaLio.Portfolio.PortfolioViewExposureSettings
        {
            return settings.BackgroundBottomColor;
        }

        internal static DevComponents.DotNetBar.ElementStyle GetStyleMouseOver<T0>(T0 panel, short unused1, char unused2) where T0 : DevComponents.DotNetBar.PanelControl
        {
            return panel.StyleMouseOver;
        }

        internal static void SetItemSize<T0>(T0 item, System.Drawing.Size size, int unused1, int unused2) where T0 : System.Windows.Forms.ToolStripItem
        {
            item.Size = size;
        }

        internal static void SetMontecarloDays<T0>(T0 settings, int days, char unused1, short unused2) where T0 : galdaLio.Strategies.StrategySettings
        {
            settings.MontecarloDays = days;
        }

        internal static void SetBackgroundBottomColor<T0>(T0 settings, System.Drawing.Color color, int unused1, int unused2) where T0 : galdaLio.Portfolio.PortfolioViewCashFlowSettings
        {
            settings.BackgroundBottomColor = color;
        }

        internal static void SetPositiveValueFontColor<T0>(T0 settings, System.Drawing.Color color, char unused1, short unused2) where T0 : galdaLio.Portfolio.PortfolioViewCashFlowSettings
        {
            settings.PositiveValueFontColor = color;
        }

        internal static void SetUnRealized<T0>(T0 settings, System.Drawing.Color color, int unused1, int unused2) where T0 : galdaLio.Portfolio.PortfolioViewHistoryDataSettings
        {
            settings.UnRealized = color;
        }

        internal static bool GetIsOnScreen<T0>(T0 container, char unused1, char unused2) where T0 : DevComponents.DotNetBar.SuperGrid.GridContainer
        {
            return container.IsOnScreen;
        }

        /// <summary>
        /// Only fields grouping a portfolio, font, handler, container and tab item and panel; the
        /// shown code gives it no behaviour.
        /// </summary>
        internal sealed class TabPageContext
        {
            internal galdaLio.Portfolio.PortfolioData Portfolio;
            internal beeUI.FontData Font;
            internal System.EventHandler Handler;
            internal System.ComponentModel.IContainer Components;
            internal DevComponents.DotNetBar.SuperTabItem TabItem;
            internal DevComponents.DotNetBar.SuperTabControlPanel TabPanel;
            internal TabPageContext()
            {
            }
        }

        internal sealed class SerializerSettings
        {
            internal string Name;
            internal string Value;
            internal SerializerSettings()
            {
            }
        }

        /// <summary>
        /// Groups a table, three labels, a style manager and a container; it has fields only.
        /// </summary>
        internal sealed class ControlStore
        {
            internal System.ComponentModel.IContainer Components;
            internal beeUI.beeTableLayoutPanel Table;
            internal System.Windows.Forms.Label FirstLabel;
            internal System.Windows.Forms.Label SecondLabel;
            internal DevComponents.DotNetBar.StyleManagerAmbient StyleManager;
            internal System.Windows.Forms.Label ThirdLabel;
            internal ControlStore()
            {
            }
        }

        /// <summary>
        /// LayoutKind.Auto lets the runtime reorder these fields, so the struct cannot be passed to
        /// unmanaged code by layout.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
        internal struct TabGroup
        {
            internal DevComponents.DotNetBar.SuperTabItem FirstTab;
            internal DevComponents.DotNetBar.SuperTabControlPanel FirstPanel;
            internal DevComponents.DotNetBar.SuperTabItem SecondTab;
            internal DevComponents.DotNetBar.PanelEx HostPanel;
        }
    }
}
