/*
 * A modal picker that fills a list with the trading room's controllers and reports which one the
 * user chose through SelectedController. The constructor builds the list once, and ItemCount
 * exposes its size. A double-click on a row or the OK button stores the chosen row's
 * ControllerItem. OK closes the form through its DialogResult, which the designer sets.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.Metro.ColorTables;
using TradingRoom;

namespace ChartDialogs
{
    internal sealed partial class ControllerSelectionForm : MetroForm
    {
        /// <summary>
        /// Lists only controllers whose permission is exactly "alert", each tagged with its
        /// ControllerItem so a double-click or OK can return it. The list stays empty when no trading
        /// room exists.
        /// </summary>
        public ControllerSelectionForm()
        {
            this.InitializeComponent();
            try
            {
                // The icon is optional: it is loaded only when the file exists beside the
                // executable.
                string iconPath = Application.StartupPath + "\\logo_guru.ico";
                if (File.Exists(iconPath))
                {
                    this.Icon = new Icon(iconPath);
                }
                // The list background follows the current Metro style's canvas colour.
                MetroColorGeneratorParameters colorParameters = StyleManager.MetroColorGeneratorParameters;
                this.listView_controllers.BackColor = colorParameters.CanvasColor;
                this.listView_controllers.BeginUpdate();
                this.listView_controllers.Items.Clear();
                if (TradingRoom.TradingRoom.tradingRoom != null)
                {
                    foreach (KeyValuePair<int, ControllerItem> current in TradingRoom.TradingRoom.tradingRoom.Controllers)
                    {
                        // string.Equals here is ordinal and case-sensitive, so a permission of
                        // "Alert" is left out.
                        if (string.Equals(current.Value.permission, "alert"))
                        {
                            this.listView_controllers.Items.Add(new ListViewItem(current.Value.nome)
                            {
                                Tag = current.Value
                            });
                        }
                    }
                }
                this.listView_controllers.EndUpdate();
            }
            catch (Exception ex)
            {
                // On an error the form still opens, holding whatever rows were added before the
                // failure.
                zalneBex.Logger.Main.Error(ex);
            }
        }

        public ControllerItem SelectedController { get; private set; }

        public int ItemCount
        {
            get { return this.listView_controllers.Items.Count; }
        }

        private void listView_controllers_SizeChanged(object sender, EventArgs e)
        {
            // The width reserves room for a vertical scroll bar whether or not one shows. For
            // example, a 300-pixel view with a 17-pixel scroll bar gives a 279-pixel column.
            this.columnHeader_name.Width = this.listView_controllers.Size.Width - SystemInformation.VerticalScrollBarWidth - 4;
        }

        private void listView_controllers_DoubleClick(object sender, EventArgs e)
        {
            if (this.listView_controllers.SelectedItems == null || this.listView_controllers.SelectedItems.Count < 1)
            {
                return;
            }
            ListViewItem item = this.listView_controllers.SelectedItems[0];
            if (item == null)
                return;

            // This is null if the row's Tag is not a ControllerItem.
            this.SelectedController = item.Tag as ControllerItem;
            this.DialogResult = DialogResult.OK;

            this.Close();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // This runs before the OK result closes the form. With no row selected,
            // SelectedController keeps its earlier value, which is null at first.
            if (this.listView_controllers.SelectedItems.Count > 0)
                this.SelectedController = this.listView_controllers.SelectedItems[0].Tag as ControllerItem;
        }
    }
}
