/*
 * Presents a dialog that lists the trading room's controllers and reports the one the user picks.
 * The constructor fills the list from TradingRoom.TradingRoom.tradingRoom.Controllers and keeps
 * each ControllerItem in its row's Tag. A double-click or the OK button copies the selected row's
 * Tag into myData, which SelectedController reads after the dialog closes. The myData object also
 * holds the buttons, column header and main panel that InitializeComponent creates.
 */
#region using

using System;
using System.Collections.Generic;
using System.Drawing;

using System.Windows.Forms;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

using TradingRoom;

using zalneBex;

#endregion

namespace App.Optimization
{
    internal sealed class OptimizationSelectionForm : DevComponents.DotNetBar.Metro.MetroForm
    {
        private System.ComponentModel.IContainer components;
        private beeUI.beeTableLayoutPanel tableLayoutPanel;
        private System.Windows.Forms.Label titleLabel;
        private ListViewEx controllerListView;
        /// <summary>
        /// Created in the constructor before InitializeComponent runs, because InitializeComponent
        /// assigns controls into its fields and would fail on a null reference otherwise.
        /// </summary>
        private beeChart.beeOptimizationDialogManager.OptimizationDialogControls myData;


        /// <summary>
        /// Null until a row is double-clicked, or selected and confirmed with the OK button.
        /// </summary>
        public ControllerItem SelectedController
        {
            get
            {
                return myData.selectedController;
            }
        }


        /// <summary>
        /// Callers can check for zero to learn that no controller passed the permission filter.
        /// </summary>
        public int ItemCount
        {
            get
            {
                return controllerListView.Items.Count;
            }
        }



        public OptimizationSelectionForm()
        {
            myData = new beeChart.beeOptimizationDialogManager.OptimizationDialogControls();
            InitializeComponent();

            // Any exception here, such as a missing icon file, is logged and swallowed, so the
            // form is still built with whatever rows were added before the failure.
            try
            {
                string iconPath = global::System.AppDomain.CurrentDomain.BaseDirectory + @"etc\buttons.ico";

                if (iconPath != null)
                {
                    this.Icon = new Icon(iconPath);
                }

                controllerListView.BackColor = StyleManager.MetroColorGeneratorParameters.CanvasColor;

                controllerListView.BeginUpdate();


                ListViewItem _itemController;


                controllerListView.Items.Clear();

                if (TradingRoom.TradingRoom.tradingRoom != null)
                {
                    foreach (KeyValuePair<int, ControllerItem> controllerPairItem in TradingRoom.TradingRoom.tradingRoom.Controllers)
                    {
                        // Only controllers whose permission is exactly "A" or "X" are listed; the
                        // comparison is case-sensitive.
                        if (controllerPairItem.Value.permission == "A" || controllerPairItem.Value.permission == "X")
                        {
                            _itemController = new ListViewItem(controllerPairItem.Value.nome);

                            // The handlers read the controller back from this Tag rather than
                            // looking it up by the displayed text.
                            _itemController.Tag = controllerPairItem.Value;

                            controllerListView.Items.Add(_itemController);
                        }


                    }
                }

                controllerListView.EndUpdate();
            }
            catch(Exception ex)
            {

                Logger.Main.Error(ex);
            }

        }

        private void controllerListView_DoubleClick(object sender, EventArgs e)
        {


            if (controllerListView.SelectedItems == null)
            {
                return;
            }

            if (controllerListView.SelectedItems.Count < 1)
            {
                return;
            }

            // MultiSelect is off, so the first selected item is the only one.
            object selectedObject = controllerListView.SelectedItems[0];

            if (selectedObject is ListViewItem)
            {
                object myobject = ((ListViewItem)selectedObject).Tag;
                myData.selectedController = myobject as ControllerItem;

                this.DialogResult = DialogResult.OK;
                this.Close();
            }

        }

        private void controllersListView_Resize(object sender, EventArgs e)
        {
            // Makes the single column fill the visible width, leaving room for a vertical
            // scrollbar; for example, a 300-pixel list with a 17-pixel scrollbar gives 300 - 17 -
            // 4 = 279.
            myData.groupColumnHeader.Width = controllerListView.Size.Width - System.Windows.Forms.SystemInformation.VerticalScrollBarWidth - 4;
        }

        /// <summary>
        /// The button's DialogResult is OK, so the form closes with OK even when no row is
        /// selected, and SelectedController then stays null.
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            if (controllerListView.SelectedItems.Count > 0)
            {
                myData.selectedController = controllerListView.SelectedItems[0].Tag as ControllerItem;
            }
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
        /// The table places the title in row 1, the list in row 3 and the OK and Cancel buttons in
        /// row 4, while sizes and text come from the form's resources.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OptimizationSelectionForm));
            this.tableLayoutPanel = new beeUI.beeTableLayoutPanel();
            this.titleLabel = new System.Windows.Forms.Label();
            this.myData.okButton = new ButtonX();
            this.myData.cancelButton = new ButtonX();
            this.controllerListView = new ListViewEx();
            this.myData.groupColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.myData.mainPanel = new PanelEx();
            this.tableLayoutPanel.SuspendLayout();
            this.myData.mainPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.BackColor = Color.Transparent;
            resources.ApplyResources(this.tableLayoutPanel, "tableLayoutPanel");
            this.tableLayoutPanel.Controls.Add(this.titleLabel, 1, 1);
            this.tableLayoutPanel.Controls.Add(this.myData.okButton, 2, 4);
            this.tableLayoutPanel.Controls.Add(this.myData.cancelButton, 4, 4);
            this.tableLayoutPanel.Controls.Add(this.controllerListView, 1, 3);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            // 
            // titleLabel
            // 
            resources.ApplyResources(this.titleLabel, "titleLabel");
            this.tableLayoutPanel.SetColumnSpan(this.titleLabel, 4);
            this.titleLabel.Name = "titleLabel";
            // 
            // okButton
            // 
            this.myData.okButton.AccessibleRole = AccessibleRole.PushButton;
            this.myData.okButton.DialogResult = DialogResult.OK;
            resources.ApplyResources(this.myData.okButton, "okButton");
            this.myData.okButton.Name = "okButton";
            this.myData.okButton.Style = eDotNetBarStyle.StyleManagerControlled;
            this.myData.okButton.Click += new EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.myData.cancelButton.AccessibleRole = AccessibleRole.PushButton;
            this.myData.cancelButton.DialogResult = DialogResult.Cancel;
            resources.ApplyResources(this.myData.cancelButton, "cancelButton");
            this.myData.cancelButton.Name = "cancelButton";
            this.myData.cancelButton.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // controllerListView
            // 
            this.controllerListView.Border.Class = "ListViewBorder";
            this.controllerListView.Border.CornerType = eCornerType.Square;
            this.controllerListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.myData.groupColumnHeader});
            this.tableLayoutPanel.SetColumnSpan(this.controllerListView, 4);
            resources.ApplyResources(this.controllerListView, "controllerListView");
            this.controllerListView.HeaderStyle = ColumnHeaderStyle.None;
            this.controllerListView.MultiSelect = false;
            this.controllerListView.Name = "controllerListView";
            this.controllerListView.UseCompatibleStateImageBehavior = false;
            this.controllerListView.View = View.Details;
            this.controllerListView.DoubleClick += new EventHandler(this.controllerListView_DoubleClick);
            this.controllerListView.Resize += new EventHandler(this.controllersListView_Resize);
            // 
            // groupColumnHeader
            // 
            resources.ApplyResources(this.myData.groupColumnHeader, "groupColumnHeader");
            // 
            // mainPanel
            // 
            this.myData.mainPanel.CanvasColor = SystemColors.Control;
            this.myData.mainPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.myData.mainPanel.Controls.Add(this.tableLayoutPanel);
            this.myData.mainPanel.DisabledBackColor = Color.Empty;
            resources.ApplyResources(this.myData.mainPanel, "mainPanel");
            this.myData.mainPanel.Name = "mainPanel";
            this.myData.mainPanel.Style.Alignment = StringAlignment.Center;
            this.myData.mainPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.myData.mainPanel.Style.Border = eBorderType.SingleLine;
            this.myData.mainPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.myData.mainPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.myData.mainPanel.Style.GradientAngle = 90;
            // 
            // OptimizationSelectionForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.myData.mainPanel);
            this.DoubleBuffered = true;
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OptimizationSelectionForm";
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            this.myData.mainPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
