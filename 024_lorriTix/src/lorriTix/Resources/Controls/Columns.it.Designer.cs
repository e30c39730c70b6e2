namespace lorriTix.Resources.Controls {
    using System;
    using DataFeed;
    
    
    /// <summary>
    ///   Classe di risorse fortemente tipizzata per la ricerca di stringhe localizzate e così via.
    /// </summary>
    // Questa classe è stata generata automaticamente dalla classe StronglyTypedResourceBuilder
    // tramite uno strumento quale ResGen o Visual Studio.
    // Per aggiungere o rimuovere un membro, modificare il file con estensione ResX ed eseguire nuovamente ResGen
    // con l'opzione /str oppure ricompilare il progetto VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal sealed class Columns_it {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Columns_it() {
        }
        
        /// <summary>
        ///   Restituisce l'istanza di ResourceManager nella cache utilizzata da questa classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ColumnResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("lorriTix.Resources.Controls.Columns.it", typeof(Columns_it).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Esegue l'override della proprietà CurrentUICulture del thread corrente per tutte le
        ///   ricerche di risorse eseguite da questa classe di risorse fortemente tipizzata.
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
        
        internal static global::DevComponents.DotNetBar.SuperGrid.IGridCellEditControl GetEditControl<T0>(T0 args, int key1, char key2) where T0 : global::DevComponents.DotNetBar.SuperGrid.GridEditEventArgs {
            return args.EditControl;
        }
        
        internal static void SetCellValue<T0, T1>(T1 cell, T0 value, int key1, int key2) where T1 : global::DevComponents.DotNetBar.SuperGrid.GridCell {
            cell.Value = value;
        }
        
        internal static global::DataFeed.Tick GetCurrentTick<T0>(T0 selection, char key1, short key2) where T0 : global::DataFeed.SymbolSelection {
            return global::DataFeed.TickCache.GetCurrentSnapshot(selection) as global::DataFeed.Tick;
        }
        
        internal static void SetMultiSelect<T0>(T0 panel, bool multiSelect, char key1, char key2) where T0 : global::DevComponents.DotNetBar.SuperGrid.GridPanel {
            panel.MultiSelect = multiSelect;
        }
        
        internal static void ReadBarArrays<T0>(T0 series, int count, ref double[] first, ref double[] second, ref double[] third, ref double[] fourth, ref double[] fifth, ref double[] sixth, char key1, short key2) where T0 : global::DataFeed.BarSerieInterface {
            series.GetArrays(count, ref first, ref second, ref third, ref fourth, ref fifth, ref sixth);
        }
        
        internal static global::DataFeed.ChartSelection ReadChartSelection<T0>(T0 reader, short key1, short key2) where T0 : global::System.IO.BinaryReader {
            return reader.ReadChartSelection() as global::DataFeed.ChartSelection;
        }
        
        internal static global::DevComponents.DotNetBar.ElementStyle GetTitleMouseOverStyle<T0>(T0 container, char key1, int key2) where T0 : global::DevComponents.DotNetBar.ItemContainer {
            return container.TitleMouseOverStyle;
        }
        
        internal static global::DevComponents.DotNetBar.ElementStyle GetBackgroundStyle<T0>(T0 control, char key1, char key2) where T0 : global::DevComponents.Editors.VisualControlBase {
            return control.BackgroundStyle;
        }
        
        internal static void SetDisplayFormat<T0, T1>(T0 input, T1 format, char key1, int key2) where T0 : global::DevComponents.Editors.NumericInputBase where T1 : class {
            input.DisplayFormat = format as string;
        }
        
        internal static int AddRowStyle<T0, T1>(T1 styles, T0 style, char key1, int key2) where T0 : global::System.Windows.Forms.RowStyle where T1 : global::System.Windows.Forms.TableLayoutRowStyleCollection {
            return styles.Add(style);
        }
        
        internal static bool IsBefore(global::System.DateTime first, global::System.DateTime second, char key1, short key2) {
            return first < second;
        }
        
        internal static void ShowControl<T0>(T0 control, short key1, char key2) where T0 : global::System.Windows.Forms.Control {
            control.Show();
        }
        
        internal static global::DevComponents.DotNetBar.SuperGrid.GridColumn FindColumnByName<T0, T1>(T1 columns, T0 name, int key1, int key2) where T0 : class where T1 : global::DevComponents.DotNetBar.SuperGrid.GridColumnCollection {
            return columns[name as string];
        }
        
        internal static void SetBackColor<T0>(T0 legend, global::System.Drawing.Color color, int key1, int key2) where T0 : global::System.Windows.Forms.DataVisualization.Charting.Legend {
            legend.BackColor = color;
        }
    }
}
