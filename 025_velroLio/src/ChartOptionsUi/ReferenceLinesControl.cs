using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Rendering;
using velroLio;

namespace App.Formatting
{
    /// <summary>
    /// The reference lines page of the TPO options dialog: one row per line (shown, label, price).
    /// </summary>
    internal sealed class ReferenceLinesControl : UserControl
    {
        private readonly DataGridView grid = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = true };

        public ReferenceLinesControl(TPOOptions options)
        {
            grid.Columns.Add(new DataGridViewCheckBoxColumn { Name = "IsEnabled" });
            grid.Columns.Add("Label", "Label");
            grid.Columns.Add("Price", "Price");
            Controls.Add(grid);
            if (options == null)
                return;
            foreach (TPOOptionsReferenceLine line in options.ReferenceLines)
                grid.Rows.Add(line.IsEnabled, line.Label, line.Price);
        }

        /// <summary>Writes the rows back as the options' reference lines; a row without a price is skipped.</summary>
        public void SaveOptions(TPOOptions options)
        {
            options.ReferenceLines.Clear();
            foreach (DataGridViewRow row in grid.Rows)
            {
                double price;
                if (row.IsNewRow || !double.TryParse(Convert.ToString(row.Cells[2].Value), out price))
                    continue;
                options.ReferenceLines.Add(new TPOOptionsReferenceLine { IsEnabled = Convert.ToBoolean(row.Cells[0].Value), Label = Convert.ToString(row.Cells[1].Value), Price = price });
            }
        }

        internal static float GetHeight(ref SizeF size, int key1, int key2)
        {
            return size.Height;
        }

        internal static SuperTabLinearGradientColorTable GetBackgroundGradient<T0>(T0 table, int key1, int key2) where T0 : SuperTabColorTable
        {
            return table.Background;
        }

        internal static void SetGradientColors<T0>(T0 table, Color[] colors, char key1, char key2) where T0 : SuperTabLinearGradientColorTable
        {
            table.Colors = colors;
        }

        internal static void ApplyResourceText<T0, T1, T2>(T2 resources, T0 target, T1 name, char key1, int key2) where T0 : class where T1 : class where T2 : ComponentResourceManager
        {
            resources.ApplyResources(target, name as string);
        }
    }
}
