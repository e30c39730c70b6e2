namespace beeAnalyzer.My {
    using System;
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.Windows.Forms;
    using System.ComponentModel.Design;
    using System.ComponentModel;
    using System.Security;
    using System.Security.Permissions;
    using Microsoft.VisualBasic;
    using Microsoft.VisualBasic.CompilerServices;
    using System.Collections;
    using Microsoft.VisualBasic.ApplicationServices;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    
    
    [StandardModuleAttribute()]
    [Microsoft.VisualBasic.HideModuleNameAttribute()]
    [GeneratedCodeAttribute("MyTemplate", "11.0.0.0")]
    internal static partial class MyProject {
        private static readonly ThreadSafeObjectProvider<MyComputer> m_ComputerObjectProvider;
        private static readonly ThreadSafeObjectProvider<MyApplication> m_AppObjectProvider;
        private static readonly ThreadSafeObjectProvider<User> m_UserObjectProvider;
        private static ThreadSafeObjectProvider<MyProject.MyForms> m_MyFormsObjectProvider;
        private static readonly ThreadSafeObjectProvider<MyProject.MyWebServices> m_MyWebServicesObjectProvider;

        static MyProject() {
            m_ComputerObjectProvider = new ThreadSafeObjectProvider<MyComputer>();
            m_AppObjectProvider = new ThreadSafeObjectProvider<MyApplication>();
            m_UserObjectProvider = new ThreadSafeObjectProvider<User>();
            m_MyFormsObjectProvider = new ThreadSafeObjectProvider<MyProject.MyForms>();
            m_MyWebServicesObjectProvider = new ThreadSafeObjectProvider<MyProject.MyWebServices>();
        }
        
        [HelpKeywordAttribute("My.Computer")]
        internal static MyComputer Computer {
            [DebuggerHidden()]
            get {
                return m_ComputerObjectProvider.GetInstance();
            }
        }
        
        [HelpKeywordAttribute("My.Application")]
        internal static MyApplication Application {
            [DebuggerHidden()]
            get {
                return m_AppObjectProvider.GetInstance();
            }
        }

        [HelpKeywordAttribute("My.User")]
        internal static User User {
            [DebuggerHidden()]
            get {
                return m_UserObjectProvider.GetInstance();
            }
        }

        [HelpKeywordAttribute("My.Forms")]
        internal static MyProject.MyForms Forms {
            [DebuggerHidden()]
            get {
                return m_MyFormsObjectProvider.GetInstance();
            }
        }
        
        [HelpKeywordAttribute("My.WebServices")]
        internal static MyProject.MyWebServices WebServices {
            [DebuggerHidden()]
            get {
                return m_MyWebServicesObjectProvider.GetInstance();
            }
        }
        
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        [MyGroupCollectionAttribute("System.Windows.Forms.Form", "Create__Instance__", "Dispose__Instance__", "My.MyProject.Forms")]
        internal sealed class MyForms {
            [ThreadStatic()]
            private static Hashtable m_FormBeingCreated;

            [EditorBrowsableAttribute(EditorBrowsableState.Never)]
            public Informative m_Informative;

            private void Dispose__Instance__<T>(ref T instance) where T : System.Windows.Forms.Form {
                instance.Dispose();
                instance = default(T);
            }

            [EditorBrowsableAttribute(EditorBrowsableState.Never)]
            public MyForms() {
            }

            [EditorBrowsableAttribute(EditorBrowsableState.Never)]
            public override bool Equals(object o) {
                return base.Equals(o);
            }

            [EditorBrowsableAttribute(EditorBrowsableState.Never)]
            public override int GetHashCode() {
                return base.GetHashCode();
            }

            [EditorBrowsableAttribute(EditorBrowsableState.Never)]
            internal new Type GetType() {
                return typeof(MyProject.MyForms);
            }

            [EditorBrowsableAttribute(EditorBrowsableState.Never)]
            public override string ToString() {
                return base.ToString();
            }
        }

        [MyGroupCollectionAttribute("System.Web.Services.Protocols.SoapHttpClientProtocol", "Create__Instance__", "Dispose__Instance__", "")]
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        internal sealed class MyWebServices {
            [EditorBrowsableAttribute(EditorBrowsableState.Never)]
            public override bool Equals(object o) {
                return base.Equals(o);
            }

            [EditorBrowsableAttribute(EditorBrowsableState.Never)]
            public override int GetHashCode() {
                return base.GetHashCode();
            }

            [EditorBrowsableAttribute(EditorBrowsableState.Never)]
            internal new Type GetType() {
                return typeof(MyProject.MyWebServices);
            }

            [EditorBrowsableAttribute(EditorBrowsableState.Never)]
            public override string ToString() {
                return base.ToString();
            }

            private static T Create__Instance__<T>(T instance) where T : new() {
                if (instance == null) {
                    return new T();
                }
                return instance;
            }

            private void Dispose__Instance__<T>(ref T instance) {
                instance = default(T);
            }

            [EditorBrowsableAttribute(EditorBrowsableState.Never)]
            public MyWebServices() {
            }
        }

        [ComVisibleAttribute(false)]
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        internal sealed class ThreadSafeObjectProvider<T> where T : new() {
            private readonly Microsoft.VisualBasic.MyServices.Internal.ContextValue<T> m_Context;

            [EditorBrowsableAttribute(EditorBrowsableState.Never)]
            public ThreadSafeObjectProvider() {
                m_Context = new Microsoft.VisualBasic.MyServices.Internal.ContextValue<T>();
            }
            
            internal T GetInstance() {
                T value = m_Context.Value;
                if (object.ReferenceEquals(value, null)) {
                    value = new T();
                    m_Context.Value = value;
                }
                return value;
            }
        }
    }
}
