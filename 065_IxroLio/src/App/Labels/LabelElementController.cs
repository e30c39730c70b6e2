/*
 * Makes a label occupy exactly its element's bounds by copying the element's location and size
 * onto the label.
 */
using System.Drawing;
using System.Security.Permissions;
using System.Windows.Forms;
using IxroLio.Workflow.Diagram;

namespace App.Labels
{
    internal sealed partial class LabelElementController : DiagramElement, ILabelController
    {
        #region Public methods

        public LabelElementController(BaseElement refObj) : base(refObj)
        {
        }

        public override void SetLabelPosition()
        {
            // The cast throws InvalidCastException unless the wrapped element implements
            // ILabelElement.
            var label = ((ILabelElement)this.element).Label;
            label.Location = this.element.Location;
            label.Size = this.element.Size;
        }

        #endregion
    }
}
