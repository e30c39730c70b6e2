/*
 * Declares, inside the dialog's partial class, a nested holder that groups internal references to
 * layout panels, labels, a group panel, a check box and a style component.
 */
namespace brameDor
{
  partial class frmConnectDataFeed
  {
    internal sealed class DesignerControls
    {
      internal beeUI.beeTableLayoutPanel MainLayout;
      internal DevComponents.DotNetBar.Controls.GroupPanel SettingsGroup;
      internal beeUI.beeTableLayoutPanel ButtonLayout;
      internal System.Windows.Forms.Label TitleLabel;
      internal System.Windows.Forms.Label NameLabel;
      internal System.Windows.Forms.Label ValueLabel;
      internal System.Windows.Forms.Label HintLabel;
      internal DevComponents.DotNetBar.Controls.CheckBoxX EnableCheckBox;
      internal System.Windows.Forms.Label StatusLabel;
      internal DevComponents.DotNetBar.StyleManagerAmbient StyleAmbient;

      /// <summary>
      /// Assigns nothing, so every field stays null until code inside the assembly sets it.
      /// </summary>
      internal DesignerControls()
      {
      }
    }
  }
}
