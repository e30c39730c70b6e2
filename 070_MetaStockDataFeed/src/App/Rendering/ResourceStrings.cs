using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Resources;
using System.Runtime.CompilerServices;
using DevComponents.DotNetBar;
using DevComponents.Editors;
using Microsoft.VisualBasic.CompilerServices;

namespace App.Rendering
{
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    internal sealed class ResourceStrings
    {
        private static ResourceManager resourceManager;
        private static CultureInfo resourceCulture;

        internal ResourceStrings()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (ReferenceEquals(resourceManager, null))
                {
                    resourceManager = new ResourceManager("App.Rendering.ResourceStrings", typeof(ResourceStrings).Assembly);
                }
                return resourceManager;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static Bitmap GetImage()
        {
            return (Bitmap)ResourceManager.GetObject(UiHelpers.DecryptString(1550767320, 3, null, null), resourceCulture);
        }

        static ResourceStrings()
        {
            UiHelpers.RegisterResourceResolver();
        }

        internal static void PositionControl<T0>(T0 control, Point location, short key, char tag) where T0 : System.Windows.Forms.Control
        {
            control.Location = location;
        }

        internal static object ResolveObject<T0>(T0 value, int key, int tag)
        {
            return RuntimeHelpers.GetObjectValue(value);
        }

        internal static bool IsMissingPath<T0>(T0 path, int key, short tag) where T0 : class
        {
            int selector = (tag ^ key) - 15;
            if (selector == 1)
                return Directory.Exists(path as string);
            return string.IsNullOrEmpty(path as string);
        }

        internal static void RefreshSharedData(short key, int tag)
        {
            int selector = (key ^ tag) - 51;
            if (selector == 0)
                ProjectData.ClearProjectError();
            else
                SymbolManagerConnector.Connection.ReadSharedDataIfNotAvailable();
        }

        internal static void SetShortcut<T0>(T0 settings, eShortcut shortcut, short key, char tag) where T0 : InputButtonSettings
        {
            settings.Shortcut = shortcut;
        }

        internal static void ConfigureDoubleInput<T0>(T0 input, double value, int key, short tag) where T0 : DoubleInput
        {
            int selector = (key ^ tag) - 35;
            switch (selector)
            {
                case 0:
                    input.Increment = value;
                    break;
                case 1:
                    input.MinValue = value;
                    break;
                default:
                    input.Value = value;
                    break;
            }
        }

        internal static void SetControlState<T0>(T0 control, bool value, short key, char tag) where T0 : System.Windows.Forms.Control
        {
            int selector = (tag ^ key) - 25;
            if (selector == 0)
                control.Visible = value;
            else
                control.Enabled = value;
        }

        internal static string GetUserDbFilter(short key, char tag)
        {
            return (string)SymbolManagerConnector.Connection.GetUserDBFilter();
        }

        internal static void ExpandCollapseTree<T0>(T0 tree, int key, char tag) where T0 : DevComponents.AdvTree.AdvTree
        {
            int selector = (tag ^ key) - 55;
            switch (selector)
            {
                case 0:
                    tree.BeginUpdate();
                    break;
                case 1:
                    tree.ExpandAll();
                    break;
                default:
                    tree.CollapseAll();
                    break;
            }
        }

        internal static int GetCount<T0>(T0 collection, short key, char tag) where T0 : System.Collections.CollectionBase
        {
            return collection.Count;
        }

        internal static System.Windows.Forms.DialogResult ShowModal<T0>(T0 form, short key, int tag) where T0 : System.Windows.Forms.Form
        {
            return form.ShowDialog();
        }

        internal static int GetMouseCoordinate<T0>(T0 args, short key, char tag) where T0 : System.Windows.Forms.MouseEventArgs
        {
            int selector = (tag ^ key) - 48;
            return selector == 1 ? args.Y : args.X;
        }

        internal static System.Windows.Forms.Cursor GetHandCursor(short key, int tag)
        {
            return System.Windows.Forms.Cursors.Hand;
        }

        internal static void SetLabelFormat<T0, T1>(T1 labelStyle, T0 format, int key, char tag) where T0 : class where T1 : System.Windows.Forms.DataVisualization.Charting.LabelStyle
        {
            labelStyle.Format = format as string;
        }

        internal static System.Windows.Forms.DataVisualization.Charting.TickMark GetMajorTickMark<T0>(T0 axis, char key, char tag) where T0 : System.Windows.Forms.DataVisualization.Charting.Axis
        {
            return axis.MajorTickMark;
        }

        internal static AppDomain GetCurrentDomain(short key, char tag)
        {
            return AppDomain.CurrentDomain;
        }

        internal static string GetLocalizedString<T0, T1, T2>(T2 manager, T0 name, T1 culture, int key, short tag) where T0 : class where T1 : CultureInfo where T2 : ResourceManager
        {
            return manager.GetString(name as string, culture);
        }
    }
}
