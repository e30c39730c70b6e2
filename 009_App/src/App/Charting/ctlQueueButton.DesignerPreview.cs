/*
 * LoadValue copies the editor's current number into the public Value field.
 */
namespace App.Charting
{
using miraFen.Resources;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using System.Drawing.Drawing2D;
using System.ComponentModel.Design;

    using beeUI;

    internal sealed partial class DoubleInputPanel : System.Windows.Forms.UserControl
    {

        /// <summary>
        /// Typing in the editor does not update this field; read it only after LoadValue.
        /// </summary>
        public double Value;

        public void LoadValue()
        {
            this.Value = RenkoStyleEditor.ReadDoubleValue<DevComponents.Editors.DoubleInput>(this.valueInput, 371, 343);
        }
        
    }
}
