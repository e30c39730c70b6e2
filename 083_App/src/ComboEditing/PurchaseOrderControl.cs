/*
 * A user control with a code box and a name box that saves the pair to MySQL through stored
 * procedures when OK is pressed. The caller fills PrimaryText and SecondaryText, calls ApplyTexts
 * to copy them into the boxes, and sets RowCount to choose between insert and update. The OK
 * handler needs ConnectionHolder.Connection to be open, rejects empty boxes, and runs one stored
 * procedure inside a POTransaction. SaveHandler subscribers are notified only after a commit, and
 * Cancel only raises StatusChanged.
 */
using calneVo;
using zalneBex;
using beeUI;
using MySql.Data.MySqlClient;
using SymbolManagerConnector;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;


namespace ComboEditing
{
    internal sealed class PurchaseOrderControl: UserControl
    {
        #region Events
        /// <summary>
        /// Private delegate behind SaveHandler; BtnOKClick invokes it only after the transaction
        /// has committed.
        /// </summary>
        private event EventHandler OKClick;

        /// <summary>
        /// Custom accessors route subscriptions into OKClick, so callers subscribe to SaveHandler
        /// but the event is raised under the private name; Delegate.Combine with a null OKClick
        /// simply yields the new handler.
        /// </summary>
        public event EventHandler SaveHandler
        {
            add { OKClick = (EventHandler)Delegate.Combine(OKClick, value); }
            remove { OKClick = (EventHandler)Delegate.Remove(OKClick, value); }
        }

        /// <summary>
        /// Raised by the Cancel button without touching the database or the text boxes.
        /// </summary>
        public event EventHandler StatusChanged;
        #endregion


        #region Fields
        /// <summary>
        /// Acts as the row identifier, not a count: zero or negative selects the insert path, and a
        /// positive value is sent as aid_datafeed. For example, 0 calls att_datafeed_insert, while
        /// 7 runs an update with aid_datafeed = 7.
        /// </summary>
        public int RowCount;
        /// <summary>
        /// These two fields reach the screen only through ApplyTexts, and text typed by the user is
        /// never copied back into them.
        /// </summary>
        public string PrimaryText;
        public string SecondaryText;
        #endregion


        public PurchaseOrderControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Call after setting PrimaryText and SecondaryText; it overwrites whatever is currently in
        /// the boxes.
        /// </summary>
        public void ApplyTexts()
        {
            tbxDataFeedCode.Text = PrimaryText;
            tbxDataFeedName.Text = SecondaryText;
        }

        /// <summary>
        /// Disposes the designer container, which owns the tooltip component, before the base class
        /// releases the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing &&
                (components != null))
            {
                components.Dispose();
            };
            
            base.Dispose(disposing);
        }
        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            var gResources = new System.ComponentModel.ComponentResourceManager(typeof(PurchaseOrderControl));
            this.components = new Container();
            btnOK = new DevComponents.DotNetBar.ButtonX();
            btnCancel = new DevComponents.DotNetBar.ButtonX();
            lblDataFeedCode = new Label();
            lblDataFeedName = new Label();
            tooltipControl = new ToolTip(components);
            tbxDataFeedCode = new DevComponents.DotNetBar.Controls.TextBoxX();
            tbxDataFeedName = new DevComponents.DotNetBar.Controls.TextBoxX();
            beeTableLayoutPanel1 = new beeUI.beeTableLayoutPanel();
            pxDataFeed = new DevComponents.DotNetBar.PanelEx();
            pxDataFeed.SuspendLayout();
            beeTableLayoutPanel1.SuspendLayout();
            SuspendLayout();

            // btnOK            
            gResources.ApplyResources(btnOK, "btnOK");
            btnOK.AccessibleRole = AccessibleRole.PushButton;
            btnOK.Name = "btnOK";
            btnOK.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            tooltipControl.SetToolTip(btnOK, gResources.GetString("btnOK.ToolTip"));            
            btnOK.Click += BtnOKClick;

            // btnCancel            
            gResources.ApplyResources(btnCancel, "btnCancel");
            btnCancel.AccessibleRole = AccessibleRole.PushButton;
            btnCancel.Name = "btnCancel";
            btnCancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            tooltipControl.SetToolTip(btnCancel, gResources.GetString("btnCancel.ToolTip1"));            
            btnCancel.Click += BtnCancelClick;

            // lblDataFeedCode            
            gResources.ApplyResources(lblDataFeedCode, "lblDataFeedCode");
            lblDataFeedCode.Name = "lblDataFeedCode";
            tooltipControl.SetToolTip(lblDataFeedCode, gResources.GetString("lblDataFeedCode.ToolTip"));

            // lblDataFeedName            
            gResources.ApplyResources(lblDataFeedName, "lblDataFeedName");
            lblDataFeedName.Name = "lblDataFeedName";
            tooltipControl.SetToolTip(lblDataFeedName, gResources.GetString("lblDataFeedName.ToolTip"));

            // tbxDataFeedCode                        
            gResources.ApplyResources(tbxDataFeedCode, "tbxDataFeedCode");            
            tbxDataFeedCode.Border.Class = "TextBoxBorder";
            tbxDataFeedCode.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            tbxDataFeedCode.ButtonCustom.DisplayPosition = (int)gResources.GetObject("tbxDataFeedCode.ButtonCustom.DisplayPosition");
            tbxDataFeedCode.ButtonCustom.Image = (Image)gResources.GetObject("tbxDataFeedCode.ButtonCustom.Image");
            tbxDataFeedCode.ButtonCustom.Text = gResources.GetString("tbxDataFeedCode.ButtonCustom.Text");
            tbxDataFeedCode.ButtonCustom.Tooltip = gResources.GetString("tbxDataFeedCode.ButtonCustom.Tooltip");
            tbxDataFeedCode.ButtonCustom2.DisplayPosition = (int)gResources.GetObject("tbxDataFeedCode.ButtonCustom2.DisplayPosition");
            tbxDataFeedCode.ButtonCustom2.Image = (Image)gResources.GetObject("tbxDataFeedCode.ButtonCustom2.Image");
            tbxDataFeedCode.ButtonCustom2.Text = gResources.GetString("tbxDataFeedCode.ButtonCustom2.Text");
            tbxDataFeedCode.ButtonCustom2.Tooltip = gResources.GetString("tbxDataFeedCode.ButtonCustom2.Tooltip");
            beeTableLayoutPanel1.SetColumnSpan(tbxDataFeedCode, 3);
            tbxDataFeedCode.Name = "tbxDataFeedCode";
            tbxDataFeedCode.PreventEnterBeep = true;
            tooltipControl.SetToolTip(tbxDataFeedCode, gResources.GetString("tbxDataFeedCode.ToolTip"));

            // tbxDataFeedName
            gResources.ApplyResources(tbxDataFeedName, "tbxDataFeedName");
            tbxDataFeedName.Border.Class = "TextBoxBorder";
            tbxDataFeedName.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            tbxDataFeedName.ButtonCustom.DisplayPosition = (int)gResources.GetObject("tbxDataFeedName.ButtonCustom.DisplayPosition");
            tbxDataFeedName.ButtonCustom.Image = (Image)gResources.GetObject("tbxDataFeedName.ButtonCustom.Image");
            tbxDataFeedName.ButtonCustom.Text = gResources.GetString("tbxDataFeedName.ButtonCustom.Text");
            tbxDataFeedName.ButtonCustom.Tooltip = gResources.GetString("tbxDataFeedName.ButtonCustom.Tooltip");
            tbxDataFeedName.ButtonCustom2.DisplayPosition = (int)gResources.GetObject("tbxDataFeedName.ButtonCustom2.DisplayPosition");
            tbxDataFeedName.ButtonCustom2.Image = (Image)gResources.GetObject("tbxDataFeedName.ButtonCustom2.Image");
            tbxDataFeedName.ButtonCustom2.Text = gResources.GetString("tbxDataFeedName.ButtonCustom2.Text");
            tbxDataFeedName.ButtonCustom2.Tooltip = gResources.GetString("tbxDataFeedName.ButtonCustom2.Tooltip");
            beeTableLayoutPanel1.SetColumnSpan(tbxDataFeedName, 3);
            tbxDataFeedName.Name = "tbxDataFeedName";
            tbxDataFeedName.PreventEnterBeep = true;
            tooltipControl.SetToolTip(tbxDataFeedName, gResources.GetString("tbxDataFeedName.ToolTip"));
            
            // beeTableLayoutPanel1            
            gResources.ApplyResources(beeTableLayoutPanel1, "beeTableLayoutPanel1");
            beeTableLayoutPanel1.BackColor = Color.Transparent;
            beeTableLayoutPanel1.Controls.Add(btnCancel, 4, 4);
            beeTableLayoutPanel1.Controls.Add(btnOK, 3, 4);
            beeTableLayoutPanel1.Controls.Add(lblDataFeedCode, 1, 1);            
            beeTableLayoutPanel1.Controls.Add(lblDataFeedName, 1, 2);
            beeTableLayoutPanel1.Controls.Add(tbxDataFeedCode, 2, 1);
            beeTableLayoutPanel1.Controls.Add(tbxDataFeedName, 2, 2);
            beeTableLayoutPanel1.Name = "beeTableLayoutPanel1";
            tooltipControl.SetToolTip(beeTableLayoutPanel1, gResources.GetString("beeTableLayoutPanel1.ToolTip"));
            
            // pxDataFeed            
            gResources.ApplyResources(pxDataFeed, "pxDataFeed");
            pxDataFeed.CanvasColor = SystemColors.Control;
            pxDataFeed.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            pxDataFeed.Controls.Add(beeTableLayoutPanel1);
            pxDataFeed.DisabledBackColor = Color.Empty;
            pxDataFeed.Name = "pxDataFeed";
            pxDataFeed.Style.Alignment = StringAlignment.Center;
            pxDataFeed.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            pxDataFeed.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            pxDataFeed.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            pxDataFeed.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            pxDataFeed.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            pxDataFeed.Style.GradientAngle = 90;
            tooltipControl.SetToolTip(pxDataFeed, gResources.GetString("simplePanel1.ToolTip"));
                        
            // FormConnect            
            gResources.ApplyResources(this, "$this");             
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(pxDataFeed);
                        
            Name = "FormConnectDataFeed";            
            tooltipControl.SetToolTip(this, gResources.GetString("FormConnect.ToolTip"));
            Enter += OnEnter;

            beeTableLayoutPanel1.ResumeLayout(false);
            beeTableLayoutPanel1.PerformLayout();
            pxDataFeed.ResumeLayout(false);
            ResumeLayout(false);
        }        
        #endregion
        #region Control declarations
        /// <summary>
        /// Container passed to the ToolTip constructor, so disposing it in Dispose also releases
        /// the tooltip.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.ButtonX btnOK;
        private DevComponents.DotNetBar.ButtonX btnCancel;
        private DevComponents.DotNetBar.PanelEx pxDataFeed;
        private Label lblDataFeedCode;
        private Label lblDataFeedName;
        private ToolTip tooltipControl;
        private DevComponents.DotNetBar.Controls.TextBoxX tbxDataFeedCode;
        private DevComponents.DotNetBar.Controls.TextBoxX tbxDataFeedName;
        private beeTableLayoutPanel beeTableLayoutPanel1;
        #endregion

        #region Handlers
        /// <summary>
        /// Checks run in a fixed order: the connection first, then the code, then the name. With
        /// both boxes empty, only the code error is shown and focus goes to the code box.
        /// </summary>
        private void BtnOKClick(Object sender, EventArgs e)
        {
            Boolean OK;

            // A missing or non-open connection ends the handler with no message, and nothing is
            // saved or raised.
            if (ConnectionHolder.Connection == null ||
                ConnectionHolder.Connection.State != ConnectionState.Open)
            {
                return;
            };

            // Only an empty string fails this test; text made only of spaces passes and is sent to
            // the database.
            if (tbxDataFeedCode.Text.Length < 1)
            {
                beeDialogs.ShowTaskError(SymbolManager2.Resources.Forms.Common.PluginName, SymbolManager2.Resources.Forms.FormCurrencies.CodeIsEmpty, true, null);
                tbxDataFeedCode.Focus();
                return;
            };

            if (tbxDataFeedName.Text.Length < 1)
            {
                beeDialogs.ShowTaskError(SymbolManager2.Resources.Forms.Common.PluginName, SymbolManager2.Resources.Forms.FormCurrencies.NameIsEmpty, true, null);
                tbxDataFeedName.Focus();
                return;
            };

            OK = false;

            // Insert
            if (RowCount <= 0)
            {
                // The transaction is created before the try block, so an exception from its
                // constructor is not caught by the catch below.
                var gPOTransaction = new POTransaction(ConnectionHolder.Connection);

                try
                {                    
                    // The command sits in its own try/finally, so it is disposed even when
                    // ExecuteNonQuery throws; the exception then reaches the outer catch, which
                    // rolls back.
                    var gCMDInsert = new MySqlCommand("att_datafeed_insert", ConnectionHolder.Connection);
                    gCMDInsert.CommandType = CommandType.StoredProcedure;
                    try
                    {
                        gCMDInsert.Parameters.Add(new MySqlParameter("apr_code", MySqlDbType.String));
                        gCMDInsert.Parameters["apr_code"].Value = tbxDataFeedCode.Text;
                        gCMDInsert.Parameters.Add(new MySqlParameter("apr_name", MySqlDbType.String));
                        gCMDInsert.Parameters["apr_name"].Value = tbxDataFeedName.Text;         
                        gCMDInsert.Parameters.Add(new MySqlParameter("aid_user", MySqlDbType.Int32));
                        gCMDInsert.Parameters["aid_user"].Value = UserInfo.SymbolManagerID;
                        gCMDInsert.ExecuteNonQuery();
                    }
                    finally
                    {
                        gCMDInsert.Dispose();
                    };

                    // Reached only if ExecuteNonQuery returned without throwing; only then is OK
                    // set to true.
                    gPOTransaction.Commit();

                    OK = true;
                }
                catch (Exception gException)
                {                                        
                    // On any failure the transaction is rolled back, the exception is logged and
                    // shown, and OK stays false, so no SaveHandler subscriber is notified and the
                    // entered text stays for another try.
                    gPOTransaction.Rollback();

                    OK = false;
                    Logger.SymbolManager.Error(gException);
                    beeDialogs.ShowTaskError(SymbolManager2.Resources.Forms.Common.PluginName, gException.ExtendedMessage(), true, null);
                }
                finally
                {
                    if (gPOTransaction != null)
                    {
                        gPOTransaction.Dispose();
                    };
                }
            }
            else
            {
                // Update
                var gPOTransaction = new POTransaction(ConnectionHolder.Connection);

                try
                {                    
                    // Administrators call att_datafeed_update with only the id, code and name.
                    // Everyone else calls att_datafeed_update_user, which also receives the
                    // current user's UserInfo.SymbolManagerID.
                    if (SymbolManager2.Resources.Forms.FormWizardCommissioni.IsAdministrator())
                    {
                        var gCMDUpdate = new MySqlCommand("att_datafeed_update", ConnectionHolder.Connection);
                        gCMDUpdate.CommandType = CommandType.StoredProcedure;
                        try
                        {
                            gCMDUpdate.Parameters.Add(new MySqlParameter("aid_datafeed", MySqlDbType.Int32));
                            gCMDUpdate.Parameters["aid_datafeed"].Value = RowCount;
                            gCMDUpdate.Parameters.Add(new MySqlParameter("apr_code", MySqlDbType.String));
                            gCMDUpdate.Parameters["apr_code"].Value = tbxDataFeedCode.Text;
                            gCMDUpdate.Parameters.Add(new MySqlParameter("apr_name", MySqlDbType.String));
                            gCMDUpdate.Parameters["apr_name"].Value = tbxDataFeedName.Text;
                            gCMDUpdate.ExecuteNonQuery();
                        }
                        finally
                        {
                            gCMDUpdate.Dispose();
                        };
                    }
                    else
                    {
                        var gCMDUpdate = new MySqlCommand("att_datafeed_update_user", ConnectionHolder.Connection);
                        gCMDUpdate.CommandType = CommandType.StoredProcedure;
                        try
                        {
                            gCMDUpdate.Parameters.Add(new MySqlParameter("apr_code", MySqlDbType.String));
                            gCMDUpdate.Parameters["apr_code"].Value = tbxDataFeedCode.Text;
                            gCMDUpdate.Parameters.Add(new MySqlParameter("apr_name", MySqlDbType.String));
                            gCMDUpdate.Parameters["apr_name"].Value = tbxDataFeedName.Text;
                            gCMDUpdate.Parameters.Add(new MySqlParameter("aid_datafeed", MySqlDbType.Int32));
                            gCMDUpdate.Parameters["aid_datafeed"].Value = RowCount;
                            gCMDUpdate.Parameters.Add(new MySqlParameter("aid_user", MySqlDbType.Int32));
                            gCMDUpdate.Parameters["aid_user"].Value = UserInfo.SymbolManagerID;
                            gCMDUpdate.ExecuteNonQuery();
                        }
                        finally
                        {
                            gCMDUpdate.Dispose();
                        };
                    };

                    // A single commit covers whichever of the two update procedures ran.
                    gPOTransaction.Commit();

                    OK = true;
                }
                catch (Exception gException)
                {
                    gPOTransaction.Rollback();

                    OK = false;
                    Logger.SymbolManager.Error(gException);
                    beeDialogs.ShowTaskError(SymbolManager2.Resources.Forms.Common.PluginName, gException.ExtendedMessage(), true, null);
                }
                finally
                {
                    if (gPOTransaction != null)
                    {
                        gPOTransaction.Dispose();
                    };
                }
            };

            // A failed or rolled-back save leaves OK false, so subscribers hear only about
            // successful saves.
            if (OK)
            {
                 OKClick?.Invoke(this, EventArgs.Empty);
            };

        }
        
        /// <summary>
        /// Neither clears the boxes nor resets RowCount; the subscriber decides what Cancel means.
        /// </summary>
        private void BtnCancelClick(Object sender, EventArgs e)
        {
            StatusChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Each time the control gains focus, the cursor goes to the code box, the first field
        /// checked on OK.
        /// </summary>
        private void OnEnter(Object sender, EventArgs e)
        {
            tbxDataFeedCode.Focus();
        }
        #endregion

        /// <summary>
        /// Groups references to ribbon items, bars and a details control under one index; the class
        /// has fields only and no behavior of its own.
        /// </summary>
        internal sealed class RibbonControls
        {
            internal int Index;
            internal DevComponents.DotNetBar.RibbonTabItem RibbonTab;
            internal DevComponents.DotNetBar.ItemContainer Container;
            internal DevComponents.DotNetBar.ButtonItem ActionItem;
            internal DevComponents.DotNetBar.RibbonBar MainBar;
            internal DevComponents.DotNetBar.ItemContainer SideContainer;
            internal DevComponents.DotNetBar.ButtonItem SideItem;
            internal DevComponents.DotNetBar.RibbonBar SideBar;
            internal DevComponents.DotNetBar.ButtonItem CloseItem;
            internal SymbolManager2.CtlSecurityDetailsVirtual Details;

            internal RibbonControls()
            {
            }
        }

        /// <summary>
        /// Groups references to a layout panel, caption, save and cancel buttons and canvas panel;
        /// like RibbonControls, it has only fields and an empty constructor.
        /// </summary>
        internal sealed class FormControls
        {
            internal System.ComponentModel.IContainer Components;
            internal beeUI.beeTableLayoutPanel LayoutPanel;
            internal Label Caption;
            internal DevComponents.DotNetBar.ButtonX SaveButton;
            internal DevComponents.DotNetBar.ButtonX CancelButton;
            internal DevComponents.DotNetBar.PanelEx CanvasPanel;

            internal FormControls()
            {
            }
        }
    }
}
