/*
 * Holds a client's details, user details and account list together as public, settable fields.
 */
using System.Collections.Generic;

namespace SymbolSelection
{
    internal sealed class AccountDetailsHolder
    {
        public SaxoBank.ClientDetailsResponse ClientDetails;
        public SaxoBank.UserDetailsResponse UserDetails;
        public List<SaxoBank.AccountDetails> Accounts;
    }
}
