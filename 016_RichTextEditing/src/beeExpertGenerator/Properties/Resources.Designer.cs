namespace beeExpertGenerator.Properties {
    /// <summary>
    ///   Строго типизированный класс ресурсов для поиска локализованных строк и т.д.
    /// </summary>
    // Этот класс создан автоматически классом StronglyTypedResourceBuilder
    // с помощью такого средства, как ResGen или Visual Studio.
    // Чтобы добавить или удалить член, измените файл .ResX и снова запустите ResGen
    // с параметром /str или перестройте свой проект VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    internal sealed class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Возвращает кэшированный экземпляр ResourceManager, использованный этим классом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("beeExpertGenerator.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Перезаписывает свойство CurrentUICulture текущего потока для всех
        ///   подстановки ресурсов с помощью этого класса ресурсов со строгой типизацией.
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
        ///   Ищет строку, локализованную на основе свойства ResourceManager данного класса.
        /// </summary>
        internal static string GetResourceString() => global::RichTextEditing.RichTextEditor.GetResourceString<string, global::System.Globalization.CultureInfo, global::System.Resources.ResourceManager>(ResourceManager, global::beeExpertGenerator.GeneratorData.ResolveText(737004310, typeof(global::RichTextEditing.NameTable), typeof(global::RichTextEditing.ChartSettingsControl), 5), resourceCulture, 362, 'į');

        static Resources() => global::beeExpertGenerator.PlanningRunner.HookResourceResolve();

        internal static string[] GetResourceNames<T0>(T0 @this, int range, short mod) where T0 : global::System.Reflection.Assembly {
            if (((mod ^ range) - 18) == 0) {
                return @this.GetManifestResourceNames();
            }
            return null;
        }

        internal static global::DevComponents.DotNetBar.SuperGrid.GridCell GetGridCell<T0>(T0 @this, short range, int mod) where T0 : global::DevComponents.DotNetBar.SuperGrid.GridCellEventArgs {
            if (((range ^ mod) - 87) == 0) {
                return @this.GridCell;
            }
            return null;
        }

        internal static bool IsSameSelection<T0, T1>(T0 @this, T1 obj, char range, char mod) where T0 : global::DataFeed.ChartSelection where T1 : global::DataFeed.ChartSelection {
            if (((range ^ mod) - 89) == 0) {
                return (global::DataFeed.ChartSelection)@this != (global::DataFeed.ChartSelection)obj;
            }
            return false;
        }

        internal static void SetLocation<T0>(T0 @this, global::System.Drawing.Point value, short range, char mod) where T0 : global::System.Windows.Forms.Control {
            if (((range ^ mod) - 65) == 0) {
                @this.Location = value;
            }
        }

        internal static void SetControlText<T0, T1>(T0 @this, T1 value, char range, int mod) where T0 : global::System.Windows.Forms.Control where T1 : class {
            switch ((mod ^ range) - 92) {
                case 0:
                    @this.Name = (string)(object)value;
                    break;
                case 1:
                    @this.Text = (string)(object)value;
                    break;
            }
        }

        internal static void SetDialogColor<T0>(T0 @this, global::System.Drawing.Color value, int range, char mod) where T0 : global::System.Windows.Forms.ColorDialog {
            if (((range ^ mod) - 81) == 0) {
                @this.Color = value;
            }
        }

        internal static global::System.Windows.Forms.ListView.SelectedListViewItemCollection GetSelectedItems<T0>(T0 @this, int range, int mod) where T0 : global::System.Windows.Forms.ListView {
            if (((range ^ mod) - 51) == 0) {
                return @this.SelectedItems;
            }
            return null;
        }

        internal static void SetItemFlags<T0>(T0 @this, bool value, char range, int mod) where T0 : global::DevComponents.DotNetBar.BaseItem {
            switch ((mod ^ range) - 120) {
                case 0:
                    @this.BeginGroup = value;
                    break;
                case 1:
                    @this.GlobalItem = value;
                    break;
            }
        }

        internal static int AddColumnStyle<T0, T1>(T1 @this, T0 style, int mod, char range) where T0 : global::System.Windows.Forms.ColumnStyle where T1 : global::System.Windows.Forms.TableLayoutColumnStyleCollection {
            if (((range ^ mod) - 6) == 0) {
                return @this.Add(style);
            }
            return mod;
        }

        internal static global::System.Windows.Forms.TableLayoutControlCollection GetControls<T0>(T0 @this, char range, int mod) where T0 : global::System.Windows.Forms.TableLayoutPanel {
            if (((range ^ mod) - 67) == 0) {
                return @this.Controls;
            }
            return null;
        }

        internal static void SetSplitterColorScheme<T0>(T0 @this, global::DevComponents.DotNetBar.eColorSchemePart value, char range, int mod) where T0 : global::DevComponents.DotNetBar.ExpandableSplitter {
            switch ((range ^ mod) - 68) {
                case 0:
                    @this.BackColor2SchemePart = value;
                    break;
                case 1:
                    @this.BackColorSchemePart = value;
                    break;
                case 2:
                    @this.ExpandFillColorSchemePart = value;
                    break;
                case 3:
                    @this.GripDarkColorSchemePart = value;
                    break;
                case 4:
                    @this.GripLightColorSchemePart = value;
                    break;
                case 5:
                    @this.HotBackColor2SchemePart = value;
                    break;
                case 6:
                    @this.HotBackColorSchemePart = value;
                    break;
                case 7:
                    @this.HotGripLightColorSchemePart = value;
                    break;
            }
        }

        internal static global::System.Windows.Forms.Form ShowMessageForm<T0, T1, T2>(T0 text, T1 caption, bool canCancel, T2 owner, char range, char mod) where T0 : class where T1 : class where T2 : global::System.Windows.Forms.IWin32Window {
            if ((range ^ mod) == 0) {
                return global::beeUI.beeDialogs.ShowTaskMessage((string)(object)text, (string)(object)caption, canCancel, owner) as global::System.Windows.Forms.Form;
            }
            return null;
        }

        internal static void SetAttachedControl<T0, T1>(T0 @this, T1 value, short range, short mod) where T0 : global::DevComponents.DotNetBar.SuperTabItem where T1 : global::System.Windows.Forms.Control {
            if (((mod ^ range) - 88) == 0) {
                @this.AttachedControl = (global::DevComponents.DotNetBar.SuperTabControlPanel)(object)value;
            }
        }

        internal static void SetBracketChars<T0>(T0 @this, char value, char range, char mod) where T0 : global::FastColoredTextBoxNS.FastColoredTextBox {
            switch ((range ^ mod) - 35) {
                case 0:
                    @this.LeftBracket = value;
                    break;
                case 1:
                    @this.RightBracket = value;
                    break;
            }
        }

        internal static void SetMinValue<T0>(T0 @this, int value, int range, short mod) where T0 : global::DevComponents.Editors.IntegerInput {
            if (((mod ^ range) - 70) == 0) {
                @this.MinValue = value;
            }
        }

        internal static void SetDialogResult<T0>(T0 @this, global::System.Windows.Forms.DialogResult value, char mod, char range) where T0 : global::System.Windows.Forms.Form {
            if (((range ^ mod) - 16) == 0) {
                @this.DialogResult = value;
            }
        }

        internal static void SetPanelSize<T0>(T0 @this, global::System.Drawing.Size value, int range, char mod) where T0 : global::DevComponents.DotNetBar.RibbonPanel {
            if (((range ^ mod) - 10) == 0) {
                @this.Size = value;
            }
        }

        internal static void SetTitleText<T0, T1>(T1 @this, T0 value, int range, short mod) where T0 : class where T1 : global::DevComponents.DotNetBar.ItemContainer {
            if (((mod ^ range) - 19) == 0) {
                @this.TitleText = (string)(object)value;
            }
        }

        internal static void ReadItems<T0, T1>(T1 @this, T0 obj, int range, int mod) where T0 : global::System.IO.MemoryStream where T1 : global::System.IO.BinaryReader {
            if (((range ^ mod) - 48) == 0) {
                global::calneVo.LoadSave.Read(@this, obj);
            }
        }

        [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto)]
        internal struct StringPair {
            internal string Key;
            internal string Value;
        }
    }
}
