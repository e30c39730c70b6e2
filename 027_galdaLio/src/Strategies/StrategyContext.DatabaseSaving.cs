/*
 * Writes this strategy context's settings to a SQLite database through a single method. It first
 * runs one standalone statement on the connection, then removes every match of a regular
 * expression from Name, and finally runs a second statement bound to seven typed parameters: state
 * id, analysis date, cleaned name, notes, comparison flag, highlight colour and profit/loss price.
 * Any exception is logged and turned into a false return, so a true result means both statements
 * ran without throwing.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.Text.RegularExpressions;
using galdaLio.Options.FX;
using galdaLio.Portfolio;
using galdaLio.Underlyings;
using Loader;

namespace galdaLio.Strategies
{
    public partial class StrategyContext : IDisposable
    {
        /// <summary>
        /// Returns true only when both commands ran; a null connection or any thrown exception
        /// gives false, and nothing is rethrown.
        /// </summary>
        private bool SaveToDatabase(SQLiteConnection connection)
        {
            try
            {
                if (connection == null)
                {
                    return false;
                }

                // This statement runs before the save command on the same connection, so the save
                // depends on whatever it prepares.
                using (SQLiteCommand prepareCommand = new SQLiteCommand(FXOptionDoubleTouchWindow.ResolveString(5, 15, 827620432), connection))
                {
                    prepareCommand.ExecuteNonQuery();
                }

                // Every match of the pattern is replaced with nothing, so the stored name may be
                // shorter than Name or even empty.
                string cleanName = new Regex(FXOptionPutWindowBarrierUpIn.LookupString(2, 9, 1070612387)).Replace(Name, string.Empty);

                using (SQLiteCommand saveCommand = new SQLiteCommand(OptionVolatilitySnapshot.GetCachedString(4, 7, 24, 1108842118), connection))
                {
                    SQLiteParameterCollection parameters = saveCommand.Parameters;

                    SQLiteParameter parameter = new SQLiteParameter(AssemblyResolver.ResolveText(4, 12, 330496881, null));
                    parameter.DbType = DbType.String;
                    // The state id is stored as its string form rather than in its native type.
                    parameter.Value = simulationParameters.stateId.ToString();
                    parameters.Add(parameter);

                    parameter = new SQLiteParameter(FXOptionDoubleTouchWindow.ResolveString(5, 2, 827620465));
                    parameter.DbType = DbType.DateTime;
                    parameter.Value = fallbackAnalysisDate;
                    parameters.Add(parameter);

                    parameter = new SQLiteParameter(FXOptionDoubleTouchWindow.ResolveString(1, 5, 827616226));
                    parameter.DbType = DbType.String;
                    parameter.Value = cleanName;
                    parameters.Add(parameter);

                    parameter = new SQLiteParameter(AssemblyResolver.ResolveText(2, 11, 330497368, null));
                    parameter.DbType = DbType.String;
                    parameter.Value = Notes;
                    parameters.Add(parameter);

                    parameter = new SQLiteParameter(PortfolioViewHistoryDataSettings.ResolveText(356347315, 12, 1, null));
                    parameter.DbType = DbType.Int32;
                    // The boolean is stored as an integer, for example true becomes 1 and false
                    // becomes 0.
                    parameter.Value = (IsComparison ? 1 : 0);
                    parameters.Add(parameter);

                    // ToArgb packs the colour's alpha, red, green and blue bytes into one Int32,
                    // so the colour fits an integer column.
                    parameters.Add(new SQLiteParameter(UnderlyingForward.DecodeString(1195222187, 3, 4L))
                    {
                        DbType = DbType.Int32,
                        Value = simulationParameters.highlightColor.ToArgb()
                    });

                    parameters.Add(new SQLiteParameter(PortfolioViewHistoryDataSettings.ResolveText(356347299, 19, 1, null))
                    {
                        DbType = DbType.Int32,
                        Value = (int)profitLossPrice
                    });

                    saveCommand.ExecuteNonQuery();
                }
                return true;
            }
            catch (Exception ex)
            {
                // The exception goes to the logger instead of the caller, so a failed save shows
                // up only as the false return.
                zalneBex.Logger.Iceberg.Error(ex);
                return false;
            }
        }
    }
}
