// Missing class of this part (the expert generator window that OnExpertGeneratorClick opens), written from its callers.
using System.Windows.Forms;
using DevComponents.DotNetBar.Metro;
using RichTextEditing;

namespace beeExpertGenerator.Forms
{
    public class FrmExpertGenerator : MetroForm
    {
        public delegate void OnCreateChartImageDelegate(CreateChartImageEventArgs e);

        public static event OnCreateChartImageDelegate OnCreateChartImage;

        private GeneratorPanel generatorPanel;

        public FrmExpertGenerator()
        {
            generatorPanel = new GeneratorPanel();
            generatorPanel.Dock = DockStyle.Fill;
            Controls.Add(generatorPanel);
            Size = new System.Drawing.Size(1120, 580);
        }

        // the chart image for a condition with HasChart is made by whoever handles OnCreateChartImage (the main window); FileName is empty when nobody did
        internal static string CreateChartImage(CreateChartImageEventArgs e)
        {
            OnCreateChartImage?.Invoke(e);
            return e.FileName;
        }
    }
}
