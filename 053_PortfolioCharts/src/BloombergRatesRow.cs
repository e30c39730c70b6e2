/*
 * Holds one row of Bloomberg rate settings for editing and converts it to and from the import
 * record DbBloombergRatesData. Ticker, Name, Source and Factor are stored in the da field's Name,
 * Code, Label and Weight members, while Notes has its own field. CopyFrom fills the row from a
 * record, CreateRecord builds a new record from it, and ToString renders it as labeled lines.
 */
using System.Linq;
using System.Text;
using galdaLio;

namespace PortfolioCharts
{
    internal sealed partial class BloombergRatesRow
    {
        private string notes;

        public string Ticker
        {
            get { return this.da.Name; }
            set { this.da.Name = value; }
        }

        public string Name
        {
            get { return this.da.Code; }
            set { this.da.Code = value; }
        }

        public string Source
        {
            get { return this.da.Label; }
            set { this.da.Label = value; }
        }

        public string Notes
        {
            get { return this.notes; }
            set { this.notes = value; }
        }

        public double Factor
        {
            get { return this.da.Weight; }
            set { this.da.Weight = value; }
        }

        /// <summary>
        /// Field initializers run before this body, so da already exists when these setters write
        /// into it; Factor starts at 1.0, the same default CopyFrom uses for a missing Ratio.
        /// </summary>
        public BloombergRatesRow()
        {
            this.Notes = string.Empty;
            this.Source = string.Empty;
            this.Name = string.Empty;
            this.Ticker = string.Empty;
            this.Factor = 1.0d;
        }

        /// <summary>
        /// A null record leaves the row unchanged, and the current ticker is kept unless copyTicker
        /// is true.
        /// </summary>
        public void CopyFrom(galdaLio.BloombergImport.DbBloombergRatesData rdata, bool copyTicker = false)
        {
            if (rdata == null)
                return;
            //
            if (copyTicker)
            {
                this.Ticker = rdata.Ticker;
            }
            this.Name = rdata.Name;
            this.Source = rdata.Description;
            this.Notes = rdata.CheapestToDelivery;
            // CreateRecord always writes a Ratio, so a null ratio becomes 1.0 after a copy and
            // save.
            this.Factor = rdata.Ratio.HasValue ? rdata.Ratio.Value : 1.0;
        }

        public galdaLio.BloombergImport.DbBloombergRatesData CreateRecord()
        {
            galdaLio.BloombergImport.DbBloombergRatesData data = new galdaLio.BloombergImport.DbBloombergRatesData();
            //
            data.CheapestToDelivery = this.Notes;
            data.Description = this.Source;
            data.Name = this.Name;
            data.Ratio = this.Factor;
            data.Ticker = this.Ticker;
            //
            return data;
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            //
            sb.Append("Ticker: ").Append(this.Ticker).AppendLine();
            sb.Append("Name: ").Append(this.Name).AppendLine();
            sb.Append("Description: ").Append(this.Source).AppendLine();
            sb.Append("Notes: ").Append(this.Notes).AppendLine();
            // Invariant culture keeps the decimal point fixed, so 0.5 prints as 0.5 rather than
            // 0,5 under a comma-decimal culture; this last line has no trailing newline.
            sb.Append("Ratio: ").Append(this.Factor.ToString(System.Globalization.CultureInfo.InvariantCulture));
            //
            return sb.ToString();
        }

        private PayoffSettingsPanel.ReportRow da = new PayoffSettingsPanel.ReportRow();

        /// <summary>
        /// The empty constructor leaves every control reference null until it is assigned.
        /// </summary>
        internal sealed class PanelControls
        {
            internal beeUI.beeTableLayoutPanel LayoutPanel;
            internal System.Windows.Forms.Label TitleLabel;
            internal System.Windows.Forms.Label ValueLabel;
            internal System.Windows.Forms.Label NoteLabel;
            internal System.Windows.Forms.Label TickerLabel;
            internal DevComponents.DotNetBar.PanelEx HostPanel;
            internal DevComponents.DotNetBar.ColorPickerButton BackColorButton;
            internal DevComponents.DotNetBar.ColorPickerButton ForeColorButton;
            internal DevComponents.DotNetBar.ColorPickerButton BorderColorButton;

            internal PanelControls()
            {
            }
        }
    }
}
