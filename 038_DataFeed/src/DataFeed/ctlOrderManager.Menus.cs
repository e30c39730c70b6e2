using System.ComponentModel;

namespace DataFeed
{
    /// <summary>
    /// The context-menu switches 057's strategy data view sets on the order manager (in no file; written from that
    /// call). This version's menu holds no properties/strategies/securities/trades/free-run/data-grid items, so the
    /// switches only keep their values.
    /// </summary>
    public partial class ctlOrderManager
    {
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool MenuProperties { get; set; }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool MenuStrategies { get; set; }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool MenuSecurities { get; set; }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool MenuTrades { get; set; }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool MenuFreeRun { get; set; }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool MenuDataGrid { get; set; }
    }
}
