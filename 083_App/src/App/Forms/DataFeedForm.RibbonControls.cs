/*
 * Holds references to DataFeedForm's DotNetBar ribbon panel, ribbon bars, item containers,
 * buttons, status bar and status label as plain fields, with no behaviour of its own.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;

namespace App.Forms
{
    internal sealed partial class DataFeedForm : MetroForm
    {
        /// <summary>
        /// Being internal and nested, it is reachable from anywhere in the assembly as
        /// DataFeedForm.RibbonControls.
        /// </summary>
        internal sealed class RibbonControls
        {
		internal RibbonPanel MainPanel;

		internal RibbonBar HomeBar;

		internal ItemContainer FileContainer;

		internal ButtonItem OpenButton;

		internal RibbonBar ToolsBar;

		internal ButtonItem ExportButton;

		internal ButtonItem RefreshButton;

		internal ItemContainer ViewContainer;

		internal ButtonItem PrintButton;

		internal ButtonItem HelpButton;

		internal ButtonItem ZoomButton;

		internal ButtonItem FilterButton;

		internal ItemContainer SortContainer;

		internal ButtonItem ReportButton;

		internal ButtonItem ExitButton;

		internal ApplicationButton AppButton;

		internal Bar StatusBar;

		internal LabelItem StatusLabel;

		internal ItemContainer ActionContainer;

		internal ButtonItem CopyButton;

		internal ButtonItem PasteButton;

		internal ItemContainer EditContainer;

		internal ButtonItem UndoButton;

		/// <summary>
		/// The constructor sets nothing, so every field stays null until assigned and should be
		/// checked before use.
		/// </summary>
		internal RibbonControls()
		{
		}
        }
    }
}
