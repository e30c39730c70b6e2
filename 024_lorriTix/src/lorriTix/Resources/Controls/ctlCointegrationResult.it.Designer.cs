#pragma warning disable 1591

namespace lorriTix.Resources.Controls {
    
    
    /// <summary>
    ///   Classe di risorse fortemente tipizzata per la ricerca di stringhe localizzate e così via.
    /// </summary>
    // Questa classe è stata generata automaticamente dalla classe StronglyTypedResourceBuilder
    // con uno strumento quale ResGen o Visual Studio.
    // Per aggiungere o rimuovere un membro, modificare il file con estensione ResX ed eseguire nuovamente ResGen
    // con l'opzione /str oppure ricompilare il progetto VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    internal sealed partial class ctlCointegrationResult_it {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal ctlCointegrationResult_it() {
        }
        
        /// <summary>
        ///   Restituisce l'istanza di ResourceManager nella cache usata da questa classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("lorriTix.Resources.Controls.ctlCointegrationResult.it", typeof(ctlCointegrationResult_it).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        /// <summary>
        ///   Esegue l'override della proprietà CurrentUICulture del thread corrente per tutte le
        ///   ricerche di risorse eseguite utilizzando questa classe di risorse fortemente tipizzata.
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

        internal static void SetSettingValue<T0, T1, T2>(T1 settings, T2 key, T0 value, char check1, int check2) where T1 : global::System.Configuration.SettingsBase where T2 : class {
            settings[(string)(object)key] = value;
        }

        internal static void BeginPanelUpdate<T0>(T0 panel, int check1, char check2) where T0 : global::DevComponents.DotNetBar.SuperGrid.GridPanel {
            panel.BeginDataUpdate();
        }

        internal static void SetItemName<T0, T1>(T0 item, T1 name, char check1, short check2) where T0 : global::System.Windows.Forms.ToolStripItem where T1 : class {
            item.Name = (string)(object)name;
        }

        internal static string GetLocalizedString<T0, T1, T2>(T1 manager, T2 name, T0 culture, short check1, char check2) where T0 : global::System.Globalization.CultureInfo where T1 : global::System.Resources.ResourceManager where T2 : class {
            return manager.GetString((string)(object)name, culture);
        }

        internal static global::System.Windows.Forms.DataVisualization.Charting.AxisScrollBar GetAxisScrollBar<T0>(T0 axis, short check1, int check2) where T0 : global::System.Windows.Forms.DataVisualization.Charting.Axis {
            return axis.ScrollBar;
        }

        internal static void SetColumnDisplayIndex<T0>(T0 column, int index, char check1, short check2) where T0 : global::DevComponents.DotNetBar.SuperGrid.GridColumn {
            column.DisplayIndex = index;
        }

        internal static global::DevComponents.DotNetBar.SuperGrid.Style.CellVisualStyle GetCellStyle<T0>(T0 args, char check1, int check2) where T0 : global::DevComponents.DotNetBar.SuperGrid.GridGetCellStyleEventArgs {
            return args.Style;
        }

        internal static bool IsControlFocused<T0>(T0 control, int check1, int check2) where T0 : global::System.Windows.Forms.Control {
            return control.Focused;
        }
    }
}
#pragma warning restore 1591
