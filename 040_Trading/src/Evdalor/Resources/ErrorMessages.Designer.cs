using System;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;

namespace Evdalor.Resources
{
    [System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    internal sealed partial class ErrorMessages
    {
        private static System.Resources.ResourceManager resourceMan;
        private static System.Globalization.CultureInfo resourceCulture;

        internal ErrorMessages()
        {
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Resources.ResourceManager ResourceSource
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new System.Resources.ResourceManager("Evdalor.Resources.ErrorMessages", typeof(ErrorMessages).Assembly);
                }
                return resourceMan;
            }
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Globalization.CultureInfo Culture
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

        internal static string LocalizedText01()
        {
            return ResourceSource.GetString("", resourceCulture);
        }

        internal static string LocalizedText02()
        {
            return ResourceSource.GetString("", resourceCulture);
        }

        internal static string LocalizedText03()
        {
            return ResourceSource.GetString("", resourceCulture);
        }

        internal static string LocalizedText04()
        {
            return ResourceSource.GetString("", resourceCulture);
        }

        internal static string LocalizedText05()
        {
            return ResourceSource.GetString("", resourceCulture);
        }

        internal static string LocalizedText06()
        {
            return ResourceSource.GetString("", resourceCulture);
        }

        internal static string LocalizedText07()
        {
            return ResourceSource.GetString("", resourceCulture);
        }

        internal static string LocalizedText08()
        {
            return ResourceSource.GetString("", resourceCulture);
        }

        internal static string LocalizedText09()
        {
            return ResourceSource.GetString("", resourceCulture);
        }

        internal static string LocalizedText10()
        {
            return ResourceSource.GetString("", resourceCulture);
        }

        internal static string LocalizedText11()
        {
            return ResourceSource.GetString("", resourceCulture);
        }

        internal static string LocalizedText12()
        {
            return ResourceSource.GetString("", resourceCulture);
        }

        internal static string LocalizedText13()
        {
            return ResourceSource.GetString("", resourceCulture);
        }

        internal static string LocalizedText14()
        {
            return ResourceSource.GetString("", resourceCulture);
        }

        internal static string LocalizedText15()
        {
            return ResourceSource.GetString("", resourceCulture);
        }

        internal static string LocalizedText16()
        {
            return ResourceSource.GetString("", resourceCulture);
        }

        internal static string LocalizedText17()
        {
            return ResourceSource.GetString("", resourceCulture);
        }

        internal static string LocalizedText18()
        {
            return ResourceSource.GetString("", resourceCulture);
        }

        internal static string LocalizedText19()
        {
            return ResourceSource.GetString("", resourceCulture);
        }

        internal static string LocalizedText20()
        {
            return ResourceSource.GetString("", resourceCulture);
        }

        internal static string LocalizedText21()
        {
            return ResourceSource.GetString("", resourceCulture);
        }

        internal static string LocalizedText22()
        {
            return ResourceSource.GetString("", resourceCulture);
        }

        internal static string LocalizedText23()
        {
            return ResourceSource.GetString("", resourceCulture);
        }

        internal static string LocalizedText24()
        {
            return ResourceSource.GetString("", resourceCulture);
        }

        internal static string LocalizedText25()
        {
            return ResourceSource.GetString("", resourceCulture);
        }

        internal static string LocalizedText26()
        {
            return ResourceSource.GetString("", resourceCulture);
        }

        internal static string LocalizedText27()
        {
            return ResourceSource.GetString("", resourceCulture);
        }

        internal static string LocalizedText28()
        {
            return ResourceSource.GetString("", resourceCulture);
        }

        internal static string LocalizedText29()
        {
            return ResourceSource.GetString("", resourceCulture);
        }

        internal static string LocalizedText30()
        {
            return ResourceSource.GetString("", resourceCulture);
        }

        internal static string LocalizedText31()
        {
            return ResourceSource.GetString("", resourceCulture);
        }

        internal static void SetTimerEnabled<T0>(T0 timer, bool enabled, short dummy1, int dummy2) where T0 : System.Windows.Forms.Timer
        {
            timer.Enabled = enabled;
        }

        internal static Color ChooseStatusColor(char key, int code)
        {
            switch ((code ^ key) - 64)
            {
                case 0:
                    return Color.PaleGreen;
                case 1:
                    return Color.Green;
                case 2:
                    return Color.Black;
                case 3:
                    return Color.Transparent;
                case 4:
                    return Color.LightSkyBlue;
                default:
                    return default(Color);
            }
        }

        internal static Color ChooseBackColor(int key, int code)
        {
            switch ((code ^ key) - 3)
            {
                case 0:
                    return Color.Coral;
                case 1:
                    return Color.White;
                case 2:
                    return SystemColors.Control;
                default:
                    return default(Color);
            }
        }

        internal static string JoinStrings<T0, T1>(T0 first, T1 second, short dummy1, int dummy2) where T0 : class where T1 : class
        {
            return string.Concat((string)(object)first, (string)(object)second);
        }

        internal static void SetHotTrackingStyle<T0>(T0 button, eHotTrackingStyle style, short dummy1, char dummy2) where T0 : ButtonX
        {
            button.HotTrackingStyle = style;
        }

        internal static ColorEx GetForeColor<T0>(T0 style, short dummy1, char dummy2) where T0 : ItemStyle
        {
            return style.ForeColor;
        }

        internal static void AddExpandedChangedHandler<T0, T1>(T1 panel, T0 handler, char dummy1, char dummy2) where T1 : ExpandablePanel
        {
            panel.ExpandedChanged += (ExpandChangeEventHandler)(object)handler;
        }

        internal static SuperTabItem CreateSuperTab<T0, T1>(T1 tabControl, T0 text, short dummy1, short dummy2) where T0 : class where T1 : SuperTabControl
        {
            return tabControl.CreateTab((string)(object)text) as SuperTabItem;
        }

        internal static string GetResourceString<T0, T1, T2>(T1 manager, T0 name, T2 culture, int dummy1, short dummy2) where T0 : class where T1 : System.Resources.ResourceManager where T2 : System.Globalization.CultureInfo
        {
            return manager.GetString((string)(object)name, culture);
        }

        internal static string CombinePaths<T0, T1, T2>(T2 first, T0 second, T1 third, short dummy1, char dummy2) where T0 : class where T1 : class where T2 : class
        {
            return Path.Combine((string)(object)first, (string)(object)second, (string)(object)third);
        }

        internal static object GetCellValue<T0>(T0 cell, char dummy1, int dummy2) where T0 : GridCell
        {
            return cell.Value;
        }

        internal static DataFeed.OrderRequest GetOrderRequest<T0>(T0 order, short dummy1 = 0, int dummy2 = 0) where T0 : DataFeed.SingleRealMarketOrder
        {
            return order.Request as DataFeed.OrderRequest;
        }

        internal static void LockObject<T0>(T0 target, ref bool lockTaken, char dummy1, short dummy2)
        {
            Monitor.Enter((object)target, ref lockTaken);
        }

        internal static int GetAvailableBytes<T0>(T0 socket, short dummy1, char dummy2) where T0 : System.Net.Sockets.Socket
        {
            return socket.Available;
        }

        internal static System.Reflection.Assembly GetRequestingAssembly<T0>(T0 args, int dummy1, char dummy2) where T0 : ResolveEventArgs
        {
            return args.RequestingAssembly;
        }

        internal static int ReadStream<T0>(T0 stream, byte[] buffer, int offset, int count, short dummy1, int dummy2) where T0 : Stream
        {
            return stream.Read(buffer, offset, count);
        }

        internal static byte[] ToByteArray<T0>(T0 stream, short dummy1, char dummy2) where T0 : MemoryStream
        {
            return stream.ToArray();
        }

        internal static bool GetBoolValue<T0>(T0 flag, int dummy1, short dummy2) where T0 : calneVo.ThreadSafeBool
        {
            return flag.Value;
        }

        internal static void SetOffers<T0>(T0 item, int offers, int dummy1, short dummy2) where T0 : DataFeed.MarketDepthItem
        {
            item.Offers = offers;
        }

        internal static int GetRectLeft(ref Rectangle rectangle, char dummy1, short dummy2)
        {
            return rectangle.Left;
        }

        internal static object InvokeDelegate<T0, T1>(T0 control, T1 method, short dummy1, short dummy2) where T0 : Control where T1 : Delegate
        {
            return control.Invoke(method);
        }

        internal static bool AreDifferent<T0, T1>(T1 first, T0 second, char dummy1, int dummy2) where T0 : class where T1 : class
        {
            return (string)(object)first != (string)(object)second;
        }

        internal static bool IsPaperTradingOnly(char dummy1 = default, char dummy2 = default)
        {
            return beeSettings.brameDor.PaperTradingOnly;
        }

        internal static void SetRequestQuantity<T0>(T0 order, double quantity, short dummy1, int dummy2) where T0 : DataFeed.RealMarketOrder
        {
            order.RequestQuantity = quantity;
        }

        internal static bool EditOrderRequest<T0, T1, T2>(T1 feed, T0 originalOrder, T2 editedOrder, char dummy1 = default, short dummy2 = 0) where T0 : DataFeed.SingleRealMarketOrder where T1 : DataFeed.IDataFeed where T2 : DataFeed.SingleRealMarketOrder
        {
            return DataFeed.SingleRealMarketOrder.EditOrder(feed, originalOrder, editedOrder);
        }

        internal static string GetDocumentsFolder(int dummy1, int dummy2)
        {
            return calneVo.UserFolders.Documents;
        }
    }
}
