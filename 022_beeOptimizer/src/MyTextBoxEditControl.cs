/*
 * A SuperGrid text-box editor that parses the cell text on every key release and pushes the number
 * into the row. If the text is not numeric, it uses the row's Param.StartValue instead. SetValue
 * limits the value to the row Param's StartValue..EndValue range, then writes it to cell 5 and to
 * myParam.CurrentSettedValue. It then invokes the MySurfaceAssign delegate.
 */
using System;
using beeScripts;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Primitives;

namespace beeOptimizer
{
    public partial class MyTextBoxEditControl : GridTextBoxXEditControl {
        public Object_3DTools_Parameters_ComboBox myParam;
        public ResultAnalyzer.SurfaceAssign MySurfaceAssign;
        /// <summary>
        /// Holds the raw value last given to SetValue, before any clamping. It starts at 0, so a
        /// first entry of 0 writes nothing.
        /// </summary>
        public double LastUpdatedValue;
        public MyTextBoxEditControl(Object_3DTools_Parameters_ComboBox p, ResultAnalyzer.SurfaceAssign SurfAssign) {

            myParam = p;
            MySurfaceAssign = SurfAssign;
            this.KeyUp += OnMyTextBoxXEditControlKeyUp;
        }
        private void OnMyTextBoxXEditControlKeyUp(object sender,EventArgs e) {
            double v = 0;
            // Empty text leaves the cell and parameter unchanged.
            if (this.Text == "") {
                return;
            }
            if (Tools.textBoxTools.IsNumber(this.Text, ref v) == true) {
                SetValue(v);
            }
            else {
                // Non-numeric text, such as a lone "-" typed mid-entry, resets the value to the
                // row's StartValue.
                object tag = base.EditorCell.GridRow.Tag;
                if (tag != null && tag is Param) {
                    Param pp = (Param)tag;
                    SetValue(pp.StartValue);
                }
            }
        }
        private void SetValue(double a) {

            GridCell g ;
            Param pp;
            g = (base.EditorCell ) ;
            if (g != null)
            {
                // A repeated value skips the writes but still refreshes the surface below.
                if (LastUpdatedValue != a)
                {
                    LastUpdatedValue = a;
                    if (g.GridRow.Tag != null && g.GridRow.Tag is Param)
                    {
                        pp = (Param)g.GridRow.Tag;
                        // Example: with StartValue 1 and EndValue 10, typing 15 stores 10 in cell
                        // 5 and CurrentSettedValue, while LastUpdatedValue keeps 15.
                        if (a < pp.StartValue)
                        {
                            ((CustomCollection<GridCell>)(g as GridCell).GridRow.Cells)[5].Value = pp.StartValue;
                            myParam.CurrentSettedValue = pp.StartValue;  //IndicatorValue
                            // Out-of-range values refresh the surface with the clamped value and
                            // return here.
                            AggignSurface();
                            return;
                        }
                        else if (a > pp.EndValue)
                        {
                            ((CustomCollection<GridCell>)(g as GridCell).GridRow.Cells)[5].Value = pp.EndValue;
                            myParam.CurrentSettedValue = pp.EndValue;
                            AggignSurface();
                            return;
                        }
                    }
                    ((CustomCollection<GridCell>)((GridCell)g).GridRow.Cells)[5].Value = a;
                    myParam.CurrentSettedValue = a;
                }
                AggignSurface();
            }
        }
        public void AggignSurface() {
            if (MySurfaceAssign != null) {
                MySurfaceAssign();
            }

        }

        
    }

    

}
