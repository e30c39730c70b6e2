namespace IxroLio.Search.UI.Resources {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    internal sealed partial class SearchUI {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal SearchUI() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("IxroLio.Search.UI.Resources.SearchUI", typeof(SearchUI).Assembly);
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
            set {
                resourceCulture = value;
            }
        }

        internal static string LocalizedString01() {
            return ResourceManager.GetString("ctlAutoBriefItemEditor_EasyScriptFilesGroup", resourceCulture);
        }

        internal static string LocalizedString02() {
            return ResourceManager.GetString("FormSimpleTemplateSelection_BtnManageTemplates_Text", resourceCulture);
        }

        internal static string LocalizedString03() {
            return ResourceManager.GetString("FormSimpleTemplateSelection_BtnManageTemplates_Text1", resourceCulture);
        }

        internal static string LocalizedString04() {
            return ResourceManager.GetString("FormSimpleTemplateSelection_BtnOpenDesignApp_Notify", resourceCulture);
        }

        internal static string LocalizedString05() {
            return ResourceManager.GetString("FormSimpleTemplateSelection_BtnOpenDesignApp_Text", resourceCulture);
        }

        internal static string LocalizedString06() {
            return ResourceManager.GetString("FormSimpleTemplateSelection_BtnRename_Text", resourceCulture);
        }

        internal static string LocalizedString07() {
            return ResourceManager.GetString("FormSimpleTemplateSelection_BtnRename_Text1", resourceCulture);
        }

        internal static string LocalizedString08() {
            return ResourceManager.GetString("FormSimpleTemplateSelection_BtnRename_ToolTip", resourceCulture);
        }

        internal static string LocalizedString09() {
            return ResourceManager.GetString("FormSimpleTemplateSelection_CageDescription_Text", resourceCulture);
        }

        internal static string LocalizedString10() {
            return ResourceManager.GetString("FormSimpleTemplateSelection_dataGridView_Filenames_CheckBoxXHeaderText", resourceCulture);
        }

        internal static string LocalizedString11() {
            return ResourceManager.GetString("FormSimpleTemplateSelection_dataGridView_Filenames_CheckBoxXHeaderText1", resourceCulture);
        }

        internal static string LocalizedString12() {
            return ResourceManager.GetString("FormSimpleTemplateSelection_LblAllFiles_Text", resourceCulture);
        }

        internal static string LocalizedString13() {
            return ResourceManager.GetString("FormSimpleTemplateSelection_LblAllFiles_Text1", resourceCulture);
        }

        internal static string LocalizedString14() {
            return ResourceManager.GetString("FormSimpleTemplateSelection_LblTemplates_Text", resourceCulture);
        }

        internal static string LocalizedString15() {
            return ResourceManager.GetString("FormSimpleTemplateSelection_MetroTabControl2_SelectedTabChanged", resourceCulture);
        }

        internal static string LocalizedString16() {
            return ResourceManager.GetString("FormSimpleTemplateSelection_MnuContext_Opening", resourceCulture);
        }

        internal static string LocalizedString17() {
            return ResourceManager.GetString("FormSimpleTemplateSelection_olvFileName_AspectGetter", resourceCulture);
        }

        internal static string LocalizedString18() {
            return ResourceManager.GetString("FormSimpleTemplateSelection_olvFileName_Text", resourceCulture);
        }

        internal static string LocalizedString19() {
            return ResourceManager.GetString("FormSimpleTemplateSelection_olvRenameManageFiles_Text", resourceCulture);
        }

        internal static string LocalizedString20() {
            return ResourceManager.GetString("FormSimpleTemplateSelection_olvRenameManageTemplates_Text", resourceCulture);
        }

        internal static string LocalizedString21() {
            return ResourceManager.GetString("FormSimpleTemplateSelection_olvRenameManageTemplates_ToText", resourceCulture);
        }

        internal static string LocalizedString22() {
            return ResourceManager.GetString("FormSimpleTemplateSelection_PanelEx2_Resize", resourceCulture);
        }

        internal static string LocalizedString23() {
            return ResourceManager.GetString("FormSimpleTemplateSelection_RadioMSAFIles_CheckedChanged", resourceCulture);
        }

        internal static string LocalizedString24() {
            return ResourceManager.GetString("FormSimpleTemplateSelection_RadioMSAFIles_Text", resourceCulture);
        }

        internal static string LocalizedString25() {
            return ResourceManager.GetString("FormSimpleTemplateSelection_RadioMSAFIles_Text2", resourceCulture);
        }

        internal static string LocalizedString26() {
            return ResourceManager.GetString("FormSimpleTemplateSelection_RadioMSAFIles_Text3", resourceCulture);
        }

        internal static string LocalizedString27() {
            return ResourceManager.GetString("frmMasterStrategy_ctlCtlPayoffPreview1_BestStrategyValueChanged", resourceCulture);
        }

        internal static string LocalizedString28() {
            return ResourceManager.GetString("olvChkRootItem_AspectPutter", resourceCulture);
        }

        internal static string LocalizedString29() {
            return ResourceManager.GetString("rbnAutoBrief_Activated", resourceCulture);
        }

        internal static string LocalizedString30() {
            return ResourceManager.GetString("rbnAutoBrief_Text", resourceCulture);
        }

        internal static string LocalizedString31() {
            return ResourceManager.GetString("rbnBriefResult_Text", resourceCulture);
        }

        internal static string LocalizedString32() {
            return ResourceManager.GetString("rbnPMBrief_ItemClick", resourceCulture);
        }

        internal static string LocalizedString33() {
            return ResourceManager.GetString("rbnTool_Click_Contact", resourceCulture);
        }

        internal static string LocalizedString34() {
            return ResourceManager.GetString("rbnTool_Click_Contact1", resourceCulture);
        }

        internal static string LocalizedString35() {
            return ResourceManager.GetString("SimpleResultTab", resourceCulture);
        }

        internal static string LocalizedString36() {
            return ResourceManager.GetString("SimpleTemplateResultGroup", resourceCulture);
        }

        internal static string LocalizedString37() {
            return ResourceManager.GetString("SimpleTemplateResultGroup_Text", resourceCulture);
        }

        internal static string LocalizedString38() {
            return ResourceManager.GetString("so", resourceCulture);
        }

        internal static string LocalizedString39() {
            return ResourceManager.GetString("svCtlSimpleResultsList_GraphicPreviewValueChanged", resourceCulture);
        }

        internal static string LocalizedString40() {
            return ResourceManager.GetString("svCtlSimpleResultsList_TextPreviewValueChanged", resourceCulture);
        }

        internal static string LocalizedString41() {
            return ResourceManager.GetString("thisFormSimpleTemplateSelection_LoadWindowPlacement", resourceCulture);
        }

        internal static string LocalizedString42() {
            return ResourceManager.GetString("thisFormSimpleTemplateSelection_SaveWindowPlacement", resourceCulture);
        }

        internal static string LocalizedString43() {
            return ResourceManager.GetString("thisFormSimpleTemplateSelection_SaveWindowPlacement1", resourceCulture);
        }

        internal static string LocalizedString44() {
            return ResourceManager.GetString("thisFormSimpleTemplateSelection_WindowStateChanged", resourceCulture);
        }

        internal static string LocalizedString45() {
            return ResourceManager.GetString("thisFrmBackgroundSearch_Load", resourceCulture);
        }

        internal static string LocalizedString46() {
            return ResourceManager.GetString("uiStyleManager1_StyleChanged", resourceCulture);
        }

        internal static string LocalizedString47() {
            return ResourceManager.GetString("xButton1_Click", resourceCulture);
        }

        internal static string LocalizedString48() {
            return ResourceManager.GetString("xButton2_Click", resourceCulture);
        }

        internal static string LocalizedString49() {
            return ResourceManager.GetString("xButton6_Click", resourceCulture);
        }

        internal static string LocalizedString50() {
            return ResourceManager.GetString("xComboBoxItem32_Click", resourceCulture);
        }

        internal static string LocalizedString51() {
            return ResourceManager.GetString("xComboBoxItem32_Click1", resourceCulture);
        }

        internal static string LocalizedString52() {
            return ResourceManager.GetString("xFrmCollectionEditor_Shown", resourceCulture);
        }

        internal static string LocalizedString53() {
            return ResourceManager.GetString("xFrmCollectionEditor_Text", resourceCulture);
        }

        internal static string LocalizedString54() {
            return ResourceManager.GetString("xFrmCollectionEditor_Text1", resourceCulture);
        }

        internal static string LocalizedString55() {
            return ResourceManager.GetString("xFrmCollectionEditor_Text2", resourceCulture);
        }

        internal static string LocalizedString56() {
            return ResourceManager.GetString("xFrmCollectionEditor_Text3", resourceCulture);
        }

        internal static string LocalizedString57() {
            return ResourceManager.GetString("z", resourceCulture);
        }

        internal static string LocalizedString58() {
            return ResourceManager.GetString("zc", resourceCulture);
        }

        internal static string LocalizedString59() {
            return ResourceManager.GetString("zcc", resourceCulture);
        }

        internal static string LocalizedString60() {
            return ResourceManager.GetString("zcc1", resourceCulture);
        }

        internal static string LocalizedString61() {
            return ResourceManager.GetString("LocalizedString61", resourceCulture);
        }

        internal static string LocalizedString62() {
            return ResourceManager.GetString("LocalizedString62", resourceCulture);
        }
    }
}
