/*
 * Wraps a result-analyzer column tag as a combo box item whose display text comes from the
 * column's header text.
 */
using DevComponents.Editors;
using System;
using beeScripts;
using Microsoft.VisualBasic;
using fenviLin;
using zalneBex;

namespace beeOptimizer
{
    public class Object_3DTools_Measures_ComboBox
    {
        public ResultAnalyzer.ColumnTAG _myColumnTAG;
        public int index;
        public override string ToString()
        {
            if (Information.IsNothing(_myColumnTAG))
            {
                return "Null";
            }

            // Strips a fixed directory prefix from the header, so a path-style header shows only
            // the rest.
            return _myColumnTAG._headerText.ToString().Replace("C:\\Jalbemex\\TesterProject\\DataDirectory_TestingTester\\", "");
        }

        public Object_3DTools_Measures_ComboBox(ResultAnalyzer.ColumnTAG TG)
        {
            // Index starts at -1, outside zero-based positions.
            index = -1;
            this._myColumnTAG = TG;
        }
    }
}
