using IxroLio.UI;
using IxroLio.Workflow.Core;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Charting = System.Windows.Forms.DataVisualization.Charting;
using calneVo;
using galdaLio;
using galdaLio.Analysis;
using elbeRen;
using IxroLio.Portfolio.Properties;
using beeCorrelation;
using beeUI;
using IxroLio.Payoff;
using beeHistoricalData;
using IxroLio.Portfolio.Forms;
using renlaVel;
using System.Threading;
using Timer = System.Windows.Forms.Timer;

namespace IxroLio.Portfolio.Views
{
    public partial class ctlViewHistoryMesh : AbstractPartControl
    {
    }
}
