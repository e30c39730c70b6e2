/*
 * Static forwarding helpers for the wizard's grid code. Each helper casts its generic argument to
 * a concrete type and performs one operation: reading a control's font, applying one cell style to
 * another, tagging a grid element, clearing a container's rows, joining two strings or reading a
 * row ID. The static constructor runs before any of them.
 */
using System.Drawing;
using System.Security;
using System.Windows.Forms;

using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;

namespace ComboEditing
{

    sealed partial class BrokerCostsWizardForm : DevComponents.DotNetBar.Metro.MetroForm
    {
        [SecuritySafeCritical]
        static BrokerCostsWizardForm()
        {
            // The runtime calls this once, before the first access to any static member of this
            // class, so the resource resolver is set up before any helper here executes.
            FuturesSymbolForm.EnsureResourceResolver();
        }

        [SecuritySafeCritical]
        internal static Font GetControlFont<TControl>(TControl control, char key, short seed) where TControl : Control
        {
            return ((Control)control).Font;
        }

        /// <summary>
        /// The argument order is reversed from the call: the second parameter, source, is applied
        /// onto the first, target.
        /// </summary>
        [SecuritySafeCritical]
        internal static void ApplyCellStyle<TSource, TTarget>(TTarget target, TSource source, short key, short seed) where TSource : CellVisualStyle where TTarget : CellVisualStyle
        {
            ((CellVisualStyle)target).ApplyStyle((CellVisualStyle)source);
        }

        [SecuritySafeCritical]
        internal static void SetElementTag<TValue, TElement>(TElement element, TValue value, char key, short seed) where TElement : GridElement
        {
            element.Tag = (object)value;
        }

        [SecuritySafeCritical]
        internal static void ClearContainerRows<TContainer>(TContainer container, char key, char seed) where TContainer : GridContainer
        {
            // Clearing is delegated to beeUI.beeSuperGrid, with the container passed as its base
            // GridContainer type.
            beeUI.beeSuperGrid.ClearRowsForContainer((GridContainer)container);
        }

        [SecuritySafeCritical]
        internal static string ConcatValues<TSecond, TFirst>(TFirst first, TSecond second, int key, int seed) where TSecond : class where TFirst : class
        {
            // The casts through object throw InvalidCastException unless each argument is a string
            // or null. A null casts to null, and string.Concat treats null as empty.
            return string.Concat((string)(object)first, (string)(object)second);
        }

        [SecuritySafeCritical]
        internal static int GetRowId<TRow>(TRow row, short key, char seed) where TRow : SymbolManagerConnector.GridRowExt
        {
            return ((SymbolManagerConnector.GridRowExt)row).RowID;
        }
    }

}
