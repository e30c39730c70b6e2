/*
 * Keeps a lazily created ResourceManager for the FormDividends resource set, plus an optional
 * culture that lookups use. A static constructor calls
 * FuturesSymbolDialog.RegisterResourceResolver once, before any static member is first used. The
 * generic helpers each forward one property read, property write or call to a Windows Forms,
 * DotNetBar, BrokerCosts or StringBuilder object. The nested FormComponents holds a form's
 * container, panel, grid, column and toolbar as plain fields.
 */
namespace SymbolManager2.Resources.Forms {
    using System;
    using System.Resources;
    using System.Runtime.CompilerServices;


    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    internal sealed class FormDividends {
        
        /// <summary>
        /// Stays null until ResourceManager is first read.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// When this is null, GetString resolves strings against the current UI culture.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal FormDividends() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                // There is no lock, so two threads racing here can each build a manager and the
                // last assignment wins. Both instances resolve the same base name from this
                // assembly.
                if ((resourceMan == null)) {
                    // The base name must match the embedded .resources name, or GetString throws
                    // MissingManifestResourceException.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("SymbolManager2.Resources.Forms.FormDividends", typeof(FormDividends).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            // Setting this changes every later lookup made through this class, including
            // GetResourceString.
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        /// Reads the "$this.CaptionVisible" entry for resourceCulture and returns null if the
        /// resource set has no such key.
        /// </summary>
        internal static string GetResourceString() {
            return ResourceManager.GetString("$this.CaptionVisible", resourceCulture);
        }
        
        /// <summary>
        /// The runtime runs this once, before the first access to any static member, so
        /// registration comes before the manager is created.
        /// </summary>
        static FormDividends() {
            global::App.GridEditing.FuturesSymbolDialog.RegisterResourceResolver();
        }
        
        internal static void SetFilterImageVisibility<T0>(T0 row, global::DevComponents.DotNetBar.SuperGrid.ImageVisibility visibility, short key, char salt) where T0 : global::DevComponents.DotNetBar.SuperGrid.GridGroupByRow {
            row.FilterImageVisibility = visibility;
        }
        
        internal static global::DevComponents.DotNetBar.SuperGrid.GridColumn GetCellColumn<T0>(T0 cell, char key, short salt) where T0 : global::DevComponents.DotNetBar.SuperGrid.GridCell {
            return cell.GridColumn;
        }
        
        /// <summary>
        /// Throws NullReferenceException when builder is not a StringBuilder, because the as-cast
        /// yields null. A null text appends nothing.
        /// </summary>
        internal static void AppendText<T0, T1>(T0 builder, T1 text, int key, int salt) where T0 : class where T1 : class {
            (builder as global::System.Text.StringBuilder).Append(text);
        }
        
        internal static void SetColumnCount<T0>(T0 panel, int columnCount, short key, char salt) where T0 : global::System.Windows.Forms.TableLayoutPanel {
            panel.ColumnCount = columnCount;
        }
        
        internal static void SetLocation<T0>(T0 control, global::System.Drawing.Point location, char key, int salt) where T0 : global::System.Windows.Forms.Control {
            control.Location = location;
        }
        
        internal static global::DevComponents.DotNetBar.SuperGrid.GridColumnCollection GetColumns<T0>(T0 panel, short key, short salt) where T0 : global::DevComponents.DotNetBar.SuperGrid.GridPanel {
            return panel.Columns;
        }
        
        /// <summary>
        /// For example, (3, -2) returns -2.
        /// </summary>
        internal static int MinimumOf(int first, int second, char key, char salt) {
            return Math.Min(first, second);
        }
        
        internal static void SetMinValue<T0>(T0 input, int minValue, short key, short salt) where T0 : global::DevComponents.Editors.IntegerInput {
            input.MinValue = minValue;
        }
        
        /// <summary>
        /// Returns the Min value of the broker costs as a double.
        /// </summary>
        internal static double GetMinValue<T0>(T0 costs, char key, short salt) where T0 : global::calneVo.BrokerCosts {
            return costs.Min;
        }
        
        /// <summary>
        /// Becomes true once Dispose has run on the control.
        /// </summary>
        internal static bool IsControlDisposed<T0>(T0 control, char key, char salt) where T0 : global::System.Windows.Forms.Control {
            return control.IsDisposed;
        }
        
        internal static global::DevComponents.DotNetBar.SubItemsCollection GetItems<T0>(T0 ribbon, short key, int salt) where T0 : global::DevComponents.DotNetBar.RibbonControl {
            return ribbon.Items;
        }
        
        internal static global::DevComponents.DotNetBar.ElementStyle GetTitleStyle<T0>(T0 container, short key, char salt) where T0 : global::DevComponents.DotNetBar.ItemContainer {
            return container.TitleStyle;
        }
        
        /// <summary>
        /// Every field starts as null and holds nothing until code assigns it.
        /// </summary>
        internal sealed class FormComponents {
            
            internal System.ComponentModel.IContainer Components;
            
            internal global::App.GridEditing.SecurityDetailsPanel Store;
            
            internal global::beeUI.beeSuperGrid Grid;
            
            internal global::DevComponents.DotNetBar.SuperGrid.GridColumn Column;
            
            internal global::DevComponents.DotNetBar.Metro.MetroToolbar Toolbar;
            
            internal FormComponents() {
            }
        }
    }
}
