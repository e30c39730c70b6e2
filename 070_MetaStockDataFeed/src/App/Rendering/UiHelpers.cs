// Proxy wrappers that the files call on App.Rendering.UiHelpers; the class is not in the tree.
// DecryptString reads a string table that is not in the source: it returns no text.
using System;
using System.Windows.Forms.DataVisualization.Charting;
using MySql.Data.MySqlClient;

namespace App.Rendering
{
    internal static class UiHelpers
    {
        internal static string DecryptString(int id, int key, object arg1, object arg2)
        {
            return string.Empty;
        }

        internal static void RegisterResourceResolver()
        {
        }

        internal static global::MetaStockDataFeed.My.MySettings AppSettings
        {
            get { return global::MetaStockDataFeed.My.MySettings.Default; }
        }

        // True when the user lacks the permission (DataFeed.Login refuses a non-admin user then).
        internal static bool CheckPermission(calneVo.UserPermissions permission, char key1, int key2)
        {
            return !calneVo.UserInfo.HasPermission(permission);
        }

        internal static DateTime GetTimestamp(char key1, char key2)
        {
            return DateTime.Now;
        }

        internal static MySqlConnection OpenConnection(SymbolManagerConnector.Connection.ForcedDBPermissions permissions, string authorization, long authorizationCheck, int key1, int key2)
        {
            return SymbolManagerConnector.Connection.GetConnection(permissions, authorization, authorizationCheck);
        }

        internal static void SetBackGradient(ChartArea area, GradientStyle style, int key1, char key2)
        {
            area.BackGradientStyle = style;
        }
    }
}
