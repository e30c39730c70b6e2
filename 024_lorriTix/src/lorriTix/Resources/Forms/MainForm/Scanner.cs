using System.CodeDom.Compiler;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Resources;
using System.Security;
using System.Windows.Forms.DataVisualization.Charting;
using System.Windows.Forms.Layout;
using calneVo;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;

namespace lorriTix.Resources.Forms.MainForm
{
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    internal sealed class Scanner
    {
        private static ResourceManager resourceManager;

        private static CultureInfo resourceCulture;

        internal Scanner()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager Resources
        {
            get
            {
                if (resourceManager == null)
                {
                    resourceManager = new ResourceManager("lorriTix.Resources.Forms.MainForm.Scanner", typeof(Scanner).Assembly);
                }
                return resourceManager;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        internal static string GetStatusText()
        {
            return Resources.GetString("ListEmpty", resourceCulture);
        }

        internal static string GetErrorText()
        {
            return Resources.GetString("ConfirmEmpty", resourceCulture);
        }

        internal static string GetTitleText()
        {
            return Resources.GetString("Title", resourceCulture);
        }

        internal static string GetLabelText()
        {
            return Resources.GetString("BodyEmpty", resourceCulture);
        }

        [SecuritySafeCritical]
        internal static void ApplyCancel<T0>(T0 args, bool cancel, int first, int second) where T0 : CancelEventArgs
        {
            args.Cancel = cancel;
        }

        [SecuritySafeCritical]
        internal static IEnumerator GetElementEnumerator<T0>(T0 collection, short first, int second) where T0 : ArrangedElementCollection
        {
            return collection.GetEnumerator();
        }

        [SecuritySafeCritical]
        internal static GridGroupByRow GetGroupByRow<T0>(T0 panel, char first, short second) where T0 : GridPanel
        {
            return panel.GroupByRow;
        }

        [SecuritySafeCritical]
        internal static void EndGridUpdate<T0>(T0 panel, short first, short second) where T0 : GridPanel
        {
            panel.EndDataUpdate();
        }

        [SecuritySafeCritical]
        internal static ChartSelectionList LoadSelectionList<T0>(T0 fileName, char first, char second) where T0 : class
        {
            return ChartSelectionList.LoadFromFile(fileName as string);
        }

        [SecuritySafeCritical]
        internal static void SetCanvasColor<T0>(T0 panel, Color color, short first, int second) where T0 : PanelControl
        {
            panel.CanvasColor = color;
        }

        [SecuritySafeCritical]
        internal static string GetUserEmail(char first, short second)
        {
            return UserInfo.EMail;
        }

        [SecuritySafeCritical]
        internal static void SetElementName<T0, T1>(T0 element, T1 name, char first, int second) where T0 : ChartNamedElement where T1 : class
        {
            element.Name = name as string;
        }

        [SecuritySafeCritical]
        internal static void SetLegendItemColors<T0>(T0 item, Color color, short first, short second) where T0 : LegendItem
        {
            item.Color = color;
            item.BackSecondaryColor = color;
        }
    }
}
