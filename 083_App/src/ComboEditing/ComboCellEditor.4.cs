/*
 * Fills a SuperGrid combo-box edit control with items from LoadComboItems2, once for a grid cell
 * being edited and once for a filter cell. Both methods return early unless the connection reports
 * Open and every needed part of the event args is present. They then derive a font from the cell
 * or filter header style, load items with it, clear and refill the control, copy background and
 * text colors, and set the drop-down width. m.Cancel is set false only at the very end. The cell
 * version also preselects the item whose integer Value equals the order's SelectedValue.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using beeUI;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using System.Windows.Forms;

namespace ComboEditing
{
   internal static partial class ComboCellEditor
   {
      public static void PopulateComboEditor(GridEditEventArgs m, RecordLoader.PurchaseOrder order)
      {
         SymbolManager2.Resources.Forms.FormSectors.SetCancel(m, true, 715, 'ʀ');
         // A missing or non-Open connection returns here, so the m.Cancel = false at the end is
         // never reached.
         if (ConnectionHolder.Connection == null || OptionChainForm2.GetConnectionState(ConnectionHolder.Connection, 319, 293) != System.Data.ConnectionState.Open)
            return;
         // The cell, its row, its column, the edit value and the edit control must all be
         // non-null, and any null ends the method.
         if (m == null
            || RecordEditForm.GetGridCell(m, 'ɤ', 'ɤ') == null
            || CommissionEntryForm.GetRowOfCell(RecordEditForm.GetGridCell(m, '́', '́'), 901, 1005) == null
            || MarketEditForm.GetGridColumn(RecordEditForm.GetGridCell(m, 'ɻ', 'ɻ'), 304, 256) == null
            || EditEventGetter.GetEditValue(m, 461, 449) == null
            || ContractEditForm.GetEditControl(m, 483, 396) == null)
            return;
         if (order == null)
            return;

         // Only a GridComboBoxExEditControl can be filled, so any other editor type returns here.
         GridComboBoxExEditControl gridComboBoxExEditControl = ContractEditForm.GetEditControl(m, 1019, 916) as GridComboBoxExEditControl;
         if (gridComboBoxExEditControl == null)
            return;

         Object cellStyle = BrokerAccountForm.GetCellStyle(RecordEditForm.GetGridCell(m, '͑', '͑'), StyleType.Default, 424, 387);
         // font stays null unless the cell's default style is a CellVisualStyle, and
         // LoadComboItems2 receives it either way.
         Font font = null;
         if (cellStyle is CellVisualStyle)
         {
            font = ContractEditForm.GetFontOf(cellStyle as CellVisualStyle, 'Ǭ', 'ơ');
         }
         ComboItemList comboItems = LoadComboItems2(font) as ComboItemList;
         if (comboItems == null || comboItems.Items == null)
            return;

         int selectedValue = order.SelectedValue;
         FuturesSymbolDialog.GetComboBoxItems(gridComboBoxExEditControl, 299, 330).Clear();
         ProgressForm.SetStretchBehavior(gridComboBoxExEditControl, StretchBehavior.VerticalOnly, 21, 'n');
         // selectedIndex stays -1 when nothing matches, which leaves SelectedIndex untouched.
         // Example: item values 3, 7, 9 with SelectedValue 7 give selectedIndex 1.
         int selectedIndex = -1;
         int index = 0;
         foreach (ComboItem current in comboItems.Items)
         {
            // A Value that is not a boxed int throws on the cast and falls back to int.MinValue.
            // That item is still added, but it can match only if SelectedValue is int.MinValue.
            int value = int.MinValue;
            try
            {
               value = (int)current.Value;
            }
            catch (Exception)
            {
               value = int.MinValue;
            }
            if (value == selectedValue)
            {
               selectedIndex = index;
            }
            // Every item is added whether it matches or not, so index follows its position among
            // the added items.
            gridComboBoxExEditControl.Items.Add(current);
            index++;
         }
         if (selectedIndex >= 0)
         {
            gridComboBoxExEditControl.SelectedIndex = selectedIndex;
         }
         if (cellStyle is CellVisualStyle)
         {
            if (((CellVisualStyle)cellStyle).Background != null)
            {
               gridComboBoxExEditControl.BackColor = ((CellVisualStyle)cellStyle).Background.Color1;
            }
            gridComboBoxExEditControl.ForeColor = ((CellVisualStyle)cellStyle).TextColor;
         }
         // The drop-down width comes from the list's Position value.
         gridComboBoxExEditControl.DropDownWidth = comboItems.Position;
         // This line is reached only after all checks passed and the control was filled.
         m.Cancel = false;
      }

      public static void PopulateFilterComboEditor(GridFilterBeginEditEventArgs m)
      {
         SymbolSelectionForm.SetCancel(m, true, 676, 720);
         if (ConnectionHolder.Connection == null || OptionChainForm2.GetConnectionState(ConnectionHolder.Connection, 151, 141) != System.Data.ConnectionState.Open)
            return;
         // The filter path needs the filter panel, its column and that column's edit control.
         if (m == null
            || SymbolManager2.DataManagerExt.GetFilterPanel(m, 230, 145) == null
            || SymbolManager2.Resources.Forms.FormCurrencies.GetColumn(m, 342, 'ĝ') == null
            || ColumnLocator.GetEditControl(SymbolManager2.Resources.Forms.FormCurrencies.GetColumn(m, 543, 'ɔ'), 977, 964) == null)
            return;

         GridComboBoxExEditControl editControl = ColumnLocator.GetEditControl(SymbolManager2.Resources.Forms.FormCurrencies.GetColumn(m, 549, 'ɮ'), 391, 402) as GridComboBoxExEditControl;
         if (editControl == null)
            return;

         // The filter header style plays the role the cell style plays above, supplying the font
         // and the colors.
         BaseVisualStyle baseVisualStyle = BrokerEntryForm.GetFilterHeaderStyle(SymbolManager2.DataManagerExt.GetFilterPanel(m, 619, 540), 'ď', 'Ď');
         Font font = null;
         if (baseVisualStyle is FilterColumnHeaderVisualStyle)
         {
            font = SymbolManager2.Resources.Forms.FormBrokerCosts.GetFont(baseVisualStyle as FilterColumnHeaderVisualStyle, 315, 'ź');
         }
         ComboItemList comboItems = LoadComboItems2(font) as ComboItemList;
         if (comboItems == null || comboItems.Items == null)
            return;

         FuturesSymbolDialog.GetComboBoxItems(editControl, 591, 558).Clear();
         ProgressForm.SetStretchBehavior(editControl, StretchBehavior.VerticalOnly, 513, 'ɺ');
         // This explicit enumerator with Dispose in finally behaves as a foreach. No item is
         // preselected here.
         System.Collections.Generic.List<ComboItem>.Enumerator enumerator = comboItems.Items.GetEnumerator();
         try
         {
            while (enumerator.MoveNext())
            {
               ComboItem current = enumerator.Current;
               editControl.Items.Add(current);
            }
         }
         finally
         {
            ((System.IDisposable)enumerator).Dispose();
         }
         FilterColumnHeaderVisualStyle filterColumnHeaderVisualStyle;
         // Colors are copied only when the header style is a FilterColumnHeaderVisualStyle, and
         // the background only when it is set.
         if ((filterColumnHeaderVisualStyle = baseVisualStyle as FilterColumnHeaderVisualStyle) != null)
         {
            if (filterColumnHeaderVisualStyle.Background != null)
            {
               editControl.BackColor = filterColumnHeaderVisualStyle.Background.Color1;
            }
            editControl.ForeColor = filterColumnHeaderVisualStyle.TextColor;
         }
         editControl.DropDownWidth = comboItems.Position;
         // This line is reached only after the filter control was filled.
         m.Cancel = false;
      }
   }
}
