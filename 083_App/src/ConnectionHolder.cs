// The shared connection and flags as the older forms name them; they are the ones AppSettings holds.
using MySql.Data.MySqlClient;
using App.GridEditing;

internal static class ConnectionHolder
{
    public static bool DataChanged;

    public static MySqlConnection Connection { get { return AppSettings.ConnectionPrimary; } }

    public static MySqlConnection Connection2 { get { return AppSettings.ConnectionPrimary; } }

    public static MySqlConnection cn { get { return AppSettings.ConnectionPrimary; } }

    public static AppSettings.FixedCategories[] FixedCategoryList { get { return AppSettings.FixedCategoriesList; } }

    public static AppSettings.FixedCategories[] FixedCategoryValues { get { return AppSettings.FixedCategoriesList; } }

    public static AppSettings.FixedCategories[] ListedCategories { get { return AppSettings.FixedCategoriesList; } }

    public static bool CanModify() { return AppSettings.ConfirmDialogAccepted(); }

    public static bool CanWrite() { return AppSettings.ConfirmDialogAccepted(); }
}
