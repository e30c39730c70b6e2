#pragma warning disable
namespace beeDictionary.My
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using Microsoft.VisualBasic;

    /// <summary>
    /// Provides access to the entire range of resources available to the application.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [GeneratedCode("MyTemplate", "11.0.0.0")]
    internal sealed class MyComputer : global::Microsoft.VisualBasic.Devices.Computer
    {
        [EditorBrowsable(EditorBrowsableState.Never)] public MyComputer() : base() { }

        internal static void SetLocation<T0>(T0 control, Point location, short key1, int key2) where T0 : Control
        {
            if (((key1 ^ key2) - 110) == 0)
            {
                control.Location = location;
            }
        }

        internal static bool IsNothing<T0>(T0 value, int key1, char key2)
        {
            var result = false;
            if (((key2 ^ key1) - 69) == 0)
            {
                result = Information.IsNothing(value);
            }
            return result;
        }

        internal static void SetBorderType<T0>(T0 label, global::DevComponents.DotNetBar.eBorderType borderType, int key1, int key2) where T0 : global::DevComponents.DotNetBar.LabelItem
        {
            if (((key2 ^ key1) - 47) == 0)
            {
                ((global::DevComponents.DotNetBar.LabelItem)label).BorderType = borderType;
            }
        }

        internal static void BeginUpdate<T0>(T0 listView, short key1, short key2) where T0 : ListView
        {
            if (((key1 ^ key2) - 63) == 0)
            {
                listView.BeginUpdate();
            }
        }

        internal static void SetColorSchemePart<T0>(T0 color, global::DevComponents.DotNetBar.eColorSchemePart schemePart, int key1, char key2) where T0 : global::DevComponents.DotNetBar.ColorEx
        {
            if (((key1 ^ key2) - 6) == 0)
            {
                ((global::DevComponents.DotNetBar.ColorEx)color).ColorSchemePart = schemePart;
            }
        }

        internal static object GetItem<T0>(T0 args, short key1, short key2) where T0 : ItemDragEventArgs
        {
            object result = null;
            if (((key1 ^ key2) - 119) == 0)
            {
                result = args.Item;
            }
            return result;
        }

        internal static void SetWidth<T0>(T0 column, int width, int key1, short key2) where T0 : ColumnHeader
        {
            if (((key2 ^ key1) - 42) == 0)
            {
                column.Width = width;
            }
        }

        internal static void HideBar<T0>(T0 bar, int key1, short key2) where T0 : global::DevComponents.DotNetBar.Bar
        {
            if (((key2 ^ key1) - 53) == 0)
            {
                ((global::DevComponents.DotNetBar.Bar)bar).Hide();
            }
        }

        internal static void Write<T0>(T0 stream, byte[] buffer, int offset, int count, char key1, int key2) where T0 : Stream
        {
            if (((key2 ^ key1) - 77) == 0)
            {
                stream.Write(buffer, offset, count);
            }
        }

        internal static int Read<T0>(T0 stream, byte[] buffer, int offset, int count, char key1, int key2) where T0 : Stream
        {
            int bytesRead;
            if (((key1 ^ key2) - 58) == 0)
            {
                bytesRead = stream.Read(buffer, offset, count);
            }
            else
            {
                bytesRead = 15;
            }
            return bytesRead;
        }
    }
}

namespace beeDictionary.My
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.Diagnostics;
    using System.Runtime.InteropServices;
    using Microsoft.VisualBasic;
    using Microsoft.VisualBasic.CompilerServices;

    [GeneratedCode("MyTemplate", "11.0.0.0")]
    [HideModuleName()]
    [StandardModule()]
    internal sealed partial class MyProject
    {
        private static readonly ThreadSafeObjectProvider<MyComputer> m_ComputerObjectProvider = new ThreadSafeObjectProvider<MyComputer>();

        [HelpKeyword("My.Computer")]
        internal static MyComputer Computer { [DebuggerHidden()] get { return m_ComputerObjectProvider.GetInstance; } }

        private static readonly ThreadSafeObjectProvider<MyApplication> m_MyApplicationObjectProvider = new ThreadSafeObjectProvider<MyApplication>();

        [HelpKeyword("My.Application")]
        internal static MyApplication Application { [DebuggerHidden()] get { return m_MyApplicationObjectProvider.GetInstance; } }

        private static readonly ThreadSafeObjectProvider<global::Microsoft.VisualBasic.ApplicationServices.User> m_UserObjectProvider = new ThreadSafeObjectProvider<global::Microsoft.VisualBasic.ApplicationServices.User>();

        [HelpKeyword("My.User")]
        internal static global::Microsoft.VisualBasic.ApplicationServices.User User { [DebuggerHidden()] get { return m_UserObjectProvider.GetInstance; } }

        private static readonly ThreadSafeObjectProvider<MyWebServices> m_MyWebServicesObjectProvider = new ThreadSafeObjectProvider<MyWebServices>();

        [HelpKeyword("My.WebServices")]
        internal static MyWebServices WebServices { [DebuggerHidden()] get { return m_MyWebServicesObjectProvider.GetInstance; } }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [MyGroupCollection("System.Web.Services.Protocols.SoapHttpClientProtocol", "Create__Instance__", "Dispose__Instance__", "")]
        internal sealed class MyWebServices
        {
            [EditorBrowsable(EditorBrowsableState.Never)] public override bool Equals(object o) { return base.Equals(category_Ufn.Ⴃ<object>(o, 'K', 22)); }

            [EditorBrowsable(EditorBrowsableState.Never)] public override int GetHashCode() { return base.GetHashCode(); }

            [EditorBrowsable(EditorBrowsableState.Never)] internal new System.Type GetType() { return typeof(MyWebServices); }

            [EditorBrowsable(EditorBrowsableState.Never)] public override string ToString() { return base.ToString(); }

            private static T Create__Instance__<T>(T instance) where T : new()
            {
                if ((object)instance == null)
                {
                    return System.Activator.CreateInstance<T>();
                }
                return instance;
            }

            private void Dispose__Instance__<T>(ref T instance) { instance = default(T); }

            [EditorBrowsable(EditorBrowsableState.Never)] public MyWebServices() : base() { }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [ComVisible(false)]
        internal sealed class ThreadSafeObjectProvider<T> where T : new()
        {
            private readonly global::Microsoft.VisualBasic.MyServices.Internal.ContextValue<T> m_Context = new global::Microsoft.VisualBasic.MyServices.Internal.ContextValue<T>();

            internal T GetInstance
            {
                [DebuggerHidden()]
                get
                {
                    T value = m_Context.Value;
                    if ((object)value == null)
                    {
                        value = System.Activator.CreateInstance<T>();
                        m_Context.Value = value;
                    }
                    return value;
                }
            }

            [EditorBrowsable(EditorBrowsableState.Never)] public ThreadSafeObjectProvider() : base() { }
        }
    }
}
#pragma warning restore
