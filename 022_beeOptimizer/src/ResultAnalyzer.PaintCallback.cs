/*
 * Keeps the 3D result chart's maximum and minimum markers in place after each panel paint, and
 * builds SuperGrid columns from stored column settings. The paint callback first finds the
 * watermarks tagged as MaxValue or MinValue. It then anchors each tagged callout to the model
 * point built from the matching Actual_Max or Actual_Min X, Y and Z values. Next it projects those
 * same values to view pixels to move the found watermarks, and finally asks the chart control to
 * recalculate its layout. ColumnTAG holds header, name, type, width, visibility and alignment
 * settings, and GetColum turns them into a GridColumn that points back to its settings object.
 */
using System;
using System.Collections;
using System.Drawing;
using Nevron.Chart;
using Nevron.Chart.WinForm;
using Nevron.GraphicsCore;

namespace beeOptimizer
{
	public partial class ResultAnalyzer : DevComponents.DotNetBar.RibbonForm
	{
		private sealed partial class ႰႠႥႠ : NPaintCallback
		{
			/// <summary>
			/// Runs after the panel has painted, so the positions use the chart's current axes and
			/// projection; it returns at once unless Ⴐ.Ⴀ.ႰႳႭ is true.
			/// </summary>
			public override void OnAfterPaint(NPanel panel, NPanelPaintEventArgs paintArgs)
			{
				if (!Ⴐ.Ⴀ.ႰႳႭ)
				{
					return;
				}
				// The first chart is cast with as, so it is null if that element is not an NChart;
				// both watermark blocks below use it for axes and projection.
				NChart chart = (object)beeOptimizerBase.Ⴃ<NChartCollection>(Tools.ႰႠႨႣ.GetCharts<NChartControl>(Ⴐ.Ⴀ.GetChartControl(), 363, 380), 0, 'ɩ', 580) as NChart;
				System.Windows.Forms.Control control = Ⴐ.Ⴀ.GetChartControl();
				// Both start null, so a kind with no tagged watermark leaves its placement block
				// below skipped.
				NWatermark maxWatermark = null;
				NWatermark minWatermark = null;
				// The highest index is the count minus one, so a count of 3 visits indexes 0, 1
				// and 2, and a count of 0 gives -1 and skips the loop.
				int lastIndex = checked(beeOptimizer.My.Resources.Icon_resources.GetCount<NPanelDeck>(Tools.ႰႠႨႣ.Ⴐ<NChartControl>(control as NChartControl, 813, 794), 121, 58) - 1);
				for (int index = 0; index <= lastIndex; index++)
				{
					NWatermark watermark = (object)beeOptimizerBruteForce.ႰႠႤႤ.ႨႥ<NWatermarkCollection>(Tools.ႰႠႨႣ.Ⴐ<NChartControl>(control as NChartControl, 181, 130), index, 682, 694) as NWatermark;
					if (MyTextBoxEditControl.Ⴄ<object>(Tools.ႰႠႨႰ.GetObjectValue<object>(ResultAnalyzer.ႰႠႤႷ.GetTag<NChartElement>(watermark, 965, 987), 330, 280), 82, ')'))
					{
						continue;
					}
					// Only watermarks whose tag is a TagPerWatermark can carry a marker type; any
					// other tag is ignored.
					if (!(ResultAnalyzer.ႰႠႤႷ.GetTag<NChartElement>(watermark, 755, 749) is TagPerWatermark))
					{
						continue;
					}
					// A later watermark of the same type replaces an earlier one, so only the last
					// MaxValue and the last MinValue watermark are moved.
					switch (((TagPerWatermark)ResultAnalyzer.ႰႠႤႷ.GetTag<NChartElement>(watermark, 103, 121)).myWatermarkType)
					{
					case WatermarkType.MaxValue:
						maxWatermark = watermark;
						break;
					case WatermarkType.MinValue:
						minWatermark = watermark;
						break;
					}
				}

				// The enumerator is held as object and cast to IEnumerator at each use, and the
				// finally block below releases it.
				object callouts = beeOptimizer.My.MyComputer.GetEnumerator<NChartElementComposite>(ResultAnalyzer.ႰႠႥႤ.GetPanels<NChartControl>((NChartControl)control, 733, 767), 25, '\u001B');
				try
				{
					while ((callouts as IEnumerator).MoveNext())
					{
						object current = Tools.ႰႠႨႰ.GetObjectValue<object>((callouts as IEnumerator).Current, 945, 995);
						// Elements that are not NCallout are skipped, so other panels in the
						// collection stay untouched.
						if (!(current is NCallout))
						{
							continue;
						}
						NCallout callout = (NCallout)current;
						if (MyTextBoxEditControl.Ⴄ<object>(Tools.ႰႠႨႰ.GetObjectValue<object>(ResultAnalyzer.ႰႠႤႷ.GetTag<NChartElement>(callout, 624, 622), 957, 1007), 953, 'ς'))
						{
							continue;
						}
						if (!(ResultAnalyzer.ႰႠႤႷ.GetTag<NChartElement>(callout, 736, 766) is TagPerWatermark))
						{
							continue;
						}
						switch (((TagPerWatermark)ResultAnalyzer.ႰႠႤႷ.GetTag<NChartElement>(callout, 218, 196)).myWatermarkType)
						{
						case WatermarkType.MaxValue:
						{
							NVector3DF maxPoint = default(NVector3DF);
							// Each coordinate is converted from a scale value to model space on
							// its own axis: X on PrimaryX, Y on PrimaryY and Z on Depth.
							maxPoint.X = Tools.TransformScaleToModel<NAxisBase>(MyGridGaugeRenderControl.Axis<NChart>(beeOptimizerBase.Ⴃ<NChartCollection>(Tools.ႰႠႨႣ.GetCharts<NChartControl>((NChartControl)control, 888, 879), 0, '|', 81), StandardAxis.PrimaryX, '\u0002', ':'), false, Ⴐ.Ⴀ.Actual_MaxXValue, 348, 295);
							maxPoint.Y = Tools.TransformScaleToModel<NAxisBase>(MyGridGaugeRenderControl.Axis<NChart>(beeOptimizerBase.Ⴃ<NChartCollection>(Tools.ႰႠႨႣ.GetCharts<NChartControl>(control as NChartControl, 452, 467), 0, 'ˑ', 764), StandardAxis.PrimaryY, 'È', 'ð'), false, Ⴐ.Ⴀ.Actual_MaxYValue, 922, 993);
							maxPoint.Z = Tools.TransformScaleToModel<NAxisBase>(MyGridGaugeRenderControl.Axis<NChart>(beeOptimizerBase.Ⴃ<NChartCollection>(Tools.ႰႠႨႣ.GetCharts<NChartControl>((NChartControl)control, 609, 630), 0, 'Ŗ', 379), StandardAxis.Depth, '˃', '˻'), false, Ⴐ.Ⴀ.Actual_MaxZValue, 633, 514);
							// The anchor ties the callout to a 3D model point of the first chart
							// rather than to a fixed pixel position.
							NChartAnchor maxAnchor = new NModelPointAnchor(beeOptimizerBase.Ⴃ<NChartCollection>(Tools.ႰႠႨႣ.GetCharts<NChartControl>(control as NChartControl, 877, 890), 0, '>', 19), new NVector3DF(maxPoint.X, maxPoint.Y, maxPoint.Z));
							MyGridGaugeEditControl.SetAnchor<NAnchor, NAnchorPanel>(callout, (NModelPointAnchor)maxAnchor, 109, '\u000B');
							break;
						}
						case WatermarkType.MinValue:
						{
							NVector3DF minPoint = default(NVector3DF);
							// Same conversion as the MaxValue case, but fed from the Actual_Min
							// values.
							minPoint.X = Tools.TransformScaleToModel<NAxisBase>(MyGridGaugeRenderControl.Axis<NChart>(beeOptimizerBase.Ⴃ<NChartCollection>(Tools.ႰႠႨႣ.GetCharts<NChartControl>((NChartControl)control, 1020, 1003), 0, 'ʾ', 659), StandardAxis.PrimaryX, '\u0085', '½'), false, Ⴐ.Ⴀ.Actual_MinXValue, 978, 937);
							minPoint.Y = Tools.TransformScaleToModel<NAxisBase>(MyGridGaugeRenderControl.Axis<NChart>(beeOptimizerBase.Ⴃ<NChartCollection>(Tools.ႰႠႨႣ.GetCharts<NChartControl>((NChartControl)control, 809, 830), 0, 'ǋ', 486), StandardAxis.PrimaryY, '¾', '\u0086'), false, Ⴐ.Ⴀ.Actual_MinYValue, 759, 652);
							minPoint.Z = Tools.TransformScaleToModel<NAxisBase>(MyGridGaugeRenderControl.Axis<NChart>(beeOptimizerBase.Ⴃ<NChartCollection>(Tools.ႰႠႨႣ.GetCharts<NChartControl>((NChartControl)control, 837, 850), 0, 'Ŷ', 347), StandardAxis.Depth, 'ɜ', 'ɤ'), false, Ⴐ.Ⴀ.Actual_MinZValue, 698, 705);
							object minAnchor = new NModelPointAnchor(beeOptimizerBase.Ⴃ<NChartCollection>(Tools.ႰႠႨႣ.GetCharts<NChartControl>(control as NChartControl, 461, 474), 0, 'j', 71), new NVector3DF(minPoint.X, minPoint.Y, minPoint.Z));
							MyGridGaugeEditControl.SetAnchor<NAnchor, NAnchorPanel>(callout, minAnchor as NModelPointAnchor, 701, '˛');
							break;
						}
						}
					}
				}
				finally
				{
					// Disposal runs even if the loop throws, and only when the enumerator
					// implements IDisposable.
					if ((callouts as IEnumerator) is IDisposable)
					{
						((IDisposable)callouts).Dispose();
					}
				}

				if (!MyTextBoxEditControl.Ⴄ<object>(maxWatermark, 523, 'ɰ'))
				{
					NPointF maxViewPoint = default(NPointF);
					NVector3DF maxModelPoint = default(NVector3DF);
					// The transformation combines the view context with the chart's projection, so
					// 3D model points map to 2D view coordinates under the current rotation.
					NModel3DToViewTransformation maxTransformation = new NModel3DToViewTransformation(beeOptimizerBruteForce.ႰႠႤႠ.GetContext<Nevron.Chart.View.NView>(ResultAnalyzer.ႰႠႥႨ.ႤႰ<NChartControl>(control as NChartControl, 710, 702), 789, 876), MyGridGaugeEditControl.GetProjection<NChart>(chart, 'Ǣ', 'ǩ'));
					NVector3DF maxScalePoint = default(NVector3DF);
					// The scale values are narrowed to float before conversion, so very large or
					// very precise values lose digits.
					maxScalePoint.X = (float)Ⴐ.Ⴀ.Actual_MaxXValue;
					maxScalePoint.Y = (float)Ⴐ.Ⴀ.Actual_MaxYValue;
					maxScalePoint.Z = (float)Ⴐ.Ⴀ.Actual_MaxZValue;
					maxModelPoint.X = chart.Axis(StandardAxis.PrimaryX).TransformScaleToModel(false, maxScalePoint.X);
					maxModelPoint.Y = chart.Axis(StandardAxis.PrimaryY).TransformScaleToModel(false, maxScalePoint.Y);
					maxModelPoint.Z = chart.Axis(StandardAxis.Depth).TransformScaleToModel(false, maxScalePoint.Z);
					// Transform writes the projected point into maxViewPoint through the ref
					// argument.
					maxTransformation.Transform(maxModelPoint, ref maxViewPoint);
					// Both coordinates are wrapped as pixel lengths, the unit the watermark
					// Location expects here.
					NPointL maxLocation = new NPointL(new NLength(maxViewPoint.X, NGraphicsUnit.Pixel), new NLength(maxViewPoint.Y, NGraphicsUnit.Pixel));
					maxWatermark.TransformViewPointToParent(ref maxViewPoint);
					maxWatermark.Location = maxLocation;
				}

				// Repeats the maximum steps for the minimum point, with the view context and
				// projection read directly from the control and chart.
				if (!Microsoft.VisualBasic.Information.IsNothing(minWatermark))
				{
					NPointF minViewPoint = default(NPointF);
					NVector3DF minModelPoint = default(NVector3DF);
					NModel3DToViewTransformation minTransformation = new NModel3DToViewTransformation(((NChartControl)control).View.Context, chart.Projection);
					NVector3DF minScalePoint = default(NVector3DF);
					minScalePoint.X = (float)Ⴐ.Ⴀ.Actual_MinXValue;
					minScalePoint.Y = (float)Ⴐ.Ⴀ.Actual_MinYValue;
					minScalePoint.Z = (float)Ⴐ.Ⴀ.Actual_MinZValue;
					minModelPoint.X = chart.Axis(StandardAxis.PrimaryX).TransformScaleToModel(false, minScalePoint.X);
					minModelPoint.Y = chart.Axis(StandardAxis.PrimaryY).TransformScaleToModel(false, minScalePoint.Y);
					minModelPoint.Z = chart.Axis(StandardAxis.Depth).TransformScaleToModel(false, minScalePoint.Z);
					minTransformation.Transform(minModelPoint, ref minViewPoint);
					NPointL minLocation = new NPointL(new NLength(minViewPoint.X, NGraphicsUnit.Pixel), new NLength(minViewPoint.Y, NGraphicsUnit.Pixel));
					minWatermark.TransformViewPointToParent(ref minViewPoint);
					minWatermark.Location = minLocation;
				}

				// Layout is recalculated after the watermarks and callouts have moved.
				Ⴐ.Ⴀ.GetChartControl().RecalcLayout();
			}
		}

		public partial class ColumnTAG
		{
			public string _headerText;

			public string _Nome;

			public Type _renderType;

			public Type _EditorType;

			public bool _IsParameter;

			/// <summary>
			/// Copied to the column's Visible flag, so false builds a column that exists but is
			/// hidden.
			/// </summary>
			public bool _isVisuble;

			public object _Tag;

			/// <summary>
			/// Passed on to the column's width when the column is built.
			/// </summary>
			public int _Width;

			public DevComponents.DotNetBar.SuperGrid.Style.Alignment _Alignment;

			/// <summary>
			/// NotSet is the marker that makes GetColum fall back to MiddleRight cell alignment
			/// unless a caller sets another value.
			/// </summary>
			public ColumnTAG()
			{
				_Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.NotSet;
			}

			/// <summary>
			/// Builds a new GridColumn on each call, so columns from repeated calls share these
			/// settings but are separate grid objects.
			/// </summary>
			public DevComponents.DotNetBar.SuperGrid.GridColumn GetColum()
			{
				DevComponents.DotNetBar.SuperGrid.GridColumn column = new DevComponents.DotNetBar.SuperGrid.GridColumn();
				beeOptimizerBruteForce.ႰႠႤႤ.SetHeaderText<DevComponents.DotNetBar.SuperGrid.GridColumn, string>(column, _headerText, 758, 687);
				Object_3DTools_Parameters_ComboBox.SetName<string, DevComponents.DotNetBar.SuperGrid.GridColumn>(column, beeOptimizer.My.MyApplication.Ⴀ<string>(_Nome, 'ɡ', 'ȁ'), 'Ϗ', 932);
				beeOptimizerBruteForce.ႰႠႤႼ.ႭႳ<Type, DevComponents.DotNetBar.SuperGrid.GridColumn>(column, _renderType, 430, 497);
				beeOptimizerBruteForce.ႰႠႤႼ.ႭႳ<Type, DevComponents.DotNetBar.SuperGrid.GridColumn>(column, _EditorType, 546, 578);
				Tools.ႰႠႨႣ.SetWidth<DevComponents.DotNetBar.SuperGrid.GridColumn>(column, _Width, 784, 'ͱ');
				// When NotSet, MiddleRight is passed with the column's default cell style; any
				// other value is assigned to that style directly.
				if (_Alignment == DevComponents.DotNetBar.SuperGrid.Style.Alignment.NotSet)
				{
					Tools.SetAlignment<DevComponents.DotNetBar.SuperGrid.Style.CellVisualStyle>(((DevComponents.DotNetBar.SuperGrid.Style.VisualStyles<DevComponents.DotNetBar.SuperGrid.Style.CellVisualStyle>)Tools.ႰႠႨႰ.GetCellStyles<DevComponents.DotNetBar.SuperGrid.GridColumn>(column, 'å', '\u0087')).Default, DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, 839, 846);
				}
				else
				{
					column.CellStyles.Default.Alignment = _Alignment;
				}
				// Header text is always aligned MiddleLeft, whatever the cell alignment is.
				column.HeaderStyles[DevComponents.DotNetBar.SuperGrid.Style.StyleType.Default].Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft;
				((DevComponents.DotNetBar.SuperGrid.GridElement)column).Visible = _isVisuble;
				((DevComponents.DotNetBar.SuperGrid.GridElement)column).Tag = this;
				// The column's Tag holds this ColumnTAG, so code that has the grid column can get
				// back to its settings.
				return column;
			}

			/// <summary>
			/// Assigns the colour only when key XOR check equals 32; for example key 97 with check
			/// 65 gives 32 and assigns, while any other result does nothing and reports nothing.
			/// </summary>
			internal static void SetBackSecondaryColor<TChartArea>(TChartArea chartArea, Color color, char key, short check) where TChartArea : System.Windows.Forms.DataVisualization.Charting.ChartArea
			{
				if (((key ^ check) - 32) == 0)
				{
					chartArea.BackSecondaryColor = color;
				}
			}

			/// <summary>
			/// The name goes through object to string, so a TName that is not a string throws
			/// InvalidCastException, and null sets the name to null.
			/// </summary>
			internal static void SetControlName<TName, TControl>(TControl control, TName name, int key, char check) where TName : class where TControl : System.Windows.Forms.Control
			{
				control.Name = (string)(object)name;
			}
		}
	}
}
