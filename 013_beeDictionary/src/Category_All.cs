/*
 * Loads every row of the Objs table, ordered by omIdioma, from the SQLite database path held by
 * the UI into a list view, wrapping each row in an Obj kept in the item's Tag. Errors are logged
 * instead of thrown, and the finally block ends the update, refreshes column text and selects the
 * first item.
 */
using beeDictionary.My;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace beeDictionary;

public class Category_All : Category
{
	public Category_All(string CategoryName, beeDictionaryUI BeeDUI)
		: base(CategoryName, BeeDUI)
	{
	}

	public override void Do_LoadObjs(ref DevComponents.DotNetBar.Controls.ListViewEx lst)
	{
		// Returning before the try means the finally block, with EndUpdate, is skipped for a null
		// list.
		if (lst == null)
		{
			return;
		}
		try
		{
			string dBConnection = _BeeDUI.DBConnection;
			string print = "SELECT omID, omIdioma, omCategoryName, omCategoryImageIndex, omSnippet FROM Objs ORDER BY omIdioma;";
			lst.BeginUpdate();
			// Items are cleared before the connection check, so an empty connection string leaves
			// the list empty.
			lst.Items.Clear();
			if (!string.IsNullOrEmpty(dBConnection))
			{
				using (SQLiteConnection sQLiteConnection = new SQLiteConnection("Data Source=" + dBConnection + ";Read Only=True;Page Size=4096;"))
				{
					sQLiteConnection.Open();
					using (SQLiteCommand SQLIte_Command = new SQLiteCommand(print, sQLiteConnection))
					{
						using (SQLiteDataReader SQLiteReader = SQLIte_Command.ExecuteReader())
						{
							while (SQLiteReader.Read())
							{
								// Columns 0 and 1 are cast directly, so a NULL there throws,
								// ending the load in the catch; columns 2 and 4 become null
								// instead.
								string nm = (string)SQLiteReader[0];
								string nc = (string)SQLiteReader[1];
								string category_id = SQLiteReader[2] as string;
								// The same image index goes to both the Obj and the list item.
								int obj_img = SQLiteReader.GetInt32(3);
								string ConceptWithParameters = SQLiteReader[4] as string;
								ListViewItem val = new ListViewItem(nm);
								Obj obj = new Obj(nm, nc, _BeeDUI, TextViewer.textbox)
								{
									_category_id = category_id,
									_imageindex = obj_img,
									_idioma_withparameters = ConceptWithParameters
								};
								val.Tag = obj;
								val.ImageIndex = obj_img;
								lst.Items.Add(val);
							}
							SQLiteReader.Close();
						}
					}
					sQLiteConnection.Close();
				}
			}
		}
		catch (Exception ex)
		{
			ProjectData.SetProjectError(ex);
			Exception exception = ex;
			zalneBex.Logger.Main.Error(exception);
			ProjectData.ClearProjectError();
		}
		finally
		{
			// This also runs after a failed read, keeping any items added before the error.
			lst.EndUpdate();
			_BeeDUI.AssignColumnText(true, true);
			if (lst.Items.Count > 0)
			{
				lst.Items[0].Selected = true;
			}
		}
	}

	// Proxies of the obfuscated build. Ⴍ stands for two reads told apart by its keys, as the
	// part's other proxies are.
	internal static int ToInteger<T0>(T0 value, char key1, char key2)
	{
		// Both key arguments are ignored.
		return Conversions.ToInteger(value);
	}

	internal static int Ⴍ(ref Color color, char key1, int key2)
	{
		// With key1 XOR key2 equal to 18 this returns R, with 19 G, and otherwise 0.
		switch ((key1 ^ key2) - 18)
		{
			case 0:
				return color.R;
			case 1:
				return color.G;
			default:
				return 0;
		}
	}
}
