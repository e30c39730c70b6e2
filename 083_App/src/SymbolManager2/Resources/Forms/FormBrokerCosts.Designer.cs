namespace SymbolManager2.Resources.Forms {
    using System;
    
    
    /// <summary>
    ///   Класс ресурса со строгой типизацией для поиска локализованных строк и т.д.
    /// </summary>
    // Этот класс был автоматически создан средством "StronglyTypedResourceBuilder"
    // с помощью такого средства, как ResGen или Visual Studio.
    // Чтобы добавить или удалить член, измените файл .ResX и снова запустите ResGen
    // с параметром /str или перестройте свой VS-проект.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    internal sealed class FormBrokerCosts {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        static FormBrokerCosts() {
            global::App.GridEditing.FuturesSymbolDialog.RegisterResourceResolver();
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal FormBrokerCosts() {
        }
        
        /// <summary>
        ///   Возвращает кэшированный экземпляр ResourceManager, использованный этим классом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("SymbolManager2.Resources.Forms.FormBrokerCosts", typeof(FormBrokerCosts).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        /// <summary>
        ///   Переопределяет свойство CurrentUICulture текущего потока для всех
        ///   обращений к ресурсу с помощью этого класса ресурса со строгой типизацией.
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
        
        internal static string LookupPrimaryText() {
            return ResourceManager.GetString(global::SymbolManager2.DataManagerExt.ResolveText(1, 8, null, 62029799), resourceCulture);
        }
        
        internal static string LookupSecondaryText() {
            return ResourceManager.GetString(global::App.GridEditing.BrokerCostsWizardForm.DecodeString(1329795166, 'Ã', 2), resourceCulture);
        }
        
        internal static string LookupCaptionText() {
            return ResourceManager.GetString(global::SymbolManager2.DataManagerExt.ResolveText(5, 14, null, 62028939), resourceCulture);
        }
        
        internal static void SetControlText<T0, T1>(T0 control, T1 text, char key, short selector) where T0 : global::System.Windows.Forms.Control where T1 : class {
            switch ((key ^ selector) - 115) {
                case 0:
                    control.Text = text as string;
                    break;
                case 1:
                    control.Name = text as string;
                    break;
            }
        }
        
        internal static global::System.Windows.Forms.TableLayoutColumnStyleCollection GetColumnStyles<T0>(T0 panel, short selector, char key) where T0 : global::System.Windows.Forms.TableLayoutPanel {
            return panel.ColumnStyles;
        }
        
        internal static void SetDropDownStyle<T0>(T0 comboBox, global::System.Windows.Forms.ComboBoxStyle style, int key, int selector) where T0 : global::System.Windows.Forms.ComboBox {
            comboBox.DropDownStyle = style;
        }
        
        internal static global::DevComponents.DotNetBar.SuperGrid.GridCell GetGridCell<T0, T1, T2>(T0 grid, T1 row, T2 column, char key, int selector) where T0 : global::beeUI.beeSuperGrid where T1 : global::DevComponents.DotNetBar.SuperGrid.GridRow {
            return (global::DevComponents.DotNetBar.SuperGrid.GridCell)grid.GetCell(row, column);
        }
        
        internal static void SetBorderRight<T0>(T0 style, global::DevComponents.DotNetBar.eStyleBorderType borderType, int key, int selector) where T0 : global::DevComponents.DotNetBar.ElementStyle {
            style.BorderRight = borderType;
        }
        
        internal static string GetSecurityName<T0>(T0 row, char key, short selector) where T0 : global::SymbolManagerConnector.GridRowExt {
            return row.SecurityName as string;
        }
        
        internal static void SetMainForm<T0>(T0 form, short selector, char key) where T0 : global::System.Windows.Forms.Form {
            global::beeUI.Globals.MainFormInstance = form;
        }
        
        internal static void SetFormLocation<T0>(T0 form, global::System.Drawing.Point location, short selector, char key) where T0 : global::System.Windows.Forms.Form {
            form.Location = location;
        }
        
        internal static void SetMetroColorParameters<T0>(T0 styleManager, global::DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters parameters, char key, int selector) where T0 : global::DevComponents.DotNetBar.StyleManager {
            styleManager.MetroColorParameters = parameters;
        }
        
        internal static void AddItems<T0>(T0 items, global::DevComponents.DotNetBar.BaseItem[] newItems, int selector, char key) where T0 : global::DevComponents.DotNetBar.SubItemsCollection {
            items.AddRange(newItems);
        }
        
        internal static void SetRibbonQatTexts<T0, T1>(T1 localization, T0 text, int selector, char key) where T0 : class where T1 : global::DevComponents.DotNetBar.RibbonLocalization {
            switch ((selector ^ key) - 25) {
                case 0:
                    localization.QatAddItemText = text as string;
                    break;
                case 1:
                    localization.QatCustomizeText = text as string;
                    break;
                case 2:
                    localization.QatDialogCancelButton = text as string;
                    break;
                case 3:
                    localization.QatPlaceBelowRibbonText = text as string;
                    break;
            }
        }
        
        internal sealed class RowControls {
            internal int Index;
            internal int Count;
            internal global::System.Windows.Forms.Label TitleLabel;
            internal global::System.Windows.Forms.Label HintLabel;
            internal global::DevComponents.DotNetBar.ButtonX BrowseButton;
            internal global::System.Windows.Forms.Label DescriptionLabel;
            internal global::DevComponents.DotNetBar.Controls.ComboBoxEx SourceCombo;
            internal global::DevComponents.DotNetBar.Controls.TextBoxX NameTextBox;
            internal global::DevComponents.DotNetBar.ButtonX CancelButton;
            
            internal RowControls() {
            }
        }
        
        internal sealed class AmountControls {
            internal global::DevComponents.Editors.IntegerInput AmountInput;
            internal global::DevComponents.DotNetBar.ButtonX OkButton;
            internal global::DevComponents.DotNetBar.ButtonX ApplyButton;
            
            internal AmountControls() {
            }
        }
    }
}
