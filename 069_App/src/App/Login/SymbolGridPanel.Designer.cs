namespace App.Login {
  internal sealed partial class SymbolGridPanel : System.Windows.Forms.UserControl {
    [System.Security.SecuritySafeCritical]
    internal static zalneBex.Logger GetBankLogger(short tagA, int tagB) {
      return zalneBex.Logger.DFIWBank;
    }

    [System.Security.SecuritySafeCritical]
    internal static string ReadStringColumn<T0>(T0 reader, int ordinal, short tagA, char tagB) where T0 : System.Data.Common.DbDataReader {
      return reader.GetString(ordinal);
    }

    [System.Security.SecuritySafeCritical]
    internal static string CombinePaths<T0, T1, T2>(T2 first, T0 second, T1 third, int tagA, int tagB) where T0 : class where T1 : class where T2 : class {
      return System.IO.Path.Combine((string)(object)first, (string)(object)second, (string)(object)third);
    }

    [System.Security.SecuritySafeCritical]
    internal static void SetSelectedIndex<T0>(T0 control, int index, int tagA, int tagB) where T0 : System.Windows.Forms.ListControl {
      control.SelectedIndex = index;
    }

    [System.Security.SecuritySafeCritical]
    internal static void SetCanvasColor<T0>(T0 panel, System.Drawing.Color color, char tagA, short tagB) where T0 : DevComponents.DotNetBar.PanelControl {
      panel.CanvasColor = color;
    }

    [System.Security.SecuritySafeCritical]
    internal static void SuspendAndHide<T0>(T0 control, int selectorA, char selectorB) where T0 : System.Windows.Forms.Control {
      if (((selectorB ^ selectorA) - 104) == 0) {
        control.SuspendLayout();
      } else {
        control.Hide();
      }
    }

    [System.Security.SecuritySafeCritical]
    internal static void SetControlName<T0, T1>(T1 control, T0 name, int tagA, int tagB) where T0 : class where T1 : System.Windows.Forms.Control {
      control.Name = (string)(object)name;
    }

    [System.Security.SecuritySafeCritical]
    internal static void AddSubItems<T0>(T0 collection, DevComponents.DotNetBar.BaseItem[] items, char tagA, short tagB) where T0 : DevComponents.DotNetBar.SubItemsCollection {
      collection.AddRange(items);
    }

    [System.Security.SecuritySafeCritical]
    internal static void SetDialogResult<T0>(T0 form, System.Windows.Forms.DialogResult result, int tagA, short tagB) where T0 : System.Windows.Forms.Form {
      form.DialogResult = result;
    }

    [System.Security.SecuritySafeCritical]
    internal static void SetFilterCancel<T0>(T0 args, bool cancel, char tagA, int tagB) where T0 : DevComponents.DotNetBar.SuperGrid.GridFilterHelpOpeningEventArgs {
      args.Cancel = cancel;
    }

    [System.Security.SecuritySafeCritical]
    internal static string GetAssemblyLocation<T0>(T0 assembly, int tagA, short tagB) where T0 : System.Reflection.Assembly {
      return assembly.Location;
    }

    [System.Security.SecuritySafeCritical]
    internal static object GetFilterValue<T0>(T0 column, short tagA, int tagB) where T0 : DevComponents.DotNetBar.SuperGrid.GridColumn {
      return column.FilterValue;
    }

    [System.Security.SecuritySafeCritical]
    internal static System.Drawing.Font GetControlFont<T0>(T0 control, char tagA, short tagB) where T0 : System.Windows.Forms.Control {
      return control.Font;
    }

    [System.Security.SecuritySafeCritical]
    internal static void SetNoRowsText<T0, T1>(T1 panel, T0 text, int tagA, int tagB) where T0 : class where T1 : DevComponents.DotNetBar.SuperGrid.GridPanel {
      panel.NoRowsText = (string)(object)text;
    }

    [System.Security.SecuritySafeCritical]
    internal static DevComponents.DotNetBar.ColorEx GetItemColor<T0>(T0 style, int selectorA, char selectorB) where T0 : DevComponents.DotNetBar.ItemStyle {
      switch ((selectorA ^ selectorB) - 93) {
        case 0:
          return style.BorderColor;
        case 1:
          return style.ForeColor;
        default:
          return null;
      }
    }

    [System.Security.SecuritySafeCritical]
    internal static void InvokeSubscriptionCompleted<T0, T1>(T0 callback, T1 selection, DataFeed.SubscriptionConnectionResult result, int tagA, int tagB) where T0 : class where T1 : DataFeed.SymbolSelection {
      ((DataFeed.OnSubscriptionCompletedDelegate)(object)callback).Invoke(selection, result);
    }

    [System.Security.SecuritySafeCritical]
    internal static System.Text.Encoding GetEncoding(short selectorA, short selectorB) {
      switch ((selectorB ^ selectorA) - 113) {
        case 0:
          return System.Text.Encoding.Default;
        case 1:
          return System.Text.Encoding.ASCII;
        default:
          return null;
      }
    }

    [System.Security.SecuritySafeCritical]
    internal static string FormatCurrency<T0>(double value, T0 format, short tagA, char tagB) where T0 : class {
      return calneVo.Extensions.ToCurrencyString(value, (string)(object)format);
    }

    [System.Security.SecuritySafeCritical]
    internal static System.Globalization.CultureInfo GetCurrentCulture(char tagA, int tagB) {
      return System.Globalization.CultureInfo.CurrentCulture;
    }
  }
}
