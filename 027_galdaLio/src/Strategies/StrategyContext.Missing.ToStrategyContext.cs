// A member of StrategyContext that a caller uses and no file holds, written from that caller
// (052 ctlChartsCompound.Commands's OpenTemplateEditor, which opens the payoff template dialog on the strategy only when
// this gives a context).
namespace galdaLio.Strategies
{
    public partial class StrategyContext
    {
        /// <summary>The strategy context this strategy stands for: itself.</summary>
        public StrategyContext ToStrategyContext()
        {
            return this;
        }
    }
}
