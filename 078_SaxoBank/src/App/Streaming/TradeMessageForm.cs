/*
 * Shows incoming trade messages in a single shared window and sends an acknowledgement for each
 * one when the user dismisses it. EnsureInstance reuses the form held in the static instance
 * holder or creates one on a thread that has a message loop. Every public method that touches the
 * window forwards itself to the form's thread when called from elsewhere. AddMessageRow stores
 * each message in its row's Tag. The date formatter and the acknowledge path both read it back
 * from there. Acknowledging clears the holder, sends one request per message on a background
 * thread, then raises the refreshed handlers.
 */
using SaxoBank.Resources.Forms;
using calneVo;
using zalneBex;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.SuperGrid;
using SaxoBank;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace App.Streaming
{
    internal sealed class TradeMessageForm : MetroForm
    {
        /// <summary>
        /// Holds the one shared form. It is cleared when the form is acknowledged or closed, so the
        /// next EnsureInstance call builds a new window.
        /// </summary>
        private static ThreadSafeObject<TradeMessageForm> instance = new ThreadSafeObject<TradeMessageForm>(null);
        private EventHandler refreshed;
        private IContainer components;
        private PanelEx panelMain;
        private beeTableLayoutPanel tableLayout;
        private GridColumn columnDateTime;
        private GridColumn columnType;
        private GridColumn columnHeader;
        private ButtonX buttonAcknowledge;
        private BracketOrderPanel.GridContext gridContext;

        public static TradeMessageForm EnsureInstance(SaxoBank.SaxoBank account)
        {
            TradeMessageForm result = null;
            // The first delegate copies the current form into result and reports whether none
            // exists. The second builds, shows and returns a new form, or null when the active
            // form is being disposed.
            instance.TestAndSet(current =>
            {
                result = current;
                return current == null;
            }, current =>
            {
                Form activeForm = Form.ActiveForm;
                if (activeForm != null)
                {
                    if (activeForm.Disposing || activeForm.IsDisposed)
                    {
                        return null;
                    }

                    if (activeForm.InvokeRequired)
                    {
                        // Creating the form through Invoke puts its window handle on the active
                        // form's UI thread, not on the calling thread.
                        activeForm.Invoke(new MethodInvoker(() => result = new TradeMessageForm(account)));
                    }
                    else
                    {
                        result = new TradeMessageForm(account);
                    }
                }
                else
                {
                    // With no active form, the window is still created on the thread of an open
                    // form so that its handle belongs to a thread with a message loop.
                    Form uiForm = Application.OpenForms.Count > 0 ? Application.OpenForms[0] : null;
                    if (uiForm != null && !uiForm.IsDisposed && uiForm.InvokeRequired)
                    {
                        uiForm.Invoke(new MethodInvoker(() => result = new TradeMessageForm(account)));
                    }
                    else
                    {
                        result = new TradeMessageForm(account);
                    }
                }

                // The null checks cover the disposed-active-form branch, where no form is created.
                result?.ShowForm();
                result?.BringFormToFront();
                return result;
            });
            return result;
        }

        public static TradeMessageForm GetInstance()
        {
            return instance.Value;
        }

        /// <summary>
        /// Lock-free add: if another thread swaps the delegate between the read and the
        /// CompareExchange, the loop retries with the newer value. No registration is lost this
        /// way.
        /// </summary>
        public void AddRefreshed(EventHandler handler)
        {
            EventHandler current = refreshed;
            EventHandler previous;
            do
            {
                previous = current;
                EventHandler combined = (EventHandler)Delegate.Combine(previous, handler);
                current = Interlocked.CompareExchange(ref refreshed, combined, previous);
            }
            while (current != previous);
        }

        /// <summary>
        /// Same retry loop as AddRefreshed. Removing a handler that was never added leaves the list
        /// unchanged.
        /// </summary>
        public void RemoveRefreshed(EventHandler handler)
        {
            EventHandler current = refreshed;
            EventHandler previous;
            do
            {
                previous = current;
                EventHandler remaining = (EventHandler)Delegate.Remove(previous, handler);
                current = Interlocked.CompareExchange(ref refreshed, remaining, previous);
            }
            while (current != previous);
        }

        private TradeMessageForm(SaxoBank.SaxoBank account)
        {
            gridContext = new BracketOrderPanel.GridContext();
            InitializeComponent();
            // The handle is forced into existence here so that InvokeRequired and Invoke give
            // correct results from other threads before the form is ever shown.
            CreateControl();
            if (!IsHandleCreated)
            {
                CreateHandle();
            }

            _ = Handle;
            string iconPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, AccountSelector.DecodeString(30, 24, 985544339, 2), AppHelpers.ResolveText(null, 595812562, 2, null));
            // The icon is optional. A missing file leaves the default icon.
            if (File.Exists(iconPath))
            {
                Icon = new Icon(iconPath);
            }

            gridContext.Account = account;
            gridContext.Column.EditorType = typeof(GridLabelXEditControl);
            gridContext.Grid.Font = Font;
            gridContext.Grid.PrimaryGrid.SelectionGranularity = SelectionGranularity.RowWithCellHighlight;
            gridContext.Grid.PrimaryGrid.GroupByRow.Visible = false;
            TradeRecord.ApplyGridOptions(gridContext.Grid.PrimaryGrid, true, 599, 579);
            gridContext.Grid.PrimaryGrid.MultiSelect = false;
            gridContext.Grid.PrimaryGrid.ShowRowDirtyMarker = false;
            gridContext.Grid.PrimaryGrid.ShowRowHeaders = false;
            gridContext.Grid.GetCellFormattedValue += new EventHandler<GridGetCellFormattedValueEventArgs>(OnGetCellFormattedValue);
            // Rows are sorted newest first, and KeepRowsSorted re-applies that order as each
            // message row is added.
            gridContext.Grid.PrimaryGrid.SetSort(columnDateTime, SortDirection.Descending);
            gridContext.Grid.PrimaryGrid.KeepRowsSorted = true;
            buttonAcknowledge.Click += new EventHandler(OnAcknowledgeClick);
            // The holder is cleared only if it still points at this form, so closing an old form
            // never drops a newer one.
            FormClosed += (s, e) =>
            {
                if (instance.Value == this)
                {
                    instance.Value = null;
                }
            };
        }

        public void ShowForm()
        {
            if (Disposing || IsDisposed)
            {
                return;
            }

            // Each of these UI methods re-invokes itself on the form's thread and then returns, so
            // the body below always runs on that thread.
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(ShowForm));
                return;
            }

            Show();
        }

        public void BringFormToFront()
        {
            if (Disposing || IsDisposed)
            {
                return;
            }

            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(BringFormToFront));
                return;
            }

            BringToFront();
        }

        public void CloseForm()
        {
            if (Disposing || IsDisposed)
            {
                return;
            }

            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(CloseForm));
                return;
            }

            // Closing from code takes the same acknowledge path as the button, so messages are
            // never discarded without being acknowledged.
            OnAcknowledgeClick(this, EventArgs.Empty);
        }

        public void AddMessageRow(TradeMessageResponse message)
        {
            if (message == null || Disposing || IsDisposed)
            {
                return;
            }

            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() => AddMessageRow(message)));
                return;
            }

            if (!message.DateTime.HasValue)
            {
                // A message without a timestamp is stamped with the current UTC time, which the
                // date formatter later converts to local time.
                message.DateTime = DateTime.UtcNow;
            }

            // BeginDataUpdate is paired with EndDataUpdate in finally, so a failure while building
            // a row still lets the grid resume updating.
            gridContext.Grid.PrimaryGrid.BeginDataUpdate();
            try
            {
                string text = message.ToString().Replace(Environment.NewLine, DocumentRecord.DecodeString(151593353, null, 6));
                // Value order matches the column order set in InitializeComponent: date, type,
                // header, then the message text.
                GridRow row = new GridRow(new object[] { message.DateTime, message.MessageType, message.MessageHeader, text });
                row.Tag = message;
                gridContext.Grid.PrimaryGrid.Rows.Add(row);
                string[] lines = text.Split(new string[] { DocumentRecord.DecodeString(151593351, null, 8) }, StringSplitOptions.None);
                if (lines.Length > 1)
                {
                    // Rows grow by 16 pixels per extra line. For example, three lines give 22 + 16
                    // × 2 = 54.
                    row.RowHeight = 22 + 16 * (lines.Length - 1);
                }
            }
            catch (Exception ex)
            {
                Logger.DFSaxo.Error(ex);
            }
            finally
            {
                gridContext.Grid.PrimaryGrid.EndDataUpdate();
            }
        }

        private void OnGetCellFormattedValue(object sender, GridGetCellFormattedValueEventArgs e)
        {
            if (e == null || e.GridCell == null || e.GridCell.GridColumn == null || e.GridCell.GridRow == null)
            {
                return;
            }

            TradeMessageResponse message = e.GridCell.GridRow.Tag as TradeMessageResponse;
            if (message == null)
            {
                return;
            }

            if (e.GridCell.GridColumn == columnDateTime)
            {
                // With no timestamp, the cell shows the current local time.
                DateTime time = DateTime.Now;
                if (message.DateTime.HasValue)
                {
                    // An unspecified Kind is treated as UTC and written back into the message, so
                    // ToLocalTime shifts it once and consistently.
                    if (message.DateTime.Value.Kind == DateTimeKind.Unspecified)
                    {
                        message.DateTime = DateTime.SpecifyKind(message.DateTime.Value, DateTimeKind.Utc);
                    }

                    time = message.DateTime.Value.ToLocalTime();
                }

                e.FormattedValue = time.ToString(NotBookedDetailPanel.DecodeString(null, 7, 17, 226539712));
            }
            else if (e.GridCell.GridColumn == columnType && message.MessageType.HasValue)
            {
                e.FormattedValue = message.DialogBoxTitle;
            }
        }

        private void OnAcknowledgeClick(object sender, EventArgs e)
        {
            // The holder is cleared first so that messages arriving during acknowledgement open a
            // fresh form instead of landing in this one.
            instance.Value = null;
            Hide();
            // DoEvents lets the hide repaint before the rows are collected.
            Application.DoEvents();
            // Without an account, nothing is sent and the form simply closes.
            if (gridContext.Account != null)
            {
                SaxoBank.SaxoBank account = gridContext.Account;
                List<TradeMessageResponse> messages = new List<TradeMessageResponse>();
                foreach (GridElement element in gridContext.Grid.PrimaryGrid.Rows)
                {
                    GridRow row = element as GridRow;
                    if (row == null)
                    {
                        continue;
                    }

                    TradeMessageResponse message = row.Tag as TradeMessageResponse;
                    if (message != null)
                    {
                        messages.Add(message);
                    }
                }

                gridContext.Grid.PrimaryGrid.Rows.Clear();
                // Requests go out on a separate below-normal-priority thread, so the UI thread
                // does not wait for the network calls.
                new Thread(() => AcknowledgeMessages(account, messages))
                {
                    Priority = ThreadPriority.BelowNormal,
                    Name = StreamingClient.DecodeString(null, typeof(Greeks), 377741767, 6)
                }.Start();
            }

            Close();
        }

        private void AcknowledgeMessages(SaxoBank.SaxoBank account, List<TradeMessageResponse> messages)
        {
            try
            {
                foreach (TradeMessageResponse message in messages)
                {
                    // One PUT per message ID with a 100 ms pause between them. An exception ends
                    // the loop, so later messages in the list are not sent, and the exception is
                    // logged.
                    account.SendPutRequest(message.MessageID);
                    Thread.Sleep(100);
                }
            }
            catch (Exception ex)
            {
                Logger.DFSaxo.Error(ex);
            }
            finally
            {
                // Handlers run on this worker thread with a null sender. They fire after success
                // or failure, so any UI work in them must marshal itself.
                refreshed?.Invoke(null, EventArgs.Empty);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// The grid spans three columns of the first row, with the button below it in column 1. The
        /// four columns are added in the order AddMessageRow fills them, and the last one belongs
        /// to gridContext. The whole grid is read-only.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(TradeMessageForm));
            panelMain = new PanelEx();
            tableLayout = new beeTableLayoutPanel();
            gridContext.Grid = new beeSuperGrid();
            columnDateTime = new GridColumn();
            columnType = new GridColumn();
            columnHeader = new GridColumn();
            gridContext.Column = new GridColumn();
            buttonAcknowledge = new ButtonX();
            panelMain.SuspendLayout();
            tableLayout.SuspendLayout();
            SuspendLayout();
            resources.ApplyResources(panelMain, DocumentRecord.DecodeString(151593403, null, 2));
            panelMain.CanvasColor = Color.Empty;
            panelMain.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            panelMain.Controls.Add(tableLayout);
            panelMain.DisabledBackColor = Color.Empty;
            panelMain.Name = DocumentRecord.DecodeString(151593404, null, 5);
            panelMain.Style.Alignment = StringAlignment.Center;
            panelMain.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            panelMain.Style.Border = eBorderType.SingleLine;
            panelMain.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            panelMain.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            panelMain.Style.GradientAngle = 90;
            resources.ApplyResources(tableLayout, ComboBoxHelper.DecodeString(null, 0, 1590166849));
            tableLayout.Controls.Add(gridContext.Grid, 0, 0);
            tableLayout.Controls.Add(buttonAcknowledge, 1, 1);
            tableLayout.Name = ComboBoxHelper.DecodeString(null, 3, 1590166850);
            resources.ApplyResources(gridContext.Grid, JsonRestSerializer.LookupCachedString(1039701984, null, 7));
            tableLayout.SetColumnSpan(gridContext.Grid, 3);
            AccountDetailsPanel.SetExpandButtonType(gridContext.Grid, ExpandButtonType.NotSet, 871, 834);
            gridContext.Grid.LicenseKey = AccountSelector.DecodeString(4, 18, 985543139, 4);
            gridContext.Grid.Name = JsonRestSerializer.LookupCachedString(1039701999, null, 8);
            GridPanelConfigurator.SetEditOptions(gridContext.Grid.PrimaryGrid, false, 208, 130);
            GridPanelConfigurator.SetEditOptions(gridContext.Grid.PrimaryGrid, true, 975, 924);
            FrmSymbolSelection.ConfigureRowSelection(gridContext.Grid.PrimaryGrid, true, 821, 781);
            gridContext.Grid.PrimaryGrid.Caption.Text = resources.GetString(JsonRestSerializer.LookupCachedName(1906111184, 0, null));
            gridContext.Grid.PrimaryGrid.ColumnAutoSizeMode = ColumnAutoSizeMode.Fill;
            gridContext.Grid.PrimaryGrid.ColumnHeader.RowHeight = 40;
            gridContext.Grid.PrimaryGrid.Columns.Add(columnDateTime);
            gridContext.Grid.PrimaryGrid.Columns.Add(columnType);
            gridContext.Grid.PrimaryGrid.Columns.Add(columnHeader);
            gridContext.Grid.PrimaryGrid.Columns.Add(gridContext.Column);
            gridContext.Grid.PrimaryGrid.ExpandButtonType = ExpandButtonType.Circle;
            gridContext.Grid.PrimaryGrid.FilterLevel = FilterLevel.None;
            gridContext.Grid.PrimaryGrid.Footer.AllowSelection = false;
            gridContext.Grid.PrimaryGrid.Footer.RowHeight = 40;
            gridContext.Grid.PrimaryGrid.Footer.Text = resources.GetString(AppHelpers.ResolveText(null, 595813651, 8, null));
            gridContext.Grid.PrimaryGrid.Footer.Visible = false;
            gridContext.Grid.PrimaryGrid.GroupByRow.Text = resources.GetString(JsonRestSerializer.LookupCachedName(1906111175, 7, null));
            gridContext.Grid.PrimaryGrid.GroupByRow.WatermarkText = JsonRestSerializer.LookupCachedName(1906111223, 0, null);
            gridContext.Grid.PrimaryGrid.Header.Text = resources.GetString(ComboBoxHelper.DecodeString(null, 2, 1590166642));
            FrmSymbolSelection.ConfigureGridPanel(gridContext.Grid.PrimaryGrid, false, 439, 'Ǎ');
            gridContext.Grid.PrimaryGrid.NoRowsText = resources.GetString(ComboBoxHelper.DecodeString(null, 6, 1590165612));
            gridContext.Grid.PrimaryGrid.NullString = resources.GetString(DocumentRecord.DecodeString(151593350, null, 1));
            gridContext.Grid.PrimaryGrid.ReadOnly = true;
            gridContext.Grid.PrimaryGrid.RowHeaderIndexOffset = 1;
            gridContext.Grid.PrimaryGrid.RowHeaderWidth = 40;
            gridContext.Grid.PrimaryGrid.ShowCheckBox = false;
            gridContext.Grid.PrimaryGrid.ShowDropShadow = false;
            gridContext.Grid.PrimaryGrid.ShowRowGridIndex = true;
            gridContext.Grid.PrimaryGrid.ShowTreeButton = false;
            gridContext.Grid.PrimaryGrid.Title.Text = resources.GetString(AppHelpers.ResolveText(null, 595813641, 5, null));
            columnDateTime.AllowEdit = false;
            columnDateTime.AutoSizeMode = ColumnAutoSizeMode.Fill;
            columnDateTime.EnableHeaderMarkup = true;
            resources.ApplyResources(columnDateTime, DocumentRecord.DecodeString(151594010, null, 7));
            columnDateTime.Name = AccountSelector.DecodeString(22, 7, 985544351, 6);
            columnDateTime.ReadOnly = true;
            columnType.AllowEdit = false;
            columnType.AutoSizeMode = ColumnAutoSizeMode.Fill;
            columnType.EnableHeaderMarkup = true;
            resources.ApplyResources(columnType, DocumentRecord.DecodeString(151594546, null, 5));
            columnType.Name = JsonRestSerializer.LookupCachedString(1039703820, null, 7);
            columnType.ReadOnly = true;
            columnHeader.AllowEdit = false;
            columnHeader.AutoSizeMode = ColumnAutoSizeMode.Fill;
            columnHeader.EnableHeaderMarkup = true;
            resources.ApplyResources(columnHeader, AppHelpers.ResolveLabel(199654684, null, 7));
            columnHeader.Name = AppHelpers.ResolveLabel(199655234, null, 2);
            columnHeader.ReadOnly = true;
            gridContext.Column.AllowEdit = false;
            gridContext.Column.AutoSizeMode = ColumnAutoSizeMode.Fill;
            gridContext.Column.EnableHeaderMarkup = true;
            resources.ApplyResources(gridContext.Column, DocumentRecord.DecodeString(151593398, null, 6));
            gridContext.Column.Name = JsonRestSerializer.LookupCachedName(1906111648, 6, null);
            gridContext.Column.ReadOnly = true;
            resources.ApplyResources(buttonAcknowledge, ComboBoxHelper.DecodeString(null, 6, 1590165626));
            buttonAcknowledge.AccessibleRole = AccessibleRole.PushButton;
            buttonAcknowledge.Name = ComboBoxHelper.DecodeString(null, 8, 1590165620);
            buttonAcknowledge.Style = eDotNetBarStyle.StyleManagerControlled;
            resources.ApplyResources(this, AppHelpers.ResolveLabel(199654773, null, 2));
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(panelMain);
            DoubleBuffered = true;
            Name = DocumentRecord.DecodeString(151593454, null, 6);
            StartPosition = FormStartPosition.CenterScreen;
            panelMain.ResumeLayout(false);
            tableLayout.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
