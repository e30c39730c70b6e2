using System;

namespace galdaLio
{
    public partial class Security
    {
        /// <summary>
        /// The security's identity under the name Trade gives its own (Trade.ObjectID returns its Id); 050's hedging
        /// settings subview looks securities up and removes them by it.
        /// </summary>
        public virtual Guid ObjectID
        {
            get
            {
                return ID;
            }
        }
    }
}
