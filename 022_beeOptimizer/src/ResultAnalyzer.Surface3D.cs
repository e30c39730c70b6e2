/*
 * Builds the parameter grid and the 3D surface chart shown in the results analyzer. The parameters
 * picked in the X and Y combo boxes become the chart's two axes. Every other parameter in m.ck
 * gets a grid row with a gauge slider for choosing its value. After the rows are rebuilt, the
 * chart refresh fills the surface series and titles its axes from
 * dictionary_for_parameterization_grid. The chart refresh removes the 3D tab when that dictionary
 * has fewer than two parameters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Windows.Forms;
using beeOptimizer.My.Resources;
using DevComponents.DotNetBar.Rendering;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Layout;
using DevComponents.DotNetBar.SuperGrid.Style;
using DevComponents.Editors;
using DevComponents.Instrumentation;
using Nevron.Chart;
using Nevron.Chart.WinForm;
using Nevron.GraphicsCore;
using beeScripts;

namespace beeOptimizer
{
	/// <summary>
		/// Gestisce l'analisi dei risultati del'Ottimizzazione
		/// della strategia selezionata
		/// </summary>
	public partial class ResultAnalyzer
	{
		/// <summary>
			/// Aggiorna lo SuperGrid associato al grafico 3D
			/// </summary>
		public void Update_Supergrid_3D_Rows()
		{
			// Nothing is rebuilt until m reports it is assigned; the chart refresh at the end also
			// runs only inside this check.
			if (m.IsAssigned)
			{
				Parameters_X_ComboBoxItem.Refresh();
				
				// Rows are rebuilt only when both combo boxes hold parameter items, but the chart
				// refresh below still runs when they do not.
				if (Parameters_X_ComboBoxItem.SelectedItem is Object_3DTools_Parameters_ComboBox && Parameters_Y_ComboBoxItem.SelectedItem is Object_3DTools_Parameters_ComboBox)
				{
					Object_3DTools_Parameters_ComboBox XItemSel = ((Object_3DTools_Parameters_ComboBox) Parameters_X_ComboBoxItem.SelectedItem);
					Object_3DTools_Parameters_ComboBox YItemSel = ((Object_3DTools_Parameters_ComboBox) Parameters_Y_ComboBoxItem.SelectedItem);
					ISerializable sourceTest = XItemSel._myparams;
					ICloneable destinationTest = YItemSel._myparams;
					
					List<Param> TuttiICheckati = new List<Param>();
					foreach (Param param in m.ck)
					{
						// Parameters are compared by reference with the two axis parameters; those
						// two are marked selected, and every other one is deselected and queued
						// for a grid row.
						if (param == sourceTest | param == destinationTest)
						{
							dictionary_for_parameterization_grid[param].IsSelected = true;
						}
						else
						{
							dictionary_for_parameterization_grid[param].IsSelected = false;
							TuttiICheckati.Add(param);
						}
					}
					
					// The grid is cleared before the layout changes, so no rows from earlier axis
					// choices stay behind.
					SuperGridControl_3DSurface.PrimaryGrid.Rows.Clear();
					
					// With no remaining parameters the grid and its panel are hidden and the chart
					// fills the space; otherwise the chart is docked right at half the container
					// width, for example 400 pixels of an 800-pixel container.
					if (TuttiICheckati.Count == 0)
					{
						SuperGridControl_3DSurface.Visible = false;
						Panel_3DSurfaceGrid.Visible = false;
						NChartControl_3DSurface.Dock = DockStyle.Fill;
					}
					else
					{
						NChartControl_3DSurface.Dock = DockStyle.Right;
						NChartControl_3DSurface.Width = Convert.ToInt32(Panel_3DSurfaceContainer.Width / 2d);
						Panel_3DSurfaceGrid.Visible = true;
						SuperGridControl_3DSurface.Visible = true;
					}
					
					foreach (Param prm in TuttiICheckati)
					{
						// Cell values are passed by position, so their order must match the grid's
						// column order.
						GridRow row3f = new GridRow(prm.Name, TagPerPoints.NoCheckNoKalkoNoHist(prm), Tools.GetOptimizationRange(prm), Tools.GetParametersParamOptimization(prm, true), TagPerPoints.NoCheckNoKalkoNoHist(prm), TagPerPoints.NoCheckNoKalkoNoHist(prm));
						Tools.SetRowImage(ref row3f, prm);
						SuperGridControl_3DSurface.PrimaryGrid.Rows.Add(row3f);
						
						// Cells are looked up by the lowercase form of each column name, so the
						// grid's column names must be in that form.
						row3f.Cells["MaxOptimDeviation".ToLower()].RenderType = typeof(MyGridGaugeRenderControl);
						row3f.Cells["MaxOptimDeviation".ToLower()].RenderParams = new object[]{TagPerPoints.NoCheckNoKalkoNoHist(prm), Tools.GetOptimizationRange(prm), Tools.GetParametersParamOptimization(prm, true)};
						row3f.Cells["sortpercorso".ToLower()].RenderType = typeof(MyTextBoxEditControl);
						row3f.Cells["checkpercorso".ToLower()].RenderParams = new object[]{dictionary_for_parameterization_grid[prm], MySurfaceAssignDelegate};
						row3f.Cells["checkpercorso".ToLower()].EditorType = typeof(MyTextBoxEditControl);
						row3f.Cells["surfaceassign".ToLower()].EditorParams = new object[]{dictionary_for_parameterization_grid[prm], MySurfaceAssignDelegate};
						row3f.Cells["MaxOptimDeviation".ToLower()].EditorType = typeof(MyGridGaugeEditControl);
						
						// The edit control is read only after its editor type is set above, so the
						// cast gets the gauge editor.
						MyGridGaugeEditControl SlideControl = (MyGridGaugeEditControl)row3f.Cells["MaxOptimDeviation".ToLower()].EditControl;
						// The scale range and its limits are both set to the parameter's
						// StartValue to EndValue, and the pointer snaps to ParamStep; for example,
						// Start 10, End 50 and Step 5 allow only 10, 15 and so on up to 50.
						SlideControl.LinearScales[0].MinValue = prm.StartValue;
						SlideControl.LinearScales[0].MaxValue = prm.EndValue;
						SlideControl.LinearScales[0].MinLimit = prm.StartValue;
						SlideControl.LinearScales[0].MaxLimit = prm.EndValue;
						SlideControl.LinearScales[0].Pointers[0].SnapInterval = prm.ParamStep;
						SlideControl.LinearScales[0].MinorTickMarks.Interval = prm.ParamStep;
						SlideControl.LinearScales[0].MinorTickMarks.Visible = true;
						
						// The movement cell starts from the value currently set for this parameter
						// in dictionary_for_parameterization_grid.
						row3f.Cells["Movement".ToLower()].Value = dictionary_for_parameterization_grid[prm].CurrentSettedValue;
						row3f.Cells["UsePerPercentDeviation".ToLower()].AllowEdit = true;
						row3f.Cells["ParValue".ToLower()].AllowEdit = true;
					}
				}
				
				Update_3D_Surface_Chart();
			}
		}
		
		/// <summary>
			/// Valorizza il grafico 3D
			/// </summary>
		private void Update_3D_Surface_Chart()
		{
			
			// Nothing is drawn unless m reports the 3D surface as enabled.
			if (m.IsSurphaced3D)
			{
				// Returns without changes when there is no first chart or it has no series,
				// because the first series is cast to the surface type.
				if (NChartControl_3DSurface.Charts[0] == null)
					return;
				if (NChartControl_3DSurface.Charts[0].Series.Count <= 0)
					return;
				
				NTriangulatedSurfaceSeries _3Dseries = ((NTriangulatedSurfaceSeries) NChartControl_3DSurface.Charts[0].Series[0]);
				Object_3DTools_Measures_ComboBox comboboxMeas = null;
				// If the selected measure is not a measures combo box item, the cast throws and
				// the method returns with the chart left unchanged.
				try
				{
					comboboxMeas = (Object_3DTools_Measures_ComboBox) Measures_3DSurface_ComboBoxItem.SelectedItem;
				}
				catch (Exception ex)
				{
					Exception E3Drapidea = ex;
					return;
				}
				
				// The series is filled from the parameter dictionary, the loaded results and the
				// chosen measure.
				Tools.SurfaceAssign(ref _3Dseries, dictionary_for_parameterization_grid, _CurrentLoaded, comboboxMeas);
				
				// The chart theme follows the red channel of the canvas colour; for example, a red
				// value of 240 picks the light theme and 30 picks the dark theme.
				if (DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters.CanvasColor.R > 127)
					Tools.SetChartLightTheme();
				else
					Tools.SetChartDarkTheme();
				
				int paramindeX = -1;
				int paramindeY = -1;
				List<int> paramssel = new List<int>();
				
				// Two parameters are needed for the X and depth axes; with fewer, the 3D tab is
				// removed.
				if (dictionary_for_parameterization_grid.Count >= 2)
				{
					//Ricerca indici dei due parametri per il grafico 3D
					Tools.GetMisureDelGrafico(dictionary_for_parameterization_grid, ref paramindeX, ref paramindeY, ref paramssel);
					
					// The indices returned are positions in the dictionary's enumeration order,
					// which is why ElementAt is used to get the axis parameters.
					KeyValuePair<Param, Object_3DTools_Parameters_ComboBox> XarametroUsato = dictionary_for_parameterization_grid.ElementAt(paramindeX);
					string nomeAxisX3D = XarametroUsato.Key.Name;
					KeyValuePair<Param, Object_3DTools_Parameters_ComboBox> YarametroUsato = dictionary_for_parameterization_grid.ElementAt(paramindeY);
					string nomeAxisY3D = YarametroUsato.Key.Name;
					
					NStandardScaleConfigurator Configurator_X3D =
						(NStandardScaleConfigurator) (((NAxisBase)
						NChartControl_3DSurface.Charts[0].Axis(StandardAxis.PrimaryX)))
						.ScaleConfigurator;
					Configurator_X3D.Title.Text = nomeAxisX3D;
					Configurator_X3D.Title.Angle = new NScaleLabelAngle(ScaleLabelAngleMode.View, 0f);
					Configurator_X3D.Title.Offset = new NLength(40);
					
					// The primary Y axis is the vertical value axis and is titled with the
					// measure's header text, while the depth axis carries the second parameter.
					NStandardScaleConfigurator Configurator_X =
				(NStandardScaleConfigurator) (((NAxisBase)
				NChartControl_3DSurface.Charts[0].Axis(StandardAxis.PrimaryY)))
				.ScaleConfigurator;
					Configurator_X.Title.Text = comboboxMeas._myColumnTAG._headerText;
					Configurator_X.Title.Angle = new NScaleLabelAngle(ScaleLabelAngleMode.View, 0f);
					Configurator_X.Title.Offset = new NLength(40);
					
					NStandardScaleConfigurator Configurator_Y3D =
						(NStandardScaleConfigurator) (((NAxisBase)
						NChartControl_3DSurface.Charts[0].Axis(StandardAxis.Depth)))
						.ScaleConfigurator;
					Configurator_Y3D.Title.Text = nomeAxisY3D;
					Configurator_Y3D.Title.Angle = new NScaleLabelAngle(ScaleLabelAngleMode.View, 0f);
					Configurator_Y3D.Title.Offset = new NLength(40);
					
					// va settato il nuovo massimo e minimo della finestra
					Tools.GetMaxMinValues(ref _3Dseries, ref Actual_MinXValue, ref Actual_MinYValue, ref Actual_MinZValue, ref Actual_MaxXValue, ref Actual_MaxYValue, ref Actual_MaxZValue);
				}
				else
				{
					// The tab and its panel are set to null after disposal, so later calls return
					// here instead of disposing them again.
					if (SuperTabItem_3DSurface == null)
						return;
					
					SuperTabControl_Results.Tabs.Remove(SuperTabItem_3DSurface);
					SuperTabItem_3DSurface.Dispose();
					SuperTabItem_3DSurface = null;
					SuperTabControlPanel_3DSurface.Dispose();
					SuperTabControlPanel_3DSurface = null;
				}
			}
		}
		
		private void Show_3DSurfaceGridProperties_Click(object sender, EventArgs e)
		{
			// Opens a non-modal property grid window for the 3D surface grid.
			PropertyGridForm _3DSgGridForm = new PropertyGridForm(SuperGridControl_3DSurface);
			_3DSgGridForm.Show();
		}
	}
}
