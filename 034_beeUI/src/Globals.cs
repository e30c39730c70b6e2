/*
 * Provides shared Windows Forms helpers that find a usable main form, show file dialogs and
 * desktop alerts, wire keyboard navigation across a list of controls, and run delegates on the UI
 * thread. Most helpers start from MainFormInstance and, when called off the UI thread, marshal
 * through that form with Invoke. The file dialogs re-enter themselves inside Invoke and return the
 * value captured on the UI thread. The navigation helpers share the order of the supplied control
 * list: Enter moves forward through it and Escape cancels.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using calneVo;
using System.Reflection;

namespace beeUI
{
  public static partial class Globals
  {
    public const string DEFAULT_UI_THEME = "Visual Studio 2012 Dark";
    /// <summary>
    /// Set by the application; the getter below only returns it while it is not disposed.
    /// </summary>
    private static Form _mainformInstance;
    public static Form MainFormInstance
    {
      get
      {
        if (_mainformInstance != null && !_mainformInstance.Disposing && !_mainformInstance.IsDisposed)
          return _mainformInstance;
        // Fallback when no live form was stored: the first form in Application.OpenForms, or null
        // if none is open.
        if (Application.OpenForms.Count >= 1)
          return Application.OpenForms[0];
        return null;
      }
      set
      {
        _mainformInstance = value;
      }
    }
    /// <summary>
    /// Bounding box of every screen's working area, taken as the smallest left and top and the
    /// largest right and bottom. Example: areas (0,0)-(1920,1040) and (1920,0)-(3200,1024) give
    /// x=0, y=0, width 3200, height 1040.
    /// </summary>
    public static Rectangle ScreensWorkingArea
    {
      get
      {
        var screens = Screen.AllScreens;
        var x1 = int.MaxValue;
        var y1 = int.MaxValue;
        var x2 = int.MinValue;
        var y2 = int.MinValue;
        for (var i = 0; i < screens.Length; i++)
        {
          var screen = screens[i];
          if (screen == null)
            continue;
          x1 = Math.Min(x1, screen.WorkingArea.Left);
          y1 = Math.Min(y1, screen.WorkingArea.Top);
          x2 = Math.Max(x2, screen.WorkingArea.Right);
          y2 = Math.Max(y2, screen.WorkingArea.Bottom);
        }
        return new Rectangle(x1, y1, x2 - x1, y2 - y1);
      }
    }
    /// <summary>
    /// Returns the chosen file path, or an empty string when there is no live main form or the user
    /// cancels.
    /// </summary>
    public static string OpenDialog(string Filter, string Directory, string defaultExt = "")
    {
      Form mw;
      mw = MainFormInstance;
      if (mw == null || mw.IsDisposed || mw.Disposing)
        return string.Empty;
      var result = string.Empty;
      // Invoke blocks until the nested call finishes on the UI thread, so the captured result is
      // filled in before it is returned.
      if (mw.InvokeRequired)
      {
        mw.Invoke(new MethodInvoker(() =>
        {
          result = OpenDialog(Filter, Directory, defaultExt);
        }));
        return result;
      }
      var ofd = new OpenFileDialog();
      ofd.Filter = Filter;
      // An empty or null directory falls back to brameDorFolders.rootFolder.
      ofd.InitialDirectory = string.IsNullOrEmpty(Directory) ? brameDorFolders.rootFolder : Directory;
      ofd.Title = Resources.beeUI.MsgSelectFile;
      ofd.CheckFileExists = true;
      using (ofd)
      {
        if (!string.IsNullOrEmpty(defaultExt))
          ofd.DefaultExt = defaultExt;
        if (ofd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
          result = ofd.FileName;
      }
      return result;
    }
    /// <summary>
    /// Same flow as OpenDialog but returns all selected paths; null signals no live main form or a
    /// cancelled dialog.
    /// </summary>
    public static string[] OpenDialogMultiSelect(string Filter, string Directory)
    {
      Form mw;
      mw = MainFormInstance;
      if (mw == null || mw.IsDisposed || mw.Disposing)
        return null;
      string[] result = null;
      if (mw.InvokeRequired)
      {
        mw.Invoke(new MethodInvoker(() =>
        {
          result = OpenDialogMultiSelect(Filter, Directory);
        }));
        return result;
      }
      var ofd = new OpenFileDialog();
      ofd.Filter = Filter;
      ofd.InitialDirectory = string.IsNullOrEmpty(Directory) ? brameDorFolders.rootFolder : Directory;
      ofd.Title = Resources.beeUI.MsgSelectFile;
      ofd.CheckFileExists = true;
      ofd.Multiselect = true;
      using (ofd)
      {
        if (ofd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
          result = ofd.FileNames;
      }
      return result;
    }
    /// <summary>
    /// Returns the chosen save path, or an empty string when there is no live main form or the user
    /// cancels.
    /// </summary>
    public static string SaveDialog(string Filter, string Directory, string initialFileName = "")
    {
      Form mw;
      mw = MainFormInstance;
      if (mw == null || mw.IsDisposed || mw.Disposing)
        return string.Empty;
      var result = string.Empty;
      if (mw.InvokeRequired)
      {
        mw.Invoke(new MethodInvoker(() =>
        {
          result = SaveDialog(Filter, Directory, initialFileName);
        }));
        return result;
      }
      var ofd = new SaveFileDialog();
      ofd.Filter = Filter;
      ofd.Title = Resources.beeUI.MsgSaveAsChart;
      ofd.CheckFileExists = false;
      ofd.InitialDirectory = string.IsNullOrEmpty(Directory) ? brameDorFolders.rootFolder : Directory;
      ofd.FileName = initialFileName;
      using (ofd)
      {
        if (ofd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
          result = ofd.FileName;
      }
      return result;
    }
    /// <summary>
    /// Reads the stored field, not MainFormInstance, so it skips the disposed check and the
    /// OpenForms fallback and returns ctl only when nothing was stored.
    /// </summary>
    public static Control GetInvoker(Control ctl)
    {
      Control form = _mainformInstance;
      if (form == null)
        form = ctl;
      return form;
    }
    public static void ShowDesktopNotification(string messageText, Image img = null)
    {
      var mw = MainFormInstance;
      if (mw == null || mw.Disposing || mw.IsDisposed)
        return;
      // Invoke is used even on the UI thread, which runs the alert synchronously there.
      mw.Invoke(new MethodInvoker(() =>
      {
        DesktopAlert.Show(messageText, img, (eDesktopAlertColor)6, (eAlertPosition)2, 15, -1, p => { });
      }));
    }
    /// <summary>
    /// Focuses the first non-null, visible, enabled control, then hooks KeyDown on every non-null
    /// control. Escape raises OnCancel; Enter moves focus to the next usable control in list order
    /// or, at the end, raises OnContinue. The sender passed to both handlers is the control that
    /// had the key press.
    /// </summary>
    public static void SetupNavigationKeys(IList<Control> controls, EventHandler OnCancel, EventHandler OnContinue)
    {
      if (controls == null)
        return;
      if (controls.Count < 1)
        return;
      var found = false;
      for (int i = 0, loopTo = controls.Count - 1; i <= loopTo; i++)
      {
        Control control = controls[i];
        if (control == null)
          continue;
        if (!found && control.Visible && control.Enabled)
        {
          control.Focus();
          found = true;
        }
        control.KeyDown += (object lSender, KeyEventArgs ee) =>
        {
          // KeyData is compared exactly, so modified keys such as Shift+Enter do not match.
          if (ee.KeyData == Keys.Escape)
          {
            ee.SuppressKeyPress = true;
            var e = OnCancel;
            if (e != null)
              e(control, System.EventArgs.Empty);
            return;
          }
          // Show another control for edit
          if (ee.KeyData == Keys.Enter)
          {
            ee.SuppressKeyPress = true;
            var c = Globals.FindChildControl(controls, control);
            if (c != null)
              c.Focus();
            else
            {
              var e = OnContinue;
              if (e != null)
                e(control, System.EventArgs.Empty);
            }
          }
        };
      }
    }
    /// <summary>
    /// Returns the first visible, enabled control after current in list order, or null. Example:
    /// for [a, b hidden, c] and current a it returns c; for current c it returns null. With
    /// duplicates, IndexOf uses the first occurrence. Any exception also yields null.
    /// </summary>
    private static Control FindChildControl(IList<Control> controls, Control current)
    {
      int last;
      try
      {
        if (controls == null || current == null)
          return null;
        last = controls.Count - 1;
        int index = controls.IndexOf(current);
        if (index < 0)
          return null;
        while (index < last)
        {
          var c = controls[index + 1];
          if (c != null && c.Visible && c.Enabled)
            return c;
          index++;
        }
        return null;
      }
      catch
      {
        return null;
      }
    }
    /// <summary>
    /// Runs the delegate synchronously on the main form, falling back to the active form; with
    /// neither available the delegate does not run.
    /// </summary>
    public static void InvokeMainThread(Delegate method)
    {
      object mw = Globals.MainFormInstance;
      if (mw == null)
        mw = Form.ActiveForm;
      if (mw is Form)
        (mw as Form).Invoke(method);
    }
    /// <summary>
    /// Queues the delegate on the main or active form and returns its IAsyncResult, or null when no
    /// form is available and nothing is queued.
    /// </summary>
    public static IAsyncResult BeginInvokeMainThread(Delegate method)
    {
      object mw = Globals.MainFormInstance;
      if (mw == null)
        mw = Form.ActiveForm;
      if (!(mw is Form))
        return null;
      return (mw as Form).BeginInvoke(method);
    }
  }
}
