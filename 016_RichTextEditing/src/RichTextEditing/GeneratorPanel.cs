/*
 * A WinForms user control that loads a GeneratorData object from a file, binds its planning
 * settings, underlyings and conditions into child controls, and saves it back. The two open
 * methods show the open dialog, load the file, bind the result through SetData, record the path in
 * theSettings.Title and set Mode; the mode then decides which of the two save-as handlers acts.
 * Every save path checks theSettings.Values.HasPendingChanges, calls controlPlanner.SetData,
 * writes the file, then adds or removes the generator in PlanningRunner by its auto-run setting.
 * Analysis and newsletter work run on the thread pool through Task.Run.
 */
using calneVo;
using beeExpertGenerator;
using beeExpertGenerator.Forms;
using beeUI.Planning;
using DevComponents.DotNetBar;
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace RichTextEditing
{
	internal sealed partial class GeneratorPanel : UserControl
	{
		internal sealed class ႰႤႷႷ { }

		internal enum PanelMode
		{
			Expert,
			Planning
		}

		/// <summary>
		/// The generator being edited; null means none is loaded, and every save and start method
		/// returns early in that case.
		/// </summary>
		private GeneratorData m_Data;

		private string m_RecentFileName;

		/// <summary>
		/// Set to Expert by OpenGenerator and to Planning by OpenGeneratorWithPlanning;
		/// HandleMenuAction acts only in Expert and HandleSaveAction only in Planning.
		/// </summary>
		private PanelMode m_Mode;

		private IContainer components = null;

		private ChartSelectionGridControl chartImage;

		private CtlPlanner controlPlanner;

		private OpenFileDialog dlgOpen;

		private SaveFileDialog dlgSave;

		private PanelEx panelStatus;

		private ExpandableSplitter splitterCondition;

		private ExpandableSplitter splitterStatus;

		/// <summary>
		/// Title holds the path of the file last opened or saved, and SaveGeneratorFile needs it to
		/// be non-empty; Values receives the generator's conditions in SetData.
		/// </summary>
		private PlanningRunner.PanelState theSettings;

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public GeneratorData CurrentGenerator
		{
			get
			{
				return m_Data;
			}
			set
			{
				SetData(value);
			}
		}
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string FilePath
		{
			get
			{
				// Returns the stored path unchanged, while DisplayPath passes the same value
				// through FormatText.
				return theSettings.Title;
			}
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public string DisplayPath
		{
			get
			{
				return GeneratorData.FormatText<string>(theSettings.Title, 998, 932);
			}
		}
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public PanelMode Mode
		{
			get
			{
				return m_Mode;
			}
			set
			{
				m_Mode = value;
			}
		}

		/// <summary>
		/// Stores the reference first, then feeds the three child views; with null each view is
		/// also given null, so nothing from the previous generator stays on screen.
		/// </summary>
		private void SetData(GeneratorData pData)
		{
			m_Data = pData;
			if (pData != null)
			{
				ChartSettingsControl.SetPlanningSettings<PlanningSettings, CtlPlanner>(controlPlanner, pData.Planning, '͛', 801);
				chartImage.ChartSelections = pData.Underlyings;
				theSettings.Values.Conditions = pData.Conditions;
			}
			else
			{
				ChartSettingsControl.SetPlanningSettings<PlanningSettings, CtlPlanner>(controlPlanner, null, 'ǀ', 442);
				chartImage.ChartSelections = null;
				theSettings.Values.Conditions = null;
			}
		}

		public void OpenGenerator()
		{
			dlgOpen.Title = GeneratorData.ResolveText(737002025, typeof(ChartSelectionGridControl), typeof(RichTextEditor), 7);
			dlgOpen.Filter = ExpertDialog.ResolveString(1776586499, 0, 24);
			dlgOpen.DefaultExt = GeneratorData.ResolveText(737002947, typeof(GeneratorData.ChartSelectionHolder), typeof(ExpertType), 7);
			dlgOpen.FileName = m_RecentFileName;
			// A cancelled dialog leaves data, title and mode exactly as they were.
			if (dlgOpen.ShowDialog() != DialogResult.OK)
			{
				return;
			}
			try
			{
				// The finally block restores the cursor even when LoadFromFile throws; the
				// exception itself still propagates to the caller.
				Cursor = Cursors.WaitCursor;
				object obj = GeneratorData.LoadFromFile(dlgOpen.FileName, true, out var _);
				// A load that yields null or another type changes nothing and shows no message.
				if (obj is GeneratorData)
				{
					SetData(obj as GeneratorData);
					theSettings.Title = dlgOpen.FileName;
					Mode = PanelMode.Expert;
				}
			}
			finally
			{
				Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// Save-as for a generator opened in Expert mode: validate, let the planner push its state,
		/// ask for a path, write, sync PlanningRunner, then record the path.
		/// </summary>
		public void HandleMenuAction()
		{
			if (Mode != PanelMode.Expert)
			{
				return;
			}
			if (m_Data == null)
			{
				return;
			}
			// When HasPendingChanges returns false, an error dialog is shown and nothing is
			// written.
			if (!theSettings.Values.HasPendingChanges())
			{
				ConditionData.ShowErrorDialog<IWin32Window, string, string>(ExpertDialog.ResolveString(1776584918, 1, 25), GeneratorData.ResolveText(737003002, typeof(GeneratorData.SecondBarSerieHolder), typeof(ConditionTabsControl), 3), true, null, 516, 638);
				return;
			}
			// Runs before the dialog and SaveToFile, so whatever it updates is in place when the
			// file is written.
			controlPlanner.SetData();
			dlgSave.Title = ExpertDialog.ResolveString(1776584900, 2, 13);
			dlgSave.Filter = ExpertDialog.ResolveString(1776586498, 1, 28);
			dlgSave.DefaultExt = GeneratorData.ResolveText(737002951, typeof(ExpertDialog), typeof(EmbeddedAssemblyLoader.GridResourceOwner), 3);
			dlgSave.FileName = m_RecentFileName;
			if (dlgSave.ShowDialog() != DialogResult.OK)
			{
				return;
			}
			// On a failed write the title stays unchanged and PlanningRunner is not touched.
			if (!m_Data.SaveToFile(dlgSave.FileName))
			{
				return;
			}
			// Keeps PlanningRunner in step with the file just saved: auto-run on registers the
			// whole generator, off removes it by ID.
			if (PlanningRunner.GetAutoRun<PlanningSettings>(m_Data.Planning, 814, 830))
			{
				PlanningRunner.AddPlanner(m_Data);
			}
			else
			{
				PlanningRunner.RemovePlanner(m_Data.ID);
			}
			// Updated only after a successful write, so a later SaveGeneratorFile writes to this
			// same path.
			theSettings.Title = dlgSave.FileName;
			ToastNotification.Show(this, GeneratorData.ResolveText(737002892, typeof(PanelMode), typeof(ChartSelectionGridControl.ColumnId), 4), 5000);
		}

		public void OpenGeneratorWithPlanning()
		{
			dlgOpen.Title = GeneratorData.ResolveText(737002935, typeof(EmbeddedAssemblyLoader), typeof(EmbeddedAssemblyLoader), 2);
			dlgOpen.Filter = ExpertDialog.ResolveString(1776584873, 5, 12);
			dlgOpen.DefaultExt = GeneratorData.ResolveText(737002837, typeof(ConditionTabsControl.TabFactory), typeof(TextGenerator.DelegateCache), 4);
			dlgOpen.FileName = m_RecentFileName;
			if (dlgOpen.ShowDialog() != DialogResult.OK)
			{
				return;
			}
			try
			{
				Cursor = Cursors.WaitCursor;
				object obj = GeneratorData.LoadFromFile(dlgOpen.FileName, true, out var _);
				if (!(obj is GeneratorData))
				{
					return;
				}
				SetData(obj as GeneratorData);
				theSettings.Title = dlgOpen.FileName;
				Mode = PanelMode.Planning;
			}
			finally
			{
				Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// Counterpart of HandleMenuAction for Planning mode, following the same sequence with
		/// different dialog texts.
		/// </summary>
		public void HandleSaveAction()
		{
			if (Mode != PanelMode.Planning)
			{
				return;
			}
			if (m_Data == null)
			{
				return;
			}
			if (!theSettings.Values.HasPendingChanges())
			{
				ConditionData.ShowErrorDialog<IWin32Window, string, string>(ExpertDialog.ResolveString(1776584915, 4, 17), GeneratorData.ResolveText(737003000, typeof(ConditionTabsControl.TabItemBridge), typeof(ConditionTabsControl.TabFactory), 1), true, null, 671, 741);
				return;
			}
			controlPlanner.SetData();
			dlgSave.Title = GeneratorData.ResolveText(737002824, typeof(ChartSettingsControl), typeof(TextGenerator.DelegateCache), 0);
			dlgSave.Filter = ExpertDialog.ResolveString(1776584875, 7, 7);
			dlgSave.DefaultExt = GeneratorData.ResolveText(737002837, typeof(ConditionTabsControl.TabFactory), typeof(PanelMode), 4);
			dlgSave.FileName = m_RecentFileName;
			if (dlgSave.ShowDialog() != DialogResult.OK)
			{
				return;
			}
			if (!m_Data.SaveToFile(dlgSave.FileName))
			{
				return;
			}
			if (PlanningRunner.GetAutoRun<PlanningSettings>(m_Data.Planning, 490, 506))
			{
				PlanningRunner.AddPlanner(m_Data);
			}
			else
			{
				PlanningRunner.RemovePlanner(m_Data.ID);
			}
			theSettings.Title = dlgSave.FileName;
			ToastNotification.Show(this, GeneratorData.ResolveText(737002891, typeof(PlanningRunner.GeneratorSlot), typeof(ExpertSerializer), 3), 5000);
		}

		/// <summary>
		/// Saves without a dialog to the path in Title; before any open or save-as the title is
		/// empty and the method does nothing. The title is not changed here.
		/// </summary>
		public void SaveGeneratorFile()
		{
			if (string.IsNullOrEmpty(theSettings.Title))
			{
				return;
			}
			if (m_Data == null)
			{
				return;
			}
			if (!theSettings.Values.HasPendingChanges())
			{
				ConditionData.ShowErrorDialog<IWin32Window, string, string>(ExpertDialog.ResolveString(1776584927, 8, 7), GeneratorData.ResolveText(737003007, typeof(FrmExpertGenerator), typeof(AlertScriptEditor), 6), true, null, 34, 88);
				return;
			}
			controlPlanner.SetData();
			if (!m_Data.SaveToFile(theSettings.Title))
			{
				return;
			}
			if (PlanningRunner.GetAutoRun<PlanningSettings>(m_Data.Planning, 60, 44))
			{
				PlanningRunner.AddPlanner(m_Data);
			}
			else
			{
				PlanningRunner.RemovePlanner(m_Data.ID);
			}
			ToastNotification.Show(this, GeneratorData.ResolveText(737002891, typeof(AlertScriptEditor), typeof(CountInputForm), 3), 5000);
		}

		/// <summary>
		/// Returns right after queuing RunAnalysis, so the caller does not wait for the analysis to
		/// finish.
		/// </summary>
		public void StartAnalysis()
		{
			if (m_Data == null)
			{
				return;
			}
			if (!theSettings.Values.HasPendingChanges())
			{
				ConditionData.ShowErrorDialog<IWin32Window, string, string>(ExpertDialog.ResolveString(1776584919, 0, 31), GeneratorData.ResolveText(737003005, typeof(GeneratorData), typeof(ChartSelectionGridControl.ColumnId), 4), true, null, 246, 140);
				return;
			}
			Task.Run(new Action(RunAnalysis));
		}

		/// <summary>
		/// The job is created before the null check, but Run is queued only when data exists and
		/// the change check passes.
		/// </summary>
		public void StartNewsletter()
		{
			NewsletterJob job = new NewsletterJob();
			job.Owner = this;
			if (m_Data == null)
			{
				return;
			}
			if (!theSettings.Values.HasPendingChanges())
			{
				ConditionData.ShowErrorDialog<IWin32Window, string, string>(ExpertDialog.ResolveString(1776584918, 1, 24), GeneratorData.ResolveText(737003005, typeof(FrmExpertGenerator.OnCreateChartImageDelegate), typeof(TextGenerator.DelegateCache), 4), true, null, 138, 240);
				return;
			}
			// FindForm is called here, on the calling thread, before the job is queued; the job
			// then only uses the stored reference.
			job.TargetForm = FindForm();
			Task.Run(new Action(job.Run));
		}

		/// <summary>
		/// These forwarding methods each guard against a null target, so calling them before the
		/// child controls or settings exist does nothing.
		/// </summary>
		public void ReloadConditions()
		{
			if (chartImage != null)
			{
				chartImage.AddSelection();
			}
		}

		public void ClearConditions()
		{
			if (chartImage != null)
			{
				chartImage.RemoveSelected();
			}
		}

		public void ApplyRunnerSettings()
		{
			if (theSettings.Values != null)
			{
				theSettings.Values.AddCondition();
			}
		}

		public void RefreshRunnerView()
		{
			if (theSettings.Values != null)
			{
				theSettings.Values.DeleteCondition();
			}
		}

		public void RefreshRunnerLayout()
		{
			if (theSettings.Values != null)
			{
				theSettings.Values.EditConditions();
			}
		}

		private void SaveButton_Click(object sender, EventArgs e)
		{
			SaveGeneratorFile();
		}

		/// <summary>
		/// Runs on a thread-pool thread; the message form appears only after GenerateAnalysis
		/// returns.
		/// </summary>
		private void RunAnalysis()
		{
			m_Data.GenerateAnalysis();
			beeExpertGenerator.Properties.Resources.ShowMessageForm<string, string, IWin32Window>(ExpertDialog.ResolveString(1776586524, 4, 18), GeneratorData.ResolveText(737002088, typeof(AlertScriptEditor), typeof(GeneratorPanel), 3), true, null, '͆', '͆');
		}

		/// <summary>
		/// Hooks resource resolution once, before the type is first used.
		/// </summary>
		[System.Security.SecuritySafeCritical]
		static GeneratorPanel()
		{
			PlanningRunner.HookResourceResolve();
		}

		/// <summary>
		/// Carries the owner and its form from the calling thread to the thread-pool thread that
		/// executes Run.
		/// </summary>
		private sealed class NewsletterJob
		{
			public GeneratorPanel Owner;

			public Form TargetForm;

			private MethodInvoker m_FocusInvoker;

			internal void Run()
			{
				Owner.m_Data.GenerateNewsletter();
				// The focus step runs only when a target form was captured, IsControlAlive reports
				// true and IsControlReady reports false.
				if (TargetForm != null && CountInputForm.IsControlAlive<Control>(TargetForm, 'Ȑ', 530) && !CountInputForm.IsControlReady<Control>(TargetForm, 120, 'X'))
				{
					// The invoker is built on first need and reused on later runs of the same job.
					if (m_FocusInvoker == null)
					{
						m_FocusInvoker = new MethodInvoker(FocusTargetForm);
					}
					CreateChartImageEventArgs.InvokeControl<Control, Delegate>(TargetForm, m_FocusInvoker, 64, 'N');
				}
				// The closing message is shown whether or not the focus step ran.
				beeUI.beeDialogs.ShowTaskMessage(ExpertDialog.ResolveString(1776586512, 8, 21), GeneratorData.ResolveText(737002095, typeof(EmbeddedAssemblyLoader.ExplicitSizeMarker), typeof(ConditionTabsControl.TabItemBridge), 4), true, null);
			}

			/// <summary>
			/// Calls PrepareControl on the form before giving it focus.
			/// </summary>
			internal void FocusTargetForm()
			{
				UnconditionedData.PrepareControl<Control>(TargetForm, 849, 'ͼ');
				TargetForm.Focus();
			}

			[System.Security.SecuritySafeCritical]
			static NewsletterJob()
			{
				PlanningRunner.HookResourceResolve();
			}
		}

		/// <summary>
		/// Holds references to toolbar and menu items plus an IsInitialized flag; the shown code
		/// gives it no behaviour of its own.
		/// </summary>
		internal sealed class ToolbarControls
		{
			internal bool IsInitialized;

			internal IContainer Components;

			internal LibraryRichTextBox CharTable;

			internal ToolStripComboBox ExpertCombo;

			internal ToolStripButton OpenButton;

			internal ToolStripSeparator FirstSeparator;

			internal ToolStripButton SaveButton;

			internal ToolStripButton NewButton;

			internal ToolStripButton RunButton;

			internal ToolStripButton CopyButton;

			internal ToolStripButton ExportButton;

			internal ToolStripSeparator SecondSeparator;

			internal ToolStripMenuItem FileMenu;

			internal ToolStripMenuItem EditMenu;

			internal ToolStripMenuItem ViewMenu;

			internal ToolStripMenuItem ToolsMenu;

			internal ToolStripButton HelpButton;

			internal ToolStripButton SettingsButton;

			internal ToolStripMenuItem ExportMenu;

			internal ToolStripMenuItem PrintMenu;

			internal ToolStripMenuItem ExitMenu;

			internal ToolbarControls()
			{
			}
		}
	}
}
