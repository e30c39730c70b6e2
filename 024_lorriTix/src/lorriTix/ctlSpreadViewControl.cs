using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using App.Charting;
using DataFeed;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar;
using calneVo;
using zalneBex;
using beeUI;
using Views = lorriTix.Resources.Forms.MainForm.Views;
using Scanner = lorriTix.Resources.Forms.MainForm.Scanner;
using MainFormTexts = lorriTix.Resources.Forms.MainForm.Common;
using CommonTexts = lorriTix.Resources.Controls.Common;
using SpreadViewTexts = lorriTix.Resources.Controls.ctlSpreadViewControl;

namespace lorriTix
{
    public class ctlSpreadViewControl : UserControl
    {
        public enum ZScoreLevelType
        {
            AUTO,
            OPTIMIZED,
            MANUAL
        }

        // Lista de las instancias de visualización abiertas.
        public static List<ctlSpreadViewControl> instances = new List<ctlSpreadViewControl>();

        protected readonly ThreadSafeBool CLOSING = new ThreadSafeBool(false);
        // Guarda el identificado de esta instancia del spread
        public Guid ID = Guid.NewGuid();
        // Guarda la ruta para exportar documentos maual
        protected string m_exportFolder = string.Empty;
        protected int m_guiThreadID;
        // Indica si en el gráfico los spreads reciben actualizaciones en tiempo real
        protected bool m_hasRealTime = true;
        // Indica si los controles de tipo Analysis Spread recibirán los cambios de scroll y zoom producidos
        // sobre un gráfico a esta instancia del control
        protected bool m_linkedZoom = false;
        // Guarda el título del control
        protected string m_title = string.Empty;
        // Guarda el tipo de vista del control
        protected TCointergationView m_ViewType;
        // Referencia al par que se muestra en el control.
        protected CointegrationPair pair;
        // Referencia al identificador de la instancia de visualización que creó este
        public Guid ParentID = Guid.Empty;
        // Contador de ticks del timer para los refrescos periódicos
        protected int timerRefreshCounter = 0;

        // Indica como deben calcularse los límites del gráfico de zscore.
        private ZScoreLevelType zScoreType = ZScoreLevelType.AUTO;
        // Indica si el crosshair del chart está activo.
        private bool hasCrosshair = false;
        // Límites manuales del gráfico de zscore.
        private double zScoreManualUp = 0.0;
        private double zScoreManualDown = 0.0;

        private IContainer components = null;

        // Para permitir la exportación
        private SaveFileDialog saveFileDialog;

        protected Label lblRealTime;
        protected System.Windows.Forms.Timer timerNoRealtime;
        protected PanelEx pnlBackground;
        protected PanelEx panelEx1;

        internal object stateContainer = null;
        internal System.Threading.Thread workerThread = null;
        internal double spreadLevel = 0.0;
        internal SpreadChartView2 axisScaleHelper;
        internal SpreadChartControl2 fillStyleHelper;
        internal PairChartControl captionNameHelper;
        internal PanelEx topPanel;
        internal PanelEx bottomPanel;
        internal ExpandableSplitter topSplitter;
        internal ExpandableSplitter middleSplitter2;
        internal PanelEx middlePanel;
        internal ExpandableSplitter lowerSplitter;
        internal PanelEx lowerPanel;
        internal ExpandableSplitter bottomSplitter;
        internal System.Threading.Thread backgroundThread = null;
        internal double pendingDelay = 0.0;
        internal System.Threading.Thread timerThread = null;
        internal PanelEx sideTopPanel;
        internal ExpandableSplitter sideSplitter;
        internal PanelEx sideBottomPanel;
        internal SpreadChartView2 sideAxisHelper;
        internal PanelEx sideHeaderPanel;
        internal ExpandableSplitter sideHeaderSplitter;
        internal ExpandableSplitter footerSplitter;
        internal PanelEx footerTopPanel;
        internal ExpandableSplitter footerSplitterTwo;
        internal PanelEx footerPanel;
        internal PanelEx footerInnerPanel;

        internal ctlSpreadViewControl()
        {
            InitializeComponent();

            // The handle is forced here so that Invoke and BeginInvoke from worker threads work
            // before the control is ever shown. Without a handle, calls marshalled from another
            // thread throw.
            this.CreateControl();

            // Creamos el handle para ser visibles desde otro thread
            if (!this.IsHandleCreated)
                this.CreateHandle();

            // Reading Handle makes sure the native window exists. The value itself is not used.
            IntPtr handle = this.Handle;

            // Por defecto, el escalado del gráfico será el automático
            this.ZScoreType = ZScoreLevelType.AUTO;
            this.ZScoreManualUpLevel = 2.0;
            this.ZScoreManualDownLevel = -2.0;

            try
            {
                this.DoubleBuffered = true;
                this.m_guiThreadID = System.Threading.Thread.CurrentThread.ManagedThreadId;

                // On a light Metro canvas (red channel above 127) the label is drawn dark,
                // otherwise light, so the notice stays readable against the theme.
                if (StyleManager.MetroColorGeneratorParameters.CanvasColor.R > 127)
                {
                    lblRealTime.ForeColor = Color.MidnightBlue;
                }
                else
                    lblRealTime.ForeColor = Color.Orange;


                this.timerNoRealtime.Enabled = true;
                // Every instance registers itself in the static list. Dispose removes it again;
                // the list is walked in CreateView to redraw other views showing the same pair.
                instances.Add(this);
            }
            catch (Exception e)
            {
                zalneBex.Logger.Overspread.Error(e);
            }
        }

        public CointegrationPair Pair
        {
            get
            {
                // Devuelve el par que se está visualizando en el spread.
                return this.pair;
            }
        }

        public SpreadViewTemplate Template
        {
            get
            {
                // Devuelve la plantilla utilizada por el par para la visualización de
                // las estadísticas.
                if (this.pair != null)
                    return this.pair.template;
                else
                    return null;
            }
        }

        public string ExportFolder
        {
            get
            {
                // Devuelve el folder en el que se exportan los datos de visualización del spread
                return this.m_exportFolder;
            }

            set
            {
                // Fija el folder en el que se exportan los datos de visualización del spread
                this.m_exportFolder = value;
            }
        }

        public string Title
        {
            get
            {
                // Devuelve el título que se utiliza como identificador del control
                return this.m_title;
            }

            set
            {
                // Fija el título que se utiliza como identificador del control
                this.m_title = value;
            }
        }

        public TCointergationView ViewType
        {
            get
            {
                // Devuelve el tipo de vista del control
                return this.m_ViewType;
            }

            set
            {
                // Fija el tipo de vista del control
                this.m_ViewType = value;
            }
        }

        public bool LinkedZoom
        {
            get
            {
                // Devuelve verdadero o falso dependiendo de si el gráfico debe replicar en él sus propias zoom.
                return this.m_linkedZoom;
            }

            set
            {
                // Fija si el spread replicará o no los movimientos de zoom potenciales del resto de spreads.
                this.m_linkedZoom = value;
            }
        }

        public bool HasRealTime
        {
            get
            {
                // Devuelve verdadero o falso dependiendo de si el par recibe o no en tiempo real 
                // información sobre el spread.
                return this.m_hasRealTime;
            }

            set
            {
                // Indica que el gráfico recibe datos en tiempo real
                SetRealTime(value);
            }
        }

        public ZScoreLevelType ZScoreType
        {
            get
            {
                // Devuelve el tipo de escalado del gráfico.
                return this.zScoreType;
            }
            protected set
            {
                // Fija el tipo de escalado del gráfico.
                this.zScoreType = value;
            }
        }

        public double ZScoreManualUpLevel
        {
            get
            {
                // Devuelve el valor de la adaptación y límite superior del gráfico
                return this.zScoreManualUp;
            }
            protected set
            {
                // Fija el valor de la adaptación y límite superior del gráfico
                this.zScoreManualUp = value;
            }
        }

        public double ZScoreManualDownLevel
        {
            get
            {
                // Devuelve el valor de la adaptación y límite inferior del gráfico
                return this.zScoreManualDown;
            }
            protected set
            {
                // Fija el valor de la adaptación y límite inferior del gráfico
                this.zScoreManualDown = value;
            }
        }

        public bool HasCrosshair
        {
            get
            {
                // Devuelve si el crosshair del chart está activo.
                return this.hasCrosshair;
            }
            protected set
            {
                // Fija si el crosshair del chart está activo.
                this.hasCrosshair = value;
            }
        }

        protected override void Dispose

        (
            bool disposing
        )

        {
            // Elimina los recursos utilizados por el control y sus objetos contenedores.

            if (disposing)
            {
                // Raise the closing flag first so any background work that checks it stops before
                // the pair and its events are torn down.
                CLOSING.Value = true;

                if (this.pair != null)
                {
                    // Unsubscribe before stopping the pair. Otherwise a disposed control could
                    // still get OnRedraw or OnGetCalculationType callbacks and keep itself alive
                    // through the pair's delegates.
                    this.pair.OnGetCalculationType -= new CointegrationPair.OnGetCalculationTypeDelegate.OnValueChanged(OnGetCalculationType);
                    this.pair.OnRedraw -= new CointegrationPair.OnRedrawDelegate(Redraw);
                    this.pair.Stop();
                }

                this.pair = null;

                if (instances.Contains(this))
                    instances.Remove(this);

                if (components != null)
                    components.Dispose();

                components = null;
            }
            base.Dispose(disposing);
        }

        public static ctlSpreadViewControl CreateView(CointegrationPair pair, TCointergationView viewType, SpreadViewTemplate template, Guid ID, Guid ParentID)
        {
            // Crea el control de visualización del tipo indicado por viewType y le asocia el par indicado.

            try
            {
                // Refuse to open a new view in a 32-bit process once the working set passes about
                // 1.2 GB (1288490188.8 bytes is 1.2 × 2^30), since each view adds charts and
                // series and a 32-bit address space runs out near 2 GB. The user is shown a notice
                // dialog and no view is returned.
                if (!Environment.Is64BitProcess &&
                    System.Diagnostics.Process.GetCurrentProcess().WorkingSet64 > 1288490188.8)
                {
                    using (App.Grids.NoticeForm frmNotifyOutOfMemory = new App.Grids.NoticeForm())
                    {
                        frmNotifyOutOfMemory.MessageLabel.Text = Scanner.GetStatusText();
                        frmNotifyOutOfMemory.ShowDialog();
                    }

                    return null;
                }

                UserControl spread = null;
                string viewName = string.Empty;

                if (pair == null)
                    return null;

                // Both legs need a selection and a bar series. The title below reads the
                // periodicity of the first leg and the interval of the second, and would throw
                // without them.
                if (pair.AssetA.selection == null || pair.Actions.selection == null)
                    return null;

                if (pair.AssetA.barSeries == null || pair.Actions.barSeries == null)
                    return null;

                // With no results yet, only a static pair may be recalculated on the spot. A live
                // pair without results gets no view.
                if (pair.Results == null)
                {
                    if (!pair.IsStatic)
                        return null;

                    pair.FullRecalc();
                }

                // Redraw the parent grid, then every open view of the same pair, so they pick up
                // any results just computed by FullRecalc.
                if (pair.Parent != null)
                {
                    pair.Parent.Redraw(true);

                    foreach (var ctl in instances)
                        if (ctl != null && !ctl.IsDisposed && !ctl.Disposing && ctl.Pair == pair)
                            ctl.Redraw(pair);
                }

                // A view type not listed here leaves spread null, so the method falls through and
                // returns null.
                switch (viewType)
                {
                    case TCointergationView.VIEW_TECHNICAL:
                        spread = new ctlSpreadViewTechnical();
                        spread.Dock = DockStyle.Fill;
                        viewName = Views.GetDialogText();
                        break;
                    case TCointergationView.VIEW_STATISTICAL:
                        spread = new ctlSpreadViewStatistical();
                        spread.Dock = DockStyle.Fill;
                        viewName = Views.GetAxisText();
                        break;
                    case TCointergationView.VIEW_COMPLETE:
                        spread = new ctlSpreadViewComplete();
                        spread.Dock = DockStyle.Fill;
                        viewName = Views.GetLegendText();
                        break;
                    case TCointergationView.VIEW_ZSCORE:
                        spread = new ctlSpreadViewStategy();
                        spread.Dock = DockStyle.Fill;
                        viewName = Views.GetButtonText();
                        break;
                    case TCointergationView.VIEW_ASSETS_ZSCORE:
                        spread = new ctlSpreadViewAssetsZScore();
                        spread.Dock = DockStyle.Fill;
                        viewName = Views.GetTooltipText();
                        break;
                }

                // This is also false when spread is null, so an unknown view type skips the setup
                // below.
                if (spread is ctlSpreadViewControl)
                {
                    StringBuilder sTitle = new StringBuilder();
                    sTitle.AppendFormat(Views.GetWarningText(), pair,
                        ChartSelection.GetPeriodicityTitle(pair.AssetA.selection.Periodicity, pair.Actions.selection.Interval), viewName);

                    // Fijamos el folder de exportación de informaciones parciales y completas
                    (spread as ctlSpreadViewControl).ExportFolder = brameDorFolders.exportedFolder;

                    (spread as ctlSpreadViewControl).Title = sTitle.ToString();

                    // Establecemos primeramente el par asociado
                    // Las suscripciones del par se hacen en el Set del par
                    (spread as ctlSpreadViewControl).Initialize(pair);

                    // Después le fijamos la configuración de ZScore por defecto
                    (spread as ctlSpreadViewControl).SetZScoreAutoLevels();

                    // Fijamos el identificador del control padre
                    (spread as ctlSpreadViewControl).ParentID = ParentID;

                    // SetAsStaticPair is called after Initialize, which has already run
                    // ChartRecalc and Start on the pair.
                    if(pair.IsStatic)
                    {
                        pair.SetAsStaticPair();
                    }

                    return spread as ctlSpreadViewControl;
                }
            }
            catch (Exception e)
            {
                zalneBex.Logger.Overspread.Error(e);
            }

            return null;

        }

        public virtual void OnGetCalculationType(ref CointegrationCalculation calcType)
        {
            // By default a view asks the pair for the full calculation. Derived views override
            // this to request a lighter one.
            calcType = CointegrationCalculation.FULL;
        }

        public virtual void Initialize(CointegrationPair pair)
        {
            try
            {
                // The pair is stored before the null check. Initialize(null) therefore clears the
                // reference but does not unsubscribe an earlier pair.
                this.pair = pair;

                if (this.pair != null)
                {
                    // Fijamos si el par es estático
                    SetRealTime(!this.pair.IsStatic);

                    // Llamamos al evento para notificar el cálculo
                    this.pair.OnGetCalculationType += new CointegrationPair.OnGetCalculationTypeDelegate.OnValueChanged(OnGetCalculationType);

                    // Llamadas a eventos - Será el grid quién nos llame indicándonos que hay
                    // datos actualizados.
                    this.pair.OnRedraw += new CointegrationPair.OnRedrawDelegate(Redraw);

                    // Realizamos la primera actualización del gráfico:
                    this.pair.ChartRecalc();

                    // Iniciamos el par.
                    this.pair.Start();

                    // Y aplicamos el template.
                    ApplyTemplate();
                }
            }
            catch (Exception e)
            {
                zalneBex.Logger.Overspread.Error(e);
            }
        }

        public virtual void Redraw(CointegrationPair sender)
        {
        }

        public virtual bool ShowProperties()
        {
            // Muestra las propiedades del gráfico en un cuadro de diálogo. Sólo deja modificar los parámetros de la instancia.
            // Devuelve verdadero si el diálogo se pudo mostrar y se aceptó, falso en caso contrario.
            try
            {
                if (this.pair == null)
                    return false;

                using (SpreadGridViews.SpreadViewForm properties = new SpreadGridViews.SpreadViewForm(this.pair.parameters, this.pair.template))
                {
                    // Recalculation happens only when the dialog is accepted. A cancelled dialog
                    // leaves the pair as it was and returns false.
                    bool ApplyParams = (properties.ShowDialog() == DialogResult.OK);

                    if (ApplyParams)
                    {
                        this.SuspendLayout();

                        // A static pair gets a full recalculation because no live feed will bring
                        // new data. A live pair only needs the chart side refreshed.
                        if (this.pair.IsStatic)
                        {
                            this.pair.FullRecalc();
                        }
                        else
                        {
                            // Con el ChartRecalc se actualiza el gráfico, pero habría que
                            // actualizar tb. posiblemente el grid.
                            this.pair.ChartRecalc();
                        }

                        this.Redraw(this.pair);

                        this.ApplyTemplate();

                        this.ResumeLayout();

                        // The static mark is applied again after the recalculation, in the same
                        // order as in CreateView.
                        if (this.pair.IsStatic)
                        {
                            this.pair.SetAsStaticPair();
                        }
                    }

                    return ApplyParams;
                }
            }
            catch (Exception e)
            {
                zalneBex.Logger.Overspread.Error(e);
                return false;
            }
        }

        public virtual void ApplyTemplate()
        {
            // En el control genérico no vamos a utilizar los templates ni ningún objetos más
            // del par.
        }

        #region Aplicador de template a cada tipo de gráfico
        protected virtual void ApplyTemplateToChart(Chart chart)
        {
            // Aplica la plantilla al gráfico indicado
            try
            {
                if (chart != null)
                {
                    // Fijamos los colores de fondo del gráfico
                    if (this.pair != null)
                    {
                        if (this.pair.template != null)
                        {
                            chart.BackColor = pair.template.backgroundColorTop;
                            chart.BackSecondaryColor = pair.template.backgroundColorBottom;

                            // Fijamos los mismos colores de fondo también para las áreas del chart
                            chart.ChartAreas[0].BackColor = pair.template.areaBackgroundTop;
                            chart.ChartAreas[0].BackSecondaryColor = pair.template.areaBackgroundBottom;

                            // El color del texto de los ejes está ya definido en el gráfico generado en el código.
                            // Por eso lo cambiamos ahora.
                            chart.ChartAreas[0].AxisX.LabelStyle.ForeColor = pair.template.foregroundColor;
                            chart.ChartAreas[0].AxisX2.LabelStyle.ForeColor = pair.template.foregroundColor;
                            chart.ChartAreas[0].AxisY.LabelStyle.ForeColor = pair.template.foregroundColor;
                            chart.ChartAreas[0].AxisY2.LabelStyle.ForeColor = pair.template.foregroundColor;

                            // Las marcas de los ejes toman el color del texto.
                            chart.ChartAreas[0].AxisX.MajorTickMark.LineColor = pair.template.foregroundColor;
                            chart.ChartAreas[0].AxisX2.MajorTickMark.LineColor = pair.template.foregroundColor;
                            chart.ChartAreas[0].AxisY.MajorTickMark.LineColor = pair.template.foregroundColor;
                            chart.ChartAreas[0].AxisY2.MajorTickMark.LineColor = pair.template.foregroundColor;

                            // Las líneas y los títulos de los ejes también.
                            chart.ChartAreas[0].AxisX.LineColor = pair.template.foregroundColor;
                            chart.ChartAreas[0].AxisX2.LineColor = pair.template.foregroundColor;
                            chart.ChartAreas[0].AxisY.LineColor = pair.template.foregroundColor;
                            chart.ChartAreas[0].AxisY2.LineColor = pair.template.foregroundColor;

                            chart.ChartAreas[0].AxisX.TitleForeColor = pair.template.foregroundColor;
                            chart.ChartAreas[0].AxisX2.TitleForeColor = pair.template.foregroundColor;
                            chart.ChartAreas[0].AxisY.TitleForeColor = pair.template.foregroundColor;
                            chart.ChartAreas[0].AxisY2.TitleForeColor = pair.template.foregroundColor;

                            // Color de la rejilla.
                            chart.ChartAreas[0].AxisX.MajorGrid.LineColor = pair.template.gridColor;
                            chart.ChartAreas[0].AxisX2.MajorGrid.LineColor = pair.template.gridColor;
                            chart.ChartAreas[0].AxisY.MajorGrid.LineColor = pair.template.gridColor;
                            chart.ChartAreas[0].AxisY2.MajorGrid.LineColor = pair.template.gridColor;
                            
                            // Color de las líneas de cursor.
                            chart.ChartAreas[0].CursorX.LineColor = pair.template.cursorLinesColor;
                            chart.ChartAreas[0].CursorY.LineColor = pair.template.cursorLinesColor;

                            // Titles[0] must exist, or this throws and the rest of the template is
                            // skipped; the catch below only logs it. The loop that follows repeats
                            // this colour for every title.
                            chart.Titles[0].ForeColor = pair.template.foregroundColor;

                            for (int i = 0; i < chart.Titles.Count; i++)
                            {
                                chart.Titles[i].ForeColor = pair.template.foregroundColor;
                            }

                            // Aplicamos el color a las líneas de tolerancia del zscore                            
                            if (chart.ChartAreas[0].AxisY.StripLines.Count >= 2)
                            {
                                chart.ChartAreas[0].AxisY.StripLines[0].BorderColor = pair.template.upLevelColor;
                                chart.ChartAreas[0].AxisY.StripLines[1].BorderColor = pair.template.downLevelColor;

                                if (chart.ChartAreas[0].AxisY.StripLines.Count > 2)
                                    chart.ChartAreas[0].AxisY.StripLines[2].BorderColor = pair.template.foregroundColor;
                            }

                            if (chart.ChartAreas[0].AxisY2.StripLines.Count >= 2)
                            {
                                chart.ChartAreas[0].AxisY2.StripLines[0].BorderColor = pair.template.upLevelColor;
                                chart.ChartAreas[0].AxisY2.StripLines[1].BorderColor = pair.template.downLevelColor;

                                if (chart.ChartAreas[0].AxisY2.StripLines.Count > 2)
                                    chart.ChartAreas[0].AxisY2.StripLines[2].BorderColor = pair.template.foregroundColor;
                            }

                            // Aplicamos el color al objeto con el mensaje de error de inestabilidad.
                            if (chart.ChartAreas[0].AxisY.StripLines.Count == 1)
                                chart.ChartAreas[0].AxisY.StripLines[0].ForeColor = pair.template.criticalLevelColor;

                            if (chart.ChartAreas[0].AxisY2.StripLines.Count == 1)
                                chart.ChartAreas[0].AxisY2.StripLines[0].ForeColor = pair.template.criticalLevelColor;


                            // Aplicamos los colores a las series de datos

                            // Series de precios
                            if (chart.Series.Count == 3)
                            {
                                chart.Series[0].Color = pair.template.symbol0Color;
                                chart.Series[1].Color = pair.template.symbol1Color;
                                chart.Series[2].Color = pair.template.primarySeriesColor;
                            }
                            else if (chart.Series.Count == 2)
                            {
                                chart.Series[0].Color = pair.template.symbol0Color;
                                chart.Series[1].Color = pair.template.symbol1Color;
                            }
                            else if (chart.Series.Count == 1)
                            {
                                chart.Series[0].Color = pair.template.primarySeriesColor;
                            }


                            // Aplicamos el color a la leyenda
                            foreach (Legend legend in ((IList<Legend>)chart.Legends))
                            {
                                legend.ForeColor = pair.template.foregroundColor;
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                zalneBex.Logger.Overspread.Error(e);
            }
        }
        #endregion

        #region Template load and save
        public virtual void LoadTemplate(string fileName)
        {
            // Carga un nuevo template para la plantilla asociada al spread desde un fichero externo.
            try
            {
                var template = SpreadViewTemplate.LoadFromFile(fileName);

                if (template != null)
                {
                    // Assigning here throws when no pair is attached. The catch only logs it, so
                    // the loaded template is dropped.
                    this.pair.template = template;

                    this.ApplyTemplate();
                }
            }
            catch (Exception e)
            {
                zalneBex.Logger.Overspread.Error(e);
            }
        }

        public virtual void SaveTemplate(string fileName)
        {
            // Guarda en un fichero el template que está asociado al spread.
            try
            {
                // Throws, and is only logged, when there is no pair or template.
                this.pair.template.SaveToFile(fileName);
            }
            catch (Exception e)
            {
                zalneBex.Logger.Overspread.Error(e);
            }
        }

        public virtual void LoadTemplate()
        {
            // Permite elegir un fichero desde el que cargar el template. Todos los spreads que respetan
            // los interfaces de plantilla, deben heredar este método.
            string filename = null;

            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = string.Format("{0}|*.s2t", MainFormTexts.GetCaptionText());
                dialog.InitialDirectory = brameDorFolders.templateFolder;
                dialog.DefaultExt = "s2t";

                if (dialog.ShowDialog() == DialogResult.OK)
                    filename = dialog.FileName;
            }

            // A cancelled dialog leaves the name null and nothing is loaded.
            if (string.IsNullOrEmpty(filename))
                return;

            LoadTemplate(filename);
        }

        public virtual void SaveTemplate()
        {
            // Permite seleccionar el fichero en el que guardar el template. Todos los spreads que respetan
            // los interfaces de plantilla, deben heredar este método.
            string filename = null;

            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.Filter = string.Format("{0}|*.s2t", MainFormTexts.GetCaptionText());
                dialog.InitialDirectory = brameDorFolders.templateFolder;
                dialog.DefaultExt = "s2t";

                if (dialog.ShowDialog() == DialogResult.OK)
                    filename = dialog.FileName;
            }

            if (string.IsNullOrEmpty(filename))
                return;

            SaveTemplate(filename);
        }
        #endregion

        #region Acciones genéricas del visualizador de spreads
        protected virtual void ResetZoomForChart(Chart chart)
        {
            // Hace un reset de todos los zooms del chart.
            try
            {
                if (chart != null)
                {
                    // Ponemos a cero los zooms de todos los ejes
                    chart.ChartAreas[0].AxisX.ScaleView.ZoomReset(0);
                    chart.ChartAreas[0].AxisX2.ScaleView.ZoomReset(0);

                    chart.ChartAreas[0].AxisY.ScaleView.ZoomReset(0);
                    chart.ChartAreas[0].AxisY2.ScaleView.ZoomReset(0);
                }
            }
            catch (Exception e)
            {
                zalneBex.Logger.Overspread.Error(e);
            }
        }

        public virtual void ResetZoom()
        {
            // Resetea la situación del zoom y la deja en su estado original. Por defecto, no hace nada.
        }


        protected virtual void SetZScoreForChart(Chart chart, double up, double down)
        {
            // Ajusta en el control, el zscore que le indicamos
            try
            {
                if (chart != null)
                {
                    // Fijamos las líneas de alerta TOP y BOTTOM del eje principal.
                    if (chart.ChartAreas[0].AxisY.StripLines.Count > 1)
                    {
                        chart.ChartAreas[0].AxisY.StripLines[0].IntervalOffset = up;
                        chart.ChartAreas[0].AxisY.StripLines[1].IntervalOffset = down;
                    }

                    // Fijamos las líneas de alerta TOP y BOTTOM del eje secundario.
                    if (chart.ChartAreas[0].AxisY2.StripLines.Count > 1)
                    {
                        chart.ChartAreas[0].AxisY2.StripLines[0].IntervalOffset = up;
                        chart.ChartAreas[0].AxisY2.StripLines[1].IntervalOffset = down;
                    }
                }
            }
            catch (Exception e)
            {
                zalneBex.Logger.Overspread.Error(e);
            }
        }

        /// <summary>
        /// These setters only record the mode and levels. Derived views apply them to their charts.
        /// </summary>
        public virtual void SetZScoreAutoLevels()
        {
            // Renderiza con una configuración automática del ZScore
            this.ZScoreType = ZScoreLevelType.AUTO;
        }

        public virtual void SetZScoreOptimizedLevels()
        {
            // Renderiza con una configuración optimizada del ZScore
            this.ZScoreType = ZScoreLevelType.OPTIMIZED;
        }

        public virtual void SetZScoreManualLevels(double upLevel, double downLevel)
        {
            // Renderiza con una configuración manual del ZScore.
            this.ZScoreType = ZScoreLevelType.MANUAL;

            this.ZScoreManualUpLevel = upLevel;
            this.ZScoreManualDownLevel = downLevel;
        }

        public virtual void SetCrosshair(bool v)
        {
            // Renderiza con el crosshair activo.
            this.HasCrosshair = v;
        }

        #endregion

        #region Acciones cada gráfico entrega.
        internal static bool HasSupportedPeriodicity(ChartFeedSubscriber c)
        {
            try
            {
                // Only daily and bar-count periodicities count as supported. A missing subscriber
                // or selection counts as unsupported.
                if(c == null)
                {
                    return false;
                }
                else if(c.selection == null)
                {
                    return false;
                }
                else if((c.selection.Periodicity != Periodicity.Daily) && (c.selection.Periodicity != Periodicity.DailyBar))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            catch (Exception e)
            {
                zalneBex.Logger.Overspread.Error(e);
                return false;
            }

        }

        internal virtual bool ExportBarsToFile(ChartFeedSubscriber c)
        {
            // Exporta a un fichero las barras de la serie indicada, con las fechas en UTC.
            List<DataFeed.Bar> serie1 = new List<DataFeed.Bar>();

            try
            {
                if (string.IsNullOrEmpty(this.m_exportFolder))
                {
                    return false;
                }

                if (c == null)
                {
                    return false;
                }

                if (c.barSeries == null)
                {
                    return false;
                }

                if (c.selection == null)
                {
                    return false;
                }

                if (c.selection.SymbolSelection == null)
                {
                    return false;
                }

                // The cast with 'as' yields null if GetItems returns some other list type, and
                // that case is treated as nothing to export.
                List<BarInterface> serie = c.barSeries.GetItems();

                if (serie == null)
                {
                    return false;
                }

                foreach (BarInterface bar in serie)
                {
                    // Bars are copied first so that the date change below does not alter the live
                    // series on the chart.
                    serie1.Add(new DataFeed.Bar(bar as DataFeed.Bar));
                }

                foreach (DataFeed.Bar bar in serie1)
                {
                    BarInterface barItem = bar;
                    // The date is marked Unspecified so ConvertTime treats it as local time
                    // whatever Kind it carried. For example, at UTC+1, 10:00 becomes 09:00.
                    DateTime newdt = DateTime.SpecifyKind(barItem.Date, DateTimeKind.Unspecified);
                    barItem.Date = TimeZoneInfo.ConvertTime(newdt, TimeZoneInfo.Local, TimeZoneInfo.Utc);
                }

                // CreateDirectory does nothing if the folder already exists, and lets the dialog
                // open in it the first time.
                Directory.CreateDirectory(this.m_exportFolder);

                // Preguntamos al usuario por el nombre del fichero en el que se va a exportar la serie.
                this.saveFileDialog.Title = string.Format(SpreadViewTexts.LocalizedText6(), c.selection.SymbolSelection.ToString());
                this.saveFileDialog.Filter = string.Format("{0}|*.*", SpreadViewTexts.LocalizedText5());
                this.saveFileDialog.InitialDirectory = this.m_exportFolder;
                this.saveFileDialog.FileName = c.selection.ToString();

                if (this.saveFileDialog.ShowDialog() != DialogResult.OK)
                    return false;

                string fileName = this.saveFileDialog.FileName;

                if (string.IsNullOrEmpty(fileName))
                    return false;

                try
                {
                    // Creamos la nueva serie.
                    BarSerie serie2 = new BarSerie();

                    // Le ponemos las barras que hemos obtenido
                    serie2.SetFromList(serie1);

                    // Y la exportamos
                    serie2.SaveToFile(fileName);
                }
                catch (Exception e)
                {
                    beeDialogs.ShowTaskError(SpreadViewTexts.LocalizedText2(), string.Format(SpreadViewTexts.LocalizedText1(), calneVo.Extensions.ExtendedMessage(e, -1)), true, null);
                    return false;
                }

                return true;
            }
            catch (Exception e)
            {
                zalneBex.Logger.Overspread.Error(e);
                return false;
            }
        }

        public virtual void ExportData()
        {
            // Exporta los datos del Spread a un conjunto de archivos que puedan ser exportados por el usuario.
            // El método base sirve para que los spreads con gráficos de DataFeed.Bar puedan realizar la exportación
            // sin necesidad de tener el código en sí.

            try
            {
                // En primer lugar exportamos la serie de datos principal
                if (pair == null)
                    return;

                if (pair.AssetA == null)
                {
                    return;
                }

                if (pair.Actions == null)
                {
                    return;
                }

                // The second leg is exported only if the first succeeded. Cancelling the first
                // dialog stops the whole export and no success message is shown.
                if (!ExportBarsToFile(pair.AssetA))
                {
                    return;
                }

                if (!ExportBarsToFile(pair.Actions))
                {
                    return;
                }

                beeDialogs.ShowTaskMessage(SpreadViewTexts.LocalizedText4(), SpreadViewTexts.LocalizedText3(), true, null);
            }
            catch (Exception e)
            {
                zalneBex.Logger.Overspread.Error(e);
            }
        }

        public virtual void RestoreLayout()
        {
            // Restaura la configuración de layout original del control.
        }

        public virtual void SetRealTime(bool v)
        {
            // Fija si este control recibirá información en tiempo real o no. El control no suscribe nuevamente
            // al par. Para ello, el código debe eliminar para que se re-reciban nuevamente los eventos.

            try
            {
                // Fijamos el flag
                this.m_hasRealTime = v;

                // Mostramos el icono de no recepción de datos en tiempo real
                lblRealTime.Visible = !v;
            }
            catch (Exception e)
            {
                zalneBex.Logger.Overspread.Error(e);
            }
        }

        public virtual void SaveAsDefaultViewType()
        {
            // Guarda el tipo de spread que se empleará siempre por defecto para visualizar los datos
            try
            {
                Properties.Settings.Default.DefaultViewType = (int)this.m_ViewType;
                Properties.Settings.Default.Save();
            }
            catch (Exception e)
            {
                zalneBex.Logger.Overspread.Error(e);
            }
        }

        public virtual void ShowInvalidData()
        {
            // Muestra los datos inválidos del par, o un aviso si no los hay.
            if (Pair != null && Pair.invalidSerie0Data != null && Pair.invalidSerie1Data != null)
            {
                // The list is opened only when at least one leg has invalid entries. Otherwise an
                // informational notice is shown.
                if ((Pair.invalidSerie0Data.Count + Pair.invalidSerie1Data.Count) < 1)
                    beeDialogs.ShowTaskMessage(Views.GetHeaderText(), string.Format(Views.GetCaptionText(), Pair), true, this);
                else
                    new PairSpreadForm(pair).Show();
            }
        }

        public virtual void ShowPairDetails()
        {
            // Muestra en pantalla un panel con los detalles de la combinación del activo con el que está
            // actualmente asociado el control.
            if (Pair == null || Pair.AssetA == null || Pair.Actions == null)
                return;

            if (Pair.AssetA.selection == null)
                return;

            if (Pair.Actions.selection == null)
                return;

            if (Pair.Results == null)
            {
                // Same rule as CreateView: only a static pair is recalculated on demand. A live
                // pair without results shows nothing.
                if (!Pair.IsStatic)
                    return;

                Pair.FullRecalc();
            }

            // Mostramos los datos del par.
            Pair.OpenGridView();

            if (Pair.IsStatic)
            {

                Pair.SetAsStaticPair();
            }
        }

        public virtual void ShowAlerts()
        {
            // Activa o desactiva las alertas del par. Al activarlas se muestra el panel para editarlas.
            if (Pair == null || Pair.AssetsActions == null)
                return;

            bool showDialog;
            int value;

            // When alerts are active, this call switches them off and nothing else happens.
            if (Pair.AssetsActions.Active)
            {
                Pair.AssetsActions.Active = false;
                return;
            }

            showDialog = true;

            // When positions exist, the user picks how to go on. 100 re-enables the alerts without
            // the editor, 101 edits the current positions, 102 clears them before editing, and any
            // other result, such as cancel, leaves the alerts off.
            if (Pair.AssetsActions.Positions.Count > 0)
            {
                value = beeDialogs.ShowTaskDialog(Views.GetDetailText(), Views.GetMessageText(),
                    new string[] { Views.GetNoticeText(), Views.GetFooterText(), Views.GetPromptText(), Views.GetSymbolText() },
                    this, string.Empty, string.Empty, false, string.Empty);

                switch (value)
                {
                    case 100:
                        showDialog = false;
                        break;
                    case 101:
                        break;
                    case 102:
                        Pair.AssetsActions.Clear();
                        break;
                    default:
                        return;
                }
            }

            if (showDialog)
            {
                using (SpreadGridViews.PairSettingsForm c = new SpreadGridViews.PairSettingsForm(Pair))
                {
                    // Cancelling the editor leaves the alerts inactive.
                    if (c.ShowDialog() != DialogResult.OK)
                        return;

                    // The grid is redrawn only when the parent is a cointegration result view, so
                    // it can show the changed alert state.
                    ctlCointegrationResult spread = Pair.Parent;

                    if (spread != null)
                    {
                        spread.Redraw(true);
                    }
                }
            }

            // Alerts are turned on only after the editor was accepted or skipped by choice 100.
            Pair.AssetsActions.Active = true;

        }


        // Eventos de control
        private void timerNoRealtime_Tick(object sender, EventArgs e)
        {
            try
            {
                // Only watchlist pairs have a refresh timer to count down to. Any other pair shows
                // the fixed no-real-time text once, and the timer stops itself for good.
                if (pair == null || !pair.IsFromWatchlist)
                {
                    lblRealTime.Text = SpreadViewTexts.LocalizedText7();
                    timerNoRealtime.Enabled = false;
                }
                else
                {
                    TimeSpan time = pair.GetTimeToNextTimerTick();
                    // Strip the milliseconds so the text form has no fractional part; for example,
                    // 00:04:37.250 becomes 00:04:37.
                    time = time.Subtract(new TimeSpan(0, 0, 0, 0, time.Milliseconds));
                    string DateTimeToS = time.ToString();
                    // Keep only the first 8 characters, "hh:mm:ss". A span of one day or more
                    // prints as "d.hh:mm:ss" and is cut short here; a negative span starts with
                    // '-' and loses its last digit.
                    DateTimeToS = DateTimeToS.Substring(0, 8);

                    lblRealTime.Text = string.Format(CommonTexts.GetHint(), DateTimeToS);
                    lblRealTime.Visible = true;
                }
            }
            catch (Exception ex)
            {
                zalneBex.Logger.Overspread.Error(ex);
            }
        }
        #endregion

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.lblRealTime = new System.Windows.Forms.Label();
            this.timerNoRealtime = new System.Windows.Forms.Timer(this.components);
            this.pnlBackground = new DevComponents.DotNetBar.PanelEx();
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.pnlBackground.SuspendLayout();
            this.panelEx1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblRealTime
            // 
            this.lblRealTime.BackColor = System.Drawing.Color.Transparent;
            this.lblRealTime.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblRealTime.Font = new System.Drawing.Font(System.Drawing.SystemFonts.DefaultFont.FontFamily, 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRealTime.Location = new System.Drawing.Point(0, 0);
            this.lblRealTime.Name = "lblRealTime";
            this.lblRealTime.Size = new System.Drawing.Size(619, 22);
            this.lblRealTime.TabIndex = 4;
            this.lblRealTime.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblRealTime.Visible = false;
            // 
            // timerNoRealtime
            // 
            this.timerNoRealtime.Enabled = true;
            this.timerNoRealtime.Interval = 1000;
            this.timerNoRealtime.Tick += new System.EventHandler(this.timerNoRealtime_Tick);
            // 
            // pnlBackground
            // 
            this.pnlBackground.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlBackground.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlBackground.Controls.Add(this.panelEx1);
            this.pnlBackground.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlBackground.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBackground.Location = new System.Drawing.Point(0, 0);
            this.pnlBackground.Name = "pnlBackground";
            this.pnlBackground.Size = new System.Drawing.Size(619, 438);
            this.pnlBackground.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlBackground.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlBackground.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlBackground.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlBackground.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlBackground.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlBackground.Style.GradientAngle = 90;
            this.pnlBackground.TabIndex = 5;
            // 
            // panelEx1
            // 
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx1.Controls.Add(this.lblRealTime);
            this.panelEx1.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelEx1.Location = new System.Drawing.Point(0, 0);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(619, 22);
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx1.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            this.panelEx1.TabIndex = 5;
            // 
            // ctlSpreadViewControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlBackground);
            this.Font = new System.Drawing.Font(System.Drawing.SystemFonts.DefaultFont.FontFamily, 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ctlSpreadViewControl";
            this.Size = new System.Drawing.Size(619, 438);
            this.pnlBackground.ResumeLayout(false);
            this.panelEx1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

    }
}
