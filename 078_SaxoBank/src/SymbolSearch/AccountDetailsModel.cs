/*
 * Holds the client details, user details and account list together as one data object.
 */
using System.Collections.Generic;
using SaxoBank;

namespace SymbolSearch
{
    internal sealed class AccountDetailsModel
    {
        public ClientDetailsResponse ClientDetails;

        public UserDetailsResponse UserDetails;

        public List<AccountDetails> Accounts;
    }
}
