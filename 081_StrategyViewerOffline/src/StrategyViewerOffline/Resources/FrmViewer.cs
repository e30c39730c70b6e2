/*
 * Provides lazily loaded localized strings from the embedded
 * "StrategyViewerOffline.Resources.FrmViewer" resource set, together with static helpers that read
 * or change assembly, form, control, ribbon and style state. Each string getter passes the shared
 * ResourceManager and the optional Culture override to ViewerHelpers.GetLocalizedString. Every
 * helper takes a selector and a key, XORs them and subtracts a constant, and acts only when the
 * result picks a known case. Otherwise it returns null, default, a fixed value or nothing. The
 * static constructor registers a resource resolver before any member of the class is used.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Security;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro.ColorTables;
using beeUI;
using App.Viewer;

namespace StrategyViewerOffline.Resources
{
	/// <summary>
	///   A strongly-typed resource class, for looking up localized strings, etc.
	/// </summary>
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
	internal sealed class FrmViewer {
		
		/// <summary>
		/// Cached manager, created on the first read of Resources and reused by all later lookups.
		/// </summary>
		private static global::System.Resources.ResourceManager resourceManager;
		
		/// <summary>
		/// Stays null until Culture is set, and is passed as is to every string lookup.
		/// </summary>
		private static global::System.Globalization.CultureInfo resourceCulture;
		
		internal FrmViewer() {
		}
		
		/// <summary>
		///   Returns the cached ResourceManager instance used by this class.
		/// </summary>
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Resources.ResourceManager Resources {
			get {
				// Built only once per cached instance, from the assembly that
				// GeneralHelpers.GetTypeAssembly returns for this type.
				if ((resourceManager == null)) {
					global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("StrategyViewerOffline.Resources.FrmViewer", GeneralHelpers.GetTypeAssembly<Type>(typeof(FrmViewer), 717, 705));
					resourceManager = temp;
				}
				return resourceManager;
			}
		}
		
		/// <summary>
		///   Overrides the current thread's CurrentUICulture property for all
		///   resource lookups using this strongly typed resource class.
		/// </summary>
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Globalization.CultureInfo Culture {
			get {
				return resourceCulture;
			}
			set {
				resourceCulture = value;
			}
		}

		/// <summary>
		/// All four getters use the same pattern and differ only in the lookup arguments, so the
		/// key and culture logic lives in ViewerHelpers.
		/// </summary>
		internal static string GetViewerTitle() {
			return ViewerHelpers.GetLocalizedString<CultureInfo, ResourceManager, string>(Resources, ViewerHelpers.LookupString(2, typeof(ႼႷ), 1998863128, null), resourceCulture, '\u0233', 540);
		}

		internal static string GetViewerCaption() {
			return ViewerHelpers.GetLocalizedString<CultureInfo, ResourceManager, string>(Resources, ViewerHelpers.LookupString(2, typeof(GeneralHelpers), 1998863133, null), resourceCulture, '\u0097', 184);
		}

		internal static string GetViewerLabel() {
			return ViewerHelpers.GetLocalizedString<CultureInfo, ResourceManager, string>(Resources, ViewerHelpers.LookupString(4, typeof(ViewerHelpers), 1998863124, null), resourceCulture, 'q', 94);
		}

		internal static string GetViewerHint() {
			return ViewerHelpers.GetLocalizedString<CultureInfo, ResourceManager, string>(Resources, ViewerHelpers.LookupString(3, typeof(GeneralHelpers), 1998863117, null), resourceCulture, '\u0120', 271);
		}
		
		/// <summary>
		/// The runtime runs this before the first static member access, so
		/// FrmDataLogin.RegisterResourceResolver is called before Resources first creates the
		/// manager.
		/// </summary>
		[SecuritySafeCritical]
		static FrmViewer()
		{
			FrmDataLogin.RegisterResourceResolver();
		}

		[SecuritySafeCritical]
		internal static Assembly LoadAssembly(byte[] rawAssembly, byte[] rawSymbolStore, SecurityContextSource securityContextSource, char selector, int key)
		{
			Assembly assembly = null;
			// Loads only when key XOR selector is exactly 78 (for example key 0 and selector 'N',
			// which is 78), otherwise returns null without loading anything.
			if ((key ^ selector) - 78 == 0)
				assembly = Assembly.Load(rawAssembly, rawSymbolStore, securityContextSource);
			return assembly;
		}

		[SecuritySafeCritical]
		internal static void RunMainForm<TForm>(TForm form, int key, short selector) where TForm : Form {
			// A result of 0 blocks in the message loop, 1 closes the form and 2 stores it in
			// Globals.MainFormInstance, and any other value does nothing.
			switch ((selector ^ key) - 89)
			{
				case 0:
					Application.Run(form);
					break;
				case 1:
					form.Close();
					break;
				case 2:
					Globals.MainFormInstance = form;
					break;
			}
		}
		
		[SecuritySafeCritical]
		internal static bool TryFocusControl<TControl>(TControl control, char selector, short key) where TControl : Control {
			// Any result other than 0 or 1 returns true without touching the control.
			switch ((selector ^ key) - 11)
			{
				case 0:
					return control.IsHandleCreated;
				case 1:
					return control.Focus();
				default:
					return true;
			}
		}
		
		[SecuritySafeCritical]
		internal static bool IsValidPath<TPath>(TPath path, int key, char selector) where TPath : class {
			// Cases 0 and 1 cast path to string, so any other reference type throws
			// InvalidCastException there, and other results return true.
			switch ((selector ^ key) - 45)
			{
				case 0:
					return string.IsNullOrEmpty((string)(object)path);
				case 1:
					return File.Exists((string)(object)path);
				default:
					return true;
			}
		}
		
		[SecuritySafeCritical]
		internal static ElementStyle GetBackgroundStyle<TRibbon>(TRibbon ribbon, short key, char selector) where TRibbon : RibbonControl {
			ElementStyle style = null;
			// When the gate fails, null is returned, so callers must be ready for a null style.
			if ((selector ^ key) - 17 == 0)
				style = ribbon.BackgroundStyle;
			return style;
		}
		
		[SecuritySafeCritical]
		internal static RibbonLocalization GetRibbonLocalization<TRibbon>(TRibbon ribbon, int selector, int key) where TRibbon : RibbonControl {
			RibbonLocalization localization = null;
			// Passes only when selector equals key XOR 1 (for example selector 3 and key 2),
			// otherwise returns null.
			if ((selector ^ key) - 1 == 0)
				localization = ribbon.SystemText;
			return localization;
		}
		
		[SecuritySafeCritical]
		internal static void SetCanCustomize<TItem>(TItem item, bool canCustomize, int key, char selector) where TItem : BaseItem {
			// When the gate fails, nothing is written and the item keeps its current CanCustomize
			// value.
			if ((key ^ selector) - 127 == 0)
				item.CanCustomize = canCustomize;
		}

		[SecuritySafeCritical]
		internal static void ApplyMetroColorParameters(MetroColorGeneratorParameters parameters, char selector, char key)
		{
			// This writes the global StyleManager setting, which changes the Metro colors of every
			// control that uses it.
			if ((key ^ selector) - 116 == 0)
				StyleManager.MetroColorGeneratorParameters = parameters;
		}
		
		[SecuritySafeCritical]
		internal static string GetAssemblyLocation<TAssembly>(TAssembly assembly, char selector, int key) where TAssembly : Assembly {
			string location = null;
			if ((selector ^ key) - 117 == 0)
				location = assembly.Location;
			return location;
		}
		
		[SecuritySafeCritical]
		internal static MetroColorGeneratorParameters GetMetroColorParameters(char selector, int key)
		{
			// When the gate fails, the struct's default value is returned and not the current
			// parameters.
			MetroColorGeneratorParameters parameters = default(MetroColorGeneratorParameters);
			if ((key ^ selector) - 89 == 0)
				parameters = StyleManager.MetroColorGeneratorParameters;
			return parameters;
		}
		
		[SecuritySafeCritical]
		internal static TimeSpan GetElapsedTime(ref DateTime end, DateTime start, short selector, int key)
		{
			TimeSpan elapsed = default(TimeSpan);
			if ((selector ^ key) - 89 == 0)
				elapsed = end.Subtract(start);
			return elapsed;
		}

		[SecuritySafeCritical]
		internal static int GetProcessorCount(char selector, short key)
		{
			// Returns the fixed value 6 unless selector XOR key equals 81.
			int count = 6;
			if ((selector ^ key) - 81 == 0)
				count = Environment.ProcessorCount;
			return count;
		}
		
		[SecuritySafeCritical]
		internal static void SetAccessibleRole<TControl>(TControl control, AccessibleRole role, char selector, char key) where TControl : Control {
			// When the gate fails, the control's role is left unchanged.
			if ((selector ^ key) - 13 == 0)
				control.AccessibleRole = role;
		}
		
		[SecuritySafeCritical]
		internal static void SetPopupStyle<TPopup>(TPopup popup, eDotNetBarStyle style, char selector, char key) where TPopup : PopupItemControl {
			// When the gate fails, the popup keeps its current Style.
			if ((selector ^ key) - 113 == 0)
				popup.Style = style;
		}

		/// <summary>
		/// Holds a single mutable IContainer field, which is null until it is assigned from
		/// outside.
		/// </summary>
		internal sealed class ContainerHolder {

			internal IContainer Container;

			internal ContainerHolder() {
			}
		}
	}
}
