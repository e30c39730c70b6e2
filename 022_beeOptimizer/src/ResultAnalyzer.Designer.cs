using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Text;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using beeOptimizer.My.Resources;
using beeScripts;
using global::DevComponents.DotNetBar;
using global::DevComponents.DotNetBar.SuperGrid;
using global::DevComponents.Editors;
using global::Microsoft.VisualBasic.CompilerServices;
using global::Nevron.Chart;
using global::Nevron.UI;
using Nevron.UI.WinForm.Controls;

namespace beeOptimizer
{
	[DesignerGenerated]
	public partial class ResultAnalyzer : RibbonForm
	{
		private SuperGridControl SuperGridControl1;

		private Button PulsanteChiudi;

		private Button cmbParam1;

		private Button cmbParam2;

		private Label Label1;

		private OpenFileDialog OFD;

		private Chart Chart1;

		private NButton GridChartButton;

		private ContextMenuStrip CellMenu;

		private ToolStripMenuItem Response_Column_Cell_Menu;

		private ToolStripMenuItem WeightedResponse_Column_Cell_Menu;

		private Button PulsanteZoomOUT;

		private Button PulsanteZoomIN;

		private RibbonControl RibbonControl1;

		private RibbonBar RibbonBarFile;

		private ApplicationButton ButtonRibbonApplication;

		private ItemContainer ItemContainer1;

		private ButtonItem NuovoReport;

		private ButtonItem AperiRisultatoOttimiz;

		private QatCustomizeItem QatCustomizeItem3;

		private ComboItem ComboItem2;

		private ComboItem ComboItem3;

		private ComboItem ComboItem4;

		private ButtonItem BottoneSalva;

		private ButtonItem BottoneChiudi;

		private ButtonItem BottoneEsci;

		private SaveFileDialog SaveFileDialog1;

		private ButtonItem ItemsTab;

		private RibbonBar RibbonBarVisualize;

		private RibbonPanel RibbonPanelTab2;

		private RibbonBar RibbonBarOpzioniVisData;

		private ComboBoxItem PickedVarsListControl;

		private ButtonItem PulsanteChiudiTab2;

		private ButtonItem PulsanteEsciTab2;

		private ButtonItem BottoneVisual;

		private LabelItem LabelX1;

		private ComboBoxItem DataSetcomboBoxItem;

		private LabelItem LabelX2;

		private ComboBoxItem ForecastFunctionsComboBoxSeries;

		private CheckBoxItem CheckBox_Force_Scale;

		private ButtonItem PulsanteCopiaGridTab2;

		private ButtonItem ButtonSetNewReportObiettivo;

		private LabelItem SelectedGoalFunctionLabelItem;

		private LabelItem SelectedIterationLabelItem;

		private ButtonItem PulsanteApriNuovoReport;

		private ButtonItem PulsanteApriStavoltaReport;

		private ComboBoxItem ComboBoxObiettivo;

		private ComboBoxItem ComboBoxIterazione;

		private RibbonBar RibbonBar_StampaBtns;

		private ButtonItem Btn_Setup_Stampa;

		private SuperTabControlPanel PanelTabPageControl;

		private SuperTabItem superTabItem1;

		private SuperTabControlPanel superTabControlPanel1;

		private SuperTabItem superTabItem3;

		private SuperTabControlPanel superTabControlPanel2;

		private PanelEx PanelEx5;

		private ItemContainer ItemContainerStampa;

		private ItemContainer ItemContainer6;

		private ItemContainer ItemContainer7;

		private ItemContainer ItemContainer8;

		private LinkedList<ResultAnalyzer.ColumnTAG> _AllPotentialFeatures;

		private OptimizationResult _CurrentLoaded;

		private bool Aperto;

		private GridRow ExtractedGrdrow;

		private string ProposedOpenFolder;

		private string SelectedFile;

		private NTaskDialog MyNtd;

		private ResultAnalyzer.IDialogManager _myIDialogManager;

		private NPrintManager _chartPrintManager;

		public SingletonImagesManager _MyImageManager;

		private List<ResultAnalyzer.ColumnTAG> _exportToMV;

		private Dictionary<Param, Object_3DTools_Parameters_ComboBox> dictionary_for_parameterization_grid;

		private bool UseSmallDataFilter;

		private double topandf;

		private double bottomandf;

		private double topscreef;

		private double bottomscreef;

		private double filterRatio;

		private int selectedIndex;

		private List<GridRow> AccumuloSelezioneRiga;

		private ResultAnalyzer.OptimizationRowSelectionEventEventHandler OptimizationRowSelectionEventEvent;

		public int LastPressedParam;

		public ResultAnalyzer.SurfaceAssign MySurfaceAssignDelegate;

		public ResultAnalyzer.IDialogManager myIDialogManager
		{
			get
			{
				return _myIDialogManager;
			}
			set
			{
				_myIDialogManager = value;
			}
		}

		public bool SalvaRisultatoCorrente(string ProposedFileName, OptimizationResult Res, string SaveFolder)
		{
			return SaveCompleteOptimizzationResult(ProposedFileName, Res, SaveFolder);
		}

		public static bool SaveCompleteOptimizzationResult(string ProposedName, OptimizationResult Res, string SaveFolder)
		{
			SaveFileDialog saveFileDialog = new SaveFileDialog();
			if (SaveFolder == null || Operators.CompareString(SaveFolder, "", TextCompare: false) == 0)
			{
				SaveFolder = System.IO.Directory.GetCurrentDirectory();
			}
			try
			{
				System.IO.Directory.CreateDirectory(SaveFolder);
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				global::Microsoft.VisualBasic.Interaction.MsgBox("Access denied");
				ProjectData.ClearProjectError();
			}
			saveFileDialog.Filter = "beeOptimizer Results (*.binres)|*.binres";
			saveFileDialog.InitialDirectory = SaveFolder;
			saveFileDialog.FileName = ProposedName;
			saveFileDialog.Title = Strings.beeConfigSaveWindowTitle;
			if (saveFileDialog.ShowDialog() != DialogResult.OK)
			{
				return false;
			}
			object fileName = saveFileDialog.FileName;
			System.IO.Stream serializationStream = new System.IO.FileStream(Conversions.ToString(fileName), System.IO.FileMode.Create);
			try
			{
				new BinaryFormatter().Serialize(serializationStream, Res);
			}
			catch (Exception ex3)
			{
				ProjectData.SetProjectError(ex3);
				Exception ex4 = ex3;
				MessageBox.Show(Strings.Risultati_NonSalvati + ex4.Message);
				throw new Exception(Strings.Risultati_NonSalvati, ex4);
			}
			finally
			{
				serializationStream.Close();
			}
			return false;
		}

		public void LoadProgettoDaFileSuDisco()
		{
			LoadProgettoDaFileSuDisco(Esamina_SalvaPrimadiChiudere: true);
		}

		public void LoadProgettoDaFileSuDisco(bool Esamina_SalvaPrimadiChiudere)
		{
			string a;
			object fileName;
			if (_CurrentLoaded != null && Esamina_SalvaPrimadiChiudere)
			{
				if (myIDialogManager == null)
				{
					List<string> list = new List<string>();
					list.Add(Strings.Chiudi_analisi);
					list.Add(Strings.ConfNok_Disk);
					list.Add(Strings.Apri_nel_cuttingDialog);
					if (Richiesta(Strings.Chiudi_analisi, this.Text, list, ImageType.Question) != 102)
					{
						return;
					}
				}
				else if (myIDialogManager.RichiestaSalvataggioSuRichiestaDiAperturaNuovoReportReport(Strings.Apri_nel_cuttingDialog, Strings.SaveCurrAnalysis_CaptionDialog1, ImageType.Question, this) == RichiestaSalvataggioSuRichiestaDiAperturaNuovoReportReport_ReturnValues.CancellaRichiesta)
				{
					return;
				}
			}
			a = string.Empty;
			fileName = LoadOptimizationResult(ProposedOpenFolder, ref a);
			if (fileName != null)
			{
				ShowResult((fileName as OptimizationResult), true, a);
			}
		}

		public static OptimizationResult LoadOptimizationResult(string DefaultOpenFolder, ref string SelectedFile)
		{
			object result = null;
			System.Windows.Forms.OpenFileDialog openFileDialog = new System.Windows.Forms.OpenFileDialog();
			if (DefaultOpenFolder == null || Operators.CompareString(DefaultOpenFolder, "", TextCompare: false) == 0)
			{
				DefaultOpenFolder = System.IO.Directory.GetCurrentDirectory();
			}
			try
			{
				System.IO.Directory.CreateDirectory(DefaultOpenFolder);
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				global::Microsoft.VisualBasic.Interaction.MsgBox("Access denied");
				ProjectData.ClearProjectError();
			}
			openFileDialog.InitialDirectory = DefaultOpenFolder;
			openFileDialog.Filter = "beeOptimizer Results (*.binres)|*.binres";
			if (openFileDialog.ShowDialog() != DialogResult.OK)
			{
				return null;
			}
			object fileName = openFileDialog.FileName;
			SelectedFile = Conversions.ToString(fileName);
			System.IO.Stream serializationStream = new System.IO.FileStream(Conversions.ToString(fileName), System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite);
			try
			{
				result = (OptimizationResult)new BinaryFormatter { Binder = new calneVo.LoadSave.SavedTypesBinder(typeof(OptimizationResult), typeof(fenviLin.BackTestResultsOptimizzer), typeof(Param)) }.Deserialize(serializationStream);
			}
			catch (Exception ex3)
			{
				ProjectData.SetProjectError(ex3);
				Exception ex4 = ex3;
				MessageBox.Show(Strings.Impossible_load + ex4.Message);
				ProjectData.ClearProjectError();
			}
			finally
			{
				serializationStream.Close();
			}
			return result as OptimizationResult;
		}

		private int Richiesta(string Messaggio, string Titolo, List<string> ListaOpzioni, ImageType IconaEmbedded)
		{
			if (ListaOpzioni == null || ListaOpzioni.Count < 1)
			{
				return 0;
			}
			MyNtd.Caption = Messaggio;
			MyNtd.CommonButtons = TaskDialogButtons.None;
			MyNtd.Content.Text = Titolo;
			MyNtd.Content.Style.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
			int count = ListaOpzioni.Count;
			List<NPushButtonElement> list = new List<NPushButtonElement>(count);
			int num4 = checked(count - 1);
			for (int num3 = 0; num3 <= num4; num3 = checked(num3 + 1))
			{
				NPushButtonElement item = new NPushButtonElement();
				item.Id = checked(100 + num3);
				item.ImageAlign = ContentAlignment.TopLeft;
				item.TextAlign = ContentAlignment.TopLeft;
				item.Style.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
				item.Text = "    " + ListaOpzioni[num3] + "  ";
				list.Add(item);
			}
			MyNtd.DefaultButtonId = 100;
			MyNtd.LargeUserButtons = list.ToArray();
			MyNtd.Content.Image = GetDialogImage(IconaEmbedded);
			return MyNtd.Show(this);
		}
	}
}
