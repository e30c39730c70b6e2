using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DevComponents.DotNetBar;
using Microsoft.VisualBasic;
namespace beeAnalyzer
{
    public partial class BackTestReport_AGGREGATE_CHARTS_ChartDotNet_Vari : BackTestReportBase_Aggregate
    {
		internal virtual System.Windows.Forms.Button _btn_PrintGraph
		{
			get
			{
				return this.Ⴄ;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler value2 = new EventHandler(this.ႭႳ);
				if (this.Ⴄ != null)
				{
					this.Ⴄ.Click -= value2;
				}
				this.Ⴄ = value;
				if (this.Ⴄ != null)
				{
					this.Ⴄ.Click += value2;
				}
			}
		}
		internal virtual ButtonX _btnX_Action1
		{
			get
			{
				return this.Ⴀ.Ⴐ;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler value2 = new EventHandler(this.ႥႥ);
				if (this.Ⴀ.Ⴐ != null)
				{
					this.Ⴀ.Ⴐ.Click -= value2;
				}
				this.Ⴀ.Ⴐ = value;
				if (this.Ⴀ.Ⴐ != null)
				{
					this.Ⴀ.Ⴐ.Click += value2;
				}
			}
		}
		internal virtual ButtonX _btnX_Action2
		{
			get
			{
				return this.Ⴀ.Ⴍ;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler value2 = new EventHandler(this.ႭႭ);
				if (this.Ⴀ.Ⴍ != null)
				{
					this.Ⴀ.Ⴍ.Click -= value2;
				}
				this.Ⴀ.Ⴍ = value;
				if (this.Ⴀ.Ⴍ != null)
				{
					this.Ⴀ.Ⴍ.Click += value2;
				}
			}
		}
		internal virtual MyChart vdoDaFare
        {
			get
			{
				return this._vdoDaFare;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler value2 = new EventHandler(this.ႭႨ);
				MouseEventHandler value3 = new MouseEventHandler(this.ႥႨ);
				MouseEventHandler value4 = new MouseEventHandler(this.ႥႰ);
				EventHandler<ChartPaintEventArgs> value5 = new EventHandler<ChartPaintEventArgs>(this.ႥႭ);
				EventHandler<ChartPaintEventArgs> value6 = new EventHandler<ChartPaintEventArgs>(this.ႥႣ);
				EventHandler<CursorEventArgs> value7 = new EventHandler<CursorEventArgs>(this.ႥႷ);
				if (this._vdoDaFare != null)
				{
					this._vdoDaFare.Click -= value2;
					((Control)this._vdoDaFare).MouseDown -= value3;
					((Control)this._vdoDaFare).MouseMove -= value4;
					this._vdoDaFare.PostPaint -= value5;
					this._vdoDaFare.PrePaint -= value6;
					this._vdoDaFare.SelectionRangeChanged -= value7;
				}
				this._vdoDaFare = value;
				if (this._vdoDaFare != null)
				{
					this._vdoDaFare.Click += value2;
					((Control)this._vdoDaFare).MouseDown += value3;
					((Control)this._vdoDaFare).MouseMove += value4;
					this._vdoDaFare.PostPaint += value5;
					this._vdoDaFare.PrePaint += value6;
					this._vdoDaFare.SelectionRangeChanged += value7;
				}
			}
		}
		public ChartType CurrentChartType
        {
            get
            {
                return this._CurrentChartType;
            }
            set
            {
                this._CurrentChartType = value;
                if (!Information.IsNothing(this.Ⴀ._ChartMain))
                {
                    if (this.Ⴀ._ChartMain._btn_LineDraw.Checked | this.Ⴀ._ChartMain._btn_FreehandDraw.Checked)
                    {
                        if (this.vdoDaFare.Annotations.Count > 0)
                        {
                            this.vdoDaFare.Annotations[this.vdoDaFare.Annotations.Count - 1].EndPlacement();
                            this.vdoDaFare.Annotations.Remove(this.vdoDaFare.Annotations[this.vdoDaFare.Annotations.Count - 1]);
                            this.Ⴀ._ChartMain._btn_LineDraw.Checked = false;
                            this.Ⴀ._ChartMain._btn_FreehandDraw.Checked = false;
                            this.Ⴀ._ChartMain.AnnotazioneInCorso = false;
                        }
                    }
                    this.Ⴀ._ChartMain.AnnotationsCollection.Clear();
                    foreach (Annotation current in this.vdoDaFare.Annotations)
                    {
                        this.Ⴀ._ChartMain.AnnotationsCollection.Add(current);
                    }
                }
                this.vdoDaFare.Annotations.Clear();

                switch (this._CurrentChartType)
                {
                    case ChartType.Aggregate_Monthly_Standard:
                        {
                            this.Ⴀ._ChartMain = this.Ⴀ.Ⴓ[0];
                            break;
                        }

                    case ChartType.Aggregate_Monthly_Averaged:
                        {
                            this.Ⴀ._ChartMain = this.Ⴀ.Ⴓ[1];
                            break;
                        }
                }

                if (!Information.IsNothing(this.Ⴀ._ChartMain))
                {
                    foreach (Annotation current1 in this.Ⴀ._ChartMain.AnnotationsCollection)
                    {
                        this.vdoDaFare.Annotations.Add(current1);
                    }
                }
                this.Ⴀ.Ⴅ.AddSpecializzedRibbonTab(this.Ⴀ.Ⴅ.ႤႤႼ(), this);
            }
        }

		public override List<RibbonBar> GetRibbonBars()
		{
			List<RibbonBar> result;
			if (Information.IsNothing(this.Ⴀ.Ⴓ))
			{
				this.InitDrawingButtons();
			}
			if (Information.IsNothing(this.Ⴀ._ChartMain))
			{
				result = null;
			}
			else
			{
				result = Tools.Ⴄ(ref this.Ⴀ._ChartMain._btn_FreehandDraw, ref this.Ⴀ._ChartMain._btn_LineDraw, ref this.Ⴀ._ChartMain._btn_Clear, ref this.Ⴀ._ChartMain._btn_Undo, ref this.Ⴀ._ChartMain._btn_Redo, ref this.Ⴀ._ChartMain._btn_ColorPikerDD, ref MyUiController._mybaktestReportUI._MyImageManager, new Tools.ButtonItem_Click(this.ႨႨ), new Tools.ButtonItem_Click(this.ႨႭ), new Tools.ButtonItem_Click(this.ႨႷ), new Tools.ButtonItem_Click(this.ႨႣ), new Tools.ButtonItem_Click(this.ႨႥ), new Tools.ButtonItem_Click(this.ႨႠ)) as List<RibbonBar>;
			}
			return result;
		}
        private void InitDrawingButtons()
        {
            this.Ⴀ.Ⴓ = new List<RibbonTabDrawingButton>();
            this.Ⴀ.Ⴓ.Add(new RibbonTabDrawingButton());
            this.Ⴀ.Ⴓ.Add(new RibbonTabDrawingButton());
        }
	}
}
