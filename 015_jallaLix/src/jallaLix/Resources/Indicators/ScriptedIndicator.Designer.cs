#pragma warning disable 1591

namespace jallaLix.Resources.Indicators {
    using System;
    using System.Reflection;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Globalization;
    using System.Security;
    using System.Threading;

    using IndicatorSerialization;
    using DevComponents.DotNetBar.SuperGrid;
    using brameDor;
    using System.Windows.Forms;
    using beeUI;
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Metro.ColorTables;
    using DevComponents.DotNetBar.Rendering;
    using System.Drawing;
    using System.Resources;


    /// <summary>
    ///   Classe di risorse fortemente tipizzate per la ricerca di stringhe localizzate e così via.
    /// </summary>
    // Questa classe è stata generata automaticamente dalla classe StronglyTypedResourceBuilder. Per aggiungere o rimuovere un membro modificare il file con estensione ResX e rieseguire ResGen con l'opzione /str oppure ricompilare il progetto VS.
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    internal sealed partial class ScriptedIndicator {
        internal sealed class ControlGroup
        {
            internal ButtonX Button;
            internal beeTableLayoutPanel LayoutPanel;
            internal DevComponents.DotNetBar.Controls.TextBoxX InputBox;

            internal ControlGroup() {
            }
        }

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;
        private static bool resolverRegistered;

        internal ScriptedIndicator() {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager Resources {
            get {
                if (object.Equals(null, resourceMan)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("jallaLix.Resources.Indicators.ScriptedIndicator", typeof(ScriptedIndicator).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static string ResourceText() {
            return ScriptArgumentParser.LoadResourceString(Resources, jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(4, 3, 1311664904), resourceCulture, '\u0264', 604);
        }

        internal static string LocalizedText() {
            return ScriptArgumentParser.LoadResourceString(Resources, jallaLix.Resources.Editors.ctlIndicatorOutput.DecodeString(6, null, 630846842, null), resourceCulture, '\u0161', 345);
        }

        [SecuritySafeCritical]
        static ScriptedIndicator() {
            RegisterResourceResolver();
        }

        internal static Assembly ResolveResourceAssembly(object sender, ResolveEventArgs args) {
            return (Assembly)ResolveResource(5, 108035, "0c515b50-59f1-44b9-b6ff-c3523e66d157", 1L, args, 171, null);
        }

        [SecuritySafeCritical]
        internal static void RegisterResourceResolver() {
            if (resolverRegistered) {
                return;
            }
            Type lockType = typeof(ScriptedIndicator);
            Monitor.Enter((object)lockType);
            try {
                if (!resolverRegistered) {
                    resolverRegistered = true;
                    AppDomain.CurrentDomain.ResourceResolve += new ResolveEventHandler(ResolveResourceAssembly);
                }
            } finally {
                Monitor.Exit((object)lockType);
            }
        }

        [SecuritySafeCritical]
        internal static object InvokeOnControl<TControl, TDelegate>(TControl control, TDelegate method, int code1, int code2) where TControl : Control where TDelegate : Delegate {
            return control.Invoke(method);
        }

        [SecuritySafeCritical]
        internal static Color GetCanvasColor(ref MetroColorGeneratorParameters parameters, int code1, int code2) {
            return parameters.CanvasColor;
        }

        [SecuritySafeCritical]
        internal static CloseReason GetCloseReason<TArgs>(TArgs args, short code1, int code2) where TArgs : FormClosingEventArgs {
            return args.CloseReason;
        }

        [SecuritySafeCritical]
        internal static bool IsControlDisposed<TControl>(TControl control, char code1, int code2) where TControl : Control {
            return control.IsDisposed;
        }

        [SecuritySafeCritical]
        internal static void SetSelectedIndex<TList>(TList list, int index, short code1, short code2) where TList : ListControl {
            (list as ListControl).SelectedIndex = index;
        }

        [SecuritySafeCritical]
        internal static GridColumnCollection GetColumns<TPanel>(TPanel panel, char code1, short code2) where TPanel : GridPanel {
            return panel.Columns;
        }

        [SecuritySafeCritical]
        internal static int AddColumn<TColumn, TCollection>(TCollection columns, TColumn column, char code1, int code2) where TColumn : GridColumn where TCollection : GridColumnCollection {
            return columns.Add(column);
        }

        [SecuritySafeCritical]
        internal static void SetEnableGlass<TForm>(TForm form, bool enableGlass, short code1, char code2) where TForm : RibbonForm {
            form.EnableGlass = enableGlass;
        }

        [SecuritySafeCritical]
        internal static void SetDockTabAlignment<TBar>(TBar bar, eTabStripAlignment alignment, char code1, char code2) where TBar : Bar {
            bar.DockTabAlignment = alignment;
        }

        [SecuritySafeCritical]
        internal static void SetUserFunctionManager<TManager, TDictionary>(TDictionary dictionary, TManager manager, int code1, short code2) where TManager : beeUserFunctionManager.UserFunctionManager where TDictionary : beeDictionary.beeDictionaryUI {
            dictionary.myUfm = manager;
        }

        [SecuritySafeCritical]
        internal static DialogResult ShowDialogResult<TDialog>(TDialog dialog, char code1, short code2) where TDialog : CommonDialog {
            return dialog.ShowDialog();
        }

        [SecuritySafeCritical]
        internal static string ResolveFileOrDirectory<TPath>(TPath path, char code1, char code2) where TPath : class {
            return beeImportExport.Importer.GetFileUserPassword(path as string);
        }

        [SecuritySafeCritical]
        internal static string GetScriptText<TScript>(TScript script, short code1, char code2) where TScript : beeScripts.ExpertScript {
            return script.Script_Buy;
        }

        [SecuritySafeCritical]
        internal static Rectangle GetItemBounds<TArgs>(TArgs args, char code1, char code2) where TArgs : DrawItemEventArgs {
            return args.Bounds;
        }

        [SecuritySafeCritical]
        internal static void SetColorImageRectangle<TButton>(TButton button, Rectangle rectangle, short code1, char code2) where TButton : ColorPickerButton {
            button.SelectedColorImageRectangle = rectangle;
        }

        [SecuritySafeCritical]
        internal static void SetLinguaAutoCompletion<TEditor>(TEditor editor, beeScriptEditor.torleDexScriptEditor.Lingua lingua, int code1, char code2) where TEditor : beeScriptEditor.torleDexScriptEditor {
            editor.LinguaAutoCompletamento = lingua;
        }

        [SecuritySafeCritical]
        internal static void SetScript0Buy<TScript, TText>(TScript script, TText text, short code1, int code2) where TScript : beeScripts.StrategyScript where TText : class {
            script.Script0_Buy = text as string;
        }

        [SecuritySafeCritical]
        internal static Color MakeColor(int red, int green, int blue, int code1, int code2) {
            return Color.FromArgb(red, green, blue);
        }

        [SecuritySafeCritical]
        internal static void ConfigureIndicator<TScript>(TScript script, bool value, int selectorA, int selectorB) where TScript : beeScripts.IndicatorScript {
            if ((selectorB ^ selectorA) - 120 == 1) {
                script.HumanReadableYScale = value;
            } else {
                script.Overlay = value;
            }
        }

        [SecuritySafeCritical]
        internal static void SetAlertScript<TText, TScript>(TScript script, TText text, char code1, int code2) where TText : class where TScript : beeScripts.AlertScript {
            script.Script0 = text as string;
        }

        [SecuritySafeCritical]
        internal static string ReadStringValue<TReader>(TReader reader, short code1, char code2) where TReader : System.IO.BinaryReader {
            return reader.ReadString();
        }

        [SecuritySafeCritical]
        internal static void BeginListUpdate<TList>(TList list, short code1, char code2) where TList : ListView {
            list.BeginUpdate();
        }

        [SecuritySafeCritical]
        internal static void SetCompatibleStateImageBehavior<TList>(TList list, bool value, int code1, char code2) where TList : ListView {
            list.UseCompatibleStateImageBehavior = value;
        }

        [SecuritySafeCritical]
        internal static long GetStreamLength<TStream>(TStream stream, short code1, char code2) where TStream : System.IO.Stream {
            return stream.Length;
        }
    }
}
