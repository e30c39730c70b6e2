/*
 * Gives this MetroForm a layout step that does nothing but call CloseSafely.
 */
namespace App.Ribbon
    {
        internal sealed partial class DataFeedGridForm : DevComponents.DotNetBar.Metro.MetroForm
        {
            private void InitializeLayout()
            {
                CloseSafely();
            }
        }
    }
