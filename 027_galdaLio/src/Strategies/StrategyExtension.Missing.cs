// The separator StrategyPartControl.23 turns into spaces in a workflow
// condition's text, which no file holds; reading: the '.' IxroLio.Workflow's WorkflowOperand.ToString puts between a security
// and its property.
namespace galdaLio.Strategies
{
    public partial class StrategyExtension
    {
        public const string _cWorkflowConditionOperandSeparator = ".";
    }
}
