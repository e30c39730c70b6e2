/*
 * Provides an editor for a single symbol: a symbol text box, point value and lot size inputs, and
 * two combo boxes whose lists come from SymbolCache. LoadSymbol fills the fields from an existing
 * SymbolSelection and remembers it. It also positions both combos by the selection's IDs through
 * SetComboItem. On OK, BuildSelection turns the fields into a SymbolSelection, stores it in
 * SelectedSymbol and raises SymbolSelected, while the cancel button raises SymbolSaved. LoadSymbol
 * and RefreshComboBoxes both re-run themselves on the UI thread through Invoke when called from
 * another thread.
 */
namespace UnderlyingSymbols.Ui
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using DevComponents.DotNetBar;

    internal sealed class SymbolEntryControl : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Assigned only by OnOkClick after BuildSelection returns a non-null result, so it keeps
        /// its previous value when a build fails.
        /// </summary>
        public DataFeed.SymbolSelection SelectedSymbol;
        /// <summary>
        /// Read at build time; when it is null, the ?. operator leaves BrokerOrderParameters null.
        /// </summary>
        public System.Func<DataFeed.BrokerOrderParameters> OrderParametersProvider;

        /// <summary>
        /// Raised by the cancel button's click, passing that button as sender.
        /// </summary>
        public event System.EventHandler SymbolSaved;

        /// <summary>
        /// Raised after OK once SelectedSymbol already holds the new selection, with this control
        /// as sender.
        /// </summary>
        public event System.EventHandler SymbolSelected;

        private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.PanelEx mainPanel;
        private beeUI.beeTableLayoutPanel layoutPanel;
        private System.Windows.Forms.Label tickLabel;
        private System.Windows.Forms.Label lotSizeLabel;
        private System.Windows.Forms.Label brokerCostsLabel;
        private beeUI.beeDoubleInput pointValueInput;
        private System.Windows.Forms.Label symbolLabel;
        private System.Windows.Forms.Label pointValueLabel;
        private beeUI.beeDoubleInput lotSizeInput;
        private DevComponents.DotNetBar.ButtonX okButton;
        private DevComponents.DotNetBar.ButtonX cancelButton;
        private DevComponents.DotNetBar.Controls.TextBoxX symbolTextBox;
        private DevComponents.DotNetBar.Controls.ComboBoxEx tickComboBox;
        private DevComponents.DotNetBar.Controls.ComboBoxEx brokerCostsComboBox;
        /// <summary>
        /// Assigned only in LoadSymbol and never cleared here; while set, BuildSelection starts
        /// from SymbolSelectionForm2.CopySymbolSelection of it instead of a new SymbolSelection.
        /// </summary>
        private DataFeed.SymbolSelection loadedSelection;

        public SymbolEntryControl()
        {
            this.InitializeComponent();
            this.DoubleBuffered = true;
            OblaRel.ctlBookSettings.ႤႷ<System.Windows.Forms.Control>(this, '͞', 849);
            // InvokeRequired returns false while no window handle exists, so forcing the handle
            // here lets LoadSymbol and RefreshComboBoxes detect cross-thread calls even before the
            // control is shown.
            if (!this.IsHandleCreated)
            {
                this.CreateHandle();
            }
            // double.Epsilon is the smallest positive double, so this minimum keeps point value
            // and lot size above zero.
            this.pointValueInput.MinValue = double.Epsilon;
            this.lotSizeInput.MinValue = double.Epsilon;
            this.cancelButton.Click += new System.EventHandler(this.OnCancelClick);
            this.okButton.Click += new System.EventHandler(this.OnOkClick);
        }

        /// <summary>
        /// Returns without change on a disposed control or a null selection. Off the UI thread it
        /// calls itself synchronously through Invoke, so the disposed check runs again on the UI
        /// thread.
        /// </summary>
        public void LoadSymbol(DataFeed.SymbolSelection solution)
        {
            if (this.IsDisposed || this.Disposing)
            {
                return;
            }
            if (base.InvokeRequired)
            {
                this.Invoke(new System.Windows.Forms.MethodInvoker(() => this.LoadSymbol(solution)));
                return;
            }
            if (solution == null)
            {
                return;
            }
            try
            {
                // Assigned before the fields, so it already holds the new selection if a later
                // assignment throws into the empty catch below.
                this.loadedSelection = solution;
                this.symbolTextBox.Text = solution.Symbol;
                pointValueInput.Value = solution.PointValue;
                lotSizeInput.Value = solution.LotSize;
                beeUI.ComboItem.SetComboItem(tickComboBox, solution.TickID);
                beeUI.ComboItem.SetComboItem(brokerCostsComboBox, solution.BrokerCostsID);
                pointValueInput.SetDisplayFormat();
                lotSizeInput.SetDisplayFormat();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Rebuilds both lists only when OptionComboItems and FuturesComboItems are both non-null
        /// and non-empty; otherwise the current items stay. OptionComboItems feed the tick combo
        /// and FuturesComboItems the broker costs combo.
        /// </summary>
        public void RefreshComboBoxes()
        {
            if (base.InvokeRequired)
            {
                // RefreshComboBoxesCallback re-enters this method on the UI thread, where the else
                // branch then runs.
                this.Invoke(new System.Windows.Forms.MethodInvoker(this.RefreshComboBoxesCallback));
            }
            else
            {
                if ((SymbolCache.OptionComboItems != null) && (SymbolCache.FuturesComboItems != null))
                {
                    if (SymbolCache.OptionComboItems.Count > 0 && SymbolCache.FuturesComboItems.Count > 0)
                    {
                        try
                        {
                            // BeginUpdate and EndUpdate suppress repainting while each list is
                            // cleared and refilled item by item.
                            tickComboBox.BeginUpdate();
                            tickComboBox.Items.Clear();
                            foreach (beeUI.ComboItem item in SymbolCache.OptionComboItems)
                            {
                                tickComboBox.Items.Add(item);
                            }
                            tickComboBox.EndUpdate();
                            brokerCostsComboBox.BeginUpdate();
                            brokerCostsComboBox.Items.Clear();
                            foreach (beeUI.ComboItem item in SymbolCache.FuturesComboItems)
                            {
                                brokerCostsComboBox.Items.Add(item);
                            }
                            brokerCostsComboBox.EndUpdate();
                        }
                        catch (System.Exception ex)
                        {
                            zalneBex.Logger.DFZenvirel.Error(ex);
                        }

                    }

                }

            }

        }

        /// <summary>
        /// Returns null in two cases: an empty symbol, after a dialog is shown and the text box
        /// focused, or any exception, which is logged. Otherwise it returns the assembled
        /// selection.
        /// </summary>
        private DataFeed.SymbolSelection BuildSelection()
        {
            int num;
            int num2;
            try
            {
                if (string.IsNullOrEmpty(this.symbolTextBox.Text))
                {
                    SymbolGridControl.ShowTaskDialog<System.Windows.Forms.IWin32Window, string, string>(OblaRel.Resources.Zenvirel.ႤႨ(), OblaRel.Resources.Zenvirel.ႳႼ(), true, null, 'ů', 340);
                    this.symbolTextBox.Focus();
                }
                else
                {
                    // -1 marks no choice. It stays when nothing is selected or the selected item
                    // is not a ComboItem; for example, with no tick picked, TickID becomes -1.
                    num = -1;
                    object selectedItem = tickComboBox.SelectedItem;
                    if (selectedItem is beeUI.ComboItem)
                    {
                        num = (int)((beeUI.ComboItem)selectedItem).Value;
                    }
                    num2 = -1;
                    selectedItem = brokerCostsComboBox.SelectedItem;
                    if (selectedItem is beeUI.ComboItem)
                    {
                        num2 = (int)((beeUI.ComboItem)selectedItem).Value;
                    }
                    object solution = null;
                    if (this.loadedSelection != null)
                    {
                        solution = SymbolSelectionForm2.CopySymbolSelection<DataFeed.SymbolSelection>(this.loadedSelection, '\u0085', '\u0089');
                        // When ErrorFactory.ႤႷ returns true for the typed text and the loaded
                        // symbol, frmMIFID2.ႣႣ is applied to the copy with the typed text. A new
                        // selection always gets that call.
                        if (ErrorFactory.ႤႷ<string, string>(this.symbolTextBox.Text, this.loadedSelection.Symbol, 196, '¼'))
                        {
                            OblaRel.frmMIFID2.ႣႣ<string, DataFeed.SymbolSelection>((solution as DataFeed.SymbolSelection), this.symbolTextBox.Text, 610, 'Ⱦ');
                        }
                    }
                    else
                    {
                        // Only a new selection is given CurrencyID 1; a copied one keeps the
                        // CurrencyID it carries.
                        solution = new DataFeed.SymbolSelection();
                        (solution as DataFeed.SymbolSelection).CurrencyID = 1;
                        OblaRel.frmMIFID2.ႣႣ<string, DataFeed.SymbolSelection>((solution as DataFeed.SymbolSelection), this.symbolTextBox.Text, 925, 'ρ');
                    }
                    ((DataFeed.SymbolSelection)solution).SecurityID = -1;
                    ((DataFeed.SymbolSelection)solution).Symbol = this.symbolTextBox.Text;
                    ((DataFeed.SymbolSelection)solution).PointValue = ((DevComponents.Editors.DoubleInput)this.pointValueInput).Value;
                    ((DataFeed.SymbolSelection)solution).LotSize = ((DevComponents.Editors.DoubleInput)this.lotSizeInput).Value;
                    ((DataFeed.SymbolSelection)solution).TickID = num;
                    ((DataFeed.SymbolSelection)solution).BrokerCostsID = num2;
                    ((DataFeed.SymbolSelection)solution).DataFeed = "";
                    ((DataFeed.SymbolSelection)solution).BrokerOrderParameters = this.OrderParametersProvider?.Invoke();
                    return (DataFeed.SymbolSelection)solution;
                }
            }
            catch (System.Exception ex)
            {
                zalneBex.Logger.DFZenvirel.Error(ex);
            }
            return null;
        }

        /// <summary>
        /// A null result from BuildSelection, from an empty symbol or a caught exception, leaves
        /// SelectedSymbol unchanged and raises no event.
        /// </summary>
        private void OnOkClick(object sender, System.EventArgs e)
        {
            var solution = this.BuildSelection();
            if (solution == null)
            {
                return;
            }
            SelectedSymbol = solution;
            if (this.SymbolSelected != null)
            {
                this.SymbolSelected(this, System.EventArgs.Empty);
            }

        }

        /// <summary>
        /// Disposes the designer container before the base class releases the child controls and
        /// the handle.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Places labels in column 0, rows 1 to 5. Beside them in column 1, each spanning three
        /// columns, go the text box, the two number inputs and the two combos. OK and Cancel sit in
        /// columns 2 and 3 of row 7. Text, size and position come from the resources under each
        /// control's name key. Both combos are owner-drawn drop-down lists that show each item's
        /// Text property.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SymbolEntryControl));
            mainPanel = new DevComponents.DotNetBar.PanelEx();
            layoutPanel = new beeUI.beeTableLayoutPanel();
            this.symbolLabel = new System.Windows.Forms.Label();
            this.okButton = new DevComponents.DotNetBar.ButtonX();
            this.cancelButton = new DevComponents.DotNetBar.ButtonX();
            this.tickLabel = new System.Windows.Forms.Label();
            this.lotSizeLabel = new System.Windows.Forms.Label();
            this.pointValueLabel = new System.Windows.Forms.Label();
            this.brokerCostsLabel = new System.Windows.Forms.Label();
            this.symbolTextBox = new DevComponents.DotNetBar.Controls.TextBoxX();
            pointValueInput = new beeUI.beeDoubleInput();
            lotSizeInput = new beeUI.beeDoubleInput();
            this.tickComboBox = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.brokerCostsComboBox = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            mainPanel.SuspendLayout();
            layoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)pointValueInput).BeginInit();
            ((System.ComponentModel.ISupportInitialize)lotSizeInput).BeginInit();
            this.SuspendLayout();
            mainPanel.CanvasColor = ErrorFactory.ႥႷ(769, 789);
            mainPanel.ColorSchemeStyle = (DevComponents.DotNetBar.eDotNetBarStyle)9;
            mainPanel.Controls.Add(layoutPanel);
            mainPanel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(mainPanel, "Ⴓ");
            mainPanel.Name = "Ⴓ";
            mainPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            mainPanel.Style.BackColor1.ColorSchemePart = (DevComponents.DotNetBar.eColorSchemePart)51;
            mainPanel.Style.Border = (DevComponents.DotNetBar.eBorderType)1;
            mainPanel.Style.BorderColor.ColorSchemePart = (DevComponents.DotNetBar.eColorSchemePart)53;
            mainPanel.Style.ForeColor.ColorSchemePart = (DevComponents.DotNetBar.eColorSchemePart)54;
            mainPanel.Style.GradientAngle = 90;
            layoutPanel.BackColor = ErrorFactory.ႥႷ(658, 641);
            resources.ApplyResources(layoutPanel, "Ⴍ");
            layoutPanel.Controls.Add(this.symbolLabel, 0, 1);
            layoutPanel.Controls.Add(this.okButton, 2, 7);
            layoutPanel.Controls.Add(this.cancelButton, 3, 7);
            layoutPanel.Controls.Add(this.tickLabel, 0, 4);
            layoutPanel.Controls.Add(this.lotSizeLabel, 0, 3);
            layoutPanel.Controls.Add(this.pointValueLabel, 0, 2);
            layoutPanel.Controls.Add(this.brokerCostsLabel, 0, 5);
            layoutPanel.Controls.Add(this.symbolTextBox, 1, 1);
            layoutPanel.Controls.Add(pointValueInput, 1, 2);
            layoutPanel.Controls.Add(lotSizeInput, 1, 3);
            layoutPanel.Controls.Add(this.tickComboBox, 1, 4);
            layoutPanel.Controls.Add(this.brokerCostsComboBox, 1, 5);
            layoutPanel.Name = "Ⴍ";
            resources.ApplyResources(this.symbolLabel, "Ⴗ");
            this.symbolLabel.Name = "Ⴗ";
            this.okButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.okButton, "Ⴄ");
            this.okButton.Name = "Ⴄ";
            this.okButton.Style = (DevComponents.DotNetBar.eDotNetBarStyle)9;
            this.cancelButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.cancelButton, "Ⴐ");
            this.cancelButton.Name = "Ⴐ";
            this.cancelButton.Style = (DevComponents.DotNetBar.eDotNetBarStyle)9;
            resources.ApplyResources(this.tickLabel, "ႠႠ");
            this.tickLabel.Name = "ႠႠ";
            resources.ApplyResources(this.lotSizeLabel, "ႠႤ");
            this.lotSizeLabel.Name = "ႠႤ";
            resources.ApplyResources(this.pointValueLabel, "Ⴍ");
            this.pointValueLabel.Name = "Ⴍ";
            resources.ApplyResources(this.brokerCostsLabel, "ႠႷ");
            this.brokerCostsLabel.Name = "ႠႷ";
            this.symbolTextBox.Border.Class = "VisualCompareBox";
            this.symbolTextBox.Border.CornerType = (DevComponents.DotNetBar.eCornerType)1;
            layoutPanel.SetColumnSpan(this.symbolTextBox, 3);
            resources.ApplyResources(this.symbolTextBox, "Ⴀ");
            this.symbolTextBox.Name = "Ⴀ";
            this.symbolTextBox.PreventEnterBeep = true;
            pointValueInput.AutoSetDisplayFormat = true;
            pointValueInput.AutoSetIncrement = false;
            pointValueInput.BackgroundStyle.Class = "VisualCompareBox";
            pointValueInput.BackgroundStyle.CornerType = (DevComponents.DotNetBar.eCornerType)1;
            pointValueInput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            layoutPanel.SetColumnSpan(pointValueInput, 3);
            pointValueInput.DisplayFormat = "";
            resources.ApplyResources(pointValueInput, "ႠႳ");
            pointValueInput.Increment = 1.0;
            pointValueInput.Name = "ႠႳ";
            pointValueInput.ShowUpDown = true;
            pointValueInput.ValueChangedTrigger = (DevComponents.Editors.eTriggerType)2;
            lotSizeInput.AutoSetDisplayFormat = true;
            lotSizeInput.AutoSetIncrement = false;
            lotSizeInput.BackgroundStyle.Class = "TextBoxBorder";
            lotSizeInput.BackgroundStyle.CornerType = (DevComponents.DotNetBar.eCornerType)1;
            lotSizeInput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            layoutPanel.SetColumnSpan(lotSizeInput, 3);
            lotSizeInput.DisplayFormat = "N0";
            resources.ApplyResources(lotSizeInput, "Ⴃ");
            lotSizeInput.Increment = 1.0;
            lotSizeInput.Name = "Ⴃ";
            lotSizeInput.ShowUpDown = true;
            lotSizeInput.ValueChangedTrigger = (DevComponents.Editors.eTriggerType)2;
            layoutPanel.SetColumnSpan(this.tickComboBox, 3);
            this.tickComboBox.DisplayMember = "Text";
            resources.ApplyResources(this.tickComboBox, "Ⴓ");
            this.tickComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.tickComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tickComboBox.FormattingEnabled = true;
            this.tickComboBox.Name = "Ⴓ";
            this.tickComboBox.Style = (DevComponents.DotNetBar.eDotNetBarStyle)9;
            layoutPanel.SetColumnSpan(this.brokerCostsComboBox, 3);
            this.brokerCostsComboBox.DisplayMember = "Text";
            resources.ApplyResources(this.brokerCostsComboBox, "Ⴈ");
            this.brokerCostsComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.brokerCostsComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.brokerCostsComboBox.FormattingEnabled = true;
            this.brokerCostsComboBox.Name = "Ⴈ";
            this.brokerCostsComboBox.Style = (DevComponents.DotNetBar.eDotNetBarStyle)9;
            resources.ApplyResources(this, "this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(mainPanel);
            this.DoubleBuffered = true;
            this.Name = "Ⴜ";
            ((System.Windows.Forms.Control)mainPanel).ResumeLayout(false);
            ((System.Windows.Forms.Control)layoutPanel).ResumeLayout(false);
            ((System.Windows.Forms.Control)layoutPanel).PerformLayout();
            ((System.ComponentModel.ISupportInitialize)pointValueInput).EndInit();
            ((System.ComponentModel.ISupportInitialize)lotSizeInput).EndInit();
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Forwards the click's own sender and arguments; with no subscribers nothing happens.
        /// </summary>
        private void OnCancelClick(object sender, System.EventArgs e)
        {
            if (this.SymbolSaved == null)
            {
                return;
            }
            this.SymbolSaved(sender, e);
        }

        /// <summary>
        /// Parameterless target that RefreshComboBoxes wraps in a MethodInvoker for the
        /// cross-thread Invoke.
        /// </summary>
        private void RefreshComboBoxesCallback()
        {
            this.RefreshComboBoxes();
        }

        /// <summary>
        /// Groups control references and an OblaRel.OblaRel field; the empty constructor sets
        /// nothing, so every field starts null.
        /// </summary>
        internal sealed class ControlSet
        {
            internal OblaRel.OblaRel Feed;
            internal beeUI.beeTableLayoutPanel LayoutPanel;
            internal System.Windows.Forms.Label Label1;
            internal System.Windows.Forms.Label Label2;
            internal System.Windows.Forms.Label Label3;
            internal DevComponents.DotNetBar.ButtonX Button1;
            internal DevComponents.DotNetBar.ButtonX Button2;
            internal System.Windows.Forms.Label Label4;
            internal System.Windows.Forms.Label Label5;
            internal System.Windows.Forms.Label Label6;
            internal DevComponents.DotNetBar.Controls.ComboBoxEx ComboBox1;
            internal DevComponents.DotNetBar.Controls.ComboBoxEx ComboBox2;
            internal DevComponents.DotNetBar.Controls.ComboBoxEx ComboBox3;
            internal DevComponents.DotNetBar.ExpandablePanel ExpandablePanel;
            internal DevComponents.DotNetBar.Controls.ComboBoxEx ComboBox4;
            internal beeUI.beeDoubleInput DoubleInput;
            internal DevComponents.Editors.IntegerInput IntegerInput;
            internal System.Windows.Forms.Label Label7;

            internal ControlSet()
            {
            }
        }

    }
}
