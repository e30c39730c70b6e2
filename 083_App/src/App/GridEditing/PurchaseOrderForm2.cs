/*
 * Dialog that takes a tick ID from its caller, two numeric values and three choices loaded from
 * the database, then saves them through the shared MySQL connection in
 * AppSettings.ConnectionPrimary. The constructor builds the controls, sets both numeric inputs to
 * 1 and fills the symbol, event and script lists through three loaders. Each loader reads (id,
 * text) rows, preselects the row with the smallest id and widens the drop-down to fit the longest
 * text. Clicking Add validates the input and runs a scalar query; a positive result stops the
 * save. Otherwise it runs a second command under a POTransaction and closes with DialogResult.OK
 * only after Commit, and every database step is skipped when the connection is null or not open.
 */
#region

using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using zalneBex;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro;
using MySql.Data.MySqlClient;
using SymbolManager2;
using SymbolManagerConnector;
using ComboItem = beeUI.ComboItem;
using FormsCommon = SymbolManager2.Resources.Forms.Common;
using FormIBContractID = SymbolManager2.Resources.Forms.FormIBContractID;
using FormTicks = SymbolManager2.Resources.Forms.FormTicks;
using FormWizardCommissioni = SymbolManager2.Resources.Forms.FormWizardCommissioni;
using NewSecuritiesCommon = SymbolManager2.Resources.NewSecurities.Common;

#endregion

// ---------------------------------------------------------------------------------------------------
namespace App.GridEditing
{
    // -------------------------------------------------------------------------------------------
    internal sealed class PurchaseOrderForm2 : MetroForm
    {
        /// <summary>
        /// Tick ID given by the caller and bound into both commands in AddButton_Click; a value
        /// below 1 makes Add return without doing anything.
        /// </summary>
        private readonly int _mIncludedTickID;

        /// <summary>
        /// Never assigned by InitializeComponent, so it stays null and Dispose relies on its null
        /// check.
        /// </summary>
        private IContainer components;

        private PanelEx panelEx_Main;
        private beeTableLayoutPanel tableLayoutPanel_Main;
        private Label label_Symbol;
        private Label label_Title;
        private Label label_TimeOut;
        private Label label_Veto;
        private Label label_SymbolList;
        private Label label_Event;
        private Label label_Script;
        /// <summary>
        /// Numeric inputs sent as Double parameters; AddButton_Click refuses a value of exactly
        /// zero in either.
        /// </summary>
        private beeDoubleInput doubleInput_TimeOut;
        private beeDoubleInput doubleInput_Veto;
        /// <summary>
        /// Filled by the loaders with ComboItem entries whose Value is a boxed int id;
        /// AddButton_Click unboxes that Value back to int.
        /// </summary>
        private ComboBoxEx comboBoxEx_Symbol;
        private ComboBoxEx comboBoxEx_Event;
        private ComboBoxEx comboBoxEx_Script;
        /// <summary>
        /// Wired to AddButton_Click in InitializeComponent; the Cancel button closes the dialog
        /// through its DialogResult property alone.
        /// </summary>
        private ButtonX buttonX_Add;
        private ButtonX buttonX_Cancel;


        // ---------------------------------------------------------------------------------------
        public PurchaseOrderForm2(int includedTickID,
                                  string symbol)
        {
            // ..............................
            _mIncludedTickID = -1;
            // ..............................

            InitializeComponent();

            // Icon path under the application's base directory, built from two resolved strings;
            // the icon is set only when the file exists, so a missing file keeps the default icon.
            object obr = Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
                                      DataFeedForm.DecodeString(7, 10L, 1083098816),
                                      FormWizardCommissioni.DecodeString(235219371, 'Þ', 1));

            if (File.Exists((string)(obr)))
            {
                Icon = new Icon((string)(obr));
            } // if

            _mIncludedTickID = includedTickID;

            // Runs after InitializeComponent, so it replaces the Name assigned there; the label's
            // shown text still comes from the resources.
            label_Symbol.Name = symbol;

            // Both inputs start at 1, so a freshly opened dialog already passes the zero checks in
            // AddButton_Click.
            doubleInput_TimeOut.Value = 1d;
            doubleInput_Veto.Value = 1d;

            // The loaders need the controls created by InitializeComponent. Each one stands alone,
            // returns early if the connection is unusable and only logs its own errors, so one
            // failed list does not stop the other two from loading.
            LoadComboData();
            LoadComboEvents();
            LoadComboScripts();

        } // PurchaseOrderForm2()


        // ===========================================================================================   

        // ---------------------------------------------------------------------------------------
        private void AddButton_Click(object sender,
                                     EventArgs e)
        {
            // ..........................................
            if (AppSettings.ConnectionPrimary == null)
            {
                // These guards return with no message: a missing or closed connection, or a tick
                // ID below 1, leaves the dialog open and unchanged.
                return;
            }

            if (AppSettings.ConnectionPrimary.State != ConnectionState.Open)
            {
                return;
            }

            if (_mIncludedTickID < 1)
            {
                return;
            } // if
            // ..........................................

            if (Math.Abs(doubleInput_TimeOut.Value) < double.Epsilon)
            {
                // Only an exact zero is refused, because no double other than zero has a magnitude
                // below double.Epsilon; negative values pass. Focus moves to the input and nothing
                // is sent to the database.
                doubleInput_TimeOut.Focus();

                return;
            } // if

            if (Math.Abs(doubleInput_Veto.Value) < double.Epsilon)
            {
                doubleInput_Veto.Focus();

                return;
            } // if

            // ..........................................
            string cmd = MainForm2.DecodeString(null, 28, 1025420559, 5);

            // IsAccessAllowed picks which text is added to the base command; both variants run
            // with the same four parameters built below.
            if (BrokerAssignmentForm.IsAccessAllowed(730, 731))
            {
                cmd = cmd + ComboBoxHelpers.GetCachedString('\u001F', 8, 1185770176, null);
            }
            else
            {
                cmd = cmd + FormWizardCommissioni.DecodeString(235221344, '¹', 8);
            } // if

            // The four parameters are built once and added to both the check and the save command,
            // so both carry the same tick ID, timeout, veto and owner values.
            MySqlParameter tickID = new MySqlParameter(DataFeedForm.DecodeString(1, 15L, 1083098796), MySqlDbType.Int32)
            {
                Value = _mIncludedTickID
            };

            MySqlParameter timeOut = new MySqlParameter(FormWizardCommissioni.DecodeString(235217623, 'X', 3), MySqlDbType.Double)
            {
                Value = doubleInput_TimeOut.Value
            };

            MySqlParameter veto = new MySqlParameter(FormWizardCommissioni.DecodeString(235217607, '_', 0), MySqlDbType.Double)
            {
                Value = doubleInput_Veto.Value
            };

            // Owner value comes from ComboBoxHelpers.ComputeChecksum.
            MySqlParameter owner = new MySqlParameter(FormWizardCommissioni.DecodeString(235219364, '¿', 1), MySqlDbType.Int32)
            {
                Value = ComboBoxHelpers.ComputeChecksum(280, 312)
            };

            // ................
            long existing = 0L;

            using (MySqlCommand cmdObj = new MySqlCommand(cmd, AppSettings.ConnectionPrimary))
            {
                cmdObj.Parameters.Add(tickID);
                cmdObj.Parameters.Add(timeOut);
                cmdObj.Parameters.Add(veto);
                cmdObj.Parameters.Add(owner);

                // The scalar result is cast straight to long, so the query must return a 64-bit
                // integer. This runs before the transaction exists and outside the try below, so
                // it is not covered by that catch.
                existing = (long)cmdObj.ExecuteScalar();
            } // using

            // Any result above zero stops the save: an error dialog is shown and focus returns to
            // the timeout input, so the user can change the values and try again.
            if (existing > 0L)
            {
                FormIBContractID.ShowTaskDialog<string, IWin32Window, string>(NewSecuritiesCommon.GetFooterText(),
                                                                              NewSecuritiesCommon.GetErrorText(),
                                                                              true,
                                                                              null,
                                                                              'Č',
                                                                              358);

                doubleInput_TimeOut.Focus();

                return;
            } // if

            // ..........................................
            bool saved = false;

            // Created after the check, so only the save command comes after it. The finally block
            // disposes it on every way out of the try, including the early returns.
            POTransaction tr = new POTransaction(AppSettings.ConnectionPrimary);

            try
            {
                // The save command text replaces the check text held in cmd.
                cmd = MainForm2.DecodeString(null, 2, 1025420949, 2);

                // -1 means nothing was selected; it fails the below-1 test further down, just as
                // an id of 0 or a negative id would.
                int symbolIdx = -1;
                int eventIdx = -1;
                int scriptIdx = -1;

                // ................
                ComboItem symbolItem = comboBoxEx_Symbol.SelectedItem as ComboItem;

                if (symbolItem != null)
                {
                    try
                    {
                        // Value is an object, and the unboxing works only when it holds an int,
                        // which is what the loaders store from GetInt32; any other type goes to
                        // the catch, which shows a hint and returns.
                        symbolIdx = (int)(symbolItem.Value);
                    }
                    catch
                    {
                        FormIBContractID.ShowTaskDialog<string, IWin32Window, string>(NewSecuritiesCommon.GetFooterText(),
                                                                                      NewSecuritiesCommon.GetHintText(),
                                                                                      true,
                                                                                      null,
                                                                                      'ˍ',
                                                                                      679);

                        comboBoxEx_Symbol.Focus();

                        // Returns through finally, so tr is disposed without Commit or Rollback
                        // being called.
                        return;
                    } // try
                } // if

                // ................
                ComboItem eventItem = comboBoxEx_Event.SelectedItem as ComboItem;

                if (eventItem != null)
                {
                    try
                    {
                        eventIdx = (int)(eventItem.Value);
                    }
                    catch
                    {
                        FormIBContractID.ShowTaskDialog<string, IWin32Window, string>(NewSecuritiesCommon.GetFooterText(),
                                                                                      NewSecuritiesCommon.GetHintText(),
                                                                                      true,
                                                                                      null,
                                                                                      '\u037E', // key U+037E (text tools fold it into U+003B): ShowTaskDialog acts only on its pair
                                                                                      788);

                        comboBoxEx_Event.Focus();

                        return;
                    } // try
                } // if

                // ................
                ComboItem scriptItem = comboBoxEx_Script.SelectedItem as ComboItem;

                if (scriptItem != null)
                {
                    try
                    {
                        scriptIdx = (int)(scriptItem.Value);
                    }
                    catch
                    {
                        FormIBContractID.ShowTaskDialog<string, IWin32Window, string>(NewSecuritiesCommon.GetFooterText(),
                                                                                      NewSecuritiesCommon.GetHintText(),
                                                                                      true,
                                                                                      null,
                                                                                      'Ù',
                                                                                      179);

                        comboBoxEx_Script.Focus();

                        return;
                    } // try
                } // if

                // ................
                if (symbolIdx < 1 ||
                    eventIdx < 1 ||
                    scriptIdx < 1)
                {
                    // Reached when any list is empty or unselected, or holds an id below 1.
                    // Example: symbol 4, event -1 (no selection) and script 2 fail here, and
                    // nothing is written.
                    FormIBContractID.ShowTaskDialog<string, IWin32Window, string>(NewSecuritiesCommon.GetFooterText(),
                                                                                  NewSecuritiesCommon.GetHintText(),
                                                                                  true,
                                                                                  null,
                                                                                  '\u0010',
                                                                                  122);

                    comboBoxEx_Symbol.Focus();

                    return;
                } // if

                // ................
                using (MySqlCommand cmd1 = new MySqlCommand(cmd, AppSettings.ConnectionPrimary))
                {
                    // The check's four parameter objects are added again here, followed by the
                    // three selected ids; the check command has already been disposed.
                    cmd1.Parameters.Add(owner);
                    cmd1.Parameters.Add(tickID);
                    cmd1.Parameters.Add(timeOut);
                    cmd1.Parameters.Add(veto);

                    cmd1.Parameters.Add(new MySqlParameter(FormWizardCommissioni.DecodeString(235217610, 'o', 1), MySqlDbType.Int32)
                    {
                        Value = symbolIdx
                    });

                    cmd1.Parameters.Add(new MySqlParameter(FormWizardCommissioni.DecodeString(235217660, '\u0089', 0), MySqlDbType.Int32)
                    {
                        Value = eventIdx
                    });

                    cmd1.Parameters.Add(new MySqlParameter(FormWizardCommissioni.DecodeString(235217643, 'º', 4), MySqlDbType.Int32)
                    {
                        Value = scriptIdx
                    });

                    // The affected-row count is not read; the save counts as done as long as no
                    // exception is thrown.
                    cmd1.ExecuteNonQuery();
                } // using

                tr.Commit();

                // saved is set only after Commit returns, so an exception from Commit goes to the
                // catch, which calls Rollback.
                saved = true;
            }
            // ..........................................
            // Error
            catch (Exception x)
            {
                // The catch rolls back, logs, then shows the exception's extended message
                // formatted into the menu text. The dialog stays open with focus on the symbol
                // list.
                tr.Rollback();

                Logger.SymbolManager.Error(x);

                beeDialogs.ShowTaskError(FormsCommon.ResourceText32(),
                                         string.Format(NewSecuritiesCommon.GetMenuText(), calneVo.Extensions.ExtendedMessage(x, -1)),
                                         true,
                                         null);

                comboBoxEx_Symbol.Focus();

                return;
            } // catch
            finally
            {
                // tr is assigned before the try, so the check only guards the Dispose call.
                if (tr != null)
                {
                    tr.Dispose();
                } // if
            } // try

            // ..........................................
            if (saved)
            {
                // The dialog closes with OK only after a commit; every failure path above returns
                // with the dialog still open.
                DialogResult = DialogResult.OK;

                Close();
            } // if
        } // AddButton_Click()


        // ---------------------------------------------------------------------------------------
        private void LoadComboData()
        {
            // The list is left as it was (not cleared) when the connection is null or not open.
            // BeginUpdate is skipped too, which keeps it paired with the EndUpdate in finally.
            if (AppSettings.ConnectionPrimary == null)
            {
                return;
            }

            if (AppSettings.ConnectionPrimary.State != ConnectionState.Open)
            {
                return;
            }

            try
            {
                comboBoxEx_Symbol.BeginUpdate();
                // Cleared before reading, so loading again replaces the entries instead of adding
                // to them.
                comboBoxEx_Symbol.Items.Clear();

                string cmd1 = string.Empty;
                MySqlParameter ownerParam = null;

                // When IsAccessAllowed returns true the query runs with no parameters; otherwise a
                // different query gets one owner parameter from ComputeChecksum.
                if (BrokerAssignmentForm.IsAccessAllowed(449, 448))
                {
                    cmd1 = MainForm2.DecodeString(null, 15, 1025423156, 7);
                }
                else
                {
                    cmd1 = BrokerCostsWizardForm.DecodeString(1329792959, 'ý', 7);

                    ownerParam = new MySqlParameter(FormWizardCommissioni.DecodeString(235219362, 'j', 7), MySqlDbType.Int32)
                    {
                        Value = ComboBoxHelpers.ComputeChecksum(946, 914)
                    };
                } // if

                // lowestID starts at int.MaxValue, so the first row read sets it unless its id is
                // int.MaxValue itself.
                int lowestID = int.MaxValue;
                int selectedIndex = -1;
                int tmpMaxWidth = 0;

                // ................
                using (MySqlCommand cmdObj1 = new MySqlCommand(cmd1, AppSettings.ConnectionPrimary))
                {
                    if (ownerParam != null)
                    {
                        cmdObj1.Parameters.Add(ownerParam);
                    } // if

                    using (MySqlDataReader myReader2 = cmdObj1.ExecuteReader())
                    {
                        int index = 0;

                        while (myReader2.Read())
                        {
                            // Column 0 must be an int id and column 1 a string label. A NULL in
                            // either makes GetInt32 or GetString throw, which ends the loop and
                            // leaves the rows read so far in the list.
                            int id = myReader2.GetInt32(0);

                            // Strict < keeps the earlier row when ids tie. Example: ids 7, 3, 5
                            // arrive at indices 0, 1, 2; lowestID goes from 7 to 3, so
                            // selectedIndex ends at 1 and the item with id 3 is preselected
                            // whatever the row order.
                            if (id < lowestID)
                            {
                                lowestID = id;
                                selectedIndex = index;
                            } // if

                            ComboItem item = new ComboItem(myReader2.GetString(1),
                                                           id);

                            comboBoxEx_Symbol.Items.Add(item);

                            index++;

                            // ................
                            Size tt = TextRenderer.MeasureText(item.Text, Font);

                            // Text is measured with the form's Font, not the combo's, and the
                            // widest result over all rows is kept.
                            tmpMaxWidth = Math.Max(tmpMaxWidth,
                                                   tt.Width);
                        } // while

                        myReader2.Close();
                    } // using
                } // using

                // ................
                comboBoxEx_Symbol.DropDownWidth = comboBoxEx_Symbol.Width;

                // The drop-down is never narrower than the box and widens only when the longest
                // text is wider. Example: box 200, longest text 250, scrollbar 17 gives 250 + 17 +
                // 8 = 275.
                if (tmpMaxWidth > comboBoxEx_Symbol.Width)
                {
                    comboBoxEx_Symbol.DropDownWidth = tmpMaxWidth + SystemInformation.VerticalScrollBarWidth + 8;
                } // if

                // With no rows, selectedIndex stays -1 and nothing is selected, which
                // AddButton_Click later reports as a missing choice.
                if (selectedIndex >= 0)
                {
                    comboBoxEx_Symbol.SelectedIndex = selectedIndex;
                } // if
            }
            catch (Exception x)
            {
                // Errors are only logged; the list keeps any rows added before the failure and the
                // user is not told.
                Logger.SymbolManager.Error(x);
            }
            finally
            {
                // EndUpdate runs after both success and failure, so the combo is never left with
                // updating suspended.
                comboBoxEx_Symbol.EndUpdate();
            } // try
        } // LoadComboData()


        // ---------------------------------------------------------------------------------------
        private void LoadComboEvents()
        {
            if (AppSettings.ConnectionPrimary == null)
            {
                return;
            }

            if (AppSettings.ConnectionPrimary.State != ConnectionState.Open)
            {
                return;
            }

            try
            {
                comboBoxEx_Event.BeginUpdate();
                comboBoxEx_Event.Items.Clear();

                string cmd = string.Empty;
                MySqlParameter ownerParam = null;

                // Same choice as in LoadComboData: a query with no parameters when IsAccessAllowed
                // is true, otherwise a query with one owner parameter.
                if (BrokerAssignmentForm.IsAccessAllowed(147, 146))
                {
                    cmd = MainForm2.DecodeString(null, 3, 1025423249, 1);
                }
                else
                {
                    cmd = BrokerCostsWizardForm.DecodeString(1329791066, 'ó', 7);

                    ownerParam = new MySqlParameter(FormWizardCommissioni.DecodeString(235219360, '!', 5), MySqlDbType.Int32)
                    {
                        Value = ComboBoxHelpers.ComputeChecksum(380, 348)
                    };
                } // if

                int lowestID = int.MaxValue;
                int selectedIndex = -1;
                int maxWidth = 0;

                using (MySqlCommand cmdObj2 = new MySqlCommand(cmd, AppSettings.ConnectionPrimary))
                {
                    // ................
                    if (ownerParam != null)
                    {
                        cmdObj2.Parameters.Add(ownerParam);
                    } // if


                    // ................
                    using (MySqlDataReader myReader1 = cmdObj2.ExecuteReader())
                    {
                        int index = 0;

                        while (myReader1.Read())
                        {
                            // Same row rules as the symbol list: an int id in column 0 and string
                            // text in column 1, with the smallest id preselected.
                            int id = myReader1.GetInt32(0);

                            if (id < lowestID)
                            {
                                lowestID = id;
                                selectedIndex = index;
                            } // if

                            ComboItem item = new ComboItem(myReader1.GetString(1),
                                                           id);

                            comboBoxEx_Event.Items.Add(item);

                            index++;

                            // ................
                            Size tt = TextRenderer.MeasureText(item.Text, Font);

                            maxWidth = Math.Max(maxWidth,
                                                tt.Width);
                        } // while

                        myReader1.Close();
                    } // using
                } // using

                // ................
                comboBoxEx_Event.DropDownWidth = comboBoxEx_Event.Width;

                // Same widening rule: box width at least, longest text plus scrollbar width plus 8
                // when the text is wider.
                if (maxWidth > comboBoxEx_Event.Width)
                {
                    comboBoxEx_Event.DropDownWidth = maxWidth + SystemInformation.VerticalScrollBarWidth + 8;
                } // if

                if (selectedIndex >= 0)
                {
                    comboBoxEx_Event.SelectedIndex = selectedIndex;
                } // if
            }
            catch (Exception x)
            {
                // Only logged, so a failed event list shows up later as the missing-choice hint in
                // AddButton_Click.
                Logger.SymbolManager.Error(x);
            }
            finally
            {
                comboBoxEx_Event.EndUpdate();
            } // try
        } // LoadComboEvents()


        // ---------------------------------------------------------------------------------------
        private void LoadComboScripts()
        {
            if (AppSettings.ConnectionPrimary == null)
            {
                return;
            }

            if (AppSettings.ConnectionPrimary.State != ConnectionState.Open)
            {
                return;
            }

            try
            {
                comboBoxEx_Script.BeginUpdate();
                comboBoxEx_Script.Items.Clear();

                string cmd = string.Empty;
                MySqlParameter ownerParam = null;

                // Same access choice for the script list, with its own query texts and
                // ComputeChecksum arguments.
                if (BrokerAssignmentForm.IsAccessAllowed(939, 938))
                {
                    cmd = MainForm2.DecodeString(null, 3, 1025423175, 0);
                }
                else
                {
                    cmd = BrokerCostsWizardForm.DecodeString(1329793003, '\u0007', 6);

                    ownerParam = new MySqlParameter(FormWizardCommissioni.DecodeString(235219363, '7', 6), MySqlDbType.Int32)
                    {
                        Value = ComboBoxHelpers.ComputeChecksum(525, 557)
                    };
                } // if

                int lowestID = int.MaxValue;
                int selectedIndex = -1;
                int tmpMaxWidth = 0;

                using (MySqlCommand cmdObj3 = new MySqlCommand(cmd, AppSettings.ConnectionPrimary))
                {
                    // ................
                    if (ownerParam != null)
                    {
                        cmdObj3.Parameters.Add(ownerParam);
                    } // if

                    using (MySqlDataReader myReader3 = cmdObj3.ExecuteReader())
                    {
                        int index = 0;

                        while (myReader3.Read())
                        {
                            // Script ids come from column 0 and labels from column 1; the item
                            // with the lowest id becomes the default choice.
                            int id = myReader3.GetInt32(0);

                            if (id < lowestID)
                            {
                                lowestID = id;
                                selectedIndex = index;
                            } // if

                            ComboItem item = new ComboItem(myReader3.GetString(1),
                                                           id);

                            comboBoxEx_Script.Items.Add(item);

                            index++;

                            // ................
                            Size tmpWidth = TextRenderer.MeasureText(item.Text, Font);

                            tmpMaxWidth = Math.Max(tmpMaxWidth,
                                                   tmpWidth.Width);
                        } // while

                        myReader3.Close();
                    } // using
                } // using

                // ................
                comboBoxEx_Script.DropDownWidth = comboBoxEx_Script.Width;

                if (tmpMaxWidth > comboBoxEx_Script.Width)
                {
                    comboBoxEx_Script.DropDownWidth = tmpMaxWidth + SystemInformation.VerticalScrollBarWidth + 8;
                } // if

                // An empty script list leaves nothing selected, so saving stays blocked until rows
                // exist.
                if (selectedIndex >= 0)
                {
                    comboBoxEx_Script.SelectedIndex = selectedIndex;
                } // if
            }
            catch (Exception x)
            {
                Logger.SymbolManager.Error(x);
            }
            finally
            {
                comboBoxEx_Script.EndUpdate();
            } // try
        } // LoadComboScripts()


        // ---------------------------------------------------------------------------------------
        protected override void Dispose(bool disposing)
        {
            // components is never assigned here, so this block does nothing and base.Dispose
            // disposes the form and its child controls.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                } // if
            } // if

            base.Dispose(disposing);
        } // Dispose()


        // ---------------------------------------------------------------------------------------
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PurchaseOrderForm2));

            panelEx_Main = new PanelEx();
            tableLayoutPanel_Main = new beeTableLayoutPanel();
            label_Symbol = new Label();
            label_TimeOut = new Label();
            label_Veto = new Label();
            label_SymbolList = new Label();
            label_Event = new Label();
            label_Script = new Label();
            doubleInput_TimeOut = new beeDoubleInput();
            doubleInput_Veto = new beeDoubleInput();
            comboBoxEx_Symbol = new ComboBoxEx();
            comboBoxEx_Event = new ComboBoxEx();
            comboBoxEx_Script = new ComboBoxEx();
            buttonX_Add = new ButtonX();
            buttonX_Cancel = new ButtonX();
            label_Title = new Label();
            panelEx_Main.SuspendLayout();
            tableLayoutPanel_Main.SuspendLayout();
            ((ISupportInitialize)(doubleInput_TimeOut)).BeginInit();
            ((ISupportInitialize)(doubleInput_Veto)).BeginInit();
            SuspendLayout();

            // ................
            // panelEx_Main
            panelEx_Main.CanvasColor = Color.Empty;
            panelEx_Main.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            panelEx_Main.Controls.Add(tableLayoutPanel_Main);
            panelEx_Main.DisabledBackColor = Color.Empty;
            resources.ApplyResources(panelEx_Main, ComboBoxHelpers.GetCachedString('R', 5, 1185775394, null));
            panelEx_Main.Name = ComboBoxHelpers.GetCachedString('í', 7, 1185775392, null);
            panelEx_Main.Style.Alignment = StringAlignment.Center;
            panelEx_Main.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            panelEx_Main.Style.Border = eBorderType.SingleLine;
            panelEx_Main.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            panelEx_Main.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            panelEx_Main.Style.GradientAngle = 90;

            // ................
            // tableLayoutPanel_Main
            resources.ApplyResources(tableLayoutPanel_Main, DataManagerExt.ResolveText(3, 7, null, 62028823));
            // the table's column and row counts (its resx layout settings are not in the source; Mono cannot lay out a
            // spanning cell without them): the fewest the cells below need (columns 1-3, rows 1-9)
            tableLayoutPanel_Main.ColumnCount = 4;
            tableLayoutPanel_Main.RowCount = 10;
            tableLayoutPanel_Main.Controls.Add(label_Symbol, 1, 1);
            tableLayoutPanel_Main.Controls.Add(label_TimeOut, 1, 3);
            tableLayoutPanel_Main.Controls.Add(label_Veto, 1, 4);
            tableLayoutPanel_Main.Controls.Add(label_SymbolList, 1, 5);
            tableLayoutPanel_Main.Controls.Add(label_Event, 1, 6);
            tableLayoutPanel_Main.Controls.Add(label_Script, 1, 7);
            tableLayoutPanel_Main.Controls.Add(doubleInput_TimeOut, 2, 3);
            tableLayoutPanel_Main.Controls.Add(doubleInput_Veto, 2, 4);
            tableLayoutPanel_Main.Controls.Add(comboBoxEx_Symbol, 2, 5);
            tableLayoutPanel_Main.Controls.Add(comboBoxEx_Event, 2, 6);
            tableLayoutPanel_Main.Controls.Add(comboBoxEx_Script, 2, 7);
            tableLayoutPanel_Main.Controls.Add(buttonX_Add, 2, 9);
            tableLayoutPanel_Main.Controls.Add(buttonX_Cancel, 3, 9);
            tableLayoutPanel_Main.Controls.Add(label_Title, 1, 2);
            tableLayoutPanel_Main.Name = DataManagerExt.ResolveText(0, 15, null, 62028820);

            // ................
            // label_Symbol
            resources.ApplyResources(label_Symbol, DataFeedForm.DecodeString(0, 15L, 1083098442));
            tableLayoutPanel_Main.SetColumnSpan(label_Symbol, 3);
            label_Symbol.Name = DataFeedForm.DecodeString(7, 5L, 1083098445);

            // ................
            // label_TimeOut
            resources.ApplyResources(label_TimeOut, ComboBoxHelpers.GetCachedString('¤', 4, 1185775368, null));
            label_TimeOut.Name = ComboBoxHelpers.GetCachedString('í', 3, 1185775375, null);

            // ................
            // label_Veto
            resources.ApplyResources(label_Veto, DataManagerExt.ResolveText(0, 6, null, 62028845));
            label_Veto.Name = DataManagerExt.ResolveText(2, 15, null, 62028847);

            // ................
            // label_SymbolList
            resources.ApplyResources(label_SymbolList, CtlSecurityDetailsVirtual.DecodeString(2069683545, 25, 27, 8));
            label_SymbolList.Name = CtlSecurityDetailsVirtual.DecodeString(2069683539, 14, 2, 2);

            // ................
            // label_Event
            resources.ApplyResources(label_Event, BrokerCostsWizardForm.DecodeString(1329795979, '\u0014', 6));
            label_Event.Name = BrokerCostsWizardForm.DecodeString(1329795979, '+', 6);

            // ................
            // label_Script
            resources.ApplyResources(label_Script, BrokerCostsWizardForm.DecodeString(1329794043, '#', 2));
            label_Script.Name = BrokerCostsWizardForm.DecodeString(1329794047, 'Ü', 6);

            // ................
            // doubleInput_TimeOut
            FormTicks.ApplyAutoDisplayFormat(doubleInput_TimeOut, true, 'ȝ', 'ɾ');
            ComboEditHelper.SetAutoSetIncrement(doubleInput_TimeOut, false, 845, 'ͺ');
            doubleInput_TimeOut.BackgroundStyle.Class = ComboBoxHelpers.GetCachedString('$', 8, 1185775543, null);
            doubleInput_TimeOut.BackgroundStyle.CornerType = eCornerType.Square;
            doubleInput_TimeOut.ButtonFreeText.Shortcut = eShortcut.F2;
            tableLayoutPanel_Main.SetColumnSpan(doubleInput_TimeOut, 2);
            doubleInput_TimeOut.DisplayFormat = DataManagerExt.ResolveText(7, 14, null, 62028825);
            resources.ApplyResources(doubleInput_TimeOut, BrokerCostsWizardForm.DecodeString(1329796992, 'c', 0));
            doubleInput_TimeOut.Increment = 1D;
            doubleInput_TimeOut.Name = BrokerCostsWizardForm.DecodeString(1329797000, 'ß', 8);
            doubleInput_TimeOut.ShowUpDown = true;
            SecurityGridPanel.SetValueChangedTrigger(doubleInput_TimeOut, (DevComponents.Editors.eTriggerType)2, 297, 'ā');

            // ................
            // doubleInput_Veto
            FormTicks.ApplyAutoDisplayFormat(doubleInput_Veto, true, '˜', 'ʿ');
            ComboEditHelper.SetAutoSetIncrement(doubleInput_Veto, false, 538, 'ȭ');
            doubleInput_Veto.BackgroundStyle.Class = ComboBoxHelpers.GetCachedString(',', 2, 1185775549, null);
            doubleInput_Veto.BackgroundStyle.CornerType = eCornerType.Square;
            doubleInput_Veto.ButtonFreeText.Shortcut = eShortcut.F2;
            tableLayoutPanel_Main.SetColumnSpan(doubleInput_Veto, 2);
            doubleInput_Veto.DisplayFormat = DataManagerExt.ResolveText(2, 8, null, 62028828);
            resources.ApplyResources(doubleInput_Veto, CtlSecurityDetailsVirtual.DecodeString(2069683044, 0, 23, 3));
            doubleInput_Veto.Increment = 1D;
            doubleInput_Veto.Name = CtlSecurityDetailsVirtual.DecodeString(2069683047, 1, 9, 0);
            doubleInput_Veto.ShowUpDown = true;
            SecurityGridPanel.SetValueChangedTrigger(doubleInput_Veto, (DevComponents.Editors.eTriggerType)2, 973, 'ϥ');

            // ................
            // comboBoxEx_Symbol
            tableLayoutPanel_Main.SetColumnSpan(comboBoxEx_Symbol, 2);
            comboBoxEx_Symbol.DisplayMember = FormWizardCommissioni.DecodeString(235219244, '¸', 6);
            resources.ApplyResources(comboBoxEx_Symbol, DataFeedForm.DecodeString(2, 13L, 1083101402));
            comboBoxEx_Symbol.DrawMode = DrawMode.OwnerDrawFixed;
            comboBoxEx_Symbol.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxEx_Symbol.FormattingEnabled = true;
            comboBoxEx_Symbol.Name = DataFeedForm.DecodeString(4, 9L, 1083101404);
            comboBoxEx_Symbol.Style = eDotNetBarStyle.StyleManagerControlled;

            // ................
            // comboBoxEx_Event
            tableLayoutPanel_Main.SetColumnSpan(comboBoxEx_Event, 2);
            comboBoxEx_Event.DisplayMember = FormWizardCommissioni.DecodeString(235219246, 'M', 4);
            resources.ApplyResources(comboBoxEx_Event, DataFeedForm.DecodeString(6, 0L, 1083097476));
            comboBoxEx_Event.DrawMode = DrawMode.OwnerDrawFixed;
            comboBoxEx_Event.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxEx_Event.FormattingEnabled = true;
            comboBoxEx_Event.Name = DataFeedForm.DecodeString(1, 14L, 1083097475);
            comboBoxEx_Event.Style = eDotNetBarStyle.StyleManagerControlled;

            // ................
            // comboBoxEx_Script
            tableLayoutPanel_Main.SetColumnSpan(comboBoxEx_Script, 2);
            comboBoxEx_Script.DisplayMember = FormWizardCommissioni.DecodeString(235219247, '¼', 5);
            resources.ApplyResources(comboBoxEx_Script, DataFeedForm.DecodeString(5, 11L, 1083098213));
            comboBoxEx_Script.DrawMode = DrawMode.OwnerDrawFixed;
            comboBoxEx_Script.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxEx_Script.FormattingEnabled = true;
            comboBoxEx_Script.Name = DataFeedForm.DecodeString(6, 4L, 1083098214);
            comboBoxEx_Script.Style = eDotNetBarStyle.StyleManagerControlled;

            // ................
            // buttonX_Add
            buttonX_Add.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(buttonX_Add, MainForm2.DecodeString(null, 6, 1025419828, 0));
            buttonX_Add.Name = MainForm2.DecodeString(null, 28, 1025419830, 2);
            buttonX_Add.Style = eDotNetBarStyle.StyleManagerControlled;
            buttonX_Add.Click += new EventHandler(AddButton_Click);

            // ................
            // buttonX_Cancel
            buttonX_Cancel.AccessibleRole = AccessibleRole.PushButton;
            buttonX_Cancel.DialogResult = DialogResult.Cancel;
            resources.ApplyResources(buttonX_Cancel, DataManagerExt.ResolveText(0, 0, null, 62026506));
            buttonX_Cancel.Name = DataManagerExt.ResolveText(4, 10, null, 62026510);
            buttonX_Cancel.Style = eDotNetBarStyle.StyleManagerControlled;

            // ................
            // label_Title
            resources.ApplyResources(label_Title, FormWizardCommissioni.DecodeString(235219021, 'î', 0));
            tableLayoutPanel_Main.SetColumnSpan(label_Title, 3);
            label_Title.Name = FormWizardCommissioni.DecodeString(235219019, 'µ', 6);

            // ................
            // PurchaseOrderForm2
            resources.ApplyResources(this, DataFeedForm.DecodeString(3, 10L, 1083098749));
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(panelEx_Main);
            DoubleBuffered = true;
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = BrokerCostsWizardForm.DecodeString(1329794774, '\u0003', 1);
            panelEx_Main.ResumeLayout(false);
            tableLayoutPanel_Main.ResumeLayout(false);
            tableLayoutPanel_Main.PerformLayout();
            ((ISupportInitialize)(doubleInput_TimeOut)).EndInit();
            ((ISupportInitialize)(doubleInput_Veto)).EndInit();
            ResumeLayout(false);
        } // InitializeComponent()
    } // PurchaseOrderForm2
} // ns
