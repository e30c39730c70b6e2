/*
 * A window showing a progress bar inside a panel and a table layout. The constructor builds the
 * controls, sets the icon only when the file at the combined path exists, and resets the bar to
 * zero. UpdateProgress can be called from any thread: off the UI thread it sends a ProgressState
 * to the UI thread, which calls UpdateProgress again. On the UI thread it stores the value and
 * writes a rounded percentage as the bar's text. The static helpers below set a property or run a
 * command only when key XOR check equals a fixed number.
 */
#region Usings
using System;
using System.ComponentModel;
using System.Data.Common;
using System.Drawing;
using System.Security;
using System.Windows.Forms;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.SuperGrid;
using SymbolManager2.Resources.Forms;
#endregion

namespace App.Forms
{
    internal sealed class ProgressForm : MetroForm
    {
        [SecuritySafeCritical]
        static ProgressForm()
        {
            ControlStyler.Ⴄ();
        }

        public ProgressForm(int maximum = 100)
        {
            // InitializeComponent writes the layout panel and progress bar into componentHolder,
            // so the holder must exist before that call.
            this.componentHolder = new SymbolComboHelper.ComponentHolder();
            InitializeComponent();
            string iconPath = MainForm.CombineThreePaths<string, string, string>(OptionChainForm.Ⴜ<AppDomain>(GridComboEditor.GetCurrentAppDomain(712, 745), 'ʆ', 'ʙ'), OptionsPanel.LookupText(1L, 224314723, null, 7), DataFeedForm2.DecodeText(1, 1071696216, 5), 'ȹ', 'Ȋ') as string;
            if (SymbolComboHelper.FileExists<string>(iconPath, '͢', 893))
            {
                BrokersPanel.Ⴐ<Icon, OfficeForm>(this, new Icon(iconPath), 690, 705);
            }
            // Keeps the maximum at 1 or more, because UpdateProgress divides by the bar's maximum.
            if (maximum < 1)
            {
                maximum = 1;
            }
            DataGridForm.SetProgressMinimum<ProgressBarX>(this.componentHolder.progressBar, 0, 103, 43);
            GridComboEditor.SetProgressMaximum<ProgressBarX>(this.componentHolder.progressBar, maximum, 'ȯ', 564);
            this.componentHolder.progressBar.Value = 0;
            ((Control)this.componentHolder.progressBar).Text = OptionsPanel.LookupText(11L, 224317078, null, 6);
        }

        private SymbolComboHelper.ComponentHolder componentHolder;

        public void UpdateProgress(int value)
        {
            // The state is filled before the checks so the same object can carry the value across
            // threads.
            ProgressState state = new ProgressState();
            state.Owner = this;
            state.Value = value;
            // Returns without updating when either of these two checks on the form returns true.
            if (TextPropertyBinder.Ⴐ<Control>(this, 170, 'ì'))
            {
                return;
            }
            if (SymbolManager2.Properties.Resources.Ⴍ<Control>(this, 859, '͖'))
            {
                return;
            }
            if (InvokeRequired)
            {
                // Queues state.RunUpdate through the helper and returns; RunUpdate calls
                // UpdateProgress again with the same value.
                SymbolGridForm.InvokeDelegate<Delegate, Control>(this, new MethodInvoker(state.RunUpdate), '\u0080', 167);
                return;
            }
            if (state.Value < 0)
            {
                state.Value = 0;
            }
            state.Value = OrderEntryForm.SelectBounded(state.Value, SymbolMappingForm.GetMaximum<ProgressBarX>(this.componentHolder.progressBar, 960, 'ϼ'), 'Ǫ', 493);
            FuturesSymbolForm.SetProgressValue<ProgressBarX>(this.componentHolder.progressBar, state.Value, 130, 'ã');
            // For example, a value of 37 with a maximum of 200 gives 0.185, then 18.5, which
            // Math.Round turns into 18 (half to even).
            double fraction = (double)state.Value / (double)SymbolMappingForm.GetMaximum<ProgressBarX>(this.componentHolder.progressBar, 161, '\u009D');
            double scale = 100.0;
            int percent = (int)Math.Round(fraction * scale);
            ((Control)this.componentHolder.progressBar).Text = percent.ToString() + DataFeedForm2.DecodeText(15, 1071695272, 0);
            // Handles pending window messages so the new value and text can be drawn while the
            // caller keeps the UI thread busy.
            Application.DoEvents();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // components can be null, so it is disposed only when present, before the base
                // form is disposed.
                if (this.componentHolder.components != null)
                {
                    this.componentHolder.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ProgressForm));
            this.progressPanel = new PanelEx();
            this.componentHolder.layoutPanel = new beeTableLayoutPanel();
            this.componentHolder.progressBar = new ProgressBarX();
            FuturesSymbolForm.ApplyLayoutState<Control>(this.progressPanel, 69, 2);
            FuturesSymbolForm.ApplyLayoutState<Control>(this.componentHolder.layoutPanel, 241, 182);
            SymbolMappingForm.ShowControl<Control>(this, '\0', 103);
            SymbolOptionsForm.ApplyLocalizedResources<ComponentResourceManager, object, string>(resources, this.progressPanel, DataFeedForm.LookupText(5L, 8, 851694395), 'ʌ', '˙');
            SymbolGridForm.SetPanelCanvasColor<PanelEx>(this.progressPanel, Color.Empty, 701, 695);
            FormIBContractID.Ⴅ<PanelEx>(this.progressPanel, eDotNetBarStyle.StyleManagerControlled, 334, 295);
            SymbolManager2.Resources.Forms.Common.Ⴍ<Control>(this.progressPanel, 289, 'Į').Add(this.componentHolder.layoutPanel);
            LayoutBinder.Ⴗ<PanelEx>(this.progressPanel, Color.Empty, 'Ȉ', 'Ț');
            ControlHelper.SetControlName<string, Control>(this.progressPanel, DataFeedForm.LookupText(1L, 3, 851694384), 'ɗ', 594);
            FormCategories.Ⴗ<ItemStyle>(SymbolGridForm.GetPanelItemStyle<PanelEx>(this.progressPanel, 353, 'Ŕ'), StringAlignment.Center, 400, 424);
            FormMarkets.Ⴐ<ColorEx>(FormIBContractID.Ⴃ<ItemStyle>(SymbolGridForm.GetPanelItemStyle<PanelEx>(this.progressPanel, 769, '̴'), 324, 335), eColorSchemePart.PanelBackground, 978, 986);
            StringLookup.ႭႨ<ItemStyle>(SymbolGridForm.GetPanelItemStyle<PanelEx>(this.progressPanel, 806, '̓'), eBorderType.SingleLine, '\u008D', 153);
            FormMarkets.Ⴐ<ColorEx>(SymbolManager2.Editors.FormIBContractID.ႤႤ<ItemStyle>(SymbolGridForm.GetPanelItemStyle<PanelEx>(this.progressPanel, 57, '\u000C'), 229, 'Ã'), eColorSchemePart.PanelBorder, 80, 88);
            FormMarkets.Ⴐ<ColorEx>(FormIBContractID.Ⴃ<ItemStyle>(SymbolGridForm.GetPanelItemStyle<PanelEx>(this.progressPanel, 606, 'ɫ'), 913, 925), eColorSchemePart.PanelText, 581, 589);
            ControlStyler.ႣႼ<ItemStyle>(SymbolGridForm.GetPanelItemStyle<PanelEx>(this.progressPanel, 328, 'Ž'), 90, 'ϖ', 'δ');
            SymbolOptionsForm.ApplyLocalizedResources<ComponentResourceManager, object, string>(resources, this.componentHolder.layoutPanel, StringLookup.ႭႠ(961374076, null, 6, 9L), '\u0013', 'F');
            FuturesPanel.Ⴄ<TableLayoutControlCollection, Control>(DataGridForm.GetControls<TableLayoutPanel>(this.componentHolder.layoutPanel, 140, 'µ'), this.componentHolder.progressBar, 1, 1, 'Ǚ', 479);
            ControlHelper.SetControlName<string, Control>(this.componentHolder.layoutPanel, StringLookup.ႭႠ(961374072, null, 2, 14L), 'ʐ', 661);
            resources.ApplyResources(this.componentHolder.progressBar, DataFeedForm2.DecodeText(20, 1071697159, 6));
            this.componentHolder.progressBar.BackgroundStyle.CornerType = eCornerType.Square;
            ((Control)this.componentHolder.progressBar).Name = DataFeedForm2.DecodeText(25, 1071697155, 2);
            this.componentHolder.progressBar.Style = eDotNetBarStyle.StyleManagerControlled;
            this.componentHolder.progressBar.TextVisible = true;
            resources.ApplyResources(this, StringLookup.ႭႠ(961374069, null, 3, 6L));
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.progressPanel);
            this.DoubleBuffered = true;
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = StringDecoder.ႣႣ('c', 8, 1455501284, 4);
            ((Control)this.progressPanel).ResumeLayout(false);
            ((Control)this.componentHolder.layoutPanel).ResumeLayout(false);
            this.ResumeLayout(false);
        }

        [SecuritySafeCritical]
        internal static int ExecuteCommand<T0>(T0 command, int key, int check) where T0 : DbCommand
        {
            // Runs ExecuteNonQuery only when key XOR check equals 88 (for example key 80 and check
            // 8) and returns its count. Otherwise it returns key unchanged.
            if ((key ^ check) - 88 == 0)
            {
                return command.ExecuteNonQuery();
            }
            return key;
        }

        [SecuritySafeCritical]
        internal static void ConfigureGrid<T0>(T0 grid, bool value, int key, int check) where T0 : GridContainer
        {
            // 0 sets ReadOnly and 1 sets ShowTreeButton (key 117 with check 0 gives 0). Any other
            // result changes nothing.
            switch ((check ^ key) - 117)
            {
                case 0:
                    grid.ReadOnly = value;
                    break;
                case 1:
                    grid.ShowTreeButton = value;
                    break;
            }
        }

        [SecuritySafeCritical]
        internal static void SetDrawMode<T0>(T0 comboBox, DrawMode drawMode, short key, char check) where T0 : ComboBox
        {
            if ((key ^ check) - 9 == 0)
            {
                comboBox.DrawMode = drawMode;
            }
        }

        [SecuritySafeCritical]
        internal static void SetTextAlignment<T0>(T0 style, eStyleTextAlignment alignment, int key, int check) where T0 : ElementStyle
        {
            if ((check ^ key) - 120 == 0)
            {
                style.TextAlignment = alignment;
            }
        }

        [SecuritySafeCritical]
        internal static void SetLicenseKey<T0, T1>(T0 wizard, T1 licenseKey, short key, short check) where T0 : Wizard where T1 : class
        {
            // A licenseKey that is not a string is stored as null because of the "as" cast.
            if ((check ^ key) - 2 == 0)
            {
                wizard.LicenseKey = licenseKey as string;
            }
        }

        private PanelEx progressPanel;

        /// <summary>
        /// Carries the form and the value so the delegate run on the UI thread can send that value
        /// to UpdateProgress again.
        /// </summary>
        private sealed class ProgressState
        {
            [SecuritySafeCritical]
            static ProgressState()
            {
                ControlStyler.Ⴄ();
            }

            internal void RunUpdate()
            {
                ProgressForm owner = this.Owner;
                owner.UpdateProgress(this.Value);
            }

            public ProgressForm Owner;

            public int Value;
        }
    }
}
