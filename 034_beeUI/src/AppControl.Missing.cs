// Plain stand-in: AppControl hosts an outside program's window inside the settings pages (the
// theme preview: ExeName, ExeArguments, started again by Restart/OnShow). Hosts are not rebuilt:
// it holds the program and its arguments and runs nothing, so AppRunning stays false.
using System.Windows.Forms;

namespace beeUI
{
    public partial class AppControl
    {
        public string ExeName { get; set; }

        public string ExeArguments { get; set; }

        public bool AppRunning
        {
            get { return false; }
        }

        public void Restart()
        {
        }

        public void OnShow()
        {
        }
    }
}
