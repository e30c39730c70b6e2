/*
 * A metro-styled dialog that shows a scripted indicator's parameters in a grid alongside eight
 * output plot controls. Both constructors run the same setup: an optional icon, a forced window
 * handle, InitializeDatabase, tab-strip colouring, grid options and the mapping of the eight
 * output controls. They then load the indicator by name. The first constructor falls back to
 * LoadParameters on the indicator's file when its name is empty. The second loads nothing in that
 * case. Dispose releases the connection and components held in the shared context object.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using beeUI;

namespace brameDor
{
    public partial class FrmIndicatorParameters2 : DevComponents.DotNetBar.Metro.MetroForm
    {
        private DevComponents.DotNetBar.ButtonX okButton;
        private DevComponents.DotNetBar.ButtonX cancelButton;
        private System.Windows.Forms.DataGridViewTextBoxColumn valueColumn;
        private DevComponents.DotNetBar.Controls.CheckBoxX chkAlternate;
        public DevComponents.DotNetBar.Controls.CheckBoxX chkOverlap;
        private beeUI.beeTableLayoutPanel layoutPanel;
        private jallaLix.ctlIndicatorOutput outputEditor;
        private jallaLix.ctlIndicatorOutput outputControl;
        private jallaLix.ctlIndicatorOutput plotOutput6;
        /// <summary>
        /// Cleared first in each constructor, then set to the caller's key, which is allowed
        /// because readonly fields may be assigned anywhere in a constructor.
        /// </summary>
        private readonly string indicatorKey;
        /// <summary>
        /// Eight slots, filled in the constructor. Five slots come from the context object and
        /// three from this form's own fields.
        /// </summary>
        private readonly jallaLix.ctlIndicatorOutput[] outputControls;
        private DevComponents.DotNetBar.SuperTabControl tabControl;
        private DevComponents.DotNetBar.SuperTabItem parametersTab;
        private DevComponents.DotNetBar.SuperTabControlPanel tabPanel;
        private DevComponents.DotNetBar.PanelEx topPanel;
        private DevComponents.DotNetBar.PanelEx bottomPanel;
        private beeUI.beeSuperGrid parameterGrid;
        private DevComponents.DotNetBar.SuperGrid.GridColumn valueGridColumn;
        private DevComponents.DotNetBar.ButtonX applyButton;
        private ScriptedIndicator activeIndicator;
        private DevComponents.DotNetBar.ButtonItem applyItem;
        /// <summary>
        /// Shared state holding the connection string, the connection, a components container and
        /// five of the output controls. Its connectionString carries the indicator name that gets
        /// passed to LoadIndicator.
        /// </summary>
        private jallaLix.ctlIndicatorOutput.OutputGridState context;

        /// <summary>
        /// Backing delegate for OnSubmit. It is null while no handler is attached.
        /// </summary>
        private OnSubmitDelegate submitHandler;
        public event OnSubmitDelegate OnSubmit
        {
            // Lock-free add: it reads the current delegate, combines the new handler in, and
            // publishes the result with CompareExchange. If another thread swapped the field in
            // between, the returned value differs from the snapshot and the loop retries, so no
            // handler is lost.
            add
            {
                Delegate obj;
                Delegate before;
                Delegate wanted;
                do
                {
                    obj = submitHandler;
                    before = obj;
                    wanted = Delegate.Combine(before, value);
                    obj = Interlocked.CompareExchange(ref submitHandler, wanted as OnSubmitDelegate, before as OnSubmitDelegate);
                }
                while (!ReferenceEquals(obj, before));
            }
            // Same retry loop as add. Delegate.Remove yields null when the last handler is
            // removed, leaving the field null again.
            remove
            {
                Delegate obj;
                Delegate before;
                Delegate wanted;
                do
                {
                    obj = submitHandler;
                    before = obj;
                    wanted = Delegate.Remove(before, value);
                    obj = Interlocked.CompareExchange(ref submitHandler, wanted as OnSubmitDelegate, before as OnSubmitDelegate);
                }
                while (!ReferenceEquals(obj, before));
            }
        }
        /// <summary>
        /// Null when the form was built from a name with the second constructor.
        /// </summary>
        public ScriptedIndicator IndicatorItem { get { return activeIndicator; } }
        public FrmIndicatorParameters2(ScriptedIndicator Indicator, string key)
        {
            context = new jallaLix.ctlIndicatorOutput.OutputGridState();
            context.connectionString = string.Empty;
            indicatorKey = string.Empty;
            outputControls = new jallaLix.ctlIndicatorOutput[8];
            InitializeComponent();
            string iconfile = string.Empty;
            // Path under the application base directory. When the file is absent, the form keeps
            // its designer icon.
            iconfile = $@"{AppDomain.CurrentDomain.BaseDirectory}Icons\icon.ico";
            if (System.IO.File.Exists(iconfile))
            {
                this.Icon = new System.Drawing.Icon(iconfile);
            }
            SetDarkTrackbar(this);
            // Creates the native window before the form is shown, so later setup runs against an
            // existing handle. Reading Handle afterwards also guarantees creation.
            if (!this.IsHandleCreated)
            {
                this.CreateHandle();
            }

            IntPtr handle = this.Handle;
            InitializeDatabase();
            tabControl.TabStripColorTable.Background.Colors = new Color[] { DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters.Silver.CanvasColor };

            Color canvasColor = DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters.Silver.CanvasColor;
            // Picks the control-box colour from the canvas brightness, using a 299/587/114
            // weighted average out of 1000. White (255,255,255) gives 255, which is above 127, so
            // the image is black. A dark canvas of (60,60,60) gives 60, so the image is white.
            tabControl.TabStripColorTable.ControlBoxDefault.Image = (canvasColor.R * 299 + canvasColor.G * 587 + canvasColor.B * 114) / 1000 > 127 ? Color.Black : Color.White;

            parameterGrid.Font = this.Font;

            parameterGrid.PrimaryGrid.ColumnHeader.RowHeight = 22;

            // MultiSelect is set true and then false, so the grid ends with single selection.
            // AllowEdit false blocks editing even though ReadOnly is false.
            parameterGrid.PrimaryGrid.MultiSelect = true;
            parameterGrid.PrimaryGrid.ReadOnly = false;
            parameterGrid.PrimaryGrid.ShowRowHeaders = false;
            parameterGrid.PrimaryGrid.MultiSelect = false;
            parameterGrid.PrimaryGrid.AllowEdit = false;
            parameterGrid.PrimaryGrid.SelectionGranularity = DevComponents.DotNetBar.SuperGrid.SelectionGranularity.Cell;

            indicatorKey = key;
            activeIndicator = Indicator;
            context.connectionString = Indicator.Name;

            // Slots are filled in reverse of the context names. Slot 0, labelled "1" below, is
            // fifthOutput, and slot 4, labelled "5", is firstOutput.
            outputControls[0] = context.fifthOutput;
            outputControls[1] = context.fourthOutput;
            outputControls[2] = context.thirdOutput;
            outputControls[3] = context.secondOutput;
            outputControls[4] = context.firstOutput;
            outputControls[5] = plotOutput6;
            outputControls[6] = outputControl;
            outputControls[7] = outputEditor;

            // Each of the eight controls starts inactive, numbered 1 to 8, with text input off and
            // its watchlist checkbox hidden. Loading can later re-enable the ones in use.
            for (int i = 0; i < 8; i++)
            {
                outputControls[i].Active = false;
                outputControls[i].lblPlot.Text = (i + 1).ToString();
                outputControls[i].UseTextInput(false);
                outputControls[i].HideWatchlistCheckbox();
            }

            tabControl.SelectedTabIndex = 0;
            // A non-empty indicator name loads by name and returns early, which skips
            // LoadParameters. Only an empty name falls back to loading from the indicator's
            // fileName.
            if (!string.IsNullOrEmpty(context.connectionString))
            {
                LoadIndicator(context.connectionString);
                return;
            }
            LoadParameters(activeIndicator.fileName);
        }
        /// <summary>
        /// Builds the dialog from a name alone, with no indicator object attached. With an empty
        /// name, nothing is loaded and the grid stays as configured.
        /// </summary>
        public FrmIndicatorParameters2(string indicatorName, string key)
        {
            context = new jallaLix.ctlIndicatorOutput.OutputGridState();
            context.connectionString = string.Empty;
            indicatorKey = string.Empty;
            outputControls = new jallaLix.ctlIndicatorOutput[8];
            InitializeComponent();
            string iconfile = string.Empty;
            iconfile = $@"{AppDomain.CurrentDomain.BaseDirectory}Icons\icon.ico";
            if (System.IO.File.Exists(iconfile))
            {
                this.Icon = new System.Drawing.Icon(iconfile);
            }
            SetDarkTrackbar(this);
            if (!this.IsHandleCreated)
            {
                this.CreateHandle();
            }

            IntPtr handle = this.Handle;
            InitializeDatabase();
            tabControl.TabStripColorTable.Background.Colors = new Color[] { DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters.Silver.CanvasColor };

            Color canvasColor = DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters.Silver.CanvasColor;
            tabControl.TabStripColorTable.ControlBoxDefault.Image = (canvasColor.R * 299 + canvasColor.G * 587 + canvasColor.B * 114) / 1000 > 127 ? Color.Black : Color.White;

            parameterGrid.Font = this.Font;

            parameterGrid.PrimaryGrid.ColumnHeader.RowHeight = 22;

            parameterGrid.PrimaryGrid.MultiSelect = true;
            parameterGrid.PrimaryGrid.ReadOnly = false;
            parameterGrid.PrimaryGrid.ShowRowHeaders = false;
            parameterGrid.PrimaryGrid.MultiSelect = false;
            parameterGrid.PrimaryGrid.AllowEdit = false;
            parameterGrid.PrimaryGrid.SelectionGranularity = DevComponents.DotNetBar.SuperGrid.SelectionGranularity.Cell;

            indicatorKey = key;
            // IndicatorItem returns this null until something else assigns it.
            activeIndicator = null;
            context.connectionString = indicatorName;

            outputControls[0] = context.fifthOutput;
            outputControls[1] = context.fourthOutput;
            outputControls[2] = context.thirdOutput;
            outputControls[3] = context.secondOutput;
            outputControls[4] = context.firstOutput;
            outputControls[5] = plotOutput6;
            outputControls[6] = outputControl;
            outputControls[7] = outputEditor;

            for (int i = 0; i < 8; i++)
            {
                outputControls[i].Active = false;
                outputControls[i].lblPlot.Text = (i + 1).ToString();
                outputControls[i].UseTextInput(false);
                outputControls[i].HideWatchlistCheckbox();
            }

            tabControl.SelectedTabIndex = 0;
            if (!string.IsNullOrEmpty(context.connectionString))
            {
                LoadIndicator(context.connectionString);
            }
        }
        /// <summary>
        /// Runs cleanup only on explicit disposal, not from the finalizer path. An open connection
        /// is closed before it is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (context.connection != null)
                {
                    if (context.connection.State == System.Data.ConnectionState.Open)
                    {
                        context.connection.Close();
                    }
                    context.connection.Dispose();
                    // Nulling the references makes a second Dispose call skip these blocks.
                    context.connection = null;
                }
                if (context.components != null)
                {
                    context.components.Dispose();
                    context.components = null;
                }
            }
            // Base disposal runs last, after the context resources have been released.
            base.Dispose(disposing);
        }
    }
}
