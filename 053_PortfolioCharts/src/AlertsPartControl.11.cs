/*
 * Exports the portfolio's strategies as semicolon-separated text to a file picked through a save
 * dialog. The handler builds one line per usable strategy, makes a default file name with a time
 * suffix, and writes the text only when a path comes back. Any exception is logged and not
 * rethrown.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

using beeUI;
using galdaLio;

using IxroLio.Portfolio.Resources.Controls;
using galdaLio.Strategies;
using static IxroLio.Portfolio.Import.GallalorImport;
#endregion
#nullable disable

namespace PortfolioCharts
{
    internal sealed partial class AlertsPartControl : IxroLio.UI.AbstractPartControl
    {
        ///<exception cref="System.Exception" />
        private void ExportStrategiesClick(object j, System.EventArgs m)
        {
            try
            {
                this.ClearState();
                // ClearState has already run, so an empty or null strategy set still clears state
                // but opens no dialog and writes no file.
                if (portfolio == null || portfolio.Strategies == null || portfolio.Strategies.Count < 1)
                {
                    return;
                }

                StringBuilder builder = new StringBuilder();
                foreach (KeyValuePair<string, StrategyContext> entry in portfolio.Strategies)
                {
                    // Null entries and strategies with no main underlying add no line to the
                    // output.
                    if (entry.Value == null)
                    {
                        continue;
                    }
                    if (HistogramSettingsControl.GetMainUnderlying<StrategyContext>(entry.Value, 'Ϟ', 'ϲ') == null)
                    {
                        continue;
                    }

                    // The name and the value each call GetMainUnderlying again instead of reusing
                    // the result checked above.
                    IComparable<string> name = JsonSerializerAdapter.GetSecurityName<Security>(HistogramSettingsControl.GetMainUnderlying<StrategyContext>(entry.Value, 'ͩ', 'ͅ'), 796, 778);
                    double value = Simulation.GetUnderlyingValue<Underlying>(HistogramSettingsControl.GetMainUnderlying<StrategyContext>(entry.Value, '\u0381', 'έ'), 790, 859);
                    // Each line reads name;value. If name is not a string, the cast gives null,
                    // Append adds nothing, and the line starts with the separator.
                    builder.Append(name as string)
                        .Append(';')
                        .Append(value.ToString(PortfolioView2.DecodeString(5, 12, 0, 499293519), (IFormatProvider)ctlStrategiesGrid.GetCulture(706, '˜')))
                        .AppendLine();
                }

                object fileName = BloombergImportApplier.ResolveName<PortfolioData>(portfolio, 'Ϸ', 995);
                // A blank resolved name falls back to a fixed default before the time suffix is
                // added.
                if (JsonSerializerAdapter.IsBlankOrShutdown<string>(fileName as string, 928, 'ΐ'))
                {
                    fileName = BloombergRateRow.DecodeString(typeof(GallalorImportMarker), 11, 4, 1164519027);
                }

                DateTime now = CharConverter.GetCurrentTime('̐', 864);
                fileName = string.Concat(fileName as string, string.Format(HistogramSettingsControl.DecryptString(2, 4, 388007577), now.ToString(BloombergRateRow.DecodeString(1526011341, null, 5, typeof(VarSettingsPanel)))));

                IComparable<string> path = beeUI.Globals.SaveDialog(ctlPortfolio.DecodeString(1494299678, null, '£', 5), Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory), fileName as string);
                // A null or empty path from the dialog skips the write.
                if (!string.IsNullOrEmpty(path as string))
                {
                    File.WriteAllText(path as string, builder.ToString());
                }
            }
            catch (System.Exception ex)
            {
                // Errors are logged here, so the caller never sees them.
                zalneBex.Logger.Iceberg.Error(ex);
            }
        }
    }

}
