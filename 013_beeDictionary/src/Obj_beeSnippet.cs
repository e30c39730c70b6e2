/*
 * Wraps a beeSnippet so the dictionary UI can show, describe and insert it. The constructor stores
 * the snippet and passes the fastcoloredtextbox viewer kind to the base. The context menu is made
 * of labels plus one button, and clicking that button raises the UI's snippet-requested event with
 * the snippet found in its Tag. Do_LoadDescription puts the snippet code into both the description
 * box and the script viewer. Both name getters return that same code text.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using System;
using System.Collections.Generic;
using System.Drawing;
using FastColoredTextBoxNS;

namespace beeDictionary
{
    public class Obj_beeSnippet : Obj
    {
        /// <summary>
        /// Source of the code text, description and tooltip name used by every menu item and view
        /// below.
        /// </summary>
        public beeSnippet _mybeeSnippet;
        
        public Obj_beeSnippet(string Obj_name, string objname_for_tooltiptext, beeDictionaryUI BeeDUI, beeSnippet Snippet) : base(Obj_name, objname_for_tooltiptext, BeeDUI, TextViewer.fastcoloredtextbox)
        {
            _mybeeSnippet = Snippet;
        }

        public override BaseItem[] Create_GetContexMenuBaseItems()
        {
            List<BaseItem> items = new List<BaseItem>();

            LabelItem insertLabel = Create_LabelItem_perContextMenu("insert code", _objname);
            insertLabel.Image = _BeeDUI.Fx_ImageList_comps().Images[9];
            insertLabel.ImagePosition = eImagePosition.Left;
            items.Add(insertLabel);
            // Each item's Tag points back to this object so a handler reading the Tag can reach
            // the snippet.
            insertLabel.Tag = this;

            LabelItem transformationLabel = Create_LabelItem_perContextMenu("transformation: ", "replace with what: " + _mybeeSnippet.objname_for_tooltip);
            items.Add(transformationLabel);
            transformationLabel.Tag = this;

            LabelItem copyLabel = Create_LabelItem_perContextMenu("copy code", "copy to clipboard");
            items.Add(copyLabel);
            copyLabel.Tag = this;

            LabelItem commentLabel = Create_LabelItem_perContextMenu("comment", _mybeeSnippet.description);
            items.Add(commentLabel);
            commentLabel.Tag = this;

            LabelItem codeWindowCommentLabel = Create_LabelItem_perContextMenu("(comment) in code window", "(can edit only)");
            items.Add(codeWindowCommentLabel);
            codeWindowCommentLabel.Tag = this;
            codeWindowCommentLabel.Tooltip = _mybeeSnippet.description;

            // The button caption trims the name and swaps spaces for underscores, e.g. " my snip"
            // becomes "insert code my_snip". This is the only item given a click handler.
            ButtonItem insertButton = Create_ButtonItem_perContextMenu("insert code " + _objname.Trim().Replace(" ", "_"), _objname);
            items.Add(insertButton);
            insertButton.Tag = this;
            insertButton.Click += snippetbutton_click;
            return items.ToArray();
        }

        /// <summary>
        /// Does nothing for snippet objects.
        /// </summary>
        public override void insertTextbutton_click(object sender, EventArgs e)
        {
        }
        
        public override void snippetbutton_click(object sender, EventArgs e)
        {
            if (sender is ButtonItem)
            {
                ButtonItem button = (ButtonItem)sender;
                // A button with no Tag, or a Tag of another type, is ignored without raising
                // anything.
                if (button.Tag == null)
                {
                    return;
                }
                if (button.Tag is Obj_beeSnippet)
                {
                    Obj_beeSnippet snippetObj = (Obj_beeSnippet)button.Tag;
                    // The snippet is read from the button's Tag, and the event is raised with the
                    // UI as sender.
                    beeDictionaryUI.beeSnippetRequestedEventArg args = new beeDictionaryUI.beeSnippetRequestedEventArg(snippetObj._mybeeSnippet);
                    _BeeDUI.OnbeeSnippetRequested(_BeeDUI, args);
                }
            }
        }

        public override void Do_LoadDescription()
        {
            RichTextBoxEx richTextBoxEx;
            richTextBoxEx = _BeeDUI.RichTextBox_Description_UI;
            richTextBoxEx.Text = _mybeeSnippet.codesnippettext;
            // The viewer is set to read-only JS with a dark background and parentheses as the
            // bracket pair, then brought in front of its sibling controls.
            _BeeDUI._mybeeScriptEditor_ForTextViewer.fct.Language = Language.JS;
            _BeeDUI._mybeeScriptEditor_ForTextViewer.fct.Text = _mybeeSnippet.codesnippettext;
            _BeeDUI._mybeeScriptEditor_ForTextViewer.fct.ReadOnly = true;
            _BeeDUI._mybeeScriptEditor_ForTextViewer.fct.BackColor = Color.FromArgb(255, 30, 30, 30);
            _BeeDUI._mybeeScriptEditor_ForTextViewer.fct.LeftBracket = '(';
            _BeeDUI._mybeeScriptEditor_ForTextViewer.fct.RightBracket = ')';
            _BeeDUI._mybeeScriptEditor_ForTextViewer.BringToFront();
        }
        public override string Get_ObjName()
        {
            // Returns the code body rather than a name, so both getters give identical results.
            return _mybeeSnippet.codesnippettext;
        }
        public override string Get_ObjNameWithParameters()
        {
            return _mybeeSnippet.codesnippettext;
        }
    }
}
