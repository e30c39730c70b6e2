using DevComponents.DotNetBar;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using beeAnalyzer.My;

namespace beeAnalyzer
{
    public partial class MyNRichTextLabel
    {
        //Fields
        private System.ComponentModel.IContainer components;
        private bool isForAggregateArray;
        private bool enableOveredEffect;
        private bool numericForeColorRequired;
        private string titoloChart;
        private string propertyDoubleArrayName;

        //Methods
        [DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components != null)
                    components.Dispose();
            }
            finally
            {
                base.Dispose(disposing);
            }
        }
        [DebuggerStepThrough()]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container() as System.ComponentModel.IContainer;
        }
        
        //Properties
        [Description("Indica se lal label e' associata ad una serie di valori per i risultati aggregati")]
        [Category("_Personali")]
        public bool MyIsForAggregateArray
        {
            get => this.isForAggregateArray;
            set
            {
                this.isForAggregateArray = value;
            }
        }
        [Category("_Personali")]
        [Description("Indica se la label deve effettuare l'effetto Hovered")]
        public bool MyEnableOveredEffect
        {
            get => this.enableOveredEffect;
            set
            {
                this.enableOveredEffect = value;
            }
        }
        [DefaultValue(false)]
        [Category("_Personali")]
        [Description("Indica se il valore deve essere colorato in base al segno")]
        public bool MyNumericForeColorRequired
        {
            get => this.numericForeColorRequired;
            set
            {
                this.numericForeColorRequired = value;
            }
        }
        [Category("_Personali")]
        [Description("Nome da dare al titolo del MicroChart")]
        public string MyTitoloChart
        {
            get => this.titoloChart;
            set
            {
                this.titoloChart = value;
            }
        }
        [Category("_Personali")]
        [Description("Chiave Associata al Dynamic Help - E' nella forma : dynhelp_label_XXX")]
        public string MyDynamicHelpKey { get; set; }
        [Description("Nome dellla proprietà che contiene l'array per generare il microchart")]
        [Category("_Personali")]
        public string MyPropertyDoubleArrayName
        {
            get => this.propertyDoubleArrayName;
            set
            {
                this.propertyDoubleArrayName = value as string;
            }
        }
		
    }
}
