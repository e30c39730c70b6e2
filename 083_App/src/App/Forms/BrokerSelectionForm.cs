/*
 * A dialog that collects a name and, when asked to, lets the user tick brokers, copying each tick
 * into a flag on Selection when the user confirms. The constructor builds the controls, loads an
 * icon if its file exists, and adds five pre-checked items, each tagged with a BrokersColumns
 * value. When the list is hidden, the constructor collapses its row. Enter in the name box moves
 * focus to the list or confirms, Enter in the list confirms, and Escape in either cancels.
 * BtnOkClick sets DialogResult.OK only after validation, so callers should read Caption and
 * Selection only after an OK result.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace App.Forms
{
  /// <summary>Name input with optional broker selection</summary>
  internal sealed partial class BrokerSelectionForm : DevComponents.DotNetBar.Metro.MetroForm {
    /// <summary>Selected brokers</summary>
    public ControlHelper Selection;
    /// <summary>Broker list is shown</summary>
    private bool _showBrokers;

    /// <summary>Entered name</summary>
    public string Caption {
      // Reads the text box directly, so the value always matches its current content.
      get { return tbName.Text; }
    }

    /// <summary>Name input with optional broker selection, CTOR</summary>
    /// <param name="showBrokers">Show the broker list</param>
    public BrokerSelectionForm(bool showBrokers) {
      _showBrokers = true;
      // Selection is created before any item is read, so it exists even when the list is hidden
      // and BtnOkClick never writes its flags.
      Selection = new ControlHelper();
      InitializeComponent();
      string iconPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, SymbolManager2.Resources.Forms.OptionsPanel.LookupText(3L, 224314722, null, 6), DataFeedForm2.DecodeText(24, 1071696220, 1));
      // If the icon file is missing, the form keeps its default icon.
      if (File.Exists(iconPath)) {
        Icon = new Icon(iconPath);
      }
      tbName.Text = string.Empty;
      tbName.KeyUp += new KeyEventHandler(TbNameKeyUp);
      _showBrokers = showBrokers;

      lvBrokers.Items.Clear();
      // Each item starts checked and carries its enum value in Tag. BtnOkClick maps on the tag,
      // not on the displayed text.
      lvBrokers.Items.Add(new ListViewItem(DataFeedForm.LookupText(0L, 4, 851695715)) { Checked = true, Tag = BrokerGridPanel.BrokersColumns.BARCHART });
      lvBrokers.Items.Add(new ListViewItem(SymbolManager2.Resources.Forms.OptionsPanel.LookupText(1L, 224317144, null, 0)) { Checked = true, Tag = BrokerGridPanel.BrokersColumns.IwBroker });
      lvBrokers.Items.Add(new ListViewItem(DataFeedForm.LookupText(6L, 3, 851695769)) { Checked = true, Tag = BrokerGridPanel.BrokersColumns.IbBroker });
      lvBrokers.Items.Add(new ListViewItem(SymbolManager2.Resources.Forms.OptionsPanel.LookupText(3L, 224317089, null, 2)) { Checked = true, Tag = BrokerGridPanel.BrokersColumns.ZENVIREL });
      lvBrokers.Items.Add(new ListViewItem(DataFeedForm.LookupText(13L, 1, 851695749)) { Checked = true, Tag = BrokerGridPanel.BrokersColumns.T3Broker });
      lvBrokers.KeyUp += new KeyEventHandler(LvBrokersKeyUp);

      if (!_showBrokers) {
        lBrokers.Visible = false;
        lvBrokers.Visible = false;
        // Setting row 2 to zero height removes the hidden list's space. Height 120 then shrinks
        // the window to the name row and the buttons.
        tlpMain.RowStyles[2].Height = 0f;
        Height = 120;
      }
    }

    /// <summary>Key released in the name box</summary>
    /// <param name="sender">None</param>
    /// <param name="e">Event arguments</param>
    private void TbNameKeyUp(object sender, KeyEventArgs e) {
      if (e.KeyCode == Keys.Enter) {
        // Without the list, Enter confirms directly and goes through the same validation as the OK
        // button.
        if (_showBrokers) lvBrokers.Focus(); else BtnOkClick(this, EventArgs.Empty);
      }
      if (e.KeyCode == Keys.Escape) {
        // Setting DialogResult before Close lets a ShowDialog caller see Cancel.
        DialogResult = DialogResult.Cancel;
        Close();
      }
    }

    /// <summary>Key released in the broker list</summary>
    /// <param name="sender">None</param>
    /// <param name="e">Event arguments</param>
    private void LvBrokersKeyUp(object sender, KeyEventArgs e) {
      if (e.KeyCode == Keys.Enter) {
        BtnOkClick(this, EventArgs.Empty);
      }
      if (e.KeyCode == Keys.Escape) {
        DialogResult = DialogResult.Cancel;
        Close();
      }
    }

    /// <summary>Clicking on OK button or pressing Enter key</summary>
    /// <param name="sender">None</param>
    /// <param name="e">Event arguments</param>
    private void BtnOkClick(object sender, EventArgs e) {
      // An empty name keeps the dialog open and moves focus back to the box without setting any
      // result.
      if (string.IsNullOrEmpty(tbName.Text)) {
        tbName.Focus();
        return;
      }
      if (_showBrokers) {
        bool anyChecked = false;
        foreach (ListViewItem item in lvBrokers.Items) {
          // Items without a tag are skipped and do not count as checked.
          if (item.Tag == null) continue;
          anyChecked |= item.Checked;
          // Each tag sets one Selection flag to the item's checked state, so unchecked items write
          // false. For example, if only the BARCHART item is checked, ShowBorder becomes true and
          // the other four flags become false.
          switch ((BrokerGridPanel.BrokersColumns)item.Tag) {
            case BrokerGridPanel.BrokersColumns.BARCHART:
              Selection.ShowBorder = item.Checked;
              break;
            case BrokerGridPanel.BrokersColumns.IbBroker:
              Selection.UseAnimation = item.Checked;
              break;
            case BrokerGridPanel.BrokersColumns.IwBroker:
              Selection.AllowResize = item.Checked;
              break;
            case BrokerGridPanel.BrokersColumns.ZENVIREL:
              Selection.ShowHints = item.Checked;
              break;
            case BrokerGridPanel.BrokersColumns.T3Broker:
              Selection.EnableHover = item.Checked;
              break;
          }
        }
        // If every item is unchecked, the dialog stays open with focus on the list, and the flags
        // already written keep their values.
        if (!anyChecked) {
          lvBrokers.Focus();
          return;
        }
      }
      DialogResult = DialogResult.OK;
      Close();
    }

    /// <summary>Holder for form controls</summary>
    internal sealed class ControlBag {
      /// <summary>
      /// The empty constructor assigns nothing, so each field starts at its default (0, false or
      /// null) until the creator fills it.
      /// </summary>
      internal int Index;
      internal bool IsEnabled;
      internal System.ComponentModel.IContainer Components;
      internal beeUI.beeTableLayoutPanel TablePanel;
      internal Label TitleLabel;
      internal Label InfoLabel;
      internal DevComponents.DotNetBar.Controls.ComboBoxEx FirstCombo;
      internal DevComponents.DotNetBar.ButtonX ApplyButton;
      internal DevComponents.DotNetBar.Controls.ComboBoxEx SecondCombo;
      internal DevComponents.DotNetBar.ButtonX CloseButton;

      internal ControlBag() { }
    }
  }
}
