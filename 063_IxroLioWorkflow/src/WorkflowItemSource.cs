/*
 * Lists the sources a workflow item's value can come from, each with a display name, numbered 0 to
 * 3.
 */
using System.ComponentModel.DataAnnotations;

namespace IxroLio.Workflow
{
  public enum WorkflowItemSource
  {
    [Display(Name="Assets Properties")]
    AssetsProperties = 0,
    [Display(Name = "Custom Properties")]
    CustomValue = 1,
    [Display(Name = "Strategy Properties")]
    StrategyProperties = 2,
    [Display(Name = "Workflow Properties")]
    WorkflowsProperties = 3
  }
}
