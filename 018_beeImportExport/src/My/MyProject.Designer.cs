#pragma warning disable

using System;
using System.Runtime.CompilerServices;
using System.ComponentModel;

namespace beeImportExport.My
{
	[global::Microsoft.VisualBasic.HideModuleNameAttribute, global::Microsoft.VisualBasic.CompilerServices.StandardModuleAttribute]
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("MyTemplate", "11.0.0.0")]
	internal static class MyProject
	{
		
		[global::System.Runtime.InteropServices.ComVisibleAttribute(false), global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
		internal sealed class ThreadSafeObjectProvider<T>
			where T : new()
		{
			private readonly global::Microsoft.VisualBasic.MyServices.Internal.ContextValue<T> m_Context;

			[global::System.Runtime.CompilerServices.SpecialName]
			internal T GetInstance() {
				T instance = this.m_Context.Value;
				if (instance == null)
				{
					instance = Activator.CreateInstance<T>();
					this.m_Context.Value = instance;
				}
				return instance;
			}

			[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
			public ThreadSafeObjectProvider()
			{
				this.m_Context = new global::Microsoft.VisualBasic.MyServices.Internal.ContextValue<T>();
			}

			[global::System.Security.SecuritySafeCritical]
			static ThreadSafeObjectProvider()
			{
				Importer.Ⴐ();
			}
		}
		
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never), global::Microsoft.VisualBasic.MyGroupCollectionAttribute("System.Web.Services.Protocols.SoapHttpClientProtocol", "Create__Instance__", "Dispose__Instance__", "")]
		internal sealed class MyWebServices
		{
			private static T Create__Instance__<T>(T instance) where T : new()
			{
				if (instance == null)
				{
					return Activator.CreateInstance<T>();
				}
				return instance;
			}

			private void Dispose__Instance__<T>(ref T instance) { instance = default(T); }

			
			[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
			public override bool Equals(object e) {
				return base.Equals(RuntimeHelpers.GetObjectValue(e));
			}

			
			[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
			public override int GetHashCode() {
				return base.GetHashCode();
			}

			
			[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
			internal new global::System.Type GetType() {
				return typeof(MyWebServices);
			}

			
			[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
			public override string ToString() {
				return base.ToString();
			}

			
			[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
			public MyWebServices() { }

			[global::System.Security.SecuritySafeCritical]
			static MyWebServices()
			{
				Importer.Ⴐ();
			}
		}
		
		private static readonly ThreadSafeObjectProvider<MyComputer> m_ComputerObjectProvider;
		
		private static readonly ThreadSafeObjectProvider<MyApplication> m_AppObjectProvider;
		
		private static readonly ThreadSafeObjectProvider<global::Microsoft.VisualBasic.ApplicationServices.User> m_UserObjectProvider;
		
		private static readonly ThreadSafeObjectProvider<MyWebServices> m_MyWebServicesObjectProvider;

		[global::System.ComponentModel.Design.HelpKeywordAttribute("My.Computer")]
		internal static MyComputer Computer
		{
			get {
				return m_ComputerObjectProvider.GetInstance();
			}
		}

		[global::System.ComponentModel.Design.HelpKeywordAttribute("My.Application")]
		internal static MyApplication Application
		{
			get {
				return m_AppObjectProvider.GetInstance();
			}
		}

		[global::System.ComponentModel.Design.HelpKeywordAttribute("My.User")]
		internal static global::Microsoft.VisualBasic.ApplicationServices.User User
		{
			get {
				return m_UserObjectProvider.GetInstance();
			}
		}

		[global::System.ComponentModel.Design.HelpKeywordAttribute("My.WebServices")]
		internal static MyWebServices WebServices
		{
			get {
				return m_MyWebServicesObjectProvider.GetInstance();
			}
		}

		[global::System.Security.SecuritySafeCritical]
		static MyProject()
		{
			Importer.Ⴐ();
			m_ComputerObjectProvider = new global::beeImportExport.My.MyProject.ThreadSafeObjectProvider<global::beeImportExport.My.MyComputer>();
			m_AppObjectProvider = new global::beeImportExport.My.MyProject.ThreadSafeObjectProvider<global::beeImportExport.My.MyApplication>();
			m_UserObjectProvider = new global::beeImportExport.My.MyProject.ThreadSafeObjectProvider<global::Microsoft.VisualBasic.ApplicationServices.User>();
			m_MyWebServicesObjectProvider = new global::beeImportExport.My.MyProject.ThreadSafeObjectProvider<MyWebServices>();
		}
	}

}

#pragma warning restore
