namespace OrderEntry
{
    sealed partial class AccountDetailsView
    {

        private System.ComponentModel.IContainer components = null;

        private DevComponents.DotNetBar.SuperTabControl superTabControl1;
    }
}
