// The VB "My" classes and proxy wrappers that the files call in MetaStockDataFeed.My; they are not in the tree.
using System;
using System.Collections;
using System.Configuration;
using DevComponents.AdvTree;

namespace MetaStockDataFeed.My
{
    internal static class MyProject
    {
        internal static readonly Microsoft.VisualBasic.ApplicationServices.ApplicationBase Application = new Microsoft.VisualBasic.ApplicationServices.ApplicationBase();
    }

    internal static class MyApplication
    {
        internal static bool IsNullObject<T0>(T0 value, char key1, int key2) where T0 : class
        {
            return value == null;
        }

        internal static IEnumerator GetCollectionEnumerator<T0>(T0 collection, int key1, int key2) where T0 : CollectionBase
        {
            return collection.GetEnumerator();
        }

        internal static string GetMetafileLabel(torraNix.Metafile meta, int key1, int key2)
        {
            return meta.GetSymbol;
        }

        internal static void SetSelectedNode<T0, T1>(T0 tree, T1 node, int key1, int key2) where T0 : AdvTree where T1 : Node
        {
            tree.SelectedNode = node;
        }
    }

    internal static class MyComputer
    {
        internal static Guid CreateGuid(char key1, char key2)
        {
            return Guid.NewGuid();
        }

        // The key pair selects the bar value (the preview compares 9 with 10 to colour a bar; 7 and 8 feed its two selectors).
        internal static double ReadBarValue<T0>(T0 bar, char key1, int key2) where T0 : global::DataFeed.BarInterface
        {
            switch (key1 ^ key2)
            {
                case 7: return bar.High;
                case 8: return bar.Low;
                case 9: return bar.Close;
                default: return bar.Open;
            }
        }

        internal static int CompareStrings<T0, T1>(T0 left, T1 right, bool ignoreCase, int key1, int key2) where T0 : class where T1 : class
        {
            return string.Compare(left as string, right as string, ignoreCase);
        }
    }

    internal sealed class MySettings : ApplicationSettingsBase
    {
        private static readonly MySettings defaultInstance = (MySettings)Synchronized(new MySettings());

        internal static MySettings Default
        {
            get { return defaultInstance; }
        }

        [UserScopedSetting, DefaultSettingValue("")]
        public string MetaStockFolder
        {
            get { return (string)this["MetaStockFolder"]; }
            set { this["MetaStockFolder"] = value; }
        }
    }
}

namespace MetaStockDataFeed.My.Resources
{
    internal static class Resources
    {
        internal static void GetDateRange(torraNix.Metafile meta, bool filterZero, ref DateTime start, ref DateTime end, char key1, int key2)
        {
            meta.GetFirstAndLastDate(filterZero, ref start, ref end);
        }
    }

    internal static class immaginiBottoni
    {
        internal static string FormatText<T0, T1>(T0 format, T1 arg, int key1, int key2) where T0 : class where T1 : class
        {
            return string.Format(format as string, arg);
        }

        internal static bool MatchesText<T0, T1>(T0 text, T1 part, int key1, int key2) where T0 : class where T1 : class
        {
            return (text as string).Contains(part as string);
        }

        internal static NodeCollection GetChildNodes<T0>(T0 node, int key1, int key2) where T0 : Node
        {
            return node.Nodes;
        }

        internal static void LogError<T0, T1>(T1 logger, T0 message, char key1, int key2) where T0 : class where T1 : zalneBex.Logger
        {
            logger.Error(message);
        }

        internal static void SetGroupPanelColors(DevComponents.DotNetBar.Controls.GroupPanel panel, System.Drawing.Color color, int key1, int key2)
        {
            panel.Style.BackColor = color;
        }
    }
}
