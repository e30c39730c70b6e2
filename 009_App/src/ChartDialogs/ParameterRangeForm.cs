/*
 * Lets the user edit a parameter's start, end and step values in a modal dialog.
 * TryReadParameterRange fills the three text boxes from the Param using invariant culture, shows
 * the dialog and, on OK, parses the text back into the Param. btnOk_Click validates the input
 * first: the start must be below the end and the step above zero, otherwise an error is shown and
 * the dialog stays open. The end value lives in mainPanel.textBox rather than in a field of this
 * form.
 */
using beeScripts;
using System;
using System.Windows.Forms;

namespace ChartDialogs
{
    sealed partial class ParameterRangeForm : DevComponents.DotNetBar.RibbonForm
    {
        /// <summary>
        /// Returns false for a null param or a cancelled dialog, and true after OK, with param
        /// changed in place.
        /// </summary>
        public static bool TryReadParameterRange(beeScripts.Param param)
        {
            if (param == null)
                return false;

            using (ParameterRangeForm dlg = new ParameterRangeForm())
            {
                dlg.label1.Text = string.Format(miraFen.Resources.frmOptimizeParameter.ParameterCaption, param.Name);
                dlg.txtStartValue.Text = param.StartValue.ToString(System.Globalization.CultureInfo.InvariantCulture);
                dlg.mainPanel.textBox.Text = param.EndValue.ToString(System.Globalization.CultureInfo.InvariantCulture);
                dlg.txtStepValue.Text = param.ParamStep.ToString(System.Globalization.CultureInfo.InvariantCulture);

                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    double startvalue = 0;
                    // Text that fails to parse leaves that property unchanged; the one variable is
                    // reused for all three reads.
                    if (double.TryParse(dlg.txtStartValue.Text, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out startvalue))
                    {
                        param.StartValue = startvalue;
                    }

                    if (double.TryParse(dlg.mainPanel.textBox.Text, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out startvalue))
                    {
                        param.EndValue = startvalue;
                    }

                    if (double.TryParse(dlg.txtStepValue.Text, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out startvalue))
                    {
                        param.ParamStep = startvalue;
                    }

                    return true;
                }
            }

            return false;
        }

        
        #region Dialog events
        private void btnOk_Click(object sender, EventArgs e)
        {
            double startvalue = 0;
            double endvalue = 0;
            double step = 0;
           
            // Text that fails to parse counts as zero for validation, so an empty start with end
            // "10" and step "1" still passes.
            if (!double.TryParse(txtStartValue.Text, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out startvalue))
            {
                startvalue = 0;
            }

            if (!double.TryParse(mainPanel.textBox.Text, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out endvalue))
            {
                endvalue = 0;
            }

            if (!double.TryParse(txtStepValue.Text, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out step))
            {
                step = 0;
            }
               
            // Example: start 5 with end 5 is rejected, while start 0, end 10, step 0.5 passes both
            // checks.
            if (startvalue >= endvalue)
            {
                beeUI.beeDialogs.ShowTaskError(miraFen.Resources.frmOptimizeParameter.ErrorInvalidParameterSetupTitle, miraFen.Resources.frmOptimizeParameter.ErrorInvalidParameterSetup, true);
                return;
            }

            if ( step <= 0)
            {
                beeUI.beeDialogs.ShowTaskError(miraFen.Resources.frmOptimizeParameter.ErrorInvalidParameterSetupTitle, miraFen.Resources.frmOptimizeParameter.ErrorInvalidParameterSetup, true);
                return;
            }
          
            // Setting DialogResult closes the modal dialog; the early returns above leave it open
            // so the input can be corrected.
            this.DialogResult = DialogResult.OK;
        }

        private void ParameterRangeForm_Shown(object sender, EventArgs e)
        {
            // Sets the size to 400x230 once the form is shown, replacing whatever size the
            // resources applied.
            this.ClientSize = new System.Drawing.Size(400, 230);
        }
        #endregion

        

        #region Dispose
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Only mainPanel's component container is disposed here; base.Dispose handles the
                // form and its child controls.
                if (mainPanel.components != null)
                {
                    mainPanel.components.Dispose();
                }
            }

            base.Dispose(disposing);
        }
        #endregion
    }
}
