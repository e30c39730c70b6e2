namespace lorriTix.Resources.Controls
{
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Metro.ColorTables;
    using DevComponents.DotNetBar.SuperGrid;
    using DevComponents.Editors;
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Drawing;
    using System.Globalization;
    using System.IO;
    using System.Resources;
    using System.Security;
    using System.Windows.Forms.DataVisualization.Charting;
    using beeUI;

    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    internal sealed partial class ctlSpreadViewComplete_it
    {
        private static ResourceManager resourceManager;
        private static CultureInfo culture;

        internal ctlSpreadViewComplete_it()
        {
        }

        [SecuritySafeCritical]
        static ctlSpreadViewComplete_it()
        {
            ctlCointegrationMonitor.InitializeResolver();
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager Manager
        {
            get
            {
                if (resourceManager == null)
                {
                    resourceManager = new ResourceManager("lorriTix.Resources.Controls.ctlSpreadViewComplete.it", CtlPairsPortfolio_it.GetOwnerAssembly(typeof(ctlSpreadViewComplete_it), 'Ț', 594));
                }
                return resourceManager;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get
            {
                return culture;
            }
            set
            {
                culture = value;
            }
        }

        [SecuritySafeCritical]
        internal static Color GetCanvasColor(ref MetroColorGeneratorParameters parameters, short key1, short key2)
        {
            if ((key2 ^ key1) - 17 == 0)
            {
                return parameters.CanvasColor;
            }
            return default(Color);
        }

        [SecuritySafeCritical]
        internal static GridColumn GetGridColumn<T0, T1, T2>(T2 grid, T0 columnId, T1 panel, short key1, short key2) where T1 : GridPanel where T2 : beeSuperGrid
        {
            if ((key1 ^ key2) - 104 == 0)
            {
                return grid.GetColumnByID(columnId, panel) as GridColumn;
            }
            return null;
        }

        [SecuritySafeCritical]
        internal static void WriteFlag<T0>(T0 writer, bool value, int key1, int key2) where T0 : BinaryWriter
        {
            if ((key1 ^ key2) - 43 == 0)
            {
                writer.Write(value);
            }
        }

        [SecuritySafeCritical]
        internal static string ConcatenateToString<T0, T1>(T0 first, T1 second, char key1, char key2) where T0 : class where T1 : class
        {
            if ((key2 ^ key1) - 85 == 0)
            {
                return string.Concat((string)(object)first, (string)(object)second);
            }
            return null;
        }

        [SecuritySafeCritical]
        internal static double GetMaximum(double first, double second, int key1, short key2)
        {
            if ((key1 ^ key2) - 95 == 0)
            {
                return Math.Max(first, second);
            }
            return 0.7764054504533611;
        }

        [SecuritySafeCritical]
        internal static void ApplyRowSpan<T0, T1>(T1 panel, T0 control, int rowSpan, short key1, int key2) where T0 : System.Windows.Forms.Control where T1 : System.Windows.Forms.TableLayoutPanel
        {
            if ((key1 ^ key2) - 16 == 0)
            {
                panel.SetRowSpan(control, rowSpan);
            }
        }

        [SecuritySafeCritical]
        internal static void SetPredefinedColor<T0>(T0 item, eTabItemColor color, int key1, char key2) where T0 : SuperTabItem
        {
            if ((key2 ^ key1) - 81 == 0)
            {
                item.PredefinedColor = color;
            }
        }

        [SecuritySafeCritical]
        internal static string ReplaceText<T0, T1, T2>(T0 text, T2 oldValue, T1 newValue, int key1, int key2) where T0 : class where T1 : class where T2 : class
        {
            if ((key1 ^ key2) - 2 == 0)
            {
                return ((string)(object)text).Replace((string)(object)oldValue, (string)(object)newValue);
            }
            return null;
        }

        [SecuritySafeCritical]
        internal static void SetInputValue<T0>(T0 input, double value, int key1, short key2) where T0 : DoubleInput
        {
            if ((key1 ^ key2) - 40 == 0)
            {
                input.Value = value;
            }
        }

        [SecuritySafeCritical]
        internal static void SetGripDarkColor<T0>(T0 splitter, eColorSchemePart part, char key1, char key2) where T0 : ExpandableSplitter
        {
            if ((key1 ^ key2) - 45 == 0)
            {
                splitter.GripDarkColorSchemePart = part;
            }
        }

        [SecuritySafeCritical]
        internal static string GetTitleText<T0>(T0 selection, int key1, char key2) where T0 : DataFeed.ChartSelection
        {
            if ((key2 ^ key1) - 88 == 0)
            {
                return selection.GetTitle() as string;
            }
            return null;
        }

        [SecuritySafeCritical]
        internal static int AddPoint<T0, T1>(T0 points, T1 xValue, object[] yValues, int key1, short key2) where T0 : DataPointCollection
        {
            if ((key1 ^ key2) - 22 == 0)
            {
                return points.AddXY(xValue, yValues);
            }
            return key1;
        }

        [SecuritySafeCritical]
        internal static double NextRandomDouble<T0>(T0 random, short key1, int key2) where T0 : Random
        {
            if ((key2 ^ key1) - 56 == 0)
            {
                return random.NextDouble();
            }
            return 0.2830930394633679;
        }

        [SecuritySafeCritical]
        internal static void SetLegendText<T0, T1>(T0 properties, T1 text, int key1, short key2) where T0 : DataPointCustomProperties where T1 : class
        {
            if ((key1 ^ key2) - 27 == 0)
            {
                properties.LegendText = (string)(object)text;
            }
        }
    }
}
