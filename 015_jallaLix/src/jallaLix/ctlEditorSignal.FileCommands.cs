/*
 * Lets a four-pane signal editor switch panes, build and check its script, and start, open or save
 * documents. The text of the trading, primary, secondary and tertiary editors is copied into the
 * shared indicatorOutput.strategyScript, in that order, before export or save; only after that is
 * the script passed to Verify. The open and save events only store handlers on indicatorOutput,
 * and Open and Save call those handlers to get a path, doing nothing when none are attached. The
 * parent dock item and Titolo together decide the document caption shown to the user.
 */
using calneVo;
using zalneBex;
using beeScriptEditor;
using beeScripts;
using beeUI;
using DevComponents.DotNetBar;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace jallaLix
{
	public partial class ctlEditorSignal : UserControl, IEditor
	{
		/// <summary>
		/// Index 0 selects tradingEditor and 1 to 3 select the primary, secondary and tertiary
		/// editors; each gets focus and becomes sourceEditor, while any other index sets
		/// sourceEditor to null so no pane from an earlier tab remains selected.
		/// </summary>
		private void OnEditorTabChanged(object sender, SuperTabStripSelectedTabChangedEventArgs e)
		{
			switch (indicatorOutput.tabControl.SelectedTabIndex)
			{
				case 0:
					indicatorOutput.tradingEditor.Focus();
					indicatorOutput.sourceEditor = indicatorOutput.tradingEditor;
					break;
				case 1:
					primaryEditor.Focus();
					indicatorOutput.sourceEditor = primaryEditor;
					break;
				case 2:
					secondaryEditor.Focus();
					indicatorOutput.sourceEditor = secondaryEditor;
					break;
				case 3:
					tertiaryEditor.Focus();
					indicatorOutput.sourceEditor = tertiaryEditor;
					break;
				default:
					indicatorOutput.sourceEditor = null;
					break;
			}
		}

		/// <summary>
		/// Handlers are kept on indicatorOutput rather than in this control, so Open and Save read
		/// indicatorOutput.onOpenScript and onSaveScript directly.
		/// </summary>
		public event TOnOpenScript OnOpenScript
		{
			add
			{
				indicatorOutput.onOpenScript += value;
			}
			remove
			{
				indicatorOutput.onOpenScript -= value;
			}
		}

		public event TOnSaveScript OnSaveScript
		{
			add
			{
				indicatorOutput.onSaveScript += value;
			}
			remove
			{
				indicatorOutput.onSaveScript -= value;
			}
		}

		/// <summary>
		/// Unlike the two events above, these handlers are kept in this control's
		/// openUfnRequestedHandler field.
		/// </summary>
		public event torleDexScriptEditor.OpenUfnRequestedEventHandler OpenUfnRequested
		{
			add
			{
				openUfnRequestedHandler += value;
			}
			remove
			{
				openUfnRequestedHandler -= value;
			}
		}

		/// <summary>
		/// The caption is refreshed at once; a null doc leaves UpdateDocumentTitle with nothing to
		/// change.
		/// </summary>
		public void SetParentDocument(beeDockContainerItem doc)
		{
			indicatorOutput.dockItem = doc;
			UpdateDocumentTitle();
		}

		public beeDockContainerItem GetParentDocument()
		{
			return indicatorOutput.dockItem;
		}

		private void UpdateDocumentTitle()
		{
			if (indicatorOutput.dockItem != null)
			{
				// The caption is Titolo followed by " - Edited " and a hint text, so Titolo
				// "Trend" gives a caption starting "Trend - Edited ".
				indicatorOutput.dockItem.Text = new StringBuilder().Append(indicatorOutput.tradingEditor.Titolo).Append(" - Edited ").Append(Resources.Editors.ctlEditorSignal.GetHintText()).ToString();
			}
		}

		/// <summary>
		/// The script and file name are filled in even when the method returns false, but
		/// dependencies stays null unless Verify passes. The file name is Titolo plus ".sig" in the
		/// strategy folder, so "Trend" becomes Trend.sig there.
		/// </summary>
		public bool GetExportThisData(out ScriptBase fileObject, out string fileName, out List<string> dependencies)
		{
			Resources.Indicators.ScriptedIndicator.SetScript0Buy<StrategyScript, string>(indicatorOutput.strategyScript, indicatorOutput.tradingEditor.fct.Text, 388, 505);
			Resources.Editors.ctlEditorIndicator.ApplyScriptExitSettings<string, StrategyScript>(indicatorOutput.strategyScript, primaryEditor.fct.Text, 544, 'Ƀ');
			Resources.Editors.ctlEditorIndicator.ApplyScript2ExitLong<string, StrategyScript>(indicatorOutput.strategyScript, secondaryEditor.fct.Text, 972, 912);
			Resources.Editors.ctlEditorIndicator.ApplyScriptExitSettings<string, StrategyScript>(indicatorOutput.strategyScript, tertiaryEditor.fct.Text, 449, 'ƥ');
			fileObject = indicatorOutput.strategyScript;
			fileName = Path.Combine(brameDorFolders.strategyFolder, new StringBuilder().Append(indicatorOutput.tradingEditor.Titolo).Append(".sig").ToString());
			dependencies = null;
			if (!Verify(out string errorMsg))
			{
				return false;
			}
			dependencies = indicatorOutput.scriptLines;
			return true;
		}

		/// <summary>
		/// CheckSave runs before any text is replaced so the current document can still be dealt
		/// with.
		/// </summary>
		public void New()
		{
			CheckSave();
			indicatorOutput.tradingEditor.fct.Text = Resources.Editors.ctlEditorExpert.DecodeString(24, 8, 1311664546);
			primaryEditor.fct.Text = Resources.Editors.ctlEditorExpert.DecodeString(30, 0, 1311664554);
			secondaryEditor.fct.Text = Resources.Editors.ctlEditorExpert.DecodeString(26, 4, 1311664558);
			tertiaryEditor.fct.Text = Resources.Editors.ctlEditorExpert.DecodeString(25, 0, 1311664554);
			indicatorOutput.tradingEditor.fct.Text = IndicatorSerialization.LookupException.LookupString(1351680675, 7, null);
			indicatorOutput.tradingEditor.Titolo = Resources.Editors.Common.LookupMessage();
			// Undo history is cleared after the new texts are set, so undo cannot bring back the
			// previous document's text.
			indicatorOutput.tradingEditor.fct.ClearUndo();
			primaryEditor.fct.ClearUndo();
			secondaryEditor.fct.ClearUndo();
			tertiaryEditor.fct.ClearUndo();
			isModified = false;
			indicatorOutput.scriptName = string.Empty;
			UpdateDocumentTitle();
		}

		/// <summary>
		/// Without an onOpenScript handler nothing happens. A null or empty name from the handler
		/// means no file was chosen, so neither CheckSave nor LoadScript runs.
		/// </summary>
		public void Open()
		{
			if (indicatorOutput.onOpenScript == null)
			{
				return;
			}
			string filter = string.Format(Resources.Editors.ctlEditorIndicator.ResolveCachedString(4, 8, 1659748580), Resources.Editors.ctlEditorSignal.GetLabelText());
			string fileName = indicatorOutput.onOpenScript(brameDorFolders.strategyFolder, filter, Resources.Editors.ctlEditorSignal.GetMessageText(), brameDor.frmIndicatorSearch.CombinePath<string, string>(indicatorOutput.tradingEditor.Titolo, ".sig", '\u0097', 136));
			if (!string.IsNullOrEmpty(fileName))
			{
				CheckSave();
				LoadScript(this, fileName);
			}
		}

		public void Save()
		{
			if (indicatorOutput.onSaveScript == null)
			{
				return;
			}
			// The editor texts are written into the script first so Verify checks what is on
			// screen now.
			Resources.Indicators.ScriptedIndicator.SetScript0Buy<StrategyScript, string>(indicatorOutput.strategyScript, indicatorOutput.tradingEditor.fct.Text, 875, 790);
			Resources.Editors.ctlEditorIndicator.ApplyScriptExitSettings<string, StrategyScript>(indicatorOutput.strategyScript, primaryEditor.fct.Text, 760, 'ʛ');
			Resources.Editors.ctlEditorIndicator.ApplyScript2ExitLong<string, StrategyScript>(indicatorOutput.strategyScript, secondaryEditor.fct.Text, 997, 953);
			Resources.Editors.ctlEditorIndicator.ApplyScriptExitSettings<string, StrategyScript>(indicatorOutput.strategyScript, tertiaryEditor.fct.Text, 513, 'ɥ');
			string errorMessage;
			if (!Verify(out errorMessage))
			{
				// When Verify fails the user sees an error dialog and is never asked for a path.
				ctlDebugEasyScriptWindows.ShowErrorDialog<string, IWin32Window, string>(Resources.Editors.ctlEditorSignal.GetCaptionText(), Resources.Editors.ctlEditorSignal.GetPromptText(), true, null, 934, 1013);
				return;
			}
			string defaultName = string.Empty;
			// A default file name is offered only when Titolo differs from the value New assigns;
			// otherwise the default stays empty.
			if (indicatorOutput.tradingEditor.Titolo != Resources.Editors.Common.LookupMessage())
			{
				defaultName = brameDor.frmIndicatorSearch.CombinePath<string, string>(indicatorOutput.tradingEditor.Titolo, ".sig", '\u03A2', 957);
			}
			string filter = string.Format(Resources.Editors.ctlEditorIndicator.ResolveCachedString(12, 4, 1659748584), Resources.Editors.ctlEditorSignal.GetLabelText());
			string filepath = indicatorOutput.onSaveScript(brameDorFolders.strategyFolder, filter, Resources.Editors.ctlEditorSignal.GetTitleText(), defaultName);
			// An empty path means the save was cancelled and nothing changes.
			if (!string.IsNullOrEmpty(filepath))
			{
				try
				{
					ScriptBase.SaveToFile<StrategyScript>(indicatorOutput.strategyScript, filepath, Resources.Editors.ctlEditorExpert.DecodeString(5, 5, 1311664559));
				}
				catch (Exception e)
				{
					// When writing fails, the error is logged and the method returns, so
					// isModified and the caption keep their old values.
					Logger.Main.Error(Resources.Editors.ctlEditorExpert.DecodeString(15, 2, 1311665283), e);
					return;
				}
				isModified = false;
				// The saved file name without its extension becomes the new title, so Trend.sig
				// gives "Trend".
				indicatorOutput.tradingEditor.Titolo = Path.GetFileNameWithoutExtension(filepath);
				UpdateDocumentTitle();
			}
		}
	}
}
