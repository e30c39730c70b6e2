/*
 * Holds option values for a chart settings dialog, with defaults set in the constructor, and a
 * nested class that groups references to form and DotNetBar controls.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;
using StockChartDX;

namespace App.ChartSettings
{
    internal sealed class OptionsDialog
    {
        public bool ShowLegend;
        public bool ShowGrid;
        public ObjectType ObjectKind;
        public string DialogTitle;
        public bool AllowResize;
        public string GuidText;
        public string Notes;
        public bool IsVisible;
        public bool UseDefaults;
        public bool IsDirty;

        /// <summary>
        /// The bool fields keep their false default, while ObjectKind starts as Expert and Notes
        /// starts empty rather than null.
        /// </summary>
        public OptionsDialog()
        {
            ObjectKind = ObjectType.Expert;
            // DialogTitle and GuidText each get their own new GUID, so the two strings differ.
            DialogTitle = Guid.NewGuid().ToString();
            GuidText = Guid.NewGuid().ToString();
            Notes = string.Empty;
        }

        /// <summary>
        /// The constructor assigns no controls, so every field is null until assigned.
        /// </summary>
        internal sealed class ControlSet
        {
            internal Label TitleLabel;
            internal IntegerInput CountInput;
            internal Label ValueLabel;
            internal Label UnitLabel;
            internal Label HintLabel;
            internal Label DescriptionLabel;
            internal CheckBoxX EnableCheckBox;

            internal ControlSet()
            {
            }
        }
    }
}
