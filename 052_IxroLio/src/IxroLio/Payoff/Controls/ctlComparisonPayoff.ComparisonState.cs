/*
 * Stores per-row comparison data and, in ComparisonEntry, turns a caption and two signed numbers
 * into a border color and a fill color. ComparisonState is a set of public fields with no
 * behavior; its numeric fields start as NaN and its background as Color.Empty until assigned.
 * ComparisonEntry does all its work in its constructor: it picks a neutral color from a Metro
 * color's luminance, then sets the border by the sign of the amount and the fill by the sign of
 * the magnitude.
 */
using IxroLio.Payoff.Forms;
using System;
using System.Drawing;

namespace IxroLio.Payoff.Controls
{
    public partial class ctlComparisonPayoff : IxroLio.UI.AbstractPartControl
    {
        #region Methods & Functions

        #region Public static methods

        #endregion

        #region Private methods

        #endregion

        #region Protected methods & functions

        #endregion
        #endregion
        private sealed class ComparisonState
        {
            public ComparisonEntry Style;
            public int Index;

            public Color Background = Color.Empty;
            /// <summary>
            /// Low, High, First and Last start as NaN, so any numeric comparison against them is
            /// false until real values are assigned.
            /// </summary>
            public double Low = double.NaN;
            public double Value;
            public int Count;
            public double High = double.NaN;

            public int Total;
            public double First = double.NaN;
            public double Last = double.NaN;
            public ComparisonEntry[] Styles;
        }
        private sealed class ComparisonEntry
        {
            #region Definitions

            public ComparisonEntry(double amount, double magnitude, string caption)
            {
                this.Labels = new IxroLio.Payoff.Forms.frmComparisonPayoffSettings.PayoffSummary();
                Magnitude = double.NaN;
                this.Labels.Amount = double.NaN;
                FillColor = ctlChartsCompound.GetLookupColor('ϟ', 'Α');
                this.BorderColor = ctlChartsCompound.GetLookupColor('Σ', 'ϭ');
                this.Labels.Caption = string.Empty;
                this.Labels.Caption = caption;
                this.Labels.Amount = amount;
                this.Magnitude = magnitude;
                DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters colorParameters = ctlChartsCompound.GetMetroColorParameters('˯', 661);
                // This luminance decides every color choice below: a value above 127 selects the
                // first option of each pair, such as Red over Coral or Green over PaleGreen.
                int luminance = IxroLio.Payoff.Resources.ctlSimplePayoff.GetColorLuminance(IxroLio.Payoff.Forms.ctlPayoffTemplateOpenInterest.ResolveMetroColor(ref colorParameters, 'ī', 327), 196, 150);
                this.BorderColor = (luminance > 127) ? Support.ColorSettingsControl.ResolveColor('Ŭ', 295) : ctlChartsCompound.GetLookupColor('õ', '»');
                // Fill starts equal to the neutral border color, so an entry whose magnitude is
                // within Double.Epsilon of zero keeps a neutral fill.
                FillColor = this.BorderColor;
                // The border changes only when the amount passes this GetAbsoluteValue check;
                // otherwise it keeps the neutral color.
                if (ctlXHistoryRiskReward.InfoBarData.GetAbsoluteValue(amount, 879, 813) > double.Epsilon)
                {
                    if (amount > 0)
                    {
                        this.BorderColor = (luminance > 127) ? ctlChartsCompound.GetLookupColor('ǝ', 'ƒ') : Support.ColorSettingsControl.ResolveColor('Ĵ', 370);
                    }
                    else
                    {
                        this.BorderColor = (luminance > 127) ? Color.Red : Color.Coral;
                    }
                }
                // Example: a magnitude of -0.4 gives a Red fill at luminance 200 and a Coral fill
                // at luminance 100, while a magnitude of exactly 0 leaves the fill unchanged.
                if (Math.Abs(magnitude) > Double.Epsilon)
                {
                    if (magnitude > 0)
                    {
                        FillColor = (luminance > 127) ? Color.Green : Color.PaleGreen;
                    }
                    else
                    {
                        FillColor = (luminance > 127) ? Color.Red : Color.Coral;
                    }
                }
            }
            #endregion
            private readonly double Magnitude;

            private readonly Color FillColor;
            private readonly Color BorderColor;
            private IxroLio.Payoff.Forms.frmComparisonPayoffSettings.PayoffSummary Labels;
        }
        #region Definitions

        #endregion
    }
}
