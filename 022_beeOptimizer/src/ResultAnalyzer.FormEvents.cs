/*
 * Wires the result analyzer window's events: a double-clicked parameter or criterion cell is
 * copied into its row's "max z" cell, the 3D chart can be exported as PNG or print-previewed, and
 * loading seeds the ribbon controls and chart projection from default 3D settings. Load suspends
 * chart auto-refresh, fills the controls from Actual3dSetting, sets the projection, applies the
 * settings through ApplyVisualSettingMode and only then turns refresh back on. Resizing places the
 * second group box at half the first one's height.
 */
using System;
using System.Linq;
using System.Windows.Forms;

using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

using Nevron.GraphicsCore;
using Nevron.Chart;
using Nevron.Chart.WinForm;
using Nevron.UI.WinForm.Controls;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;

using beeOptimizer.My;

using System.Windows.Forms.DataVisualization.Charting;

namespace beeOptimizer
{
	public partial class ResultAnalyzer : RibbonForm
	{
		private void GridPanel0_CellDoubleClick(object sender, DevComponents.DotNetBar.SuperGrid.GridCellDoubleClickEventArgs e)
		{
			int idx = e.GridCell.ColumnIndex;

			double va;
			// The column is looked up in the clicked cell's own panel. Its name is matched
			// case-sensitively, against the Param resource as it is here and against the
			// lowercased Criterion resource below.
			GridColumn dc = e.GridPanel.Columns[idx];
			if (string.Compare(dc.Name, My.Resources.Resources.Param, false) == 0)
			{
				va = Conversions.ToDouble(e.GridCell.Value);
				e.GridCell.GridRow.Cells["Max Z".ToLower()].Value = va;
			}

			if (Operators.CompareString(dc.Name, My.Resources.Resources.Criterion.ToLower(), false) == 0)
			{
				va = Conversions.ToDouble(e.GridCell.Value);
				e.GridCell.GridRow.Cells["Max Z".ToLower()].Value = va;
			}
		}

		private void ButtonClearChart_Click(object a, EventArgs e)
		{
			this.NChartControl1.Refresh();
		}

		private void ButtonSaveAs_Click(object a, EventArgs e)
		{
			object Owner;
			DialogResult res;

			Owner = new SaveFileDialog();
			// An unset path, or one equal to the Control resource, is replaced by the My Documents
			// folder joined with a resource-supplied suffix.
			if (Information.IsNothing(m.IndicatorFilePath) | string.Compare(m.IndicatorFilePath, My.Resources.Resources.Control, false) == 0)
			{
				m.IndicatorFilePath = string.Concat(System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments), My.Resources.Resources.path_2_scan_progress_report_for_forex_robot);
			}

			try
			{
				Information.UBound(m.IndicatorFilePath.Split('\\'));
			}
			catch (System.Exception ex)
			{
				// Any exception from the path check shows the folder message and execution still
				// goes on to the dialog.
				ProjectData.SetProjectError(ex);
				MessageBox.Show(My.Resources.Resources.Folder_not_found);
				ProjectData.ClearProjectError();
			}

			var ddr = (SaveFileDialog)Owner;
			ddr.InitialDirectory = m.IndicatorFilePath;
			ddr.Filter = My.Resources.Resources.Scan_progress_file_PNG____png;
			ddr.Title = My.Resources.Resources.Save_progress_indicator_as_Png;

			res = ((SaveFileDialog)Owner).ShowDialog();
			// Cancelling the dialog returns with nothing exported.
			if (!(res == DialogResult.OK))
				return;
			string path = ((SaveFileDialog)Owner).FileName;

			try
			{
				var img = new NPngImageFormat();
				// The chart is written as PNG and then opened with the shell's default handler. A
				// failure in either step is reported with the exception message under the Caption
				// title.
				NChartControl1.ImageExporter.SaveToFile(path, img);
				System.Diagnostics.Process.Start(path);
				MessageBox.Show(My.Resources.Resources.Png_image_file_has_been_successfully_saved_);
			}
			catch (System.Exception ex)
			{
				ProjectData.SetProjectError(ex);
				System.Exception ey = ex;
				MessageBox.Show(ey.Message, My.Resources.Resources.Caption);
				ProjectData.ClearProjectError();
			}
		}

		private void ButtonPrintPreview_Click(object a, EventArgs e)
		{
			this._chartPrintManager.ShowPrintPreview();
		}

		private void RibbonForm1_FormClosing(object a, FormClosingEventArgs e)
		{
		}

		private void ResultAnalyzer_Load(object a, EventArgs e)
		{
			// With refresh off, the many control and projection changes below do not each trigger
			// a redraw. Refresh is re-enabled only after ApplyVisualSettingMode has run.
			this.NChartControl1.AutoRefresh = false;
			this.Actual3dSetting = User_3D_Settings.Actual_Settings_Default();

			while (true)
			{
				this.ComboBoxSurfaceType1.SelectedIndex = (int)this.Actual3dSetting.Actual_FillMode;
				this.CheckBoxItem_ShowSurface.Checked = true;

				this.CheckBox_Contour.Checked = Conversions.ToBoolean(Interaction.IIf(this.Actual3dSetting.Actual_DrawFlat, true, false));
				this.ComboBoxSurfaceType2.SelectedIndex = (int)this.Actual3dSetting.Actual_SurfaceFrameMode;
				this.ComboBoxSurfacecolor.SelectedIndex = (int)this.Actual3dSetting.Actual_SurfaceColor;
				this.ButtonItem_ShowWireframe.Checked = false;

				this.CheckBoxItem_ShowExtremum_Max.Checked = this.Actual3dSetting.Actual_ShowMax;
				this.CheckBoxItem_ShowExtremum_Min.Checked = this.Actual3dSetting.Actual_ShowMin;

				// Only one cursor-mode button ends up checked, and None clears all three. Any
				// other mode value leaves the buttons as they were.
				switch (this.Actual3dSetting.Actual_CurrentDragMode)
				{
					case DragMode.None:
						{
							this.ButtonItem_CoursorMode_Rotate.Checked = false;
							this.ButtonItem_CoursorMode_Zoom.Checked = false;
							this.ButtonItem_CoursorMode_Pan.Checked = false;
							break;
						}

					case DragMode.Rotate:
						{
							this.ButtonItem_CoursorMode_Rotate.Checked = true;
							this.ButtonItem_CoursorMode_Zoom.Checked = false;
							this.ButtonItem_CoursorMode_Pan.Checked = false;
							break;
						}

					case DragMode.Zoom:
						{
							this.ButtonItem_CoursorMode_Rotate.Checked = false;
							this.ButtonItem_CoursorMode_Zoom.Checked = true;
							this.ButtonItem_CoursorMode_Pan.Checked = false;
							break;
						}

					case DragMode.Pan:
						{
							this.ButtonItem_CoursorMode_Rotate.Checked = false;
							this.ButtonItem_CoursorMode_Zoom.Checked = false;
							this.ButtonItem_CoursorMode_Pan.Checked = true;
							break;
						}

					default:
						{
							break;
						}
				}

				// The first chart gets a fixed orthogonal start view: rotation -38, elevation 28,
				// zoom 100.
				var progressive = NChartControl1.Charts[0].Projection;
				progressive.Rotation = -38f;
				progressive.Elevation = 28f;
				progressive.Zoom = 100f;
				progressive.ViewerRotation = 0f;
				progressive.Type = ProjectionType.Orthogonal;

				break;
			}

			ApplyVisualSettingMode(this.Actual3dSetting);
			this.NChartControl1.AutoRefresh = true;
		}

		private void ResultAnalyzer_SizeChanged(object a, EventArgs e)
		{
			// Math.Round rounds halves to even, so a group box height of 501 gives 250.5, which
			// rounds to 250. The checked cast throws on overflow.
			this.GroupBoxForm2.Top = checked((int)Math.Round(this.GroupBoxForm.Height / 2d));
			this.NChartControl1.Width = this.GroupBoxForm2.Width;
		}
	}
}
