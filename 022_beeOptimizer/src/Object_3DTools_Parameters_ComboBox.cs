/*
 * Wraps a script parameter as a combo box item that shows the parameter's name and holds a
 * position, a current value and a selection flag.
 */
using DevComponents.Editors;
using beeScripts;
using Microsoft.VisualBasic;
using fenviLin;
using zalneBex;

namespace beeOptimizer
{
    public partial class Object_3DTools_Parameters_ComboBox
    {
        public beeScripts.Param _myparams;
        public int index;
        public double CurrentSettedValue;
        public bool IsSelected;

        public override string ToString()
        {
            if (Information.IsNothing(_myparams))
            {
                return "Null";
            }

            return _myparams.Name;
        }

        public Object_3DTools_Parameters_ComboBox(beeScripts.Param Par)
        {
            // Index starts at -1 and the item starts unselected.
            index = -1;
            IsSelected = false;
            _myparams = Par;
            // The current value starts at the parameter's start value.
            this.CurrentSettedValue = Par.StartValue;
        }

    }
}
