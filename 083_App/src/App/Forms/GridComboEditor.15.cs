/*
 * Fills a grid cell's combo-box editor with one of two fixed four-item lists chosen by mode,
 * preselects the item whose value matches the cell's current integer value, colors the editor from
 * the cell's style and sizes its drop-down to the widest item text.
 */
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using beeUI;
namespace App.Forms
{
  internal static partial class GridComboEditor
  {
    public static void FillComboItems(GridEditEventArgs m, int mode)
    {
      // Cancel stays true until the final line, so every early return below cancels the edit.
      m.Cancel = true;
      if (ConnectionHolder.Connection2 == null || ConnectionHolder.Connection2.State != ConnectionState.Open)
        return;
      if (m == null || m.GridCell == null)
        return;
      if (OrderEntryForm.GetRowOfCell(m.GridCell, '\u014A', 297) == null || m.GridCell.GridColumn == null)
        return;
      if (m.GridPanel == null || m.EditControl == null)
        return;
      GridComboBoxExEditControl gridComboBoxExEditControl = m.EditControl as GridComboBoxExEditControl;
      if (gridComboBoxExEditControl == null)
        return;
      gridComboBoxExEditControl.Items.Clear();
      gridComboBoxExEditControl.StretchBehavior = StretchBehavior.VerticalOnly;
      VisualStyle styleObject = DataFeedWizardForm.GetCellVisualStyle(m.GridCell, StyleType.Default, '\u01F9', 502);
      int selectedValue = 4;
      int maxWidth = 0;
      gridComboBoxExEditControl.Items.Clear();
      if (mode == 0)
      {
        // Mode 0 offers values 0, 1, 2 and 3 and defaults to 1.
        gridComboBoxExEditControl.Items.Add((object) new ComboItem(DataFeedForm.LookupText(15L, 5, 851690255), (object) 0));
        gridComboBoxExEditControl.Items.Add((object) new ComboItem(DataFeedForm.LookupText(7L, 4, 851690295), (object) 1));
        gridComboBoxExEditControl.Items.Add((object) new ComboItem(DataFeedForm.LookupText(2L, 0, 851690278), (object) 2));
        gridComboBoxExEditControl.Items.Add((object) new ComboItem(DataFeedForm.LookupText(12L, 1, 851690315), (object) 3));
        selectedValue = 1;
      }
      else
      {
        // Any other mode offers values 1, 4, 5 and 3 and defaults to 4.
        gridComboBoxExEditControl.Items.Add((object) new ComboItem(DataFeedForm.LookupText(15L, 7, 851690292), (object) 1));
        gridComboBoxExEditControl.Items.Add((object) new ComboItem(DataFeedForm.LookupText(6L, 0, 851690359), (object) 4));
        gridComboBoxExEditControl.Items.Add((object) new ComboItem(DataFeedForm.LookupText(8L, 8, 851690349), (object) 5));
        gridComboBoxExEditControl.Items.Add((object) new ComboItem(DataFeedForm.LookupText(2L, 8, 851690306), (object) 3));
        selectedValue = 4;
      }
      try
      {
        // The unboxing cast throws unless Value is a boxed int (for example null or a long), and
        // then the mode's default is used instead.
        selectedValue = (int) m.GridCell.Value;
      }
      catch
      {
        selectedValue = mode != 0 ? 4 : 1;
      }
      int index = 0;
      int selectedIndex = -1;
      foreach (ComboItem comboItem in gridComboBoxExEditControl.Items)
      {
        if (comboItem == null)
          continue;
        // Widths are measured only when this check on the style's font returns non-null; otherwise
        // maxWidth stays 0.
        if (GetVisualStyleFont<VisualStyle>(styleObject, 810, '\u0318') != null)
        {
          Size textSize = TextRenderer.MeasureText(comboItem.Text, styleObject.Font);
          if (textSize.Width > maxWidth)
            maxWidth = textSize.Width;
        }
        int itemValue = -1;
        try
        {
          itemValue = (int) comboItem.Value;
        }
        catch
        {
          itemValue = -1;
        }
        // Item values are distinct, so at most one index matches.
        if (itemValue == selectedValue)
          selectedIndex = index;
        ++index;
      }
      // With no match, such as cell value 2 in a nonzero mode, the selection is left unchanged.
      if (selectedIndex >= 0)
        gridComboBoxExEditControl.SelectedIndex = selectedIndex;
      if (styleObject != null)
      {
        if (styleObject.Background != null)
          gridComboBoxExEditControl.BackColor = styleObject.Background.Color1;
        gridComboBoxExEditControl.ForeColor = styleObject.TextColor;
      }
      // A 120-pixel widest text with a 17-pixel scroll bar gives 120 + 17 + 8 = 145; nothing
      // measured gives 100 + 17 + 8 = 125.
      if (maxWidth < 1)
        maxWidth = 100;
      maxWidth += SystemInformation.VerticalScrollBarWidth + 8;
      gridComboBoxExEditControl.DropDownWidth = maxWidth;
      m.Cancel = false;
    }
  }
}
