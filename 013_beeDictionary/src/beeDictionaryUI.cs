/*
 * Declares the designer-managed parts of a Windows Forms user control: DotNetBar context menus, a
 * left and right panel divided by an expandable splitter, a list view with one column, and an
 * image list. It also holds two script editor references and a search engine reference, plus
 * handler fields, a loaded flag and the last searched category. Disposal releases the designer
 * container.
 */
using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using Microsoft.VisualBasic.CompilerServices;
using beeScriptEditor;
using FastColoredTextBoxNS;

namespace beeDictionary
{
    [DesignerGenerated()]
    public partial class beeDictionaryUI : UserControl
    {
        private IContainer components;
        private ContextMenuBar contextMenuBarMain;
        private LabelItem labelItemMenu;
        private ButtonItem buttonItemMenu;
        private ContextMenuBar contextMenuBarList;
        private ButtonItem buttonItemListMenu;
        private PanelEx panelExLeft;
        private ExpandableSplitter expandableSplitter;
        private PanelEx panelExRight;
        private ListViewEx listViewEx;
        private ColumnHeader columnHeader;

        /// <summary>
        /// These attributes keep the designer from serializing the field and hide it from the
        /// property grid, so it is set only from code.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public torleDexScriptEditor _mybeeScriptEditor_ForSnippetScreenShot;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public torleDexScriptEditor _mybeeScriptEditor_ForTextViewer;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public SearchEngine _mySearchEngine;

        private TextInsertionRequestedEventHandler TextInsertionRequestedEvent;
        private bool _isLoaded;
        private beeSnippetRequestedEventHandler beeSnippetRequestedEvent;
        private ImageList imageList;
        private Category_lastsearch.CategoryControls lastSearchCategory;

        protected override void Dispose(bool disposing)
        {
            try
            {
                // `is object` is a null test, so the container is disposed only during explicit
                // disposal and only if it was created.
                if (disposing && components is object)
                {
                    components.Dispose();
                }
            }
            finally
            {
                // The finally block ensures base disposal runs even if disposing the container
                // throws.
                base.Dispose(disposing);
            }
        }
    }
}
