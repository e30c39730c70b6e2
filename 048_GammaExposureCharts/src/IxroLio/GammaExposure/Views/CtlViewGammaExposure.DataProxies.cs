/*
 * Thin static forwarders that each perform one member access on their first argument, such as
 * reading a field element, a thread-safe flag, an assembly or a tab-control property, running a
 * database command, adding an SQLite parameter, creating a directory or setting a control
 * property, and return its result. Two nested classes only hold shared data: chart values with
 * expiry dates per string key, and the state of one exposure fetch.
 */
#region Using Directives

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Rendering;
using IxroLio.UI;
using DataFeed;
using PrinoTec.EasyScript;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Drawing;
using System.IO;
using System.Reflection;
using calneVo;
using galdaLio.Underlyings;
using beeTheoreticals;

#endregion

namespace IxroLio.GammaExposure.Views;

public partial class CtlViewGammaExposure : AbstractPartControl
{
    /// <summary>
    /// Reads the element at index through the field's indexer and widens it to double.
    /// </summary>
    internal static double ReadFieldValue<T0>(T0 field, int index, char key1, int key2)
        where T0 : TaSdkField
    {
        return field[index];
    }

    internal static bool ReadBoolValue<T0>(T0 value, short key1, short key2)
        where T0 : ThreadSafeBool
    {
        return value.Value;
    }

    /// <summary>
    /// The path is converted with "as string", so any non-string argument becomes null, which
    /// Directory.CreateDirectory rejects by throwing; an existing directory is returned without
    /// error.
    /// </summary>
    internal static DirectoryInfo EnsureDirectory<T0>(T0 path, int key1, short key2)
        where T0 : class
    {
        return Directory.CreateDirectory(path as string);
    }

    internal static int ExecuteCommand<T0>(T0 command, char key1, int key2)
        where T0 : DbCommand
    {
        // Returns the affected-row count that the provider reports for the command.
        return command.ExecuteNonQuery();
    }

    internal static int AddParameter<T0, T1>(T0 parameters, T1 parameter, int key1, int key2)
    {
        // Returns the index that the collection assigns to the added parameter.
        // Both types are sealed, which C# refuses as constraints (CS0701): the casts stand in for them.
        return ((SQLiteParameterCollection)(object)parameters).Add((SQLiteParameter)(object)parameter);
    }

    internal static Assembly GetAssembly<T0>(T0 type, short key1, short key2)
        where T0 : Type
    {
        return type.Assembly;
    }

    internal static Assembly GetRequestingAssembly<T0>(T0 args, char key1, char key2)
        where T0 : ResolveEventArgs
    {
        return args.RequestingAssembly;
    }

    internal static bool AreAssembliesDifferent<T0, T1>(T0 first, T1 second, char key1, int key2)
        where T0 : Assembly
        where T1 : Assembly
    {
        // Compares through Assembly's inequality operator, since the constraints bind both
        // operands to Assembly.
        return first != second;
    }

    internal static eTabStripAlignment GetTabAlignment<T0>(T0 tabControl, short key1, char key2)
        where T0 : SuperTabControl
    {
        return tabControl.TabAlignment;
    }

    internal static void SetGradientColors<T0>(T0 colorTable, Color[] colors, short key1, char key2)
        where T0 : SuperTabLinearGradientColorTable
    {
        colorTable.Colors = colors;
    }

    internal static void SetTextVisible<T0>(T0 progressBar, bool visible, int key1, int key2)
        where T0 : ProgressBarX
    {
        progressBar.TextVisible = visible;
    }

    internal static SuperTabCloseBox GetCloseBox<T0>(T0 controlBox, int key1, short key2)
        where T0 : SuperTabControlBox
    {
        return controlBox.CloseBox;
    }

    internal static void SetReorderTabsEnabled<T0>(T0 tabControl, bool enabled, char key1, int key2)
        where T0 : SuperTabControl
    {
        // Turns drag reordering of the control's tabs on or off.
        tabControl.ReorderTabsEnabled = enabled;
    }

    private sealed class ChartHost
    {
        /// <summary>
        /// Values and dates here are mutable and public, so whoever fills them also owns their
        /// consistency.
        /// </summary>
        public List<double> values;
        /// <summary>
        /// The outer dictionary tolerates concurrent writers, but each inner HashSet does not, so
        /// two threads adding dates under one key need their own locking.
        /// </summary>
        public ConcurrentDictionary<string, HashSet<DateTime>> expiryDates;
        /// <summary>
        /// Starts at 17 for every new instance unless it is reassigned.
        /// </summary>
        public int seed = 17;
    }

    private sealed partial class ExposureFetchContext
    {
        public CtlViewGammaExposure Owner;
        /// <summary>
        /// Stays false, the field default, until a fetch explicitly records success.
        /// </summary>
        public bool Succeeded;
        /// <summary>
        /// Maps each string key to its set of distinct dates, so adding a date twice leaves one
        /// entry.
        /// </summary>
        public ConcurrentDictionary<string, HashSet<DateTime>> DatesByUnderlying;
        public int StrikeCount;
        public List<double> StrikeLevels;
        public Action<string, int, int, int> ProgressCallback;
        public TheoreticalSurfacesCollection TheoreticalSurfaces;
    }
}
