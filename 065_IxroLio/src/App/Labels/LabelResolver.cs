/*
 * Looks up the ConnectorLink behind a controllable diagram element and casts it to a label
 * interface, giving null when any cast fails.
 */
using IxroLio.Workflow.Diagram;

namespace App.Labels
{
    internal sealed partial class LabelResolver
    {
        /// <summary>
        /// Private so callers use only the static members.
        /// </summary>
        private LabelResolver()
        {
        }

        public static ILabelDraggable ResolveLabelOwner(BaseElement element)
        {
            IControllable controllable = element as IControllable;
            if (controllable == null)
                return null;

            ConnectorLink link = controllable.GetElement();
            return link as ILabelDraggable;
        }

        public static ILabelController GetLabelController(BaseElement element)
        {
            if ((element is IControllable) == false)
                return null;
            // Unlike ResolveLabelOwner, the element must also be a label element before its link
            // is checked.
            if ((element is ILabelElement) == false)
                return null;

            return AsLabelController(((IControllable)element).GetElement());
        }

        public static ILabelController AsLabelController(ConnectorLink link) => link as ILabelController;
    }
}
