/*
 * Fills a list view with one row per user function from the UI's function manager, sorted by name,
 * each row tagged with an Obj_ufn carrying a signature text; afterwards it selects the first row
 * and loads that row's description.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using beeUserFunctionManager;
using DevComponents.DotNetBar.Controls;

namespace beeDictionary;

public class category_Ufn(string CategoryName, beeDictionaryUI BeeDUI) :
  Category(CategoryName, BeeDUI)
{
  public override void Do_LoadObjs(ref ListViewEx lst)
  {
    if (lst == null)
      return;
    // The matching EndUpdate sits in the finally block, so the early return on a missing manager
    // still ends the update.
    lst.BeginUpdate();
    lst.Items.Clear();
    try
    {
      if (this._BeeDUI.myUfm == null)
        return;
      foreach (beeOptimizerUserFunction optimizerUserFunction1 in this._BeeDUI.myUfm.Functions.Values.OrderBy(a => a.FunctionName))
      {
        ListViewItem listViewItem1 = new ListViewItem(optimizerUserFunction1.FunctionName);
        listViewItem1.ImageIndex = 8;
        Obj_ufn objUfn = new Obj_ufn(optimizerUserFunction1.FunctionName, optimizerUserFunction1.Description, this._BeeDUI, optimizerUserFunction1);
        objUfn._imageindex = 8;
        string str = "function ";
        List<string> arguments = optimizerUserFunction1.GetArguments();
        if (arguments.Count > 0)
        {
          str += "(";
          foreach (string argument in arguments)
          {
            str = str + argument + ",";
          }
          // Drops the trailing comma: arguments a and b build "function (a,b," and become
          // "function (a,b)"; with no arguments the text stays "function ".
          str = str.Substring(0, str.Length - 1);
          str += ")";
        }
        objUfn._idioma_withparameters = objUfn._objname + str;
        listViewItem1.Tag = objUfn;
        lst.Items.Add(listViewItem1);
      }
    }
    catch (Exception ex)
    {
      Exception e = ex;
      zalneBex.Logger.Main.Error(e);
    }
    finally
    {
      lst.EndUpdate();
      this._BeeDUI.AssignColumnText(true, true);
      // This runs even after a logged exception, so any rows added before it are still selected.
      if (lst.Items.Count > 0)
      {
        lst.Items[0].Selected = true;
        ((Obj_ufn) lst.Items[0].Tag).Do_LoadDescription();
      }
    }
  }

  // Proxy of the obfuscated build: hands the object on as it is.
  internal static object Ⴃ<T0>(T0 value, char key1, int key2)
  {
    // key1 and key2 are not read.
    return value;
  }
}
