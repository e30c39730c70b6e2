using IxroLio.Portfolio.Views.Components;
using IxroLio.UI;
using IxroLio.UI.Enums;
using IxroLio.UI.Interfaces;
using IxroLio.UI.Views;
using IxroLio.Workflow.Core;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Charting = System.Windows.Forms.DataVisualization.Charting;
using IxroLio.UI.Exts;
using IxroLio.UI.Utils;
using IxroLio.UI.Wait;
using IxroLio.UI.Helpers;
using calneVo;
using galdaLio;
using galdaLio.Analysis;
using IxroLio.Portfolio.Objects;
using IxroLio.Strategy.Configuration;
using elbeRen;
using IxroLio.Portfolio.Properties;
using beeMarketInfo;
using beeCorrelation;
using beeUI;
using IxroLio.Payoff;
using beeHistoricalData;
using IxroLio.Portfolio.Forms;
using beeBaseItems.Collections;
using IxroLio.Portfolio.Forms.Journal;
using renlaVel;
using IxroLio.Portfolio.Control;
using IxroLio.Strategy.Configuration.Enums;
using System.Threading;
using IxroLio.Portfolio.Config;
using IxroLio.Portfolio.Enums;
using IxroLio.Workflow.Exts;
using IxroLio.Portfolio.Calculation;
using Timer = System.Windows.Forms.Timer;
using IxroLio.Portfolio.Forms.OptionChain;
using IxroLio.Portfolio.API;

namespace IxroLio.Portfolio.Views
{
    public partial class ctlViewHistoryMesh : AbstractPartControl
    {
    }
}
