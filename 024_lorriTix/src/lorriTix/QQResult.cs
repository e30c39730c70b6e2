/*
 * Holds two arrays of doubles and two summary numbers, and has a copy constructor that gives each
 * copy its own arrays.
 */
using System.Windows.Forms;
using DataFeed;
using beeUI;
using lorriTix.ChartForms;
using lorriTix.ChartForms.Chart2D;
using lorriTix.ChartForms.Chart3D;
using lorriTix.Forms.Controls;
using beeBaseItems.FormulaParser;
using lorriTix.Forms.Dialog;
using DevComponents.Editors;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar;

namespace lorriTix
{
    public partial class QQResult
    {
        public double[] theoretical;
        public double[] samples;
        public double avgDistance;
        public double quality;
        public QQResult()
        { }
        /// <summary>
        /// Copies rhs. The arrays are cloned, so changing elements in the copy leaves rhs
        /// unchanged.
        /// </summary>
        public QQResult(QQResult rhs)
        {
            // A null rhs gives null arrays and zero numbers, the same as the default constructor.
            if (rhs == null)
                return;
            if (rhs.theoretical != null)
                theoretical=(double[])rhs.theoretical.Clone();
            if (rhs.samples != null)
                samples=(double[])rhs.samples.Clone();
            avgDistance=rhs.avgDistance;
            quality=rhs.quality;
        }
    }
    
}
