/*
 * Pairs a progress form with an integer so that a later parameterless Run call passes that value
 * to UpdateProgress.
 */
namespace AccountsDetails
{
    internal sealed partial class ProgressForm
    {
        // Class
        internal sealed class ProgressCallbackState
        {
            public ProgressForm Owner;
            public int Argument;

            // Methods
            internal void Run()
            {
				// Owner must be assigned before Run is called, or this throws
				// NullReferenceException.
				Owner.UpdateProgress(Argument);
            }
        }
    }
}
