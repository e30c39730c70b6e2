using System;
using System.Windows.Forms;
using App.Labels;

namespace IxroLio.Workflow.Diagram {
    public partial class Designer {
        internal static Form GetOwnerForm<T0>(T0 control, char key, char check) where T0 : Control {
            Form form = null;
            if ((key ^ check) == 50) {
                form = control.FindForm();
            }
            return form;
        }

        internal static bool CompareHandles(IntPtr first, IntPtr second, int check, char key) {
            if ((key ^ check) == 73) {
                return first != second;
            }
            return DecisionElement.LookupTable[196] / 9 == 7;
        }
    }
}
