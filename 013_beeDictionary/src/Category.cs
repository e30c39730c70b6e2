/*
 * Loads the rows of one category from a SQLite table into a ListViewEx, newest first, and wraps
 * each row in an Obj kept in the item's Tag. The constructor stores the category name and the UI
 * object. Do_LoadObjs reads the database path from that UI, runs the query, and fills the list
 * between BeginUpdate and EndUpdate. It then asks the UI to reset the column text and selects the
 * first item. Errors are logged and not rethrown.
 */
using System;
using System.Data.SQLite;
using System.Windows.Forms;
using zalneBex;
using DevComponents.Editors;
using DevComponents.DotNetBar;
using static beeDictionary.My.MyProject;
using Microsoft.VisualBasic.CompilerServices;
using beeDictionary.My;

namespace beeDictionary
{
  /// <summary>
  /// This class holds a category and loads the Obj items/records inside of it.
  /// </summary>
  public class Category
  {
    public string _category_name;
    public beeDictionaryUI _BeeDUI;
    public object _tag;
    public Category(string CategoryName, beeDictionaryUI BeeDUI)
    {
      _category_name = CategoryName;
      _BeeDUI = BeeDUI;
    }

    public virtual void Do_LoadObjs(ref DevComponents.DotNetBar.Controls.ListViewEx lst)
    {
      // Returns before the try, so the finally block never calls EndUpdate on a null list.
      if (lst is null)
        return;
      try
      {

        string DBConnection = _BeeDUI.DBConnection;
        string SELECT = @"SELECT idioma,texto,id_addchar, imageindex,idioma_withparameters FROM idiomas where categoria=@categoria  order by datetext desc";
        lst.BeginUpdate();
        // The list is cleared even when the path is empty, which leaves it empty.
        lst.Items.Clear();
        if (DBConnection.Length > 0)
        {
          using (SQLiteConnection cn = new SQLiteConnection("Data Source=" + DBConnection))
          {
            
            cn.Open();
            using (SQLiteCommand cmd = new SQLiteCommand(SELECT, cn))
            {
              cmd.Parameters.AddWithValue("@categoria", _category_name ?? string.Empty);
              using (var r = cmd.ExecuteReader())
              {
                String txt;
                String idioma;
                String category_id;
                Int32 imgIndex;
                String idioma_withparameters;
                while ((r.Read()))
                {
                  idioma = Conversions.ToString(r[0]);
                  txt = Conversions.ToString(r[1]);
                  category_id = Conversions.ToString(r[2]);
                  imgIndex = Conversions.ToInteger(r[3]);
                  idioma_withparameters = Conversions.ToString(r[4]);
                  var itm = new ListViewItem(idioma);
                  // The Obj gets the idioma and texto columns and the shared TextViewer.textbox.
                  Obj obj = new Obj(idioma, txt, _BeeDUI, TextViewer.textbox) { _category_id = category_id };
                  obj._imageindex = imgIndex;
                  obj._idioma_withparameters = idioma_withparameters;
                  itm.Tag = obj;
                  itm.ImageIndex = imgIndex;

                  lst.Items.Add(itm);
                }
                r.Close();
              }
            }
            cn.Close();
          }
        }
      }
      catch (Exception ex)
      {
        Logger.Main.Error(ex);
      }
      finally
      {
        // Runs in finally, so the list is unfrozen and the first item is selected even after a
        // failed query.
        lst.EndUpdate();
        _BeeDUI.AssignColumnText(true, true);
        if (lst.Items.Count > 0)
        {
          lst.Items[0].Selected = true;
        }
      }
    }

    public void DoDoubleClick()
    {
    }

    // Proxies of the obfuscated build; the trailing keys are obfuscation.
    internal static void SetImage<T0, T1>(T0 button, T1 image, int key1, int key2) where T0 : DevComponents.Editors.InputButtonSettings where T1 : System.Drawing.Image
    {
      button.Image = image;
    }

    internal static void DoEvents(int key1, int key2)
    {
      System.Windows.Forms.Application.DoEvents();
    }
  }
}
