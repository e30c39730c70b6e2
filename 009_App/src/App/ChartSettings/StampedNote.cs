/*
 * Pairs a timestamp with a text value, keeping the text inside a ColorPickerPanel.StringHolder;
 * the constructor assigns both through the public setters.
 */
using System;

namespace App.ChartSettings
{
    internal sealed class StampedNote
    {
        private DateTime timestamp;
        internal static byte[] Data;
        /// <summary>
        /// GetText and SetText read and write the text only through this holder's Text member,
        /// never through a string field.
        /// </summary>
        private ColorPickerPanel.StringHolder textHolder;

        public StampedNote(DateTime timestamp, string text)
        {
            SetTimestamp(timestamp);
            SetText(text);
        }

        public DateTime GetTimestamp()
        {
            return timestamp;
        }

        public void SetTimestamp(DateTime value)
        {
            timestamp = value;
        }

        public string GetText()
        {
            return textHolder.Text;
        }

        public void SetText(string value)
        {
            textHolder.Text = value;
        }
    }
}
