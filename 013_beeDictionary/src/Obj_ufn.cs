/*
 * Represents a user function in the dictionary UI. It shows the function's name in the text viewer
 * and reads the code snippets stored in a SQLite file for its tooltip name. It also builds a
 * context menu whose insert buttons raise the UI's text-insertion event. Menu buttons carry this
 * object in their Tag. The click handler picks an action from the first four characters of the
 * button caption, so the captions and the switch cases must stay in step.
 */
using DevComponents.DotNetBar;
using FastColoredTextBoxNS;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Windows.Forms;
using beeScriptEditor;
using beeUserFunctionManager;

namespace beeDictionary
{
	// Object Ufn
	public class Obj_ufn : Obj
	{

        /// <summary>
        /// Function object whose FunctionName is shown in the viewer and inserted by the plain
        /// Insert button.
        /// </summary>
        public beeOptimizerUserFunction _myUfn;

		public Obj_ufn(string Obj_name, string objname_for_tooltiptext, beeDictionaryUI BeeDUI, beeOptimizerUserFunction _myUfn) : base(Obj_name, objname_for_tooltiptext, BeeDUI, TextViewer.textbox)
		{
			this._myUfn = _myUfn;
		}

		/// <summary>
		/// Puts the function name into the viewer editor with line numbers hidden and a grey
		/// background, then brings that editor to the front.
		/// </summary>
		public override void Do_LoadDescription()
		{
			_BeeDUI._mybeeScriptEditor_ForTextViewer.fct.Language = FastColoredTextBoxNS.Language.Custom;

			_BeeDUI._mybeeScriptEditor_ForTextViewer.fct.Text = _myUfn.FunctionName;
			_BeeDUI._mybeeScriptEditor_ForTextViewer.fct.ShowLineNumbers = false;

			_BeeDUI._mybeeScriptEditor_ForTextViewer.fct.BackColor = System.Drawing.Color.FromArgb(255, 131, 131, 131);
			_BeeDUI._mybeeScriptEditor_ForTextViewer.fct.LeftBracket = '0';
			_BeeDUI._mybeeScriptEditor_ForTextViewer.fct.LeftBracket2 = '0';

            _BeeDUI._mybeeScriptEditor_ForTextViewer.BringToFront();
        }

		/// <summary>
		/// Returns the matching snippets in read order. The list is empty when the database file is
		/// missing. If an exception occurs partway, it holds only the rows read before it.
		/// </summary>
		public override List<beeSnippet> Get_ObjCodeSnippets()
		{
			object List_Obj_codesnippets = new List<beeSnippet>();

			try
			{
				object sqlStatement = default;

				object DBConnection = _BeeDUI.DBConnection;

				// Keeps only rows of type 'Ufn' whose objname_for_tooltip equals this object's
				// tooltip name, which is bound as a parameter below.
				sqlStatement = "select id_codesnippet, name, codesnippettext, \r\n\t\t\t\t\t\t\t\tdescription, objname_for_tooltip from codesnippet where type_appliance = 'Ufn' ";
			    sqlStatement += "and objname_for_tooltip = @objname_for_tooltip";

				// DBConnection is used as a file path. If it is not a string, the as-cast yields
				// null, File.Exists returns false, and no query runs.
				if (File.Exists(DBConnection as string))
				{
					using (System.Data.IDbConnection dbcon = new SQLiteConnection("Data Source=" + (DBConnection as string) + ";Version=3;"))
                    {
						dbcon.Open();
						using (SQLiteCommand dbcmd = new SQLiteCommand((string)sqlStatement, (SQLiteConnection)dbcon))
						{
							dbcmd.Parameters.AddWithValue("@objname_for_tooltip", _objname_for_tooltiptext);
							using (System.Data.IDataReader reader = dbcmd.ExecuteReader())
							{
								while (reader.Read())
								{
									// GetInt32 and GetString throw on NULL column values. The
									// catch below then ends the read, keeping the rows already
									// added.
									object value_id_codesnippet = reader.GetInt32(0);
									object value_name = reader.GetString(1);
									object value_Obj_codesnippettext = reader.GetString(2);
									object value_description = reader.GetString(3);
									object value_objname_for_tooltiptext = reader.GetString(4);
									object my_beeSnippet = new beeSnippet();
									((beeSnippet)my_beeSnippet).id_codesnippet = (int)value_id_codesnippet;
									((beeSnippet)my_beeSnippet).name = (string)value_name;
									((beeSnippet)my_beeSnippet).codesnippettext = (string)value_Obj_codesnippettext;
									((beeSnippet)my_beeSnippet).description = (string)value_description;
									((beeSnippet)my_beeSnippet).objname_for_tooltip = (string)value_objname_for_tooltiptext;

									((List<beeSnippet>)List_Obj_codesnippets).Add((beeSnippet)my_beeSnippet);
								} // while (reader.Read()) {
								reader.Close();
							} // using (System.Data.IDataReader reader = dbcmd.ExecuteReader())
						} // using (SQLiteCommand dbcmd = new SQLiteCommand((string)sqlStatement, (SQLiteConnection)dbcon))
						dbcon.Close();
					} // using (System.Data.IDbConnection dbcon = new SQLiteConnection("Data Source=" + (DBConnection as string) + ";Version=3;"))
				} // if (File.Exists(DBConnection as string)) {

			} // try {
			catch (Exception ex)
			{
				// The exception is recorded and cleared at once, so callers see no error, only a
				// shorter or empty list.
				ProjectData.SetProjectError(ex);
				Exception e = ex;
				ProjectData.ClearProjectError();
			} // catch (Exception ex) {
			return (List<beeSnippet>)List_Obj_codesnippets;
		}

		/// <summary>
		/// Menu order is: image header, Hooks label, Insert button, Description label, With
		/// parameters button. Both buttons share one click handler.
		/// </summary>
		public override BaseItem[] Create_GetContexMenuBaseItems()
		{
			var ContexMenuBarItems = new List<BaseItem>();

			#region "ButtonItem_cmd_help"

			object Header_ufn_CodeIntellisense = Create_LabelItem_perContextMenu("Ufn", _objname);
            ((LabelItem)Header_ufn_CodeIntellisense).Image = _BeeDUI.ObjSyntaxImageList_Ufn.Images[_imageindex];

			ContexMenuBarItems.Add((LabelItem)Header_ufn_CodeIntellisense);
			((LabelItem)Header_ufn_CodeIntellisense).Tag = this;
            #endregion

            #region "Hooks"

            object Header_ufn_Hooks = Create_LabelItem_perContextMenu("Hooks", "");
			ContexMenuBarItems.Add((LabelItem)Header_ufn_Hooks);
			((LabelItem)Header_ufn_Hooks).Tag = this;
            #endregion
            
            #region "Insert"
            // The caption begins with "Insert", which the handler matches as "Inse". For example,
            // an _objname of " Foo " gives "Insert Foo()".
            var cmdintellisenseInsert_ButtonItem = Create_ButtonItem_perContextMenu("Insert " + _objname.Trim() + "(" + ")", _objname);

            ContexMenuBarItems.Add((ButtonItem)cmdintellisenseInsert_ButtonItem);
            ((ButtonItem)cmdintellisenseInsert_ButtonItem).Tag = this;
            ((ButtonItem)cmdintellisenseInsert_ButtonItem).Click += new EventHandler(insertTextbutton_click);
            #endregion
            #region "Description"

            object Header_ufn_Description = Create_LabelItem_perContextMenu("Description", "");
			ContexMenuBarItems.Add((LabelItem)Header_ufn_Description);
			((LabelItem)Header_ufn_Description).Tag = this;
            #endregion
            #region "WithPar"
            // The caption begins with "With", matched by the handler. Each "(" gains a trailing
            // space, so "Foo(a)" shows as "With parameters: Foo( a)".
            var cmdintellisenseInsertWithParameter_ButtonItem = Create_ButtonItem_perContextMenu("With parameters: " + _objname.Trim().Replace("(", "( "), _idioma_withparameters);
			ContexMenuBarItems.Add((ButtonItem)cmdintellisenseInsertWithParameter_ButtonItem);
            ((BaseItem)cmdintellisenseInsertWithParameter_ButtonItem).Tag = this;
			((BaseItem)cmdintellisenseInsertWithParameter_ButtonItem).Click += new EventHandler(insertTextbutton_click);
            #endregion

            return ContexMenuBarItems.ToArray();
		}

		/// <summary>
		/// Ignores senders that are not ButtonItems and buttons whose Tag is null or not an
		/// Obj_ufn.
		/// </summary>
		public override void insertTextbutton_click(object sender, EventArgs e)
		{
            object objToDo = null;

            if (sender is ButtonItem)
            {
                if (((ButtonItem)sender).Tag == null)
                {
                    return;
                }

                if (!(((ButtonItem)sender).Tag is Obj_ufn))
                {
                    return;
                }

                ButtonItem newbuttonItem = (ButtonItem)sender;
                var TaggedObj_intellisense = (Obj_ufn)newbuttonItem.Tag;
                // The dispatch key is the first four caption characters. A caption shorter than
                // four characters would throw here.
                object objfunctiondescription_withblanks = newbuttonItem.Text.Substring(0, 4);

                switch ((string)objfunctiondescription_withblanks)
                {
                    case "Inse":
                        {
                            // Inserts the tagged object's FunctionName, not the _objname shown on
                            // the caption.
                            objToDo = new beeDictionaryUI.ObjTextInsertionRequestedEventArg(TaggedObj_intellisense._myUfn.FunctionName, TaggedObj_intellisense);
                            break;
                        }

                    case "With":
                        {
                            // Inserts the tagged object's with-parameters text.
                            objToDo = new beeDictionaryUI.ObjTextInsertionRequestedEventArg(TaggedObj_intellisense._idioma_withparameters, TaggedObj_intellisense);
                            break;
                        }

                    // Any other caption raises no event.
                    default:
                        {
                            return;
                        }
                }

                // The event is raised on this instance's UI. The args carry the tagged object and
                // the chosen insertion text.
                _BeeDUI.OnObjTextInsertionRequestedEventArg(_BeeDUI, objToDo as beeDictionaryUI.ObjTextInsertionRequestedEventArg);
            } // if (sender is ButtonItem)
        }

		public override void snippetbutton_click(object sender, EventArgs e)
		{
        }
    }
}
