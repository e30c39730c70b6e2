namespace OrderFeed;

internal sealed partial class ControlBinder
{
  /// <summary>
  /// This method indicates the current state of the System.Data.Common.DbConnection.
  /// </summary>
  [System.Security.SecuritySafeCritical]
  internal static System.Data.ConnectionState GetConnectionState<T0>(T0 connection, short check, char key)
      where T0 : System.Data.Common.DbConnection
  {
    // Reads State without opening the connection; check and key play no part here.
    return connection.State;
  }

  /// <summary>
  /// Formats the given text with a single argument.
  /// </summary>
  [System.Security.SecuritySafeCritical]
  internal static string FormatText<T0, T1>(T0 format, T1 argument, short check, char key)
      where T0 : class
  {
    // The format must really be a string at run time; any other reference type makes the cast
    // throw InvalidCastException.
    return string.Format((string)(object)format, argument);
  }

  /// <summary>
  /// Sets the text or the name of a control.
  /// </summary>
  [System.Security.SecuritySafeCritical]
  internal static void SetControlText<T0, T1>(T0 control, T1 value, int check, char key)
      where T0 : System.Windows.Forms.Control
      where T1 : class
  {
    // Only (key ^ check) equal to 103 or 104 has an effect; any other result leaves the control
    // unchanged and raises no error.
    switch ((key ^ check) - 103)
    {
      case 0:
        // The cast requires value to be a string or null; a null reference passes the cast
        // unchanged.
        control.Text = (string)(object)value;
        break;
      case 1:
        control.Name = (string)(object)value;
        break;
    }
  }

  /// <summary>
  /// Retrieves the table color for a specific tab control.
  /// </summary>
  [System.Security.SecuritySafeCritical]
  internal static DevComponents.DotNetBar.Rendering.SuperTabColorTable GetSuperTabColorTable<T0>(T0 tabControl, int check, int key)
      where T0 : DevComponents.DotNetBar.SuperTabControl
  {
    // Returns the live color table held by the control, so changes made through it affect the tab
    // strip.
    return tabControl.TabStripColor;
  }

  /// <summary>
  /// Retrieves the text value of a specified control.
  /// </summary>
  [System.Security.SecuritySafeCritical]
  internal static string GetControlText<T0>(T0 control, char check, char key)
      where T0 : System.Windows.Forms.Control
  {
    return control.Text;
  }

  /// <summary>
  /// Applies the named resources to the given object.
  /// </summary>
  [System.Security.SecuritySafeCritical]
  internal static void ApplyResourcesToControl<T0, T1, T2>(T2 resources, T1 target, T0 name, short check, char key)
      where T0 : class
      where T2 : System.ComponentModel.ComponentResourceManager
  {
    // The name must be a string or null at run time; the cast throws for any other type.
    resources.ApplyResources(target, (string)(object)name);
  }

  /// <summary>
  /// Sets the drop-down style of a combo box.
  /// </summary>
  [System.Security.SecuritySafeCritical]
  internal static void SetComboBoxDropDownStyle<T0>(T0 comboBox, System.Windows.Forms.ComboBoxStyle style, short check, char key)
      where T0 : System.Windows.Forms.ComboBox
  {
    comboBox.DropDownStyle = style;
  }

  /// <summary>
  /// Retrieves the filter value of a GridColumn object.
  /// </summary>
  [System.Security.SecuritySafeCritical]
  internal static object GetGridColumnFilterValue<T0>(T0 column, short check, char key)
      where T0 : DevComponents.DotNetBar.SuperGrid.GridColumn
  {
    // The value is returned as stored on the column and may be null when no filter is set.
    return column.FilterValue;
  }

  /// <summary>
  /// Returns the indian red color.
  /// </summary>
  [System.Security.SecuritySafeCritical]
  internal static System.Drawing.Color ResolveDisplayColor(short check, int key)
  {
    // The result is the same for every check and key.
    return System.Drawing.Color.IndianRed;
  }

  /// <summary>
  /// Retrieves the primary grid container of a SuperGridControl.
  /// </summary>
  [System.Security.SecuritySafeCritical]
  internal static DevComponents.DotNetBar.SuperGrid.GridPanel GetPrimaryGridPanel<T0>(T0 grid, char check, int key)
      where T0 : DevComponents.DotNetBar.SuperGrid.SuperGridControl
  {
    return grid.PrimaryGrid;
  }

  /// <summary>
  /// Sets the visibility of group row headers in the grid panel.
  /// </summary>
  [System.Security.SecuritySafeCritical]
  internal static void SetGroupRowHeaderVisibility<T0>(T0 panel, DevComponents.DotNetBar.SuperGrid.RowHeaderVisibility visibility, short check, short key)
      where T0 : DevComponents.DotNetBar.SuperGrid.GridPanel
  {
    panel.GroupRowHeaderVisibility = visibility;
  }

  /// <summary>
  /// Converts the given value to a double.
  /// </summary>
  [System.Security.SecuritySafeCritical]
  internal static double ConvertToDoubleValue<T0>(T0 value, char check, char key)
  {
    // The value is boxed before conversion, so the converter sees an object even for value types.
    return calneVo.Extensions.ConvertToDouble(value);
  }

  /// <summary>
  /// Returns the collection of grid columns in a given grid panel.
  /// </summary>
  [System.Security.SecuritySafeCritical]
  internal static DevComponents.DotNetBar.SuperGrid.GridColumnCollection GetGridColumns<T0>(T0 panel, int check, char key)
      where T0 : DevComponents.DotNetBar.SuperGrid.GridPanel
  {
    return panel.Columns;
  }

  /// <summary>
  /// Returns the sorting direction of a grid column in a given SuperGrid control.
  /// </summary>
  [System.Security.SecuritySafeCritical]
  internal static DevComponents.DotNetBar.SuperGrid.SortDirection GetColumnSortDirection<T0>(T0 column, char check, short key)
      where T0 : DevComponents.DotNetBar.SuperGrid.GridColumn
  {
    return column.SortDirection;
  }

  /// <summary>
  /// Returns the row index carried by a GridVirtualRowEventArgs object.
  /// </summary>
  [System.Security.SecuritySafeCritical]
  internal static int GetVirtualRowIndex<T0>(T0 args, short check, int key)
      where T0 : DevComponents.DotNetBar.SuperGrid.GridVirtualRowEventArgs
  {
    // Index comes from the event arguments and is only meaningful while that event is being
    // handled.
    return args.Index;
  }

  /// <summary>
  /// Sets the minimum value or the value of a double input.
  /// </summary>
  [System.Security.SecuritySafeCritical]
  internal static void SetDoubleInputRange<T0>(T0 input, double value, short check, short key)
      where T0 : DevComponents.Editors.DoubleInput
  {
    // Only (check ^ key) equal to 25 or 26 assigns anything; every other combination returns
    // without touching the input.
    switch ((check ^ key) - 25)
    {
      case 0:
        // Setting MinValue alone leaves Value as it was, so callers that need both must call once
        // with each selector.
        input.MinValue = value;
        break;
      case 1:
        input.Value = value;
        break;
    }
  }

  /// <summary>
  /// Sets the status of a market order.
  /// </summary>
  [System.Security.SecuritySafeCritical]
  internal static void SetRealMarketOrderStatus<T0>(T0 order, DataFeed.OrderStatus status, char check, short key)
      where T0 : DataFeed.RealMarketOrder
  {
    // The status is written directly, with no check of the order's current status or of which
    // transitions are allowed.
    order.Status = status;
  }

  /// <summary>
  /// Logs an error message with a specified format and parameters.
  /// </summary>
  [System.Security.SecuritySafeCritical]
  internal static void LogErrorFormat<T0, T1, T2, T3, T4>(T4 logger, T2 format, T0 first, T1 second, T3 third, short check, char key)
      where T2 : class
      where T4 : zalneBex.Logger
  {
    // The format and the three arguments are passed boxed, so value-type arguments are formatted
    // from their boxed copies.
    logger.ErrorFormat((string)(object)format, first, second, third);
  }
}
