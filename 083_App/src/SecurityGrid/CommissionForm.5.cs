/*
 * Builds the commission dialog's control tree in code and wires its two click handlers to methods
 * defined elsewhere in the partial class. Controls are created first, then layout is suspended
 * while each one is configured from the form's localized resources and placed in a table grid.
 * That grid sits inside a styled panel, which is finally added to the form. Five of the controls
 * are stored on the shared `model` object and the rest on form fields, so other parts of the class
 * reach the same controls through either route.
 */
using DevComponents.DotNetBar;
using System;
using System.Windows.Forms;
using System.ComponentModel;
using beeUI;
using System.Drawing;

namespace SecurityGrid
{

    internal sealed partial class CommissionForm : DevComponents.DotNetBar.Metro.MetroForm
    {
        /// <summary>
        /// Requires `model` to be non-null before it runs, because the first assignments write into
        /// `this.model.ContentPanel` and would throw a NullReferenceException otherwise; the
        /// controls are only configured here, and no combo box items or text values are filled in.
        /// </summary>
        private void BuildLayout()
        {
            // Reads resources stored for the `CommissionForm` type; each later
            // `ApplyResources(control, key)` sets that control's properties from entries named
            // "key.Property" for the current UI culture.
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CommissionForm));
            this.model.ContentPanel = new DevComponents.DotNetBar.PanelEx();
            this.layoutPanel = new beeUI.beeTableLayoutPanel();
            this.model.ValueLabel = new System.Windows.Forms.Label();
            this.titleLabel = new System.Windows.Forms.Label();
            this.descriptionLabel = new System.Windows.Forms.Label();
            this.model.ActionButton = new DevComponents.DotNetBar.ButtonX();
            this.actionButton = new DevComponents.DotNetBar.ButtonX();
            this.brokerComboBox = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.brokerLabel = new System.Windows.Forms.Label();
            this.model.TitleLabel = new System.Windows.Forms.Label();
            this.accountComboBox = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.nameTextBox = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.model.InputBox = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.closeButton = new DevComponents.DotNetBar.ButtonX();

            // Suspending layout on the panel, the grid and the form stops each property change
            // below from triggering its own relayout pass; the matching resumes at the end must
            // run in the same nesting order.
            this.model.ContentPanel.SuspendLayout();
            this.layoutPanel.SuspendLayout();
            this.SuspendLayout();

            // The panel takes its background, border and text colours from the active colour
            // scheme parts rather than fixed colours, so they change with the application style.
            this.model.ContentPanel.CanvasColor = System.Drawing.Color.Empty;
            this.model.ContentPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.model.ContentPanel.Controls.Add(this.layoutPanel);
            this.model.ContentPanel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.model.ContentPanel, "panelEx1");
            this.model.ContentPanel.Name = "panelEx1";
            this.model.ContentPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.model.ContentPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.model.ContentPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.model.ContentPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.model.ContentPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.model.ContentPanel.Style.GradientAngle = 90;

            // `Controls.Add(control, column, row)` fixes each child's cell; labels sit in column
            // 1, inputs in column 3, and row 7 holds the three buttons.
            resources.ApplyResources(this.layoutPanel, "content");
            this.layoutPanel.Controls.Add(this.model.ValueLabel, 1, 1);
            this.layoutPanel.Controls.Add(this.titleLabel, 1, 2);
            this.layoutPanel.Controls.Add(this.descriptionLabel, 1, 3);
            this.layoutPanel.Controls.Add(this.model.ActionButton, 3, 7);
            this.layoutPanel.Controls.Add(this.actionButton, 4, 7);
            this.layoutPanel.Controls.Add(this.brokerComboBox, 3, 2);
            this.layoutPanel.Controls.Add(this.brokerLabel, 1, 4);
            this.layoutPanel.Controls.Add(this.model.TitleLabel, 1, 5);
            this.layoutPanel.Controls.Add(this.accountComboBox, 3, 5);
            this.layoutPanel.Controls.Add(this.nameTextBox, 3, 3);
            this.layoutPanel.Controls.Add(this.model.InputBox, 3, 4);
            this.layoutPanel.Controls.Add(this.closeButton, 1, 7);
            this.layoutPanel.Name = "content";

            resources.ApplyResources(this.model.ValueLabel, "idbrokerlabel");
            // Spanning 4 columns makes this label cover columns 1 to 4 of row 1, the full width of
            // the other rows; the other labels span 2 columns (1 and 2) and the inputs 2 columns
            // (3 and 4).
            this.layoutPanel.SetColumnSpan(this.model.ValueLabel, 4);
            this.model.ValueLabel.Name = "idbrokerlabel";

            resources.ApplyResources(this.titleLabel, "secTypelabel");
            this.layoutPanel.SetColumnSpan(this.titleLabel, 2);
            this.titleLabel.Name = "secTypelabel";

            resources.ApplyResources(this.descriptionLabel, "currencyLabel");
            this.layoutPanel.SetColumnSpan(this.descriptionLabel, 2);
            this.descriptionLabel.Name = "currencyLabel";

            this.model.ActionButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.model.ActionButton, "btnOk");
            this.model.ActionButton.Name = "btnOk";
            this.model.ActionButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // Clicking this button runs `SaveOrder`, whose code lives elsewhere in the class.
            this.model.ActionButton.Click += new System.EventHandler(this.SaveOrder);

            this.actionButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            // With `DialogResult` set to Cancel, a click sets the form's result to Cancel, which
            // closes it when it was opened with `ShowDialog`, without needing a click handler.
            this.actionButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.actionButton, "btnAnnulla");
            this.actionButton.Name = "btnAnnulla";
            this.actionButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;

            // DropDownList lets the user pick only from the item list and type no free text; an
            // empty `DisplayMember` shows each item through its `ToString` value.
            this.layoutPanel.SetColumnSpan(this.brokerComboBox, 2);
            this.brokerComboBox.DisplayMember = "";
            resources.ApplyResources(this.brokerComboBox, "cmbIdBroker");
            this.brokerComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.brokerComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.brokerComboBox.FormattingEnabled = true;
            this.brokerComboBox.Name = "cmbIdBroker";
            this.brokerComboBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;

            resources.ApplyResources(this.brokerLabel, "labelX4");
            this.layoutPanel.SetColumnSpan(this.brokerLabel, 2);
            this.brokerLabel.Name = "labelX4";

            resources.ApplyResources(this.model.TitleLabel, "labelX3");
            this.layoutPanel.SetColumnSpan(this.model.TitleLabel, 2);
            this.model.TitleLabel.Name = "labelX3";

            this.layoutPanel.SetColumnSpan(this.accountComboBox, 2);
            this.accountComboBox.DisplayMember = "";
            resources.ApplyResources(this.accountComboBox, "cmbGetBroker");
            this.accountComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.accountComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.accountComboBox.FormattingEnabled = true;
            this.accountComboBox.Name = "cmbGetBroker";
            this.accountComboBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;

            // Square corners and the named border class give both text boxes the same frame;
            // `PreventEnterBeep` suppresses the beep when Enter is pressed in the box.
            this.nameTextBox.Border.Class = "TextBoxBorder";
            this.nameTextBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.layoutPanel.SetColumnSpan(this.nameTextBox, 2);
            resources.ApplyResources(this.nameTextBox, "cmbCurrency");
            this.nameTextBox.Name = "cmbCurrency";
            this.nameTextBox.PreventEnterBeep = true;

            this.model.InputBox.Border.Class = "TextBoxBorder";
            this.model.InputBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.layoutPanel.SetColumnSpan(this.model.InputBox, 2);
            resources.ApplyResources(this.model.InputBox, "cmbExchange");
            this.model.InputBox.Name = "cmbExchange";
            this.model.InputBox.PreventEnterBeep = true;

            this.closeButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.closeButton, "closeButton");
            this.closeButton.Name = "closeButton";
            this.closeButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // This button's click runs `OnSaveClick`, a different handler from the one on
            // `model.ActionButton`.
            this.closeButton.Click += new System.EventHandler(this.OnSaveClick);

            // Font-based auto-scaling resizes the form and its children in proportion to the
            // system font, relative to the size stored in resources.
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;

            // The panel is added to the form only after all of its children are configured, so the
            // form gains the complete tree in one step.
            this.Controls.Add(this.model.ContentPanel);
            this.DoubleBuffered = true;
            // A fixed single border with no maximize or minimize box keeps the dialog at the size
            // set from resources.
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormIBContractIDTable";
            // `ResumeLayout(false)` re-enables layout without running it; `PerformLayout` on the
            // grid then arranges its cells once, and the form's own resume comes last, matching
            // the suspend order.
            this.model.ContentPanel.ResumeLayout(false);
            this.layoutPanel.ResumeLayout(false);
            this.layoutPanel.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
