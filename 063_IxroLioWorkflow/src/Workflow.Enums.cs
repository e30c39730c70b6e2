using System.ComponentModel.DataAnnotations;

namespace IxroLio.Workflow
{
    /// <summary>
    /// Members have no explicit values, so reordering or inserting changes their numeric values and
    /// any stored or compared integers.
    /// </summary>
    // In and NotIn (no display name) are written: 064's quick-alerts grid (ctlStrategyQuickAlerts.GridEvents.cs) shows them, and no
    // file of this version sets them.
    public enum WorkflowOperator { [Display(Name = "<=")] LessEqual, [Display(Name = "<")] Less, [Display(Name = "=")] Equal, [Display(Name = ">")] Greater, [Display(Name = ">=")] GreaterEqual, [Display(Name = "<>")] Different, [Display(Name = "Crosses")] Crosses, [Display(Name = "Crosses Above")] CrossesAbove, [Display(Name = "Crosses Below")] CrossesBelow, In, NotIn }
    /// <summary>
    /// Amount keeps the money value when a position rolls, Quantity keeps the share count.
    /// </summary>
    public enum WorkflowRollingPreserve { Amount, Quantity}
}
