using calneVo;
using beeOptimizer;
using beeScriptEditor;
using beeUI;
using DevComponents.DotNetBar;
using FastColoredTextBoxNS;
using System;
using System.CodeDom.Compiler;
using System.CodeDom;
using System.Windows.Forms;
using DevComponents.AdvTree;
using DevComponents.DotNetBar.Controls;
using System.IO;
using beeDictionary;
using beeScripts;
using beeUserFunctionManager;
using zalneBex;

namespace jallaLix
{
	public partial class frmEditor : RibbonForm
	{
		#region Event Handlers
		/// <summary>
		/// Used by other functions to open a new function from a file.
		/// </summary>
		/// <param name="fileName">File name of function to be opened.</param>

		public ctlEditorFunction OpenFunction(string fileName)
		{
			// If the file already has a tab, that tab is brought forward and its control is
			// returned, so callers never get two editors for one file.
			if (FindDockItem(fileName) is beeDockContainerItem value)
			{
				// If the open tab holds a different editor type, the cast gives null, and null is
				// passed on and returned.
				ctlEditorFunction openControl = GetTabControl(value) as ctlEditorFunction;
				SelectDockingTabFromClientControl(openControl);
				Instance.Show();
				return openControl;
			}

			ctlEditorFunction control;
			object signaleditor = ctlEditorFunction.NewFromFile(fileName);
			
			// NewFromFile returns a plain object; anything that is not a function editor,
			// including a failed load, makes this method return null without opening a tab.
			if (signaleditor is ctlEditorFunction editorf)
			{
				control = editorf;
			}
			else
			{
				return null;
			}
			control.Dock = DockStyle.Fill;
			
			object requestkind = string.Format(Resources.Editors.ctlEditorExpert.DecodeString(31, 6, 1311664563), Resources.Editors.Common.LookupMessage(), Resources.Editors.ctlEditorFunction.GetFooterText());
			// Handlers are attached only to newly created controls. A reused tab already has them,
			// so they are never attached twice.
			control.OnOpenScript += OpenScriptHandler;
			control.OnSaveScript += SaveScriptHandler;
			control.OpenUfnRequested += OpenUfnRequestedHandler;
			control.SetTooltipFlag(tooltipButton.Checked);
			
			// The number passed in is the script kind used for the tab: 0 function, 1 alert, 2
			// expert, 3 signal, 4 indicator. The open-from-dialog handlers pass the same values.
			DockContainerItem documentContainer = CreateEditorTab(control, requestkind as string, 0, System.Guid.Empty);
			// The tab is created before the control is linked to it, because SetParentDocument
			// needs the container that CreateEditorTab returns.
			control.SetParentDocument(documentContainer as beeDockContainerItem);
			// Wiring the handlers and the tab can mark the editor as changed, so the flag is
			// cleared last and a freshly loaded file does not look unsaved.
			control.ClearModifiedFlag();
			// Show is called on both paths so a caller outside the editor always sees the result,
			// even when the editor window was hidden.
			Instance.Show();
			
			return control;
		}

		/// <summary>
		/// Used by other functions to open a new alert from a file.
		/// </summary>
		/// <param name="fileName">File name of alert to be opened.</param>
		public ctlEditorAlert OpenAlert(string fileName)
		{
			if (FindDockItem(fileName) is beeDockContainerItem value)
			{
				ctlEditorAlert openControl = GetTabControl(value) as ctlEditorAlert;
				SelectDockingTabFromClientControl(openControl);
				Instance.Show();
				return openControl;
			}

			ctlEditorAlert control;
			object signaleditor = ctlEditorAlert.NewFromFile(fileName);
			if (signaleditor is ctlEditorAlert editorf)
			{
				control = editorf;
			}
			else
			{
				return null;
			}
			control.Dock = DockStyle.Fill;
			
			object requestkind = string.Format(Resources.Editors.ctlEditorExpert.DecodeString(2, 2, 1311664567), Resources.Editors.Common.LookupMessage(), Resources.Editors.ctlEditorAlert.GetTitleText());
			control.OnOpenScript += OpenScriptHandler;
			control.OnSaveScript += SaveScriptHandler;
			control.OpenUfnRequested += OpenUfnRequestedHandler;
			control.SetTooltipFlag(tooltipButton.Checked);
			
			DockContainerItem documentContainer = CreateEditorTab(control, requestkind as string, 1, System.Guid.Empty);
			control.SetParentDocument(documentContainer as beeDockContainerItem);
			control.ClearModifiedFlag();
			Instance.Show();
			
			return control;
		}

		/// <summary>
		/// Used by other functions to open a new expert from a file.
		/// </summary>
		/// <param name="fileName">File name of expert to be opened.</param>
		public ctlEditorExpert OpenExpert(string fileName)
		{
			if (FindDockItem(fileName) is beeDockContainerItem value)
			{
				ctlEditorExpert openControl = GetTabControl(value) as ctlEditorExpert;
				SelectDockingTabFromClientControl(openControl);
				Instance.Show();
				return openControl;
			}

			ctlEditorExpert control;
			object editor = ctlEditorExpert.NewFromFile(fileName);
			if (editor is ctlEditorExpert controle)
			{
				control = controle;
			}
			else
			{
				return null;
			}
			
			control.Dock = DockStyle.Fill;
			object requestkind = string.Format(Resources.Editors.ctlEditorExpert.DecodeString(1, 0, 1311664565), Resources.Editors.Common.LookupMessage(), Resources.Editors.ctlEditorExpert.GetNoticeText());
			control.OnOpenScript += OpenScriptHandler;
			control.OnSaveScript += SaveScriptHandler;
			control.OpenUfnRequested += OpenUfnRequestedHandler;
			control.SetTooltipFlag(tooltipButton.Checked);

			DockContainerItem documentContainer = CreateEditorTab(control, requestkind as string, 2, System.Guid.Empty);
			control.SetParentDocument(documentContainer as beeDockContainerItem);
			control.ClearModifiedFlag();
			Instance.Show();
			
			return control;
		}

		/// <summary>
		/// Used by other functions to open a new signal from a file.
		/// </summary>
		/// <param name="fileName">File name of signal to be opened.</param>
		public ctlEditorSignal OpenSignal(string fileName)
		{
			if (FindDockItem(fileName) is beeDockContainerItem value)
			{
				ctlEditorSignal openControl = GetTabControl(value) as ctlEditorSignal;
				SelectDockingTabFromClientControl(openControl);
				Instance.Show();
				return openControl;
			}

			ctlEditorSignal control;
			object signaleditor = ctlEditorSignal.NewFromFile(fileName);

			if (signaleditor is ctlEditorSignal editorf)
			{
				control = editorf;
			}
			else
			{
				return null;
			}
			
			control.Dock = DockStyle.Fill;
			object requestkind = string.Format(Resources.Editors.ctlEditorExpert.DecodeString(30, 2, 1311664567), Resources.Editors.Common.LookupMessage(), Resources.Editors.ctlEditorSignal.GetHintText());
			control.OnOpenScript += OpenScriptHandler;
			control.OnSaveScript += SaveScriptHandler;
			control.OpenUfnRequested += OpenUfnRequestedHandler;
			control.SetTooltipFlag(tooltipButton.Checked);
			DockContainerItem documentContainer = CreateEditorTab(control, requestkind as string, 3, System.Guid.Empty);
			control.SetParentDocument(documentContainer as beeDockContainerItem);
			control.ClearModifiedFlag();
			Instance.Show();
			
			return control;
		}

		/// <summary>
		/// Used by other functions to open a new indicator from a file.
		/// </summary>
		/// <param name="fileName">File name of indicator to be opened.</param>
		public ctlEditorIndicator OpenIndicator(string fileName)
		{
			if (FindDockItem(fileName) is beeDockContainerItem value)
			{
				ctlEditorIndicator openControl = GetTabControl(value) as ctlEditorIndicator;
				SelectDockingTabFromClientControl(openControl);
				Instance.Show();
				return openControl;
			}

			ctlEditorIndicator control;
			object signaleditor = ctlEditorIndicator.NewFromFile(fileName);
			
			if (signaleditor is ctlEditorIndicator editorf)
			{
				control = editorf;
			}
			else
			{
				return null;
			}
			
			control.Dock = DockStyle.Fill;
			object requestkind = string.Format(Resources.Editors.ctlEditorExpert.DecodeString(24, 8, 1311664573), Resources.Editors.Common.LookupMessage(), Resources.Editors.ctlEditorIndicator.ResourceString12());
			control.OnOpenScript += OpenScriptHandler;
			control.OnSaveScript += SaveScriptHandler;
			control.OpenUfnRequested += OpenUfnRequestedHandler;
			control.SetTooltipFlag(tooltipButton.Checked);
			DockContainerItem documentContainer = CreateEditorTab(control, requestkind as string, 4, System.Guid.Empty);
			control.SetParentDocument(documentContainer as beeDockContainerItem);
			control.ClearModifiedFlag();
			Instance.Show();
			
			return control;
		}

		/// <summary>
		/// Handles clicks on Open Signal button
		/// </summary>
		private void OpenFileButtonClick(object a, EventArgs e)
		{
			ctlEditorSignal.GetOpenFileParams(out var fldr, out var fn, out var text);
			openFileDialog.InitialDirectory = fldr;
			// Title is cleared and then set again from the script kind's own dialog text.
			openFileDialog.Title = string.Empty;
			openFileDialog.Title = text;
			//set the filter
			openFileDialog.Filter = fn;
			//let the user select files
			openFileDialog.Multiselect = true;
			if (openFileDialog.ShowDialog() == DialogResult.OK)
			{
				// When a single selected file is already open, its tab is selected and nothing
				// else is done.
				if (openFileDialog.FileNames.Length == 1 && FindDockItem(openFileDialog.FileName) is beeDockContainerItem value)
				{
					SelectDockingTabFromClientControl(GetTabControl(value));
					return;
				}
				// Unlike the OpenX methods, this handler never calls Instance.Show, because the
				// click comes from the editor form itself.
				Cursor = Cursors.WaitCursor;
				string[] files = openFileDialog.FileNames;
               
					// Each file is checked against open tabs; a file that is already open has its
					// tab selected instead of getting a second one.
					for (int i = 0; i < files.Length; i++)
					{
					if (FindDockItem(files[i]) is beeDockContainerItem opened)
					{
						SelectDockingTabFromClientControl(GetTabControl(opened));
						continue;
					}



					// A file that does not load as a signal editor is skipped without a message,
					// and the loop goes on with the next file.
					if ((ctlEditorSignal.NewFromFile(files[i]) is ctlEditorSignal a1))
					{
						a1.Dock = DockStyle.Fill;
						object requestkind = string.Format(Resources.Editors.ctlEditorExpert.DecodeString(18, 6, 1311664563), Resources.Editors.Common.LookupMessage(), Resources.Editors.ctlEditorSignal.GetHintText());
						a1.OnOpenScript += OpenScriptHandler;
						a1.OnSaveScript += SaveScriptHandler;
						a1.OpenUfnRequested += OpenUfnRequestedHandler;
						a1.SetTooltipFlag(tooltipButton.Checked);
						DockContainerItem documentContainer = CreateEditorTab(a1, requestkind as string, 3, System.Guid.Empty);
						a1.SetParentDocument(documentContainer as beeDockContainerItem);
						a1.ClearModifiedFlag();
					}
				}
				Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// Handles clicks on Open Indicator button
		/// </summary>
		private void OpenFileFromPanelClick(object a, EventArgs e)
		{
			ctlEditorIndicator.GetOpenFileParams(out var fldr, out var fn, out var text);
			openFileDialog.InitialDirectory = fldr;
			openFileDialog.Title = string.Empty;
			openFileDialog.Title = text;
			//set the filter
			openFileDialog.Filter = fn;
			//let the user select files
			openFileDialog.Multiselect = true;
			if (openFileDialog.ShowDialog() == DialogResult.OK)
			{
				// When a single selected file is already open, its tab is selected and nothing
				// else is done.
				if (openFileDialog.FileNames.Length == 1 && FindDockItem(openFileDialog.FileName) is beeDockContainerItem value)
				{
					SelectDockingTabFromClientControl(GetTabControl(value));
					return;
				}
				Cursor = Cursors.WaitCursor;
				string[] files = openFileDialog.FileNames;
				// Each file is checked against open tabs, so an indicator that is already open
				// has its tab selected instead of getting a second one.
				for (int i = 0; i < files.Length; i++)
				{
					if (FindDockItem(files[i]) is beeDockContainerItem opened)
					{
						SelectDockingTabFromClientControl(GetTabControl(opened));
						continue;
					}
					
					// A file that does not load as an indicator editor is skipped without a
					// message.
					if (ctlEditorIndicator.NewFromFile(files[i]) is ctlEditorIndicator a1)
					{
						a1.Dock = DockStyle.Fill;
						object requestkind = string.Format(Resources.Editors.ctlEditorExpert.DecodeString(0, 6, 1311664563), Resources.Editors.Common.LookupMessage(), Resources.Editors.ctlEditorIndicator.ResourceString12());
						a1.OnOpenScript += OpenScriptHandler;
						a1.OnSaveScript += SaveScriptHandler;
						a1.OpenUfnRequested += OpenUfnRequestedHandler;
						a1.SetTooltipFlag(tooltipButton.Checked);
						DockContainerItem documentContainer = CreateEditorTab(a1, requestkind as string, 4, System.Guid.Empty);
						a1.SetParentDocument(documentContainer as beeDockContainerItem);
						a1.ClearModifiedFlag();
					}
				}
				Cursor = Cursors.Default;
			}
		}

		#endregion Event Handlers
	}
}
