/*
 * Sets up the chart axes of the payoff analysis view. A static helper chooses a scale type and
 * title for an input-parameter axis, and an instance method retitles the primary Y axis for the
 * selected measure. Both pass the scale configurator they touch to ApplyScaleFontStyle.
 */
using System.Windows.Forms;
using Nevron.Chart;
using Nevron.Chart.WinForm;
using galdaLio.Analysis;
using IxroLio.Workflow.Core;
using IxroLio.Portfolio.Import;
using beeUI;
using IxroLio.Portfolio.Resources.Controls;
using IxroLio.Portfolio.Resources.Forms;

namespace PortfolioCharts
{
  internal sealed partial class PayoffAnalysisControl : UserControl
  {
    #region Chart methods
    /// <summary>
    /// Configures the axis of an input parameter
    /// </summary>
    private static void ConfigureAxis( NAxis axis, InputParameterType type, FontData fontData )
    {
      if ( null == axis )
        return;

      // A null fontData falls back to a default FontData, so styling still runs.
      if ( null == fontData )
        fontData = new FontData();

      // Only these four parameter types reconfigure the axis; any other type leaves its existing
      // scale untouched.
      switch ( type )
      {
        case InputParameterType.UnderlyingPrice:
          // Assigning a new configurator discards the old one's styling, so the font is applied
          // before the title is set.
          axis.ScaleConfigurator = new NLinearScaleConfigurator();
          ApplyScaleFontStyle( axis.ScaleConfigurator, fontData );
          axis.ScaleConfigurator.Title.Text = CtlStrings.UnderlyingShort;
          axis.ScaleConfigurator.Invert = false;
          break;
        case InputParameterType.Volatility:
          axis.ScaleConfigurator = new NLinearScaleConfigurator();
          ApplyScaleFontStyle( axis.ScaleConfigurator, fontData );
          axis.ScaleConfigurator.Title.Text = CtlStrings.PortfolioGreeksVolatilityPercentHeader;
          axis.ScaleConfigurator.Invert = false;
          break;
        case InputParameterType.Maturity:
          // Maturity uses a date-time scale rather than a linear one.
          axis.ScaleConfigurator = new NDateTimeScaleConfigurator();

          ApplyScaleFontStyle( axis.ScaleConfigurator, fontData );
          axis.ScaleConfigurator.Title.Text = CtlStrings.PortfolioMaturityAxis;
          axis.ScaleConfigurator.Invert = false;
          break;
        case InputParameterType.RiskFreeRate:
          axis.ScaleConfigurator = new NLinearScaleConfigurator();
          ApplyScaleFontStyle( axis.ScaleConfigurator, fontData );
          axis.ScaleConfigurator.Title.Text = PortfolioWorkspaceControl.LookupString( 2016743291, 5, null, 'Ø' );
          axis.ScaleConfigurator.Invert = false;
          break;
        default:
          break;
      }
    }

    /// <summary>
    /// Updates the title of the measure axis
    /// </summary>
    private void UpdateMeasureLabel( AnalysisMeasureType measureType )
    {
      object objData = HedgeHistoryPanel.DecodeString( null, 0, 1728778753, ']' );

      NChart chart = (NChart)chartHost.ChartControl.Charts[0];
      if ( null == chart )
        return;

      NAxis measureAxis = chart.Axis( StandardAxis.PrimaryY );
      if ( null == measureAxis )
        return;

      // The measure name fills the format's first placeholder and objData the second; if objData
      // is not a string, "as string" yields null, which string.Format renders as empty.
      measureAxis.ScaleConfigurator.Title.Text = string.Format( CtlStrings.GreeksGraphTextAxisRangePercentString, AnalysisPointData.GetAnalysisMeasureString( measureType ), ( objData as string ) );

      // Restyles the scale after the title text has been replaced.
      ApplyScaleFontStyle( measureAxis.ScaleConfigurator, axisFont );
    }
    #endregion
  }
}
