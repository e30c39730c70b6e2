using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using beeUI;

namespace App.SymbolSelection
{
    // The symbol lookup window's layout (its designer file is not in the source): written from the fields and
    // handlers the other pieces use. The search box is also the filter box, and one combo picks the search mode.
    internal sealed partial class SelectionWindowHelpers
    {
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            mainPanel = new PanelEx();
            comboBox = new ComboBoxEx();
            exchangeCombo = new ComboBoxEx();
            context.ModeCombo = new ComboBoxEx();
            context.SearchBox = new TextBoxX();
            infoLabel = new Label();
            symbolGrid = new beeSuperGrid();
            okButton = new ButtonX();
            button = new ButtonX();
            SuspendLayout();
            mainPanel.Dock = DockStyle.Top;
            mainPanel.Height = 30;
            foreach (ComboBoxEx combo in new[] { comboBox, exchangeCombo, context.ModeCombo })
            {
                combo.DropDownStyle = ComboBoxStyle.DropDownList;
                combo.Width = 120;
            }
            comboBox.Location = new Point(4, 4);
            exchangeCombo.Location = new Point(128, 4);
            context.ModeCombo.Location = new Point(252, 4);
            context.SearchBox.Location = new Point(376, 4);
            context.SearchBox.Width = 160;
            infoLabel.Location = new Point(540, 7);
            infoLabel.AutoSize = true;
            infoLabel.Visible = false;
            mainPanel.Controls.AddRange(new Control[] { comboBox, exchangeCombo, context.ModeCombo, context.SearchBox, infoLabel });
            symbolGrid.Dock = DockStyle.Fill;
            okButton.Text = "OK";
            okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            button.Text = "Cancel";
            button.DialogResult = DialogResult.Cancel;
            button.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            Panel buttonPanel = new Panel { Dock = DockStyle.Bottom, Height = 34 };
            okButton.Location = new Point(528, 5);
            button.Location = new Point(612, 5);
            buttonPanel.Controls.AddRange(new Control[] { okButton, button });
            context.FilterBox = context.SearchBox;
            context.SearchMode = context.ModeCombo;
            context.LoadingIndicator = infoLabel;
            context.BusyIndicator = infoLabel;
            ClientSize = new Size(700, 470);
            Controls.Add(symbolGrid);
            Controls.Add(buttonPanel);
            Controls.Add(mainPanel);
            AcceptButton = okButton;
            CancelButton = button;
            StartPosition = FormStartPosition.CenterParent;
            comboBox.SelectedIndexChanged += HandleSymbolTextChanged;
            exchangeCombo.SelectedIndexChanged += OnComboSelectionChanged;
            context.ModeCombo.SelectedIndexChanged += RefreshGridSafely;
            context.SearchBox.KeyDown += OnFilterKeyDown;
            okButton.Click += HandleOkClick;
            Shown += OnPostLoadingRequested;
            ResumeLayout(false);
        }
    }
}
