using Microsoft.VisualBasic;
using Microsoft.VisualBasic.ApplicationServices;
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.VisualBasic.MyServices.Internal;
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Runtime.InteropServices;
using Utilities;

namespace beeScripts.My
{
    [StandardModule]
    [HideModuleName]
    [GeneratedCode("MyTemplate", "11.0.0.0")]
    internal sealed class MyProject
    {
        [EditorBrowsable(EditorBrowsableState.Never)]
        [ComVisible(false)]
        internal sealed class InstanceHolder<T> where T : new()
        {
            private readonly ContextValue<T> m_Context;

            internal T GetInstance()
            {
                T value = m_Context.Value;
                if (value == null)
                {
                    value = Activator.CreateInstance<T>();
                    m_Context.Value = value;
                }
                return value;
            }

            [EditorBrowsable(EditorBrowsableState.Never)]
            public InstanceHolder()
            {
                m_Context = new ContextValue<T>();
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [MyGroupCollection("System.Web.Services.Protocols.SoapHttpClientProtocol", "Create__Instance__", "Dispose__Instance__", "")]
        internal sealed class WebServicesGroup
        {
            [EditorBrowsable(EditorBrowsableState.Never)]
            public override bool Equals(object o)
            {
                return base.Equals(AppHelpers.BoxValue<object>(o, 114, 93));
            }

            [EditorBrowsable(EditorBrowsableState.Never)]
            public override int GetHashCode()
            {
                return base.GetHashCode();
            }

            [EditorBrowsable(EditorBrowsableState.Never)]
            internal Type GetWrapperType()
            {
                return typeof(WebServicesGroup);
            }

            [EditorBrowsable(EditorBrowsableState.Never)]
            public override string ToString()
            {
                return base.ToString();
            }

            private static T Create__Instance__<T>(T instance) where T : new()
            {
                if (instance == null)
                {
                    return Activator.CreateInstance<T>();
                }
                return instance;
            }

            private void Dispose__Instance__<T>(ref T instance)
            {
                instance = default(T);
            }

            [EditorBrowsable(EditorBrowsableState.Never)]
            public WebServicesGroup()
            {
            }
        }

        private static readonly InstanceHolder<MyComputer> computerProvider = new InstanceHolder<MyComputer>();

        private static readonly InstanceHolder<MyApplication> applicationProvider = new InstanceHolder<MyApplication>();

        private static readonly InstanceHolder<User> userProvider = new InstanceHolder<User>();

        private static readonly InstanceHolder<WebServicesGroup> webServicesProvider = new InstanceHolder<WebServicesGroup>();

        [HelpKeyword("My.Computer")]
        internal static MyComputer Computer
        {
            get
            {
                return computerProvider.GetInstance();
            }
        }

        [HelpKeyword("My.Application")]
        internal static MyApplication Application
        {
            get
            {
                return applicationProvider.GetInstance();
            }
        }

        [HelpKeyword("My.User")]
        internal static User User
        {
            get
            {
                return userProvider.GetInstance();
            }
        }

        [HelpKeyword("My.WebServices")]
        internal static WebServicesGroup WebServices
        {
            get
            {
                return webServicesProvider.GetInstance();
            }
        }
    }
}
