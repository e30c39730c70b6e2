namespace SymbolManager2.Resources.Forms {
    using System;
    
    
    /// <summary>
    ///   Classe di risorse fortemente tipizzata per la ricerca di stringhe localizzate e così via.
    /// </summary>
    // Questa classe è stata generata automaticamente dalla classe StronglyTypedResourceBuilder
    // tramite uno strumento quale ResGen o Visual Studio.
    // Per aggiungere o rimuovere un membro modificare il file con estensione ResX ed eseguire nuovamente ResGen
    // con l'opzione /str oppure ricompilare il progetto VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    internal sealed class Common {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Common() {
        }
        
        static Common() {
            global::App.GridEditing.FuturesSymbolDialog.RegisterResourceResolver();
        }
        
        /// <summary>
        ///   Restituisce l'istanza di ResourceManager nella cache utilizzata da questa classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("SymbolManager2.Resources.Forms.Common", typeof(Common).Assembly);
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
        
        internal static string ResourceText01() {
            return ResourceManager.GetString("CbBrokerAbil", resourceCulture);
        }
        
        internal static string ResourceText02() {
            return ResourceManager.GetString("CbBrokerAbilToolTip", resourceCulture);
        }
        
        internal static string ResourceText03() {
            return ResourceManager.GetString("CbBrokerMenuBtConnectBroker", resourceCulture);
        }
        
        internal static string ResourceText04() {
            return ResourceManager.GetString("CbBrokerMenuEtPath", resourceCulture);
        }
        
        internal static string ResourceText05() {
            return ResourceManager.GetString("CbBrokerMenuTabPageSettings", resourceCulture);
        }
        
        internal static string ResourceText06() {
            return ResourceManager.GetString("CbBrokerMenutabPageToolsabilMultimercato", resourceCulture);
        }
        
        internal static string ResourceText07() {
            return ResourceManager.GetString("CbBrokerToolTip", resourceCulture);
        }
        
        internal static string ResourceText08() {
            return ResourceManager.GetString("CbMarketTradingLiveFakeMarket", resourceCulture);
        }
        
        internal static string ResourceText09() {
            return ResourceManager.GetString("CbMarketTradingLiveTrueMarket", resourceCulture);
        }
        
        internal static string ResourceText10() {
            return ResourceManager.GetString("CbOptionsType", resourceCulture);
        }
        
        internal static string ResourceText11() {
            return ResourceManager.GetString("CbShowSymbols", resourceCulture);
        }
        
        internal static string ResourceText12() {
            return ResourceManager.GetString("CbShowSymbolsToolTip", resourceCulture);
        }
        
        internal static string ResourceText13() {
            return ResourceManager.GetString("CbWorkingSymbols", resourceCulture);
        }
        
        internal static string ResourceText14() {
            return ResourceManager.GetString("CbWorkingSymbolsToolTip", resourceCulture);
        }
        
        internal static string ResourceText15() {
            return ResourceManager.GetString("ChkLog2Flag", resourceCulture);
        }
        
        internal static string ResourceText16() {
            return ResourceManager.GetString("COMPLETE_MISMATCH", resourceCulture);
        }
        
        internal static string ResourceText17() {
            return ResourceManager.GetString("CONNECTION_FAILED", resourceCulture);
        }
        
        internal static string ResourceText18() {
            return ResourceManager.GetString("DATASOURCE_MISMATCH", resourceCulture);
        }
        
        internal static string ResourceText19() {
            return ResourceManager.GetString("DATASOURCE_NOT_AVAILABLE", resourceCulture);
        }
        
        internal static string ResourceText20() {
            return ResourceManager.GetString("FRM_UPDATE_SM_DB_SCHEMA_MISMATCH1", resourceCulture);
        }
        
        internal static string ResourceText21() {
            return ResourceManager.GetString("LB_INFO_SQLYOG_VERSION", resourceCulture);
        }
        
        internal static string ResourceText22() {
            return ResourceManager.GetString("LB_INFO_VERSION", resourceCulture);
        }
        
        internal static string ResourceText23() {
            return ResourceManager.GetString("LB_INFO_VERSION_UPDATE", resourceCulture);
        }
        
        internal static string ResourceText24() {
            return ResourceManager.GetString("LB_LOGGER_OSC_TITLE", resourceCulture);
        }
        
        internal static string ResourceText25() {
            return ResourceManager.GetString("LB_OSC_STATUS_NO_DATAFEED_ITEM_IN_LIST", resourceCulture);
        }
        
        internal static string ResourceText26() {
            return ResourceManager.GetString("LB_OSC_STATUS_NO_UNIQUE_DATAFEED_ITEM", resourceCulture);
        }
        
        internal static string ResourceText27() {
            return ResourceManager.GetString("RbSWD_Activated", resourceCulture);
        }
        
        internal static string ResourceText28() {
            return ResourceManager.GetString("RbSWD_Demo", resourceCulture);
        }
        
        internal static string ResourceText29() {
            return ResourceManager.GetString("RbSWD_Disabled", resourceCulture);
        }
        
        internal static string ResourceText30() {
            return ResourceManager.GetString("RbSWD_Futures", resourceCulture);
        }
        
        internal static string ResourceText31() {
            return ResourceManager.GetString("RbSWD_Simulated", resourceCulture);
        }
        
        internal static string ResourceText32() {
            return ResourceManager.GetString("RbSWD_Stocks", resourceCulture);
        }
        
        internal static string ResourceText33() {
            return ResourceManager.GetString("RELEASE_MISMATCH", resourceCulture);
        }
        
        internal static string ResourceText34() {
            return ResourceManager.GetString("StatusMessageCardsSearch", resourceCulture);
        }
        
        internal static string ResourceText35() {
            return ResourceManager.GetString("StatusMessageClean", resourceCulture);
        }
        
        internal static string ResourceText36() {
            return ResourceManager.GetString("StatusMessageConnecting", resourceCulture);
        }
        
        internal static string ResourceText37() {
            return ResourceManager.GetString("StatusMessageModifyScript", resourceCulture);
        }
        
        internal static string ResourceText38() {
            return ResourceManager.GetString("StatusMessagePrepareUpdateScript", resourceCulture);
        }
        
        internal static string ResourceText39() {
            return ResourceManager.GetString("StatusMessageRevoking", resourceCulture);
        }
        
        internal static string ResourceText40() {
            return ResourceManager.GetString("StatusMessageSymbolSearch", resourceCulture);
        }
        
        internal static string ResourceText41() {
            return ResourceManager.GetString("TabAggiorna_BtnReport", resourceCulture);
        }
        
        internal static string ResourceText42() {
            return ResourceManager.GetString("TabAggiorna_BtnStart_START_UP_QUERY", resourceCulture);
        }
        
        internal static string ResourceText43() {
            return ResourceManager.GetString("TABLE_NOT_UPDATED", resourceCulture);
        }
        
        internal static string ResourceText44() {
            return ResourceManager.GetString("TextLog", resourceCulture);
        }
        
        internal static string ResourceText45() {
            return ResourceManager.GetString("TITLE_CONNECTION_FAILED", resourceCulture);
        }
        
        internal static string ResourceText46() {
            return ResourceManager.GetString("TITLE_CONNECTION_SUCCESS", resourceCulture);
        }
        
        internal static string ResourceText47() {
            return ResourceManager.GetString("TITLE_ERROR_EL_TITLE", resourceCulture);
        }
        
        internal static string ResourceText48() {
            return ResourceManager.GetString("TITLE_ERROR_EL_WIDESTANDARD", resourceCulture);
        }
        
        internal static string ResourceText49() {
            return ResourceManager.GetString("TITLE_VERSION_MISMATCH", resourceCulture);
        }
        
        internal static string ResourceText50() {
            return ResourceManager.GetString("WZ_Error_ExchCal_Title", resourceCulture);
        }
        
        internal static string ResourceText51() {
            return ResourceManager.GetString("WZ_Error_WideStandard_Title", resourceCulture);
        }
        
        internal static global::MySql.Data.MySqlClient.MySqlParameterCollection GetCommandParameters<T0>(T0 command, short checkA, int checkB) where T0 : class {
            return ((global::MySql.Data.MySqlClient.MySqlCommand)(object)command).Parameters;
        }
        
        internal static int ReadInt<T0>(T0 reader, int ordinal, short checkA, short checkB) where T0 : global::System.Data.Common.DbDataReader {
            return reader.GetInt32(ordinal);
        }
        
        internal static string ReadString<T0>(T0 reader, int ordinal, short checkA, int checkB) where T0 : global::System.Data.Common.DbDataReader {
            return reader.GetString(ordinal);
        }
        
        internal static string GetDownloadResult<T0>(T0 args, short checkA, int checkB) where T0 : global::System.Net.DownloadStringCompletedEventArgs {
            return args.Result;
        }
        
        internal static global::System.DateTime GetCurrentTime(char checkA, short checkB) {
            return global::System.DateTime.Now;
        }
        
        internal static global::DevComponents.DotNetBar.SuperGrid.GridPanel GetGridPanel<T0>(T0 args, short checkA, short checkB) where T0 : global::DevComponents.DotNetBar.SuperGrid.GridEventArgs {
            return args.GridPanel;
        }
        
        internal static void SetReadOnly<T0>(T0 container, bool value, int checkA, short checkB) where T0 : global::DevComponents.DotNetBar.SuperGrid.GridContainer {
            container.ReadOnly = value;
        }
        
        internal static bool AreDatesEqual(global::System.DateTime first, global::System.DateTime second, short checkA, char checkB) {
            return first == second;
        }
        
        internal static void LockObject<T0>(T0 target, ref bool lockTaken, short checkA, char checkB) {
            global::System.Threading.Monitor.Enter((object)target, ref lockTaken);
        }
        
        internal static global::System.Drawing.Size GetControlSize<T0>(T0 control, char checkA, char checkB) where T0 : global::System.Windows.Forms.Control {
            return control.Size;
        }
        
        internal sealed class FormControls {
            internal bool IsActive;
            internal global::DevComponents.DotNetBar.PanelEx ContentPanel;
            internal global::System.Windows.Forms.Label TitleLabel;
            internal global::DevComponents.DotNetBar.Controls.TextBoxX InputBox;
            internal global::DevComponents.DotNetBar.ButtonX PrimaryButton;
            internal global::DevComponents.DotNetBar.ButtonX SecondaryButton;
            internal global::beeUI.beeCheckBoxList OptionList;
            
            internal FormControls() {
            }
        }
    }
}
