/*
 * Handles the script editor's file workflows: the form's shared open and save dialogs, the "New"
 * buttons that create empty editor tabs, and the handlers that load script files into tabs. The
 * function, alert and expert open handlers follow the same path: set up the dialog from the editor
 * type's parameters, skip files that are already open, load each remaining file, connect the
 * editor's open/save/UFN events back to this form, and add it as a tab. The form's
 * `openFileDialog` is shared by all of these, so each caller must set every property it relies on
 * before showing it. Autocomplete regeneration may arrive from another thread and is moved onto
 * the UI thread first.
 */
using DevComponents.DotNetBar;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;
using beeUI;
using beeScripts;
using FastColoredTextBoxNS;
using System.IO;
using System.Linq;
using beeScriptEditor;
using calneVo;

namespace jallaLix
{
	/// <summary>
	/// Script Editor
	/// </summary>
	public partial class frmEditor : RibbonForm
	{
		/// <summary>
		/// Editors raise `OnOpenScript` into this handler and get back the chosen path, or an empty
		/// string if the dialog is cancelled.
		/// </summary>
		private string OpenScriptHandler(string filter, string FileName, string Title, string InitialDirectory)
		{
			openFileDialog.Filter = filter;
			openFileDialog.InitialDirectory = InitialDirectory;
			openFileDialog.Title = Title;
			openFileDialog.FileName = FileName;
			// This must be reset because the multi-file open handlers leave `Multiselect` set to
			// true, and only the single `FileName` is returned here.
			openFileDialog.Multiselect = false;
			if ((openFileDialog.ShowDialog() == DialogResult.OK))
			{
				return openFileDialog.FileName;
			}
			else
			{
				return string.Empty;
			}
		}
		/// <summary>
		/// Prompt the user with a SaveFile dialog
		/// </summary>
		/// <param name="filter">Allowed file extensions</param>
		/// <param name="FileName">Initial filename</param>
		/// <param name="Title">Title of the dialog</param>
		/// <returns>The name of the file to save or empty string</returns>
		private string SaveScriptHandler(string filter, string FileName, string Title, string InitialDirectory)
		{
			// This is subscribed to each editor's `OnSaveScript`; an empty return means the user
			// cancelled, so callers must check for it before writing.
			saveFileDialog.Filter = filter;
			saveFileDialog.InitialDirectory = InitialDirectory;
			saveFileDialog.Title = Title;
			saveFileDialog.FileName = FileName;
			if ((saveFileDialog.ShowDialog() == DialogResult.OK))
			{
				return saveFileDialog.FileName;
			}
			else
			{
				return string.Empty;
			}
		}
		/// <summary>
		/// This may be called from a worker thread. In that case it re-invokes itself on the UI
		/// thread and returns, so everything after the check runs only on the UI thread.
		/// </summary>
		public void OnRegenerateAutocomplete(
		object sender)
		{
			//UI thread
			if (this.InvokeRequired)
			{
				// `Invoke` blocks the calling thread until the UI thread has finished the call.
				this.Invoke(new RegenerateAutocompleteHandler(this.OnRegenerateAutocomplete), sender);
				return;
			}

			// The list is refreshed first, then `autocompleteItems` is handed to `Refresh_Ufns`
			// together with a fresh empty list passed by reference.
			RefreshAutocomplete();
			List<AutocompleteItem> items = new List<AutocompleteItem>();

			torleDexScriptEditor.Refresh_Ufns(autocompleteItems, ref items);
		}

		/// <summary>
		/// A missing or empty name, or a path that does not exist on disk, is ignored without a
		/// message; only an existing file reaches `OpenFunction`.
		/// </summary>
		private void OpenUfnRequestedHandler(object sender, torleDexScriptEditor.OpenUFNRequestedEventArg e)
		{
			if (string.IsNullOrEmpty(e.FileName)
						|| (!File.Exists(e.FileName)))
			{
				return;
			}
			OpenFunction(e.FileName);
		}

		#region Buttons
		/// <summary>
		/// Create a new function
		/// </summary>
		public void BtnNewFunction_Click(object sender, EventArgs e)
		{
			// Each "New" button passes a type index to `OpenEditorTab`: function 0, alert 1,
			// expert 2, strategy (`ctlEditorSignal`) 3, indicator 4. The open handlers below reuse
			// 0, 1 and 2 for the same types.
			ctlEditorFunction ctlEditor = new ctlEditorFunction();
			ctlEditor.Dock = DockStyle.Fill;
			OpenEditorTab(ctlEditor, Resources.Editors.ctlEditorFunction.GetFooterText(), 0);
		}
		/// <summary>
		/// Create a new alert
		/// </summary>
		public void BtnNewAlert_Click(object sender, EventArgs e)
		{
			ctlEditorAlert ctlEditor = new ctlEditorAlert();
			ctlEditor.Dock = DockStyle.Fill;
			OpenEditorTab(ctlEditor, Resources.Editors.ctlEditorAlert.GetTitleText(), 1);
		}
		/// <summary>
		/// Create a new expert
		/// </summary>
		public void BtnNewExpert_Click(object sender, EventArgs e)
		{
			ctlEditorExpert ctlEditor = new ctlEditorExpert();
			ctlEditor.Dock = DockStyle.Fill;
			OpenEditorTab(ctlEditor, Resources.Editors.ctlEditorExpert.GetNoticeText(), 2);
		}
		/// <summary>
		/// Create a new strategy
		/// </summary>
		public void BtnNewStrategy_Click(object sender, EventArgs e)
		{
			ctlEditorSignal ctlEditor = new ctlEditorSignal();
			ctlEditor.Dock = DockStyle.Fill;
			OpenEditorTab(ctlEditor, Resources.Editors.ctlEditorSignal.GetHintText(), 3);
		}
		/// <summary>
		/// Create a new indicator
		/// </summary>
		public void BtnNewIndicator_Click(object sender, EventArgs e)
		{
			ctlEditorIndicator ctlEditor = new ctlEditorIndicator();
			ctlEditor.Dock = DockStyle.Fill;
			OpenEditorTab(ctlEditor, Resources.Editors.ctlEditorIndicator.ResourceString12(), 4);
		}
		/// <summary>
		/// Open a file
		/// </summary>
		private void OpenFunctionFiles(object sender, EventArgs e)
		{
			//Load script from file
			ctlEditorFunction.GetOpenFileParams(out string strFilter,
			out string strFileName, out string strInitialDir);
			// Every dialog property is reassigned because the dialog is shared with
			// `OpenScriptHandler`. Setting `Multiselect` to true lets one call open several
			// functions.
			openFileDialog.Filter = strFilter;
			openFileDialog.Title = string.Empty;
			openFileDialog.InitialDirectory = strInitialDir;
			openFileDialog.FileName = strFileName;
			openFileDialog.Multiselect = true;
			if ((openFileDialog.ShowDialog() != DialogResult.OK))
			{
				return;
			}
			// The wait cursor stays on for the whole loop, since each file is parsed and given a
			// tab before the next one.
			this.Cursor = Cursors.WaitCursor;
			object oEditor;
			// Each selected file that is not already open gets its own tab; NewFromFile may return something other than a
			// function editor, in which case that file is skipped without a message.
			foreach (string file in openFileDialog.FileNames)
			{
				//filter documents
				beeDockContainerItem ctContainer = FindDockItem(file);
				// A file that already has a tab is not loaded a second time; its existing tab is
				// brought to the front instead.
				if (ctContainer != null)
				{
					SelectDockingTabFromClientControl(GetTabControl(ctContainer));
					continue;
				}
				//create new document
				oEditor = ctlEditorFunction.NewFromFile(file);
				if (oEditor is ctlEditorFunction)
				{
					ctlEditorFunction edt = (oEditor as ctlEditorFunction);
					edt.Dock = DockStyle.Fill;
					// The tab title is built from a format string filled with two resource
					// strings.
					string strTitle = string.Format(Resources.Editors.ctlEditorExpert.DecodeString(16, 1, 1311664564), Resources.Editors.Common.LookupMessage(), Resources.Editors.ctlEditorFunction.GetFooterText());
					// Wiring these handlers makes the editor's own open and save requests use this
					// form's dialogs, and routes UFN open requests through the existence check
					// above.
					edt.OnOpenScript += OpenScriptHandler;
					edt.OnSaveScript += SaveScriptHandler;
					edt.OpenUfnRequested += OpenUfnRequestedHandler;
					// The editor copies the current state of the tooltip toggle when it is
					// created.
					edt.SetTooltipFlag(tooltipButton.Checked);
					DockContainerItem cti = CreateEditorTab(edt, strTitle, 0, Guid.Empty);
					// The editor is linked to its tab only after `CreateEditorTab` has created
					// that tab.
					edt.SetParentDocument((beeDockContainerItem)cti);
					// The modified flag is cleared last, so the loading and setup steps above do
					// not leave a new document marked as changed.
					edt.ClearModifiedFlag();
				}

			}
			// This runs only when the loop finishes; the early return on cancel never changed the
			// cursor.
			this.Cursor = Cursors.Default;
		}
		/// <summary>
		/// Open an alert
		/// </summary>
		private void OpenAlertFiles(object sender,
		EventArgs e)
		{
			//Load script from file
			ctlEditorAlert.GetOpenFileParams(out string strFilter,
			out string strFileName, out string strInitialDir);
			// The same setup as for functions, using the alert type's filter, file name and
			// folder.
			openFileDialog.Filter = strFilter;
			openFileDialog.Title = string.Empty;
			openFileDialog.InitialDirectory = strInitialDir;
			openFileDialog.FileName = strFileName;
			openFileDialog.Multiselect = true;
			if ((openFileDialog.ShowDialog() != DialogResult.OK))
			{
				return;
			}
			this.Cursor = Cursors.WaitCursor;
			object oEditor;
			// Each selected alert file is handled independently: already-open files are focused,
			// and anything `NewFromFile` does not return as an alert editor is skipped.
			foreach (string file in openFileDialog.FileNames)
			{
				//filter documents
				beeDockContainerItem ctContainer = FindDockItem(file);
				if (ctContainer != null)
				{
					SelectDockingTabFromClientControl(GetTabControl(ctContainer));
					continue;
				}
				//create new document
				oEditor = ctlEditorAlert.NewFromFile(file);
				if (oEditor is ctlEditorAlert)
				{
					ctlEditorAlert edt = (oEditor as ctlEditorAlert);
					edt.Dock = DockStyle.Fill;
					// The title uses a different format string than the function case, together
					// with the alert title text.
					string strTitle = string.Format(Resources.Editors.ctlEditorExpert.DecodeString(12, 7, 1311664562), Resources.Editors.Common.LookupMessage(), Resources.Editors.ctlEditorAlert.GetTitleText());
					edt.OnOpenScript += OpenScriptHandler;
					edt.OnSaveScript += SaveScriptHandler;
					edt.OpenUfnRequested += OpenUfnRequestedHandler;
					edt.SetTooltipFlag(tooltipButton.Checked);
					// Index 1 matches `BtnNewAlert_Click`, so opened and new alerts share the same
					// tab type.
					DockContainerItem cti = CreateEditorTab(edt, strTitle, 1, Guid.Empty);
					edt.SetParentDocument((beeDockContainerItem)cti);
					edt.ClearModifiedFlag();
				}

			}
			this.Cursor = Cursors.Default;
		}
		/// <summary>
		/// Load an expert
		/// </summary>
		private void OpenExpertFiles(object sender, EventArgs e)
		{
			//Load script from file
			ctlEditorExpert.GetOpenFileParams(out string strFilter,
			out string strFileName, out string strInitialDir);
			// The same setup as for functions, using the expert type's filter, file name and
			// folder.
			openFileDialog.Filter = strFilter;
			openFileDialog.Title = string.Empty;
			openFileDialog.InitialDirectory = strInitialDir;
			openFileDialog.FileName = strFileName;
			openFileDialog.Multiselect = true;
			if ((openFileDialog.ShowDialog() != DialogResult.OK))
			{
				return;
			}
			this.Cursor = Cursors.WaitCursor;
			object oEditor;
			foreach (string file in openFileDialog.FileNames)
			{
				//filter documents
				beeDockContainerItem ctContainer = FindDockItem(file);
				if (ctContainer != null)
				{
					SelectDockingTabFromClientControl(GetTabControl(ctContainer));
					continue;
				}
				//create new document
				oEditor = ctlEditorExpert.NewFromFile(file);
				// Only an actual expert editor gets a tab; any other result from `NewFromFile`
				// leaves that file unopened without a message.
				if (oEditor is ctlEditorExpert)
				{
					ctlEditorExpert edt = (oEditor as ctlEditorExpert);
					edt.Dock = DockStyle.Fill;
					string strTitle = string.Format(Resources.Editors.ctlEditorExpert.DecodeString(18, 3, 1311664566), Resources.Editors.Common.LookupMessage(), Resources.Editors.ctlEditorExpert.GetNoticeText());
					edt.OnOpenScript += OpenScriptHandler;
					edt.OnSaveScript += SaveScriptHandler;
					edt.OpenUfnRequested += OpenUfnRequestedHandler;
					edt.SetTooltipFlag(tooltipButton.Checked);
					// Index 2 matches `BtnNewExpert_Click`; here the parent is set with `as`, so a
					// non-`beeDockContainerItem` tab passes null rather than throwing.
					DockContainerItem cti = CreateEditorTab(edt, strTitle, 2, Guid.Empty);
					edt.SetParentDocument(cti as beeDockContainerItem);
					edt.ClearModifiedFlag();
				}
			}
			// The cursor is restored once every selected expert file has been processed.
			this.Cursor = Cursors.Default;
		}
		#endregion
	}
}
