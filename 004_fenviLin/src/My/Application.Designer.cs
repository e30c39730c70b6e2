#pragma warning disable 1591

namespace fenviLin.My {
    
    
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("MyTemplate", "11.0.0.0")]
    internal sealed class MyComputer : global::Microsoft.VisualBasic.Devices.Computer {
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        public MyComputer() {
        }

        [global::System.Security.SecuritySafeCritical()]
        internal static double ReadDouble<TReader>(TReader reader, int key1, short key2) where TReader : global::System.IO.BinaryReader
        {
            if (((key2 ^ key1) - 86) == 0)
            {
                return reader.ReadDouble();
            }
            return 7.578755337334608;
        }

        [global::System.Security.SecuritySafeCritical()]
        internal static global::System.Drawing.Color GetColorIfOverPerformedFromBenchmark(short key1, char key2) {
            switch ((key1 ^ key2) - 116)
            {
                case 0:
                {
                    return global::System.Drawing.Color.Yellow;
                }
                case 1:
                {
                    return global::System.Drawing.Color.PaleGreen;
                }
                case 2:
                {
                    return global::System.Drawing.Color.Blue;
                }
                case 3:
                {
                    return global::System.Drawing.Color.LightSkyBlue;
                }
                default:
                {
                    return default(global::System.Drawing.Color);
                }
            }
        }

        [global::System.Security.SecuritySafeCritical()]
        internal static void WriteString<T0, T1>(T1 writer, T0 stream, int key1, int key2) where T0 : global::System.IO.MemoryStream where T1 : global::System.IO.BinaryWriter
        {
            if (((key1 ^ key2) - 106) == 0)
            {
                calneVo.LoadSave.Write(writer, stream);
            }
        }
    }
    
    [global::Microsoft.VisualBasic.HideModuleNameAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("MyTemplate", "11.0.0.0")]
    [global::Microsoft.VisualBasic.CompilerServices.StandardModuleAttribute()]
    internal sealed partial class MyProject {
        
        [global::System.Security.SecuritySafeCritical()]
        static MyProject()
        {
            computerProvider = new MyProject.ThreadSafeObjectProvider<MyComputer>();
            applicationProvider = new MyProject.ThreadSafeObjectProvider<MyApplication>();
            userProvider = new MyProject.ThreadSafeObjectProvider<global::Microsoft.VisualBasic.ApplicationServices.User>();
            webServicesProvider = new MyProject.ThreadSafeObjectProvider<MyProject.MyWebServices>();
        }

        private static readonly MyProject.ThreadSafeObjectProvider<MyComputer> computerProvider;      
        [global::System.ComponentModel.Design.HelpKeywordAttribute("My.Computer")]
        internal static MyComputer Computer
        {
            get
            {
                return computerProvider.GetInstance();
            }
        }
        
        private static readonly MyProject.ThreadSafeObjectProvider<MyApplication> applicationProvider;
        [global::System.ComponentModel.Design.HelpKeywordAttribute("My.Application")]
        internal static MyApplication Application
        {
            get
            {
                return applicationProvider.GetInstance();
            }
        }
        
        private static readonly MyProject.ThreadSafeObjectProvider<global::Microsoft.VisualBasic.ApplicationServices.User> userProvider;
        [global::System.ComponentModel.Design.HelpKeywordAttribute("My.User")]
        internal static global::Microsoft.VisualBasic.ApplicationServices.User User
        {
            get
            {
                return userProvider.GetInstance();
            }
        }

        private static readonly MyProject.ThreadSafeObjectProvider<MyProject.MyWebServices> webServicesProvider;
        [global::System.ComponentModel.Design.HelpKeywordAttribute("My.WebServices")]
        internal static MyProject.MyWebServices WebServices
        {
            get
            {
                return webServicesProvider.GetInstance();
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        [global::Microsoft.VisualBasic.MyGroupCollectionAttribute("System.Web.Services.Protocols.SoapHttpClientProtocol", "Create__Instance__", "Dispose__Instance__", "")]
        internal sealed class MyWebServices {
            
            [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
            public override bool Equals(object obj) {
                return base.Equals(obj);
            }
            
            [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
            public override int GetHashCode() {
                return base.GetHashCode();
            }
            
            [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
            internal new global::System.Type GetType() {
                return typeof(MyProject.MyWebServices);
            }
            
            [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
            public override string ToString() {
                return base.ToString();
            }
            
            private static T Create__Instance__<T>(T instance) where T : new() {
                if (instance == null) {
                    return global::System.Activator.CreateInstance<T>();
                }
                return instance;
            }
            
            private void Dispose__Instance__<T>(ref T instance) {
                instance = default(T);
            }

            [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
            public MyWebServices() {
            }
        }
        
        [global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        internal sealed class ThreadSafeObjectProvider<T> where T : new() {
            
            private readonly global::Microsoft.VisualBasic.MyServices.Internal.ContextValue<T> contextValue;
            [global::System.Runtime.CompilerServices.SpecialName]
            internal T GetInstance() {
                T value = contextValue.Value;
                if (value == null) {
                    value = global::System.Activator.CreateInstance<T>();
                    contextValue.Value = value;
                }
                return value;
            }
            
            [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
            public ThreadSafeObjectProvider() {
                contextValue = new global::Microsoft.VisualBasic.MyServices.Internal.ContextValue<T>();
            }
        }
    }
}
#pragma warning restore 1591
