using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using IBApi;

namespace SymbolGrid
{
    internal sealed partial class SymbolGridPanel : UserControl
    {
        public void ImportSymbolsFromGrid(IB.IBDataFeed historyProvider, List<DataFeed.SymbolSelection> syms)
        {
            if (syms == null || historyProvider == null)
                return;

            IB.SerializationSupport.EnabledDisabledControlInvocation(this, false);

            this.PumpMessages(120, '\u0002');

            DataFeed.FrmSymbolsCreation frm = new DataFeed.FrmSymbolsCreation();
            DataFeed.BrokerOrderParameters bop = this.OrderParametersProvider?.Invoke();

            syms.Clear();

            IB.SerializationSupport.RunUIControlOpLambda(frm, false);

            try
            {
                HashSet<int> setSecurities = new HashSet<int>();
                int totalRowCount = 0;
                int rowIndex = 0;
                foreach (var eachRow in this.symbolGrid.PrimaryGrid.Rows)
                {
                    totalRowCount++;
                }

                for (var row_ = symbolGrid.PrimaryGrid.Rows.GetEnumerator(); row_.MoveNext();)
                {
                    if (!(row_.Current is DevComponents.DotNetBar.SuperGrid.GridRow)) { continue; }

                    DevComponents.DotNetBar.SuperGrid.GridRow row = row_.Current as DevComponents.DotNetBar.SuperGrid.GridRow;

                    if (frm != null)
                    {
                        frm.ShowTotalTaskMsg(symbolGrid[row, SymbolManagerConnector.UnderlyingGrid.SecuritiesColumns.Symbol].ToString());
                    }

                    var eachSymbol = this.GetSelectedSymbol(row, bop);
                    if (eachSymbol == null)
                    {
                        continue;
                    }

                    IBApi.Contract contract = IB.IBDataFeed.GetContract(eachSymbol, false);
                    historyProvider.GetContractIDFromSymbolAndContract(eachSymbol, contract);
                    syms.Add(eachSymbol);

                    if (eachSymbol.SecurityID > 0)
                        setSecurities.Add(eachSymbol.SecurityID);

                    rowIndex++;

                    LoadingForm.ReportSymbolProgress(frm, totalRowCount, rowIndex, 316, 283);
                }
                SymbolManagerConnector.UnderlyingGrid.UpdateLastUseDateForSymbols(setSecurities.ToArray());

            }
            catch (Exception ex)
            {
                zalneBex.Logger.DFIB.Error(ex);
            }
            finally
            {
                frm.Close();
                frm.Dispose();

                this.Enabled = true;
            }
        }
    }
}
