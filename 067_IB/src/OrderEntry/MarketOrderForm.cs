/*
 * Builds a market-order entry panel that submits one order for a chosen symbol, or two linked
 * orders when a second symbol is supplied. The constructor creates the shared settings control,
 * lays out the controls, fills the account list from the data feed and wires the quantity
 * handlers. Initialize must then be called to set the symbols and side. That call decides whether
 * the second-leg rows are shown and how the order button is coloured. Clicking the order button
 * reads the quantities and account, builds default market orders from the data feed and hands them
 * to the base class for submission, while a linked pair of quantity boxes mirror each other's
 * edits.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;
using DataFeed;
using calneVo;
using beeUI;
using IB;
using IB.Resources;

namespace OrderEntry
{
    internal sealed partial class MarketOrderForm : ChartMarketOrderParameters
    {
        internal Label sideLabel;
        internal ButtonX cancelButton;
        internal Label limitPriceLabel;
        private Label secondSymbolLabel;
        /// <summary>
        /// Quantity for the first symbol; InitializeComponent creates it with a minimum and
        /// starting value of 1, and the Quantity setter writes into it.
        /// </summary>
        private IntegerInput Edit;
        /// <summary>
        /// Holds the data feed, symbols, side and most of the layout's controls;
        /// InitializeComponent assigns into its members, so it has to exist before that call.
        /// </summary>
        private ctlBookSettings.BookSettingsControl Container;

        public MarketOrderForm(IBDataFeed b)
        {
            // Must come before InitializeComponent, which writes into Container's controls and
            // would otherwise throw a NullReferenceException.
            Container = new ctlBookSettings.BookSettingsControl();
            InitializeComponent();
            // Cleared until Initialize supplies the symbols; Add_Click and both mirroring handlers
            // treat a null ParentInvestor as a single-leg order.
            Container.ParentInvestor = null;
            Container.BSymbol = null;
            Container.DataFeed = b;

            // Each account name returned by the data feed becomes a combo entry, in the order
            // returned.
            foreach (string k in Container.DataFeed.GetAccounts(string.Empty))
            {
                Container.ComboBox.Items.Add(k);
            }

            // With no accounts nothing is selected, and Add_Click then takes whatever text the
            // combo holds as the order's account.
            if (Container.ComboBox.Items.Count > 0)
            {
                Container.ComboBox.SelectedIndex = 0;
            }

            SymbolSelectionPanel.SetValueChangedTrigger(Edit, eTriggerType.Immediate, 314, 324);
            SymbolSelectionPanel.SetValueChangedTrigger(Container.NPQuantity, eTriggerType.Immediate, 359, 281);

            // These handlers run in addition to the mirroring handlers attached in
            // InitializeComponent, which were subscribed first and so fire first.
            Edit.ValueChanged += new EventHandler(NumericOrderEdit_ValueChanged);
            Container.NPQuantity.ValueChanged += new EventHandler(NPOrderEdit_ValueChanged);

            DisclaimerForm.SetupDragTargets(this, new Control[] { sideLabel, limitPriceLabel, secondSymbolLabel, Container.TableOrder }, 623, 565);

            Edit.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Right;
            Container.NPQuantity.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Right;
            SetQuantityShortcutsToControls(new IntegerInput[2] { Edit, Container.NPQuantity });
        }

        public override double Quantity
        {
            get
            {
                return base.Quantity;
            }
            set
            {
                // Negative input is clamped to zero; the base keeps any fraction while the editor
                // gets a truncated int, so 2.7 is stored as 2.7 but shown as 2.
                if (value < 0)
                {
                    value = 0;
                }
                base.Quantity = value;
                Edit.Value = (int)value;
            }
        }

        /// <summary>
        /// Initializes the parameters.
        /// </summary>
        /// <param name="symbol"></param>
        /// <param name="neighbor"></param>
        /// <param name="side"></param>
        public override void Initialize(SymbolSelection symbol, SymbolSelection neighbor, Side side)
        {
            Container.BSymbol = symbol;
            Container.ParentInvestor = neighbor;

            // A second symbol switches on the two-leg layout: rows 2 and 3, holding the link
            // button and the second quantity box, get their heights, and each quantity label names
            // its own symbol.
            if (Container.ParentInvestor != null)
            {
                Container.TableOrder.RowStyles[2].Height = 28f;
                Container.TableOrder.RowStyles[3].Height = 26f;
                Container.NPQuantity.Visible = true;
                Container.LinkButton.Checked = true;
                limitPriceLabel.Text = string.Format(ResourceBatch.GetQuantityLabelFormat(), SymbolDetailsPanel.GetSymbolName(Container.BSymbol, '\u0005', '\\'));
                secondSymbolLabel.Text = string.Format(ResourceBatch.GetQuantityLabelFormat(), SymbolDetailsPanel.GetSymbolName(Container.ParentInvestor, 'Ą', 'ŝ'));
            }
            else
            {
                Container.TableOrder.RowStyles[2].Height = 0f;
                Container.TableOrder.RowStyles[3].Height = 0f;
                Container.NPQuantity.Visible = false;
                Container.LinkButton.Checked = false;
                limitPriceLabel.Text = ResourceBatch.GetQuantityLabel();
                // Shrinks the form by the two collapsed rows, the 28 and 26 pixels the linked
                // layout would give them, 54 in total.
                Height = Height - 54;
            }

            Container.Order = side;

            // Buy-type sides get a green button with Buy text and sell-type sides a red one with
            // Sell text; a side outside both groups leaves the button as InitializeComponent set
            // it.
            switch (Container.Order)
            {
                case Side.Buy:
                case Side.BuyToCover:
                case Side.BuyToOpen:
                    Container.OrderButton.ColorTable = eButtonColor.Flat;
                    // Canvas luminance above 127 counts as a light theme; the hover handlers
                    // attached here restore the matching idle colours on mouse leave.
                    if (StyleManager.MetroColorGeneratorParameters.CanvasColor.Luminance() > 127)
                    {
                        Container.OrderButton.BackColor = OptionChainSelectionSnapshot.GetGreenColor(77, 40);
                        Container.OrderButton.TextColor = IB.Resources.frmCustomFilterExpiries.PickColor('!', 8);
                        Container.OrderButton.HotTrackingStyle = eHotTrackingStyle.Color;
                        Container.OrderButton.MouseEnter += new EventHandler(BuyButton_MouseEnter);
                        Container.OrderButton.MouseLeave += new EventHandler(BuyButton_MouseLeave);
                    }
                    else
                    {
                        Container.OrderButton.BackColor = ChartOrderForm.GetColor('˱', 733);
                        Container.OrderButton.TextColor = frmLoginNotice.GetForeColor(123, 'n');
                        Container.OrderButton.HotTrackingStyle = eHotTrackingStyle.Color;
                        Container.OrderButton.MouseEnter += new EventHandler(BuyButtonDark_MouseEnter);
                        Container.OrderButton.MouseLeave += new EventHandler(BuyButtonDark_MouseLeave);
                    }
                    Container.OrderButton.Text = ResourceBatch.GetBuyText();
                    break;
                case Side.Sell:
                case Side.SellShort:
                case Side.SellToClose:
                case Side.SellToOpen:
                    Container.OrderButton.ColorTable = eButtonColor.Flat;
                    if (StyleManager.MetroColorGeneratorParameters.CanvasColor.Luminance() > 127)
                    {
                        Container.OrderButton.BackColor = Color.Maroon;
                        Container.OrderButton.TextColor = Color.White;
                        Container.OrderButton.HotTrackingStyle = eHotTrackingStyle.Color;
                        Container.OrderButton.MouseEnter += new EventHandler(SellButton_MouseEnter);
                        Container.OrderButton.MouseLeave += new EventHandler(SellButton_MouseLeave);
                    }
                    else
                    {
                        Container.OrderButton.BackColor = Color.Coral;
                        Container.OrderButton.TextColor = Color.Black;
                        Container.OrderButton.HotTrackingStyle = eHotTrackingStyle.Color;
                        Container.OrderButton.MouseEnter += new EventHandler(SellButtonDark_MouseEnter);
                        Container.OrderButton.MouseLeave += new EventHandler(SellButtonDark_MouseLeave);
                    }
                    Container.OrderButton.Text = ResourceBatch.GetSellText();
                    break;
            }
        }

        private void Add_Click(object sender, EventArgs e)
        {
            // Stores the entered quantity in the base class's field before any order is built.
            m_Quantity = Edit.Value;

            Side side = Container.Order;

            // Only the three buy sides give a positive quantity; every other side is sent
            // negative, so Edit at 5 with SellShort requests -5.
            double quantity = (side == Side.Buy || side == Side.BuyToCover || side == Side.BuyToOpen)
                ? Edit.Value
                : -Edit.Value;
            OrderRequest order = Container.DataFeed.GetDefaultMarketOrder(Container.BSymbol, quantity);

            // Both legs get the same expiration value and the account text currently shown in the
            // combo.
            order.ExpirationDate = DateTime.MinValue;
            order.BrokerParameters.Account = Container.ComboBox.Text;

            base.SubmitOrder(order);

            // A single-leg order ends after this first submission.
            if (Container.ParentInvestor == null)
            {
                return;
            }

            // The second leg flips side only when the two weights have opposite signs; a zero
            // weight on either symbol leaves turn false, so both legs keep the same side.
            bool turn = (Container.BSymbol.Weight > 0 && Container.ParentInvestor.Weight < 0) ||
                (Container.BSymbol.Weight < 0 && Container.ParentInvestor.Weight > 0);

            side = Container.Order;

            // Buy, BuyToCover and BuyToOpen flip to Sell; every sell variant flips to Buy. For
            // example, with weights +1 and -2 and side Sell, the second leg is a Buy for the
            // linked quantity.
            if (turn)
            {
                side = (Container.Order == Side.Buy || Container.Order == Side.BuyToCover || Container.Order == Side.BuyToOpen) ? Side.Sell : Side.Buy;
            }

            // The sign follows the possibly flipped side, while the size comes from the second
            // quantity box rather than from Edit.
            double invQuantity = (side == Side.Buy || side == Side.BuyToCover || side == Side.BuyToOpen)
                ? Container.NPQuantity.Value
                : -Container.NPQuantity.Value;
            order = Container.DataFeed.GetDefaultMarketOrder(Container.ParentInvestor, invQuantity);

            order.ExpirationDate = DateTime.MinValue;
            order.BrokerParameters.Account = Container.ComboBox.Text;

            base.SubmitOrder(order);
        }

        /// <summary>
        /// Wired to the cancel button in InitializeComponent; the cancel itself is handled by the
        /// base class.
        /// </summary>
        private void CancelClick(object sender, EventArgs e)
        {
            base.CancelOrder();
        }

        /// <summary>
        /// Runs on every change of Edit and copies its value into the second box, but only for a
        /// two-leg order with the link button checked.
        /// </summary>
        private void NumericOrderEdit_TextChanged(object sender, EventArgs e)
        {
            if (Container.ParentInvestor == null)
            {
                return;
            }

            if (!Container.LinkButton.Checked)
            {
                return;
            }

            double val = (double)Edit.Value;

            // Detaching the reverse handler during the write stops the copy from bouncing back
            // into Edit and re-entering this method.
            Container.NPQuantity.ValueChanged -= NPOrderEdit_TextChanged;
            Container.NPQuantity.Value = (int)val;
            Container.NPQuantity.ValueChanged += NPOrderEdit_TextChanged;
        }

        private void NumericOrderEdit_ValueChanged(object sender, EventArgs e)
        {
            ItemGridControl.ResetInput(Edit, 964, 932);
        }

        /// <summary>
        /// Mirrors NumericOrderEdit_TextChanged in the other direction, using the same detach,
        /// write and reattach guard.
        /// </summary>
        private void NPOrderEdit_TextChanged(object sender, EventArgs e)
        {
            if (Container.ParentInvestor == null)
            {
                return;
            }

            if (!Container.LinkButton.Checked)
            {
                return;
            }

            double val = (double)Container.NPQuantity.Value;

            Edit.ValueChanged -= NumericOrderEdit_TextChanged;
            Edit.Value = (int)val;
            Edit.ValueChanged += NumericOrderEdit_TextChanged;
        }

        private void NPOrderEdit_ValueChanged(object sender, EventArgs e)
        {
            ItemGridControl.ResetInput(Container.NPQuantity, 5, 101);
        }

        /// <summary>
        /// Enter and leave handlers swap the order button's colours and restore the idle pair;
        /// Initialize attaches only the pair that matches the side and theme.
        /// </summary>
        private void BuyButton_MouseEnter(object sender, EventArgs e)
        {
            Container.OrderButton.BackColor = ChartOrderForm.GetColor('Ϝ', 1008);
            Container.OrderButton.TextColor = Color.Black;
        }

        private void BuyButton_MouseLeave(object sender, EventArgs e)
        {
            Container.OrderButton.BackColor = OptionChainSelectionSnapshot.GetGreenColor(144, 245);
            Container.OrderButton.TextColor = Color.White;
        }

        private void BuyButtonDark_MouseEnter(object sender, EventArgs e)
        {
            Container.OrderButton.BackColor = OptionChainSelectionSnapshot.GetGreenColor(366, 267);
            Container.OrderButton.TextColor = Color.White;
        }

        private void BuyButtonDark_MouseLeave(object sender, EventArgs e)
        {
            Container.OrderButton.BackColor = ChartOrderForm.GetColor('\u008A', 166);
            Container.OrderButton.TextColor = Color.Black;
        }

        private void SellButton_MouseEnter(object sender, EventArgs e)
        {
            Container.OrderButton.BackColor = frmLoginNotice.GetHighlightColor(521, 570);
            Container.OrderButton.TextColor = Color.Black;
        }

        private void SellButton_MouseLeave(object sender, EventArgs e)
        {
            Container.OrderButton.BackColor = SymbolSelectionPanel.PickStateColor(993, 911);
            Container.OrderButton.TextColor = Color.White;
        }

        private void SellButtonDark_MouseEnter(object sender, EventArgs e)
        {
            Container.OrderButton.BackColor = SymbolSelectionPanel.PickStateColor(404, 506);
            Container.OrderButton.TextColor = Color.White;
        }

        private void SellButtonDark_MouseLeave(object sender, EventArgs e)
        {
            Container.OrderButton.BackColor = frmLoginNotice.GetHighlightColor(811, 792);
            Container.OrderButton.TextColor = Color.Black;
        }

        /// <summary>
        /// Releases the unmanaged resources used by this control and optionally also releases the managed resources.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Container.components is disposed only on an explicit dispose, before the base class
            // releases the rest.
            if (disposing)
            {
                if (Container.components != null)
                    Container.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the table inside the BSymbols panel: account combo at column 2 row 0, Edit at
        /// row 1, link button at row 2, second label and quantity at row 3, and order and cancel
        /// buttons at row 5. Rows 2 and 3 are the ones Initialize sizes or collapses. Both quantity
        /// editors start at 1 with a minimum of 1, and the change handlers attached here drive the
        /// link mirroring.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MarketOrderForm));
            this.sideLabel = new System.Windows.Forms.Label();
            this.cancelButton = new DevComponents.DotNetBar.ButtonX();
            this.limitPriceLabel = new System.Windows.Forms.Label();
            this.Container.TableOrder = new beeUI.beeTableLayoutPanel();
            this.secondSymbolLabel = new System.Windows.Forms.Label();
            this.Container.LinkButton = new DevComponents.DotNetBar.ButtonX();
            this.Container.OrderButton = new DevComponents.DotNetBar.ButtonX();
            this.Container.ComboBox = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.Edit = new DevComponents.Editors.IntegerInput();
            this.Container.NPQuantity = new DevComponents.Editors.IntegerInput();
            this.Container.BSymbols = new DevComponents.DotNetBar.PanelEx();
            this.Container.TableOrder.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Edit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Container.NPQuantity)).BeginInit();
            this.Container.BSymbols.SuspendLayout();
            this.SuspendLayout();
            // 
            // sideLabel
            // 
            resources.ApplyResources(this.sideLabel, "Price");
            this.Container.TableOrder.SetColumnSpan(this.sideLabel, 2);
            this.sideLabel.Name = "Price";
            // 
            // cancelButton
            // 
            this.cancelButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.Container.TableOrder.SetColumnSpan(this.cancelButton, 2);
            resources.ApplyResources(this.cancelButton, "Add");
            this.cancelButton.Name = "Add";
            this.cancelButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cancelButton.Click += new System.EventHandler(this.CancelClick);
            // 
            // limitPriceLabel
            // 
            this.limitPriceLabel.AutoSize = true;
            resources.ApplyResources(this.limitPriceLabel, "Account");
            this.Container.TableOrder.SetColumnSpan(this.limitPriceLabel, 2);
            this.limitPriceLabel.Name = "Account";
            // 
            // TableOrder
            // 
            this.Container.TableOrder.BackColor = SymbolSelectionPanel.PickStateColor(393, 484);
            resources.ApplyResources(this.Container.TableOrder, "TableOrder");
            this.Container.TableOrder.Controls.Add(this.sideLabel, 0, 0);
            this.Container.TableOrder.Controls.Add(this.limitPriceLabel, 0, 1);
            this.Container.TableOrder.Controls.Add(this.cancelButton, 2, 5);
            this.Container.TableOrder.Controls.Add(this.secondSymbolLabel, 0, 3);
            this.Container.TableOrder.Controls.Add(this.Container.LinkButton, 3, 2);
            this.Container.TableOrder.Controls.Add(this.Container.OrderButton, 0, 5);
            this.Container.TableOrder.Controls.Add(this.Container.ComboBox, 2, 0);
            this.Container.TableOrder.Controls.Add(this.Edit, 2, 1);
            this.Container.TableOrder.Controls.Add(this.Container.NPQuantity, 2, 3);
            this.Container.TableOrder.Name = "TableOrder";
            // 
            // secondSymbolLabel
            // 
            this.secondSymbolLabel.AutoSize = true;
            resources.ApplyResources(this.secondSymbolLabel, "ComboxAccount");
            this.Container.TableOrder.SetColumnSpan(this.secondSymbolLabel, 2);
            this.secondSymbolLabel.Name = "ComboxAccount";
            // 
            // LinkButton
            // 
            this.Container.LinkButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.Container.LinkButton, "LinkButton");
            this.Container.LinkButton.Checked = true;
            this.Container.LinkButton.Image = ((System.Drawing.Image)(resources.GetObject("LinkButton.Image")));
            this.Container.LinkButton.Name = "LinkButton";
            this.Container.LinkButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // OrderButton
            // 
            this.Container.OrderButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.Container.TableOrder.SetColumnSpan(this.Container.OrderButton, 2);
            resources.ApplyResources(this.Container.OrderButton, "OrderButton");
            this.Container.OrderButton.Name = "OrderButton";
            this.Container.OrderButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.Container.OrderButton.Click += new System.EventHandler(this.Add_Click);
            // 
            // ComboBox
            // 
            this.Container.TableOrder.SetColumnSpan(this.Container.ComboBox, 2);
            this.Container.ComboBox.DisplayMember = "Text";
            resources.ApplyResources(this.Container.ComboBox, "ComboBox");
            this.Container.ComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.Container.ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Container.ComboBox.FormattingEnabled = true;
            this.Container.ComboBox.Name = "ComboBox";
            this.Container.ComboBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // Edit
            // 
            // 
            // 
            // 
            this.Edit.BackgroundStyle.Class = "DateTimeInputBackground";
            this.Edit.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.Edit.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.Container.TableOrder.SetColumnSpan(this.Edit, 2);
            resources.ApplyResources(this.Edit, "Edit");
            this.Edit.MinValue = 1;
            this.Edit.Name = "Edit";
            this.Edit.ShowUpDown = true;
            this.Edit.Value = 1;
            this.Edit.ValueChanged += new System.EventHandler(this.NumericOrderEdit_TextChanged);
            // 
            // NPQuantity
            // 
            // 
            // 
            // 
            this.Container.NPQuantity.BackgroundStyle.Class = "DateTimeInputBackground";
            this.Container.NPQuantity.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.Container.NPQuantity.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.Container.TableOrder.SetColumnSpan(this.Container.NPQuantity, 2);
            resources.ApplyResources(this.Container.NPQuantity, "NPQuantity");
            this.Container.NPQuantity.MinValue = 1;
            this.Container.NPQuantity.Name = "NPQuantity";
            this.Container.NPQuantity.ShowUpDown = true;
            this.Container.NPQuantity.Value = 1;
            this.Container.NPQuantity.ValueChanged += new System.EventHandler(this.NPOrderEdit_TextChanged);
            // 
            // BSymbols
            // 
            this.Container.BSymbols.CanvasColor = System.Drawing.SystemColors.Control;
            this.Container.BSymbols.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.Container.BSymbols.Controls.Add(this.Container.TableOrder);
            this.Container.BSymbols.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.Container.BSymbols, "BSymbols");
            this.Container.BSymbols.Name = "BSymbols";
            this.Container.BSymbols.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.Container.BSymbols.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.Container.BSymbols.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.Container.BSymbols.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.Container.BSymbols.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.Container.BSymbols.Style.GradientAngle = 90;
            // 
            // MarketOrderForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.Container.BSymbols);
            this.Name = "NumericOrder";
            this.Container.TableOrder.ResumeLayout(false);
            this.Container.TableOrder.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Edit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Container.NPQuantity)).EndInit();
            this.Container.BSymbols.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Groups control references, a snapshot list, a change handler and a Windows Forms timer
        /// as plain internal fields with no behaviour of its own.
        /// </summary>
        internal sealed class FormControls
        {
            internal List<OptionChainSelectionSnapshot> accountItems;
            internal EventHandler<EventArgs> settingsChanged;
            internal beeTableLayoutPanel layoutPanel;
            internal Label sideLabel;
            internal ButtonX cancelButton;
            internal ButtonX submitButton;
            internal PanelEx settingsPanel;
            internal Label hoverLabel;
            internal beeSuperGrid mainPanel;
            internal System.Windows.Forms.Timer refreshTimer;
        }
    }
}
