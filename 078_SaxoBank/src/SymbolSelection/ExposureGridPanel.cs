/*
 * Fills a grid panel with the exposure, margin line and utilization figures of a line status. The
 * constructor sets up the columns and turns each figure that has a value into a row. It then
 * passes the rows to GridItem.PopulateGrid, so the panel ends up with zero to three rows.
 */
using System.Collections.Generic;
using DevComponents.Editors;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using RestSharp;
using System.Collections.Concurrent;
using WebSocketSharp;
using WebSocketSharp.Net;
using Newtonsoft.Json.Linq;
using System.Security.Cryptography;
using System.Runtime.Remoting.Messaging;
using DevComponents.DotNetBar.SuperGrid;
using SaxoBank;

namespace SymbolSelection
{
    #region Trade Panel Render

    internal sealed class ExposureGridPanel : GridPanel
    {
        #region Constructors

        public ExposureGridPanel(LineStatus status, string panelIcon)
        {
            // Columns are set before the null check, so a null status still leaves a panel with
            // its columns but no rows.
            AccountGridBuilder.ConfigureColumns(this);

            // Exit 
            if (status == null)
                return;

            // Params
            var paramsList = new List<GridItem>();

            // Exposure
            if (status.Exposure.HasValue)
            {
                // F2 always shows two decimals, with the separator taken from
                // LanguageData.CultureInfo, so 1234.5 becomes "1234.50" or "1234,50". A missing
                // value adds no row.
                paramsList.Add(new GridItem()
                {
                    Name = Resources.Exposure,
                    Value = status.Exposure.Value.ToString("F2", LanguageData.CultureInfo),
                    Summary = Resources.filter_status_exposure
                });
            }

            // Line
            if (status.Line.HasValue)
            {
                paramsList.Add(new GridItem()
                {
                    Name = Resources.Margin_Line,
                    Value = status.Line.Value.ToString("F2", LanguageData.CultureInfo),
                    Summary = Broker.BrokerResources.filter_margin_line
                });
            }

            // Utilization
            if (status.UtilizationPct.HasValue)
            {
                // The quoted '%' is a literal, so the value is not multiplied by 100: 45.678 shows
                // as "45.68%".
                paramsList.Add(new GridItem()
                {
                    Name = Resources.Utilization,
                    Value = status.UtilizationPct.Value.ToString("0.00'%'", LanguageData.CultureInfo),
                    Summary = Resources.filter_status_utilization
                });
            }

            // Create
            GridItem.PopulateGrid(paramsList, this);
        }

        #endregion

    }

    #endregion
}
