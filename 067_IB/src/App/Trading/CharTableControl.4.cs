/*
 * Relays value changes to ReadyHandler subscribers and fills the combo lists at layout setup.
 */
namespace App.Trading
{
  internal sealed partial class CharTableControl : System.Windows.Forms.UserControl
  {
    private void OnValueChanged(object b, System.EventArgs c)
    {
      // The local copy keeps a concurrent unsubscribe from nulling the handler between the null
      // check and the raise.
      System.EventHandler e = ReadyHandler;
      if (e == null)
      {
        return;
      }
      EventRaiser.Raise<System.EventArgs, object, System.EventHandler>(e, b, c, 'Ƌ', 'ǰ');
    }
    private void InitializeLayout()
    {
      this.PopulateComboLists();
    }
  }
}
