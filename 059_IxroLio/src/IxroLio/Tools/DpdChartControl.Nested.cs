/*
 * Groups small helpers and data holders nested in the chart control. Four generic static wrappers
 * each do one property assignment or read on a WinForms or DotNetBar object, and their type
 * constraints let them take any subclass of the named base. Two sealed classes and a struct carry
 * evaluator, option-input and control references.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Windows.Forms.Layout;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.Tools.Resources;
using galdaLio;
using galdaLio.Analysis;
using galdaLio.Underlyings;

namespace IxroLio.Tools;

public partial class DpdChartControl : UserControl
{
    internal static void ApplyTabColor<T0>(T0 tabItem, eTabItemColor color, int key, short salt) where T0 : SuperTabItem
    {
        tabItem.PredefinedColor = color;
    }

    /// <summary>
    /// The point is passed by reference, so the struct is read in place rather than copied in.
    /// </summary>
    internal static int ReadPointY(ref Point point, short key, char salt)
    {
        return point.Y;
    }

    internal static IEnumerator GetElementEnumerator<T0>(T0 elements, int key, int salt) where T0 : ArrangedElementCollection
    {
        return elements.GetEnumerator();
    }

    internal static void ApplyPictureSizeMode<T0>(T0 pictureBox, PictureBoxSizeMode sizeMode, char key, char salt) where T0 : PictureBox
    {
        pictureBox.SizeMode = sizeMode;
    }

    internal sealed class EvaluatorHolder
    {
        /// <summary>
        /// Stays null until a caller assigns it, since the constructor sets nothing.
        /// </summary>
        internal ctlOptionEvaluatorStandAlone Evaluator;

        internal EvaluatorHolder()
        {
        }
    }

    internal sealed class OptionInputs
    {
        internal Underlying Underlying;
        internal double Spot;
        internal double Strike;
        internal bool IsActive;
        internal bool IsValid;
        internal DateTime ExpiryDate;
        internal bool IsSettled;

        /// <summary>
        /// Fields keep their defaults (null, zero, false, DateTime.MinValue) until set, so both
        /// flags start false.
        /// </summary>
        internal OptionInputs()
        {
        }
    }

    /// <summary>
    /// As a struct, each copy holds its own field values: assigning a field on a copy leaves the
    /// original unchanged, though both refer to the same controls.
    /// </summary>
    internal struct ControlSet
    {
        internal IContainer Components;
        internal beeTableLayoutPanel TableLayout;
        internal Label TitleLabel;
        internal Label ValueLabel;
        internal ComboBoxEx FirstComboBox;
        internal ComboBoxEx SecondComboBox;
        internal beeDoubleInput FirstInput;
        internal Label UnitLabel;
        internal Label NoteLabel;
        internal beeDoubleInput SecondInput;
        internal PanelEx Panel;
    }
}
