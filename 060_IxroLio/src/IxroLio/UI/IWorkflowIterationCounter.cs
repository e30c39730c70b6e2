/*
 * Declares one member that reports a display counter through an out parameter.
 */
using System.Windows.Forms;

namespace IxroLio.UI
{
    public interface IWorkflowIterationCounter
    {
        bool GetDisplayCounter(out int counter);
    }
}
