namespace App.Forms
{
    internal sealed partial class WizardForm
    {
    }
}
