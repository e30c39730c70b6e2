/*
 * Dialog for creating a new alert for a symbol, or editing an existing one, optionally tied to a
 * ValueItem. The type combo box picks an alert class, and ChangeAlert swaps in that class's own
 * editor control in the layout table. On OK, DoAccept takes that editor's result, copies the
 * speech, sound, notes, symbol and item from the form onto it, and subscribes it to the item's
 * value changes. Callers read Alert after the dialog closes; it is non-null even after Cancel, so
 * DialogResult decides whether to use it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar;
using beeUI;
using System.IO;
using veltaNix.Properties;
using System.Resources;
using calneVo;

namespace veltaNix
{
    public partial class FrmAlertEditor : MetroForm
    {

        /// <summary>
        /// Editor control supplied by the current alert type's GetEditor; null when no type is
        /// selected or the type has none, and then OK does nothing.
        /// </summary>
        private ctlEditAlertBase ctrlCancel;
        private string Symbol = string.Empty;

        public ValueItem Item;
        public Label lblNome;
        public AlertBase Alert => m_result;

        public FrmAlertEditor(string symbol, ValueItem item)
        {
            InitializeComponent();
            cmbType.Items.Clear();
            cmbType.Items.AddRange(new object[] {
            Resources.frmAlertEditor.SuperGridColumnHeaderItem2,
            Resources.frmAlertEditor.SuperGridColumnHeaderItem3});
            ctrlCancel = null;
            m_result = null;

            Symbol = symbol;
            Item = item;
            ckbSpeech.Checked = false;
            tbxSound.Text = AlertBase.DefaultSound;
            m_soundFolder = Path.Combine(UserFolders.Documents, Resources.frmAlertEditor.UserAlertFolder);
            txtNota.Text = string.Empty;
            // After the Items reset the index is -1, so this fires ChangeAlert and builds a blank
            // AlertOnValue with its editor.
            cmbType.SelectedIndex = 0;
            if (item != null)
                lblNome.Text = string.Format(Resources.frmAlertEditor.AlertUpload, item.Name, symbol);
            else
                lblNome.Text = string.Format(Resources.frmAlertEditor.AlertSymbol, symbol);
        }

        public FrmAlertEditor(AlertBase alert, ValueItem item)
        {
            InitializeComponent();
            cmbType.Items.Clear();
            cmbType.Items.AddRange(new object[] {
            Resources.frmAlertEditor.SuperGridColumnHeaderItem2,
            Resources.frmAlertEditor.SuperGridColumnHeaderItem3});
            ctrlCancel = null;
            m_result = null;

            if (alert != null)
                Symbol = alert.Symbol;
            else
                Symbol = string.Empty;

            Item = item;

            if (item != null) {
                // Detach the alert from the item while it is edited; DoAccept subscribes the
                // accepted result again.
                if (alert != null)
                    item.OnValueChanged -= alert.CheckConditions;

                lblNome.Text = string.Format(Resources.frmAlertEditor.AlertUpload, item.Name, Symbol);
            }
            else {
                lblNome.Text = string.Format(Resources.frmAlertEditor.AlertSymbol, Symbol);
            }

            if (alert != null)
            {
                ckbSpeech.Checked = alert.Speech;
                tbxSound.Text = alert.Sound;
                if (!string.IsNullOrEmpty(tbxSound.Text) && File.Exists(tbxSound.Text))
                    m_soundFolder = Path.GetDirectoryName(tbxSound.Text);
                else
                    m_soundFolder = Path.Combine(UserFolders.Documents, Resources.frmAlertEditor.UserSettingFolder);
                txtNota.Text = alert.Notes;
                // Setting the index also fires ChangeAlert; an alert of neither type leaves it at
                // -1, so no editor is built and OK cannot close the dialog.
                if (alert is AlertOnValue)
                    cmbType.SelectedIndex = 0;
                if (alert is AlertPercent)
                    cmbType.SelectedIndex = 1;
                // ChangeAlert sets m_result to a fresh instance, so the original alert is put back
                // next and loaded into the editor.
                ChangeAlert(this, EventArgs.Empty);
                m_result = alert;
                if (ctrlCancel != null)
                    ctrlCancel.Initialize(alert);

                // Locked because changing the type would discard the edited alert for a blank one.
                cmbType.Enabled = false;
            }
            else
            {
                ckbSpeech.Checked = false;
                tbxSound.Text = AlertBase.DefaultSound;
                m_soundFolder = Path.Combine(UserFolders.Documents, Resources.frmAlertEditor.UserAlertFolder);
                txtNota.Text = string.Empty;
                cmbType.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Maps index 0 to AlertOnValue and 1 to AlertPercent; any other index returns early and
        /// keeps the current editor and result. The old editor is removed from Table1 before the
        /// new one is placed at column 2, row 2, spanning 5 columns.
        /// </summary>
        private void ChangeAlert(object sender, EventArgs e)
        {
            AlertBase _new;

            if (cmbType.SelectedIndex == 0)
                _new = new AlertOnValue();
            else if (cmbType.SelectedIndex == 1)
                _new = new AlertPercent();
            else
                return;

            m_result = _new as AlertBase;

            if (ctrlCancel != null)
            {
                Table1.Controls.Remove(ctrlCancel);
                ctrlCancel = null;
            }

            ctrlCancel = _new.GetEditor();
            if (ctrlCancel != null)
            {
                Table1.Controls.Add(ctrlCancel, 2, 2);
                Table1.SetColumnSpan(ctrlCancel, 5);
            }
        }

        private void DoAccept(object sender, EventArgs e)
        {
            if (ctrlCancel == null)
                return;

            // A null or non-AlertBase result returns early and leaves the dialog open.
            m_result = ctrlCancel.GetResult() as AlertBase;

            if (m_result == null)
                return;

            m_result.Speech = ckbSpeech.Checked;
            m_result.Sound = tbxSound.Text;
            m_result.Notes = txtNota.Text;
            m_result.Symbol = Symbol;
            m_result.Item = Item;
            // Re-attach so the accepted alert is evaluated on each value change of the item.
            if (Item != null)
                Item.OnValueChanged += m_result.CheckConditions;

            // Setting DialogResult closes the modal dialog with OK.
            DialogResult = DialogResult.OK;
        }

        private void PlaySound(object sender, EventArgs e)
        {
            // Plays only when the path names an existing file; otherwise the click does nothing.
            if (File.Exists(tbxSound.Text))
            {
                using (var player = new System.Media.SoundPlayer(tbxSound.Text))
                    player.Play();
            }
        }

        private void FrmAlertEditor_Shown(object sender, EventArgs e)
        {
            // Enforces a minimum size: a 400×300 form becomes 473×300.
            this.Size = new Size(Math.Max(473, Width), Math.Max(246, Height));
        }

        private void btSound_Reset_Click(object sender, EventArgs e)
        {
            // An empty path is stored as the alert's Sound on OK.
            tbxSound.Text = string.Empty;
        }

        private void btFolderAlert_Click(object sender, EventArgs e)
        {
            string _nome;
            // Browsing starts in the current sound's folder when that file exists, else in a fixed
            // subfolder of Documents.
            if (!string.IsNullOrEmpty(tbxSound.Text) && File.Exists(tbxSound.Text))
                m_soundFolder = Path.GetDirectoryName(tbxSound.Text);
            else
                m_soundFolder = Path.Combine(UserFolders.Documents, "Alarmes de Voz");

            _nome = Globals.OpenDialog(Resources.frmAlertEditor.UserAlertFolder, m_soundFolder, "Alarmes de Voz");

            // An empty name leaves the current path unchanged.
            if (string.IsNullOrEmpty(_nome))
                return;
            tbxSound.Text = _nome;
        }
    }
}
