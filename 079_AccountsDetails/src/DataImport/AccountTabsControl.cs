/*
 * Builds a tab strip with one tab per distinct cash account ID found under the bond accounts'
 * dossiers, and puts a CashBalanceView for that ID in each tab's panel. The constructor collects,
 * deduplicates and sorts the IDs, then creates the tabs in that order and colours them by position
 * through TabColorPalette. SelectAccount later switches to the tab whose text equals the requested
 * ID. It moves onto the UI thread first when it is called from another thread. InitializeComponent
 * must run before any use of tabControl, because it creates that field.
 */
using XRemoting.Data;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Rendering;

using DataFeed;

namespace DataImport
{
    /// <summary>
    /// Class implementing <see cref="DataFeed.AccountsDetailsControl"/>.
    /// </summary>

    internal sealed partial class AccountTabsControl
    : DataFeed.AccountsDetailsControl
    {
        #region AccountTabsControl

        public AccountTabsControl()
        {
            InitializeComponent();
            // Holds each ID once; an ID that appears under several dossiers or bond accounts still
            // yields a single tab.
            List<string> cashAccountIds = new List<string>();
            foreach ( object bondAccount in
            SymbolDetailsPanel.GetUserStateManager( 126, 49 ).BondAccounts )
                {
                    // Null entries in BondAccounts are skipped.
                    if ( (BondAccount)bondAccount == null )
                        continue;
                    foreach ( object dossier in
                    ((BondAccount)bondAccount).Dossiers )
                        {
                            // Only entries that are Dossier instances are searched for cash
                            // accounts.
                            if ( !( dossier is Dossier ) )
                                continue;

                            foreach ( object cashAccount in
                            (dossier as Dossier).CashAccounts )
                                {
                                    if ( (CashAccount)cashAccount == null )
                                        continue;

                                    // Skips an ID already gathered, so Contains keeps the list
                                    // free of duplicates.
                                    if ( cashAccountIds
                                    .Contains(
                                    ( cashAccount as CashAccount )
                                    .ZenvirelCashAccountID )
                                    )
                                        continue;

                                    cashAccountIds.Add(
                                    ( (CashAccount)cashAccount )
                                    .ZenvirelCashAccountID );
                                }
                        }
                }
            // Sorting with the default string comparer fixes tab order, so IDs gathered as "B2",
            // "A1" become tabs A1 then B2.
            cashAccountIds.Sort();

            // With no IDs the constructor returns here, so the strip colours and the initial
            // selection below are never applied.
            if ( cashAccountIds.Count
                < 0x01 )
                return;

            // Advances only after a tab is created, so the first real tab gets PickColor(0), the
            // next PickColor(1), and so on.
            int colorIndex = 0x0;
            foreach ( string cashAccountId in cashAccountIds )
                {
                    BaseItem item = this.tabControl
                    .CreateTab(
                    cashAccountId
                    );
                    // A tab that CreateTab did not return as a SuperTabItem is left without a
                    // colour or a view.
                    if ( (SuperTabItem)item == null )
                        continue;
                    ( (SuperTabItem)item
                    ).PredefinedColor
                    =
                    TabColorPalette.PickColor(
                    colorIndex++
                    );
                    ( (SuperTabItem)item
                    ).Tag = null;
                    // Selecting the new tab makes SelectedPanel return that tab's panel, which the
                    // next step reads to host the view.
                    this.tabControl.SelectedTab
                    =
                    item as
                    SuperTabItem;

                    PanelControl
                    panel
                    =
                    this.tabControl.SelectedPanel;

                    // The panel's Tag is cleared only when the panel is a SuperTabControlPanel.
                    if ( panel
                    is SuperTabControlPanel
                    )
                        {
                            ( panel as
                            SuperTabControlPanel
                            ).Tag = null;
                        }

                    // Each view is built from the same ID string used as the tab text, which
                    // SelectAccount later matches against.
                    CashBalanceView view;
                    view = new CashBalanceView(
                    cashAccountId
                    );
                    // Fill docking sizes the view to the whole tab panel.
                    view.Dock = DockStyle.Fill;

                    UserControl control = view;
                    (
                    panel as
                    SuperTabControlPanel
                    ).Controls.Add(
                    control as
                    CashBalanceView
                    );
                }

            // Paints the strip background with the single canvas colour from the style manager.
            this.tabControl
            .TabStripColor
            .Background
            .Colors
            = new
            Color[] { StyleManager.MetroColorGeneratorParameters
            .CanvasColor };
            // Luminance above 0x7f (127) picks black and anything at or below it picks white, so a
            // light canvas gets a dark control box and a dark canvas a light one.
            this.tabControl
            .TabStripColor
            .ControlBoxDefault.Image =
            calneVo.Extensions.Luminance(
            StyleManager.MetroColorGeneratorParameters.CanvasColor ) > 0x7f ?
            Color.Black : Color.White;

            // Each tab was selected in turn while it was built, which leaves the last one
            // selected, so this moves the selection back to the first ID in sorted order.
            if ( this.tabControl.Tabs.Count > 0x00 ) this.tabControl.SelectedTabIndex = 0x00;
        }

        #region Implementation of AccountsDetailsControl

        /// <summary>
        /// Selects the tab of the cash account given by <paramref name="client"/>.
        /// </summary>
        /// <param name="client">
        /// The client.
        /// </param>

        public
        override
        void
        SelectAccount(
        DataFeed.BrokerOrderParameters client
        )
        {
            // A null client or an empty ID returns without changing the selection.
            if ( client == null )
                return;
            if ( string.IsNullOrEmpty(
              client.ZenvirelCashAccountID ) )
                return;
            // Invoke runs the same call on the UI thread and waits for it to finish, so the tab
            // loop only ever runs on that thread.
            if ( base.InvokeRequired )
                base.Invoke(
                new MethodInvoker(
                ()
                =>
                this.SelectAccount(
                client
                ) ) );
            else
                {
                    foreach ( SuperTabItem tab in this.tabControl.Tabs )
                        {
                            if ( !( tab is SuperTabItem ) )
                                continue;
                            // Uses exact, case-sensitive equality with the tab text. When no tab
                            // matches, the current selection stays as it is.
                            if ( ( tab as SuperTabItem )
                            .Text
                            == client.ZenvirelCashAccountID )
                                {
                                    this.tabControl.SelectedTab
                                    =
                                    tab as SuperTabItem;
                                    // The first matching tab wins and the search stops.
                                    return;
                                }
                        }
                }
        }

        #endregion //Implementation of AccountsDetailsControl

        #region Base Class Overrides

        /// <summary>
        /// Overridden. Releases the resources used by this
        /// <see cref="T:AccountTabsControl"/>.
        /// </summary>
        /// <param name="disposing">
        /// Optional. Indicates whether the method call comes from a
        /// Dispose method (its value is true) or from a finalizer
        /// (its value is false).
        /// </param>

        protected
        override
        void
        Dispose(
        bool disposing
        )
        {
            // Owned components are released only on an explicit dispose, not from a finalizer.
            if ( disposing && this.components != null )
                this.components.Dispose();
            base.Dispose(
            disposing
            );
        }

        #endregion //Base Class Overrides

        #endregion //AccountTabsControl

        #region Helper Functions

        #region Implementation of DevComponents.DotNetBar.SuperTabControl

        /// <summary>
        /// Tab control holding one tab per cash account. It is created and configured in
        /// InitializeComponent.
        /// </summary>
        private
        DevComponents.DotNetBar.SuperTabControl
        tabControl;

        #endregion //Implementation of DevComponents.DotNetBar.SuperTabControl

        #region Implementation of InitializeComponent

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>

        private void InitializeComponent()
        {
            this.tlpAccountSelector2 = new global::DevComponents.DotNetBar.PanelEx();
            this.tabControl = new global::DevComponents.DotNetBar.SuperTabControl();
            this.tlpAccountSelector2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
            this.SuspendLayout();
            // 
            // tlpAccountSelector2
            // 
            this.tlpAccountSelector2.CanvasColor = System.Drawing.SystemColors.Control;
            this.tlpAccountSelector2.ColorSchemeStyle = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.tlpAccountSelector2.Controls.Add(this.tabControl);
            this.tlpAccountSelector2.DisabledBackColor = System.Drawing.Color.Empty;
            this.tlpAccountSelector2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpAccountSelector2.Location = new System.Drawing.Point(0, 0);
            this.tlpAccountSelector2.Name = "tlpAccountSelector2";
            this.tlpAccountSelector2.Size = new System.Drawing.Size(780, 450);
            this.tlpAccountSelector2.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.tlpAccountSelector2.Style.BackColor1.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.tlpAccountSelector2.Style.BackColor2.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.tlpAccountSelector2.Style.Border = global::DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tlpAccountSelector2.Style.BorderColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.tlpAccountSelector2.Style.ForeColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.tlpAccountSelector2.Style.GradientAngle = 90;
            this.tlpAccountSelector2.TabIndex = 1;
            // 
            // tabControl
            // 
            // 
            // 
            // 
            this.tabControl.ControlBox.CloseBox.Name = "";
            // 
            // 
            // 
            this.tabControl.ControlBox.MenuBox.Name = "";
            this.tabControl.ControlBox.Name = "";
            this.tabControl.ControlBox.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.tabControl.ControlBox.MenuBox,
            this.tabControl.ControlBox.CloseBox});
            this.tabControl.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.tabControl.HorizontalText = false;
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.Name = "g";
            this.tabControl.ReorderTabsEnabled = true;
            this.tabControl.SelectedTabFont = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            this.tabControl.SelectedTabIndex = -1;
            this.tabControl.Size = new System.Drawing.Size(780, 450);
            this.tabControl.TabAlignment = global::DevComponents.DotNetBar.eTabStripAlignment.Left;
            this.tabControl.TabFont = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabControl.TabIndex = 0;
            this.tabControl.TabStyle = global::DevComponents.DotNetBar.eSuperTabStyle.VisualStudio2008Dock;
            this.tabControl.Text = "superTabControl1";
            // 
            // AccountTabsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tlpAccountSelector2);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "frmAccountSelector2";
            this.Size = new System.Drawing.Size(780, 450);
            this.tlpAccountSelector2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion //Implementation of InitializeComponent

        #region Implementation of DevComponents.DotNetBar.PanelEx

        /// <summary>
        /// Panel that fills the control and hosts tabControl.
        /// </summary>
        private
        DevComponents.DotNetBar.PanelEx
        tlpAccountSelector2;

        #endregion //Implementation of DevComponents.DotNetBar.PanelEx

        #endregion //Helper Functions

        #region Private Fields

        /// <summary>
        /// Container for designer components, released in Dispose when it is not null.
        /// </summary>
        private
        IContainer components = null;
        #endregion //Private Fields
    }
}
