using DevComponents.DotNetBar.Metro;

namespace jallaLix
{
    /// <summary>
    /// The expert advisor's properties dialog (the sibling of frmAlertProperties). No file holds it; written from its
    /// calls: only what the built files call (Edit). Its layout is not in the source.
    /// </summary>
    public partial class frmExpertProperties : MetroForm
    {
        /// <summary>The expert the dialog submitted; null until it is submitted.</summary>
        public ExpertAdvisor result = null;

        private ExpertAdvisor expert = null;

        public void Edit(ExpertAdvisor a)
        {
            if (a == null)
                return;

            expert = a;
        }
    }
}
