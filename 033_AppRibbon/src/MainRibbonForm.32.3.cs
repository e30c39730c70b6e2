/*
 * Builds a ribbon tab captioned LIVE at run time and attaches it to RibbonHost.RibbonControl2.
 * InitializeRibbon3 creates the tab and its fill-docked panel, then one RibbonBar holding five
 * ItemContainer groups of buttons with the image on top. Each button gets a normal and a hover
 * image read from Resources\Images under the application base directory, plus a Click handler on
 * this form or on ClickHandlers.Instance. Some buttons are enabled only when
 * UserInfo.HasPermission grants the given permission. The bar goes onto the panel, and the panel
 * and tab are added to the ribbon control only after every group is filled.
 */
using calneVo;
using DevComponents.DotNetBar;
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        private void InitializeRibbon3()
        {
            // Every image path below is combined with this app domain base directory, so the
            // images are found next to the application no matter what the current working
            // directory is.
            string RibbonAigo = AppDomain.CurrentDomain.BaseDirectory;

            //aggiungiamo il tab corrente
            DevComponents.DotNetBar.RibbonTabItem RibbonApp = new RibbonTabItem() { Text = "LIVE", Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeMobile2014 };
            // The tab reference is stored in ActiveTabHolder here, before its panel or any bar has
            // been built.
            ActiveTabHolder.Tab = RibbonApp;

            #region Home

            DevComponents.DotNetBar.RibbonPanel RibbonPanel_Home = new RibbonPanel()
            {
                Dock = DockStyle.Fill
            };
            // Later steps reach the panel through RibbonApp.Panel rather than through the local
            // variable, so this assignment must come first.
            RibbonApp.Panel = RibbonPanel_Home;
            #endregion

            // This is the only bar on the tab; its Name differs from the displayed Text, so a
            // lookup by name needs "Documentation Help", not "Help".
            DevComponents.DotNetBar.RibbonBar RibbonHelp_2 = new RibbonBar()
            {
                Name = "Documentation Help",
                Text = "Help",
                ItemSpacing = 4
            };

            DevComponents.DotNetBar.ItemContainer gestoriaPlugins_12 = new DevComponents.DotNetBar.ItemContainer() { ItemSpacing = 4 };

            DevComponents.DotNetBar.ButtonItem RibbonApps_15 = new DevComponents.DotNetBar.ButtonItem()
            { Text = "Manager", ImagePosition = DevComponents.DotNetBar.eImagePosition.Top };
            // Unlike the other buttons, this one is handled by the shared ClickHandlers.Instance
            // object rather than by a method of this form.
            RibbonApps_15.Click += ClickHandlers.Instance.LoadWorkspaceQuick;
            // Image.FromFile with true applies the file's embedded color management. A missing or
            // unreadable file throws, and the exception leaves InitializeRibbon3 before anything
            // has been added to the ribbon control.
            RibbonApps_15.Image = System.Drawing.Image.FromFile(System.IO.Path.Combine(RibbonAigo, @"Resources\Images\rounded-notification-icon-png_1947899_152JPjhI.png"), true);
            RibbonApps_15.HoverImage = System.Drawing.Image.FromFile(System.IO.Path.Combine(RibbonAigo, @"Resources\Images\rounded-notification-icon-png_1947899_152JPjhI13E.png"), true);

            RibbonApps_15.HoverImage = System.Drawing.Image.FromFile(System.IO.Path.Combine(RibbonAigo, @"Resources\Images\Ribbon_Ribbonere_Ribbon.jpg"), true);
            gestoriaPlugins_12.SubItems.Add(RibbonApps_15);
            RibbonHelp_2.Items.Add(gestoriaPlugins_12);

            DevComponents.DotNetBar.ItemContainer Operations = new DevComponents.DotNetBar.ItemContainer() { ItemSpacing = 4 };

            DevComponents.DotNetBar.ButtonItem RibbonAigo_14 = new DevComponents.DotNetBar.ButtonItem()
            { Text = "Browse", ImagePosition = DevComponents.DotNetBar.eImagePosition.Top };
            DevComponents.DotNetBar.ButtonItem btnBrokerPosition = new DevComponents.DotNetBar.ButtonItem()
            { Text = "Order Book", ImagePosition = DevComponents.DotNetBar.eImagePosition.Top };
            DevComponents.DotNetBar.ButtonItem btnMarketTime = new DevComponents.DotNetBar.ButtonItem()
            { Text = "Session Times", ImagePosition = DevComponents.DotNetBar.eImagePosition.Top };

            // These handlers are methods of this form, so clicks run on the form instance that
            // built the ribbon.
            RibbonAigo_14.Click += new System.EventHandler(this.OpenScannerTab);
            btnBrokerPosition.Click += new System.EventHandler(this.OpenOrderTab);
            btnMarketTime.Click += new System.EventHandler(this.OpenChartTab);

            RibbonAigo_14.Image = System.Drawing.Image.FromFile(System.IO.Path.Combine(RibbonAigo, @"Resources\Images\browse.png"), true);
            RibbonAigo_14.HoverImage = System.Drawing.Image.FromFile(System.IO.Path.Combine(RibbonAigo, @"Resources\Images\browse-hover.png"), true);
            btnBrokerPosition.Image = System.Drawing.Image.FromFile(System.IO.Path.Combine(RibbonAigo, @"Resources\Images\order-book.png"), true);
            btnBrokerPosition.HoverImage = System.Drawing.Image.FromFile(System.IO.Path.Combine(RibbonAigo, @"Resources\Images\order-book-hover.png"), true);
            btnMarketTime.Image = System.Drawing.Image.FromFile(System.IO.Path.Combine(RibbonAigo, @"Resources\Images\session-times.png"), true);
            btnMarketTime.HoverImage = System.Drawing.Image.FromFile(System.IO.Path.Combine(RibbonAigo, @"Resources\Images\session-times-hover.png"), true);

            // SubItems are shown in the order they are added: Browse, Order Book, Session Times.
            Operations.SubItems.Add(RibbonAigo_14);
            Operations.SubItems.Add(btnBrokerPosition);
            Operations.SubItems.Add(btnMarketTime);
            // Groups appear in the bar in the order they are added to Items.
            RibbonHelp_2.Items.Add(Operations);

            #region Simboli Fissi
            DevComponents.DotNetBar.ItemContainer simboliFissi_4 = new DevComponents.DotNetBar.ItemContainer() { ItemSpacing = 4 };

            DevComponents.DotNetBar.ButtonItem RibbonAigo_5 = new DevComponents.DotNetBar.ButtonItem()
            { Text = "Symbol 1", ImagePosition = DevComponents.DotNetBar.eImagePosition.Top };

            DevComponents.DotNetBar.ButtonItem RibbonAigo_6 = new DevComponents.DotNetBar.ButtonItem()
            { Text = "Symbol 2", ImagePosition = DevComponents.DotNetBar.eImagePosition.Top };

            RibbonAigo_5.Click += new System.EventHandler(this.OpenAlertsTab);
            RibbonAigo_6.Click += new System.EventHandler(this.OpenHedgingTab);

            RibbonAigo_5.Image = System.Drawing.Image.FromFile(System.IO.Path.Combine(RibbonAigo, @"Resources\Images\symbol-1.png"), true);
            RibbonAigo_5.HoverImage = System.Drawing.Image.FromFile(System.IO.Path.Combine(RibbonAigo, @"Resources\Images\symbol-1-hover.png"), true);
            RibbonAigo_6.Image = System.Drawing.Image.FromFile(System.IO.Path.Combine(RibbonAigo, @"Resources\Images\symbol-2.png"), true);
            RibbonAigo_6.HoverImage = System.Drawing.Image.FromFile(System.IO.Path.Combine(RibbonAigo, @"Resources\Images\symbol-2-hover.png"), true);

            simboliFissi_4.SubItems.Add(RibbonAigo_5);
            simboliFissi_4.SubItems.Add(RibbonAigo_6);
            RibbonHelp_2.Items.Add(simboliFissi_4);
            #endregion

            #region Aggiornamenti
            DevComponents.DotNetBar.ItemContainer RibbonAigo_2 = new DevComponents.DotNetBar.ItemContainer() { ItemSpacing = 4 };

            DevComponents.DotNetBar.ButtonItem RibbonApps_17 = new DevComponents.DotNetBar.ButtonItem()
            { Text = "Updates", ImagePosition = DevComponents.DotNetBar.eImagePosition.Top };

            // Enabled is read from the user's permissions once, while the ribbon is built; this
            // code does not recheck it later.
            RibbonApps_17.Enabled = UserInfo.HasPermission(UserPermissions.HelpForumRead);
            RibbonApps_17.Click += new System.EventHandler(this.OpenVolatilityView);
            RibbonApps_17.Image = System.Drawing.Image.FromFile(System.IO.Path.Combine(RibbonAigo, @"Resources\Images\superb-icon2_2134024_152HvUFP.png"), true);
            RibbonApps_17.HoverImage = System.Drawing.Image.FromFile(System.IO.Path.Combine(RibbonAigo, @"Resources\Images\superb-icon3_2134024_152MiYTf.png"), true);

            RibbonAigo_2.SubItems.Add(RibbonApps_17);
            RibbonHelp_2.Items.Add(RibbonAigo_2);
            #endregion

            DevComponents.DotNetBar.ItemContainer altreOperazioni = new DevComponents.DotNetBar.ItemContainer() { ItemSpacing = 4 };

            DevComponents.DotNetBar.ButtonItem btnSuggerimenti = new DevComponents.DotNetBar.ButtonItem()
            { Text = "Suggestions", ImagePosition = DevComponents.DotNetBar.eImagePosition.Top };

            DevComponents.DotNetBar.ButtonItem btnMessaggi = new DevComponents.DotNetBar.ButtonItem()
            { Text = "Messages", ImagePosition = DevComponents.DotNetBar.eImagePosition.Top };
            DevComponents.DotNetBar.ButtonItem btnImpostazioni = new DevComponents.DotNetBar.ButtonItem()
            { Text = "Setting", ImagePosition = DevComponents.DotNetBar.eImagePosition.Top };

            // All three buttons depend on the same permission, which is checked three separate
            // times.
            btnSuggerimenti.Enabled = UserInfo.HasPermission(UserPermissions.BookTickShare);
            btnMessaggi.Enabled = UserInfo.HasPermission(UserPermissions.BookTickShare);
            btnImpostazioni.Enabled = UserInfo.HasPermission(UserPermissions.BookTickShare);

            btnMessaggi.Image = System.Drawing.Image.FromFile(System.IO.Path.Combine(RibbonAigo, @"Resources\Images\messages.png"), true);
            btnMessaggi.HoverImage = System.Drawing.Image.FromFile(System.IO.Path.Combine(RibbonAigo, @"Resources\Images\messages-hover.png"), true);
            // These calls use the one-argument FromFile overload, which does not apply embedded
            // color management, unlike the calls above.
            btnSuggerimenti.Image = System.Drawing.Image.FromFile(System.IO.Path.Combine(RibbonAigo, @"Resources\Images\Ribbon_Ribbonere2_Ribbon.png"));
            btnSuggerimenti.HoverImage = System.Drawing.Image.FromFile(System.IO.Path.Combine(RibbonAigo, @"Resources\Images\upload-icon2.png"));
            btnImpostazioni.Image = System.Drawing.Image.FromFile(System.IO.Path.Combine(RibbonAigo, @"Resources\Images\setting.png"));
            btnImpostazioni.HoverImage = System.Drawing.Image.FromFile(System.IO.Path.Combine(RibbonAigo, @"Resources\Images\setting-hover.png"));

            // Display order is Messages, Suggestions, Setting, which differs from the order the
            // buttons were constructed.
            altreOperazioni.SubItems.Add(btnMessaggi);
            altreOperazioni.SubItems.Add(btnSuggerimenti);
            altreOperazioni.SubItems.Add(btnImpostazioni);
            RibbonHelp_2.Items.Add(altreOperazioni);

            // The handlers are attached after the buttons join the container, which still happens
            // before the tab reaches the ribbon control.
            btnSuggerimenti.Click += new System.EventHandler(this.OpenWelcomePage);
            btnMessaggi.Click += new System.EventHandler(this.OpenStrategyView);
            btnImpostazioni.Click += new System.EventHandler(this.OpenSettingsView);

            // The bar becomes a child control of the panel, so it is shown when this tab is
            // selected.
            RibbonApp.Panel.Controls.Add(RibbonHelp_2);

            // Both steps are needed: the panel becomes a child control of RibbonControl2 so it can
            // be drawn, and the tab item joins Items so its header appears. Adding the tab last
            // means it arrives with its panel already filled.
            RibbonHost.RibbonControl2.Controls.Add(RibbonApp.Panel);
            RibbonHost.RibbonControl2.Items.Add(RibbonApp);
        }
    }
}
