/*
 * Shows a tabbed dialog for editing an underlying together with its strategy context. The
 * constructor builds four editor controls, passes each the same underlying and strategy by
 * reference, and docks them into the tab panels laid out in the designer part. The dividends tab
 * appears only for forward underlyings. OK hides the form, has each editor write its values back,
 * raises OnSubmit and closes, while Cancel only closes.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.Metro.ColorTables;

using calneVo;

using galdaLio;
using galdaLio.Strategies;
using galdaLio.Underlyings;

using App.OptionStrategyEditors;

namespace IxroLio.UI.Forms.Security_Editors
{
    public partial class frmEditUnderlying : MetroForm
	{
        public frmEditUnderlying(ref Underlying underlying, ref StrategyContext strategy)
        {
            this.InitializeComponent();

            {
                // The icon is loaded only when the file exists under the application folder;
                // otherwise the form keeps its default icon.
                string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Icons", "ixrolio.ico");
                if (File.Exists(path))
                {
                    this.Icon = new Icon(path);
                }
            }

            {
                // superTabControlPanel5 is the panel attached to tabGeneral.
                UnderlyingEditorControl control = new UnderlyingEditorControl(ref underlying, ref strategy);
                control.Dock = DockStyle.Fill;
                this.ucpGeneral = control;

                this.superTabControlPanel5.Controls.Add(this.ucpGeneral);
            }

            {
                // superTabControlPanel4 is the panel attached to tabOtherUnderlyings.
                UnderlyingEditor control = new UnderlyingEditor(ref underlying, ref strategy);
                control.Dock = DockStyle.Fill;
                this.ucpOtherSettings = control;

                this.superTabControlPanel4.Controls.Add(this.ucpOtherSettings);
            }

            {
                UnderlyingSettingsPanel control = new UnderlyingSettingsPanel(ref underlying, ref strategy);
                control.Dock = DockStyle.Fill;
                this.ImpliedVolatility = control;

                this.superTabControlPanel2.Controls.Add(this.ImpliedVolatility);
            }

            {
                DividendsEditor control = new DividendsEditor(ref underlying, ref strategy);
                control.Dock = DockStyle.Fill;
                this.ucpDividends = control;

                this.superTabControlPanel3.Controls.Add(this.ucpDividends);
            }


            // The tab strip takes the Metro canvas color, and the control-box glyph is black on a
            // canvas whose luminance is above 127 and white otherwise.
            this.superTabControl1.TabStripColor.Background.Colors = new Color[] { StyleManager.MetroColorGeneratorParameters.CanvasColor };
            this.superTabControl1.TabStripColor.ControlBoxDefault.Image =
                StyleManager.MetroColorGeneratorParameters.CanvasColor.Luminance() > 127 ? Color.Black : Color.White;

            this.superTabControl1.SelectedTabIndex = 0;

            // okBtn_Click reads this visibility to decide whether to save dividends, so this test
            // also controls whether dividends are written back.
            this.tabDividends.Visible = underlying is UnderlyingForward;

            this.Underlying = underlying;
            this.Strategy = strategy;
        }

        #region Controls

        private UnderlyingEditorControl ucpGeneral;
        private UnderlyingEditor ucpOtherSettings;
        private UnderlyingSettingsPanel ImpliedVolatility;
        private DividendsEditor ucpDividends;

        #endregion
        
        #region Properties

        public Underlying Underlying { get; private set; }

        private StrategyContext Strategy { get; set; }

        #endregion

        #region Events

        private void frmForwardEditor_Shown(object sender, EventArgs e)
        {
            // Sets a minimum size of 400 by 300 and keeps any larger dimension, so a 350 by 500
            // form becomes 400 by 500.
            int w = Math.Max(400, this.Width);
            int h = Math.Max(300, this.Height);
            this.Size = new Size(w, h);
        }

        private void cancelBtn_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        
        private void okBtn_Click(object sender, EventArgs e)
        {
            if (this.Underlying == null)
            {
                return;
            }

            // The form is hidden before the editors save.
            this.Hide();

            // save:
            {
                // All four editors share the same underlying, so each writes its own values into
                // it in turn.
                this.ucpGeneral.ApplySettings();
                this.ucpOtherSettings.SaveToUnderlying();
                this.ImpliedVolatility.SaveUnderlyingValues();
                if (this.tabDividends.Visible)
                {
                    this.ucpDividends.SaveDividends();
                }
            }

            // close:
            {
                // Raised only after every save has run, so handlers see the updated underlying;
                // with no subscribers this step does nothing.
                this.OnSubmit?.Invoke(this, EventArgs.Empty);
                this.Close();
            }
        }
        public event EventHandler<EventArgs> OnSubmit;

        #endregion
    }
}
