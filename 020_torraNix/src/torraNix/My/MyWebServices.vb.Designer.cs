namespace torraNix.My {
    using System;
    
    
    /// <summary>
    ///     Module used to define the properties that are available in the My Namespace.
    ///</summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("MyTemplate", "11.0.0.0")]
    [global::Microsoft.VisualBasic.CompilerServices.StandardModuleAttribute()]
    [global::Microsoft.VisualBasic.HideModuleName()]
    internal static class MyProject {
        private static readonly ObjectProvider<global::torraNix.My.MyComputer> computerProvider = new ObjectProvider<global::torraNix.My.MyComputer>();
        
        private static readonly ObjectProvider<global::torraNix.My.MyApplication> applicationProvider = new ObjectProvider<global::torraNix.My.MyApplication>();
        
        private static readonly ObjectProvider<global::Microsoft.VisualBasic.ApplicationServices.User> userProvider = new ObjectProvider<global::Microsoft.VisualBasic.ApplicationServices.User>();
        
        private static readonly ObjectProvider<global::torraNix.My.MyProject.WebServices> webServicesProvider = new ObjectProvider<global::torraNix.My.MyProject.WebServices>();
        
        [global::System.ComponentModel.Design.HelpKeywordAttribute("My.Computer")]
        internal static global::torraNix.My.MyComputer Computer {
            get {
                return computerProvider.GetInstance();
            }
        }
        
        [global::System.ComponentModel.Design.HelpKeywordAttribute("My.Application")]
        internal static global::torraNix.My.MyApplication Application {
            get {
                return applicationProvider.GetInstance();
            }
        }
        
        [global::System.ComponentModel.Design.HelpKeywordAttribute("My.User")]
        internal static global::Microsoft.VisualBasic.ApplicationServices.User User {
            get {
                return userProvider.GetInstance();
            }
        }
        
        [global::System.ComponentModel.Design.HelpKeywordAttribute("My.WebServices")]
        internal static global::torraNix.My.MyProject.WebServices WebServiceProxies {
            get {
                return webServicesProvider.GetInstance();
            }
        }
        
        /// <summary>
        ///     Returns an instance of the specified Web Service type.
        ///</summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        [global::Microsoft.VisualBasic.MyGroupCollectionAttribute("System.Web.Services.Protocols.SoapHttpClientProtocol", "Create__Instance__", "Dispose__Instance__", "")]
        internal sealed class WebServices {
            
            [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
            public WebServices() {
            }
            
            private static T Create__Instance__<T>(T instance)
                where T : new() {
                if ((instance == null)) {
                    return new T();
                }
                else {
                    return instance;
                }
            }
            
            private void Dispose__Instance__<T>(ref T instance) {
                instance = default(T);
            }
            
            [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
            public override bool Equals(object o) {
                return base.Equals(o);
            }
            
            [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
            public override int GetHashCode() {
                return base.GetHashCode();
            }
            
            [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
            internal global::System.Type GetWebServicesType() {
                return typeof(global::torraNix.My.MyProject.WebServices);
            }
            
            [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
            public override string ToString() {
                return base.ToString();
            }
        }
        
        [global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        internal sealed class ObjectProvider<T> where T : new() {
            private readonly global::Microsoft.VisualBasic.MyServices.Internal.ContextValue<T> context;
            
            [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
            public ObjectProvider() {
                context = new global::Microsoft.VisualBasic.MyServices.Internal.ContextValue<T>();
            }
            
            internal T GetInstance() {
                T instance = context.Value;
                if ((instance == null)) {
                    instance = new T();
                    context.Value = instance;
                }
                return instance;
            }
        }
    }
}
