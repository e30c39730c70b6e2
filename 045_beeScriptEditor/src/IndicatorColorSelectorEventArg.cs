/*
 * Event data pairing a FastColoredTextBox range with new keyword text.
 */
using System;
using FastColoredTextBoxNS;

namespace beeScriptEditor
{
    public class IndicatorColorSelectorEventArg : EventArgs
    {
        public Range OldKeyWord;
        public string NewKeyword;
    }
}
