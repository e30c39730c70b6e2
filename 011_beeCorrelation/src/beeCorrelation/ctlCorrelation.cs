using System.Collections.Generic;
using System.Windows.Forms;
using CorrelationMatrixControls;
using DataFeed;

namespace beeCorrelation
{
    /// <summary>
    /// The correlation view of frmCorrelation: computes the correlation of every pair of the given
    /// series and shows them in a correlation matrix.
    /// </summary>
    public class ctlCorrelation : UserControl
    {
        /// <summary>
        /// The window's name and icon path (folder, file); their resource table is not in the source, so they are empty.
        /// </summary>
        public static class Config
        {
            public static string Section => string.Empty;
            public static string Key => string.Empty;
            public static string Name => string.Empty;
        }

        private readonly CorrelationMatrixControl matrix = new CorrelationMatrixControl();

        public CorrelationData Data => matrix.Data;

        public ctlCorrelation()
        {
            matrix.Dock = DockStyle.Fill;
            Controls.Add(matrix);
        }

        public void SetData(Dictionary<string, BarSerie> data)
        {
            matrix.Data = new CorrelationData(data, null);
        }
    }
}
