// Members of the basket control its pieces call and no file holds:
// its designer step InitializeComponent (no designer file stands for it; written from the fields ctlBasket.cs declares and the
// handlers its pieces hold: the grid's cell click, double click, begin and end edit, the price-type menu's two commands),
// ComputeCommonDivisor (as its twin 038 IChartSource.ComputeCommonDivisor, internal there) and the price editor's key handler
// NormalizeDecimalKey (',' and '.' type the culture's decimal separator, as its twins 024 PairSettingsForm2.OnDecimalKeyPress and
// 009 CtlTextEditor). The trailing keys are obfuscation and are ignored.
using System;
using System.Globalization;
using System.Windows.Forms;
using Nevron.UI.WinForm.Controls;

namespace IxroLio.Strategy.Controls.Basket
{
    public partial class ctlBasket
    {
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            basketPanel = new DevComponents.DotNetBar.PanelEx();
            Grid = new beeUI.beeSuperGrid();
            contextMenu = new NContextMenu();
            contextCommand = new NCommand();
            gridContextMenu = new ContextMenuStrip(components);
            menuItemPrimary = new ToolStripMenuItem();
            ContextMenuItem = new ToolStripMenuItem();
            basketPanel.SuspendLayout();
            gridContextMenu.SuspendLayout();
            SuspendLayout();
            // basketPanel
            basketPanel.Controls.Add(Grid);
            basketPanel.Dock = DockStyle.Fill;
            basketPanel.Name = "basketPanel";
            // Grid
            Grid.Dock = DockStyle.Fill;
            Grid.Name = "Grid";
            Grid.CellClick += OnGridCellClick;
            Grid.CellDoubleClick += OnGridCellDoubleClick;
            Grid.BeginEdit += PrepareCellEditor;
            Grid.EndEdit += CommitCellValue;
            // contextMenu: the price-type commands (their texts are set by the constructor)
            contextMenu.Commands.Add(contextCommand);
            contextMenu.Commands.Add(strategyState.Command);
            contextMenu.CommandClick += OnContextCommand;
            // gridContextMenu
            gridContextMenu.Items.AddRange(new ToolStripItem[] { menuItemPrimary, ContextMenuItem });
            gridContextMenu.Name = "gridContextMenu";
            menuItemPrimary.Name = "menuItemPrimary";
            ContextMenuItem.Name = "ContextMenuItem";
            // ctlBasket
            Controls.Add(basketPanel);
            Name = "ctlBasket";
            basketPanel.ResumeLayout(false);
            gridContextMenu.ResumeLayout(false);
            ResumeLayout(false);
        }

        private static double ComputeCommonDivisor(double first, double second, int decimals, int key1, int key2)
        {
            double scale = Math.Pow(10, decimals);
            long a = (long)Math.Round(Math.Abs(first) * scale), b = (long)Math.Round(Math.Abs(second) * scale);
            while (b != 0)
            {
                long rest = a % b;
                a = b;
                b = rest;
            }
            return a / scale;
        }

        private void NormalizeDecimalKey(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == ',' || e.KeyChar == '.')
                e.KeyChar = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator[0];
        }
    }
}
