/*
 * Gives generic pass-through access to a WinForms control's font and fore color. The static
 * constructor first runs the shared resolver registration.
 */
using System.Drawing;
using System.Windows.Forms;

namespace App.Charting
{
    internal sealed class ControlStyleHelper
    {
        public int StateCode;
        public int StyleCode;
        public int SizeCode;

        /// <summary>
        /// Runs once, before either accessor is first used.
        /// </summary>
        static ControlStyleHelper()
        {
            TpoProfile.RegisterResourceResolver();
        }

        internal static Font GetControlFont<T0>(T0 control, char check, int seed)
            where T0 : Control
        {
            return control.Font;
        }

        internal static Color GetControlForeColor<T0>(T0 control, char check, char seed)
            where T0 : Control
        {
            return control.ForeColor;
        }
    }
}
