/*
 * Declares two nested holders of control references for OrderEntryPanel, with no logic of their
 * own: a class grouping the controls of one report field entry, and a struct grouping panel-level
 * controls, an event handler and a component container.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors.DateTimeAdv;

namespace DataImport
{
	internal sealed partial class OrderEntryPanel : UserControl
	{
		/// <summary>
		/// As a class, every holder of an instance shares the same fields; each field stays null
		/// until assigned.
		/// </summary>
		internal sealed class ReportFieldSet
		{
			internal Label HeaderLabel;

			internal beeTableLayoutPanel LayoutPanel;

			internal CheckBoxX ActiveCheckBox;

			internal TextBoxX NameTextBox;

			internal TextBoxX CodeTextBox;

			internal ComboBoxEx SymbolComboBox;

			internal TextBoxX NotesTextBox;

			internal DateTimeInput DateInput;

			internal ReportFieldSet()
			{
			}
		}

		/// <summary>
		/// Auto layout lets the runtime reorder fields, so this struct has no fixed memory layout
		/// for unmanaged code; assigning it copies the field references, not the controls.
		/// </summary>
		[StructLayout(LayoutKind.Auto)]
		internal struct DesignerComponents
		{
			internal SymbolSelection SymbolPicker;

			internal EventHandler ValueChangedHandler;

			internal IContainer Components;

			internal PanelEx ButtonPanel;

			internal beeTableLayoutPanel MainLayout;

			internal Label TitleLabel;

			internal ButtonX ApplyButton;

			internal Label FromLabel;

			internal Label ToLabel;

			internal Label UnitLabel;

			internal beeDoubleInput MinValueInput;

			internal beeDoubleInput MaxValueInput;

			internal ComboBoxEx FirstComboBox;

			internal ComboBoxEx SecondComboBox;
		}
	}
}
