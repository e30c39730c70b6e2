/*
 * Holds two numbers that RecalcData fills with where a profile opened and closed, as whole
 * percentages of its price range.
 */
using System.Windows.Forms;

namespace velroLio
{
    public class Quadrant
    {
        public double Open;
        public double Close;
    }
}
