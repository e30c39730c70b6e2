/*
 * Turns one semicolon-separated text line into a typed record by looking up each value by its
 * column header, and gives the records an ordering so they can be sorted. ImportRow.ParseRow fills
 * a wide trade row through the shared string, double and date parsers of SecurityImporterBase and
 * UnderlyingSecurityFactory, and ImportKey.ParseKey does the same for a record of just two values.
 * Both parsers need the header list that matches the line, because every lookup goes by header
 * name against the split fields. ImportContext only carries two folders and a progress form and
 * holds no logic.
 */
using System;
using System.Collections.Generic;

using PortfolioCharts;

namespace IxroLio.Portfolio
{
    namespace Import
    {
        public static partial class GallalorImport
        {
            internal sealed partial class ImportRow : IComparable
            {
                /// <summary>
                /// The initial values below last only for rows built directly, because ParseRow
                /// assigns every one of these fields and replaces them, including the 1 of
                /// Quantity, Multiplier and Fee and the DateTime.MaxValue of the dates.
                /// </summary>
                public string
                    Symbol = string.Empty;
                public DateTime ExpiryDate = DateTime.MaxValue;
                public string Exchange = string.Empty;
                public string Currency = string.Empty;
                public DateTime TradeDate = DateTime.MaxValue;
                public string
                    Category = string.Empty;
                public DateTime SettlementDate = DateTime.MaxValue;
                public string Strategy = string.Empty;
                public string Account = string.Empty;
                public DateTime DeliveryDate = DateTime.MaxValue;
                public string Notes = string.Empty;
                public string Side = string.Empty;
                public double Quantity = 1;
                public string Description = string.Empty;
                public string Tag = string.Empty;
                public string Comment = string.Empty;
                public string Reference = string.Empty;
                public string Label = string.Empty;
                public double Multiplier = 1;
                public string Region = string.Empty;
                public double Fee = 1;

                /// <summary>
                /// Returns null when headers is null or empty, so callers must check the result;
                /// data must not be null, because Split is called on it straight away.
                /// </summary>
                public static ImportRow ParseRow(string data, List<string> headers)
                {
                    if (headers == null)
                        return null;

                    if (headers.Count < 1)
                        return null;

                    var fields = data.Split(new char[] { ';' });

                    if (fields == null)
                        return null;

                    if (fields.Length < 1)
                        return null;

                    // Each field is read from the column named by its header string, and the field
                    // names do not match those headers (Symbol comes from "Operazione", Account
                    // from "Codice_ISIN"), so change a mapping by its header string, not by the
                    // field name. The fields and headers are passed by ref to every parser, so all
                    // the calls share the same array and list.
                    var row = new ImportRow
                    {
                        Symbol = SecurityImporterBase.ParseString(ref fields, ref headers, "Operazione", string.Empty)
                    };

                    row.ExpiryDate = UnderlyingSecurityFactory.ParseDateField(ref fields, ref headers, "Data_Contrattazione", string.Empty, string.Empty, null);
                    row.Exchange = SecurityImporterBase.ParseString(ref fields, ref headers, "Ora_Contrattazione", string.Empty);
                    row.Currency = SecurityImporterBase.ParseString(ref fields, ref headers, "Utente_Negoziazione", string.Empty);
                    row.TradeDate = UnderlyingSecurityFactory.ParseDateField(ref fields, ref headers, "Data_minima_di_esecuzione", string.Empty, string.Empty, null);
                    row.Category = SecurityImporterBase.ParseString(ref fields, ref headers, "Ogni_Data_o_Una_Sola_Volta", string.Empty);
                    row.SettlementDate = UnderlyingSecurityFactory.ParseDateField(ref fields, ref headers, "Data_Scadenza", string.Empty, string.Empty, null);
                    row.Strategy = SecurityImporterBase.ParseString(ref fields, ref headers, "Tipo_di_Ordine", string.Empty);
                    row.Account = SecurityImporterBase.ParseString(ref fields, ref headers, "Codice_ISIN", string.Empty);
                    row.DeliveryDate = UnderlyingSecurityFactory.ParseDateField(ref fields, ref headers, "Data_di_Esecuzione", string.Empty, string.Empty, null);
                    row.Notes = SecurityImporterBase.ParseString(ref fields, ref headers, "Prezzo", string.Empty);
                    row.Side = SecurityImporterBase.ParseString(ref fields, ref headers, "Multiplicatore", string.Empty);
                    // Quantity is read from the "Bid" column, while the separate Bid value further
                    // down comes from "Prezzo_Bid"; keep the two apart when editing.
                    row.Quantity = SecurityImporterBase.ParseDouble(ref fields, ref headers, "Bid", string.Empty, true, double.NaN);
                    row.Description = SecurityImporterBase.ParseString(ref fields, ref headers, "Ask", string.Empty);
                    row.Tag = SecurityImporterBase.ParseString(ref fields, ref headers, "Notional", string.Empty);
                    row.Comment = SecurityImporterBase.ParseString(ref fields, ref headers, "Limite_di_Prezzo", string.Empty);
                    row.Reference = SecurityImporterBase.ParseString(ref fields, ref headers, "Stop", string.Empty);
                    row.Label = SecurityImporterBase.ParseString(ref fields, ref headers, "Controvalore", string.Empty);
                    // Multiplier is the only value passed through PortfolioPanel.ApplyMathFunction
                    // before it is stored; every other number keeps what ParseDouble returns.
                    row.Multiplier = PortfolioPanel.ApplyMathFunction(SecurityImporterBase.ParseDouble(ref fields, ref headers, "Pronto_Termine", string.Empty, true, double.NaN), 'ύ', 938);
                    row.Region = SecurityImporterBase.ParseString(ref fields, ref headers, "2° ISIN", string.Empty);
                    row.Bid = SecurityImporterBase.ParseDouble(ref fields, ref headers, "Prezzo_Bid", string.Empty, true, double.NaN);
                    row.Fee = SecurityImporterBase.ParseDouble(ref fields, ref headers, "Ulteriori_informazioni", string.Empty, true, double.NaN);
                    row.Ask = SecurityImporterBase.ParseDouble(ref fields, ref headers, "Prezzo_Ask", string.Empty, true, double.NaN);
                    row.Last = SecurityImporterBase.ParseDouble(ref fields, ref headers, "Ultimo", string.Empty, true, double.NaN);
                    row.Change = SecurityImporterBase.ParseDouble(ref fields, ref headers, "Variazione", string.Empty, true, double.NaN);
                    row.Spread = SecurityImporterBase.ParseDouble(ref fields, ref headers, "Spread", string.Empty, true, double.NaN);

                    return row;
                }

                /// <summary>
                /// Orders rows by Notes, then Strategy, then SettlementDate, moving to the next key
                /// only on a tie.
                /// </summary>
                public int CompareTo(object obj) // https://msdn.microsoft.com/it-it/library/y540d0ez(v=vs.110).aspx
                {
                    int result;

                    // Se il valore attuale è uguale a obj, restituire 0.
                    // Se il valore attuale è minore di obj, restituire un numero minore di zero.
                    // Se il valore corrente è maggiore di obj o se obj è nullo, restituire un numero maggiore di zero.

                    var gallalor = obj as ImportRow;

                    // Returns 1 both for null and for any object that is not an ImportRow, so such
                    // objects sort before this row.
                    if (gallalor == null)
                        return 1;

                    // Notes holds the text of the "Prezzo" column and is compared as a string, not
                    // as a number, so "10.5" sorts before "9.2". A null Notes on this row yields
                    // -1 whatever the other row holds, and a non-null Notes against a null one
                    // yields a positive number.
                    result = (this.Notes?.CompareTo(gallalor.Notes) ?? -1);

                    if (result != 0)
                        return result;

                    // Strategy follows the same null rule as Notes: null on this row gives -1.
                    result = (this.Strategy?.CompareTo(gallalor.Strategy) ?? -1);

                    if (result != 0)
                        return result;

                    // The cast makes the comparison go through CompareTo(object) on the DateTime
                    // value, so a result of 0 means Notes, Strategy and SettlementDate all match.
                    return ((IComparable)SettlementDate).CompareTo(gallalor.SettlementDate);
                }
            }

            /// <summary>
            /// Private, so only code inside GallalorImport can create or sort these keys.
            /// </summary>
            private sealed class ImportKey : IComparable
            {
                /// <summary>
                /// ParseKey always assigns KeyDate, so MinValue remains only on keys built
                /// directly.
                /// </summary>
                public DateTime KeyDate = DateTime.MinValue;
                public double Score;

                /// <summary>
                /// Follows the same null and empty rules as ParseRow, but reads only the
                /// "Data_Esecuzione" and "Prezzo_di_Recesso" columns.
                /// </summary>
                public static ImportKey ParseKey(string data, List<string> headers)
                {
                    if (headers == null)
                        return null;

                    if (headers.Count < 1)
                        return null;

                    var fields = data.Split(new char[] { ';' });

                    if (fields == null)
                        return null;

                    if (fields.Length < 1)
                        return null;

                    return new ImportKey
                    {
                        KeyDate = UnderlyingSecurityFactory.ParseDateField(ref fields, ref headers, "Data_Esecuzione", string.Empty, string.Empty, null),
                        Score = SecurityImporterBase.ParseDouble(ref fields, ref headers, "Prezzo_di_Recesso", string.Empty, true, double.NaN)
                    };
                }

                public int CompareTo(object obj) // https://msdn.microsoft.com/it-it/library/y540d0ez(v=vs.110).aspx
                {
                    // Se il valore attuale è uguale a obj, restituire 0.
                    // Se il valore attuale è minore di obj, restituire un numero minore di zero.
                    // Se il valore corrente è maggiore di obj o se obj è nullo, restituire un numero maggiore di zero.

                    var gallalor = obj as ImportKey;

                    if (gallalor == null)
                        return 1;

                    // Only KeyDate is compared and Score is ignored, so two keys on the same date
                    // compare as 0, and List.Sort, which is not stable, may leave them in either
                    // order.
                    return KeyDate.CompareTo(gallalor.KeyDate);
                }
            }

            internal sealed partial class ImportContext
            {
                /// <summary>
                /// Holds the source and output folders and the progress form; this class neither
                /// sets nor checks any of them, so whoever creates it must fill them in.
                /// </summary>
                public string SourceFolder;
                public beeUI.frmProgress ProgressForm;
                public string OutputFolder;
            }
        }
    }
}
