/*
 * Holds the broker account settings for an order (account, deposit, order type index, display
 * name, IBAN, account type, two flags and five id/name account items) and copies, orders, hashes
 * and stores them as a versioned binary record. Saving builds the record in memory, starting with
 * a magic number and format version 4, then passes the buffer to LoadSave.Write. Loading gets the
 * buffer through LoadSave.Read and peeks at its first Int32. A serializer registered for that
 * number with RegisterSerializer reads it; otherwise the built-in parser reads it, but only if the
 * number is 70150337. Equals, the equality operators and the ordering operators all delegate to
 * CompareTo, and GetHashCode hashes the same fields CompareTo checks.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Collections.Concurrent;
using System.Runtime.CompilerServices;
using System.Security;
using System.Security.Permissions;
using calneVo;

namespace DataFeed
{
    /// <summary>
    /// Ordering is a field-by-field chain in CompareTo. Copying, saving and loading each go through
    /// their own explicit field lists, so a new field must be added to each list that should carry
    /// it.
    /// </summary>
    public class BrokerOrderParameters : IComparable
    {
        /// <summary>
        /// An id/name pair used for each of the five account slots; both strings start as empty
        /// rather than null.
        /// </summary>
        private sealed class AccountItem
        {
            public string ID = string.Empty;
            public string Name = string.Empty;

            public AccountItem()
            {
            }

            /// <summary>
            /// Copies both strings into a new item, so the copy and rhs can later be edited without
            /// affecting each other.
            /// </summary>
            public AccountItem(AccountItem rhs)
            {
                if (rhs != null)
                {
                    ID = rhs.ID;
                    Name = rhs.Name;
                    return;
                }
                // A null source gives the same empty item as the parameterless constructor.
                ID = (Name = string.Empty);
            }
        }

        /// <summary>
        /// Saved as an Int32 right after Deposit in every record version; the constructor sets it
        /// to 0.
        /// </summary>
        private int _OrderTypeIndex;

        /// <summary>
        /// In records of version 3 and below, this value follows the five account IDs; in version 4
        /// it follows OrderTypeIndex directly.
        /// </summary>
        private string m_AccountString = string.Empty;

        private string m_Account = string.Empty;

        private string m_Deposit = string.Empty;

        /// <summary>
        /// OptionalField marks these items as possibly absent from formatter-serialized data older
        /// than version 8. Formatter deserialization does not run field initializers, so such an
        /// item can be null, which is why every accessor below checks for null.
        /// </summary>
        [OptionalField(VersionAdded = 8)]
        private AccountItem m_zenvirelCashAccount = new AccountItem();

        [OptionalField(VersionAdded = 8)]
        private AccountItem m_zenvirelBondAccount = new AccountItem();

        [OptionalField(VersionAdded = 8)]
        private AccountItem m_zenvirelDossier = new AccountItem();

        [OptionalField(VersionAdded = 8)]
        private AccountItem m_zenvirelDerivateAccount = new AccountItem();

        [OptionalField(VersionAdded = 8)]
        private AccountItem m_zenvirelMifidService = new AccountItem();

        /// <summary>
        /// Last link in the CompareTo chain and part of the hash; the binary parser reads it only
        /// from record version 2 on.
        /// </summary>
        [OptionalField(VersionAdded = 6)]
        public bool IsReadOnly;

        [OptionalField(VersionAdded = 6)]
        public string Name = string.Empty;

        [OptionalField(VersionAdded = 6)]
        public string IBAN = string.Empty;

        [OptionalField(VersionAdded = 6)]
        public string AccountType = string.Empty;

        /// <summary>
        /// Copied and saved (read from record version 3 on) but not used by CompareTo or
        /// GetHashCode, so two objects that differ only here are equal.
        /// </summary>
        public bool DontAskOrderConfirmation;

        // The LannoVia feed (069): the bank's id of a position's order, and values kept per key (the operator login's
        // account string), read back through the indexer. Not serialized.
        public string BrokerOrderID = string.Empty;
        public Dictionary<string, string> Data = new Dictionary<string, string>();
        /// <summary>
        /// A null key returns null instead of reaching Dictionary, which would throw
        /// ArgumentNullException; a missing key also returns null.
        /// </summary>
        public string this[string key] { get { string value; return key != null && Data.TryGetValue(key, out value) ? value : null; } }

        /// <summary>
        /// Registry shared by the whole process and keyed by the first Int32 of a record;
        /// RegisterSerializer fills it and ReadBinaryReader looks keys up in it.
        /// </summary>
        private static ConcurrentDictionary<int, BrokerOrderParametersSerializer> m_serializers = new ConcurrentDictionary<int, BrokerOrderParametersSerializer>();

        /// <summary>
        /// Equal to the literal that SaveBinaryWriter writes and that the fallback path of
        /// ReadBinaryReader requires at the start of a record.
        /// </summary>
        private const int MAGIC_NUMBER = 70150337;

        /// <summary>
        /// Equal to the literal 4 that SaveBinaryWriterBase writes; ReadBinaryReaderBase branches
        /// on the stored version with the thresholds 1, 2 and 3.
        /// </summary>
        private const int BINARYWRITER_VERSION = 4;

        /// <summary>
        /// Virtual, and the constructor, CopyFrom, saving and loading all go through this property
        /// rather than the field, so a subclass override sees each of those assignments.
        /// </summary>
        public virtual string AccountString
        {
            get
            {
                return m_AccountString;
            }
            set
            {
                m_AccountString = value;
            }
        }

        public virtual string Account
        {
            get
            {
                return m_Account;
            }
            set
            {
                m_Account = value;
            }
        }

        public virtual string Deposit
        {
            get
            {
                return m_Deposit;
            }
            set
            {
                m_Deposit = value;
            }
        }

        /// <summary>
        /// Saved and copied, but not part of CompareTo or GetHashCode.
        /// </summary>
        public virtual int OrderTypeIndex
        {
            get
            {
                return _OrderTypeIndex;
            }
            set
            {
                _OrderTypeIndex = value;
            }
        }

        /// <summary>
        /// When the item is null, the getter returns null and the setter silently drops the value.
        /// The other nine account properties follow the same pattern; only the SetZenvirel methods
        /// recreate a missing item.
        /// </summary>
        public string ZenvirelCashAccountID
        {
            get
            {
                AccountItem zenvirelCashAccount = m_zenvirelCashAccount;
                return (zenvirelCashAccount != null) ? zenvirelCashAccount.ID : null;
            }
            set
            {
                if (m_zenvirelCashAccount != null)
                {
                    m_zenvirelCashAccount.ID = value;
                }
            }
        }

        public string ZenvirelCashAccountName
        {
            get
            {
                return m_zenvirelCashAccount?.Name;
            }
            set
            {
                if (m_zenvirelCashAccount != null)
                {
                    m_zenvirelCashAccount.Name = value;
                }
            }
        }

        public string ZenvirelBondAccountID
        {
            get
            {
                AccountItem zenvirelBondAccount = m_zenvirelBondAccount;
                return (zenvirelBondAccount != null) ? zenvirelBondAccount.ID : null;
            }
            set
            {
                if (m_zenvirelBondAccount != null)
                {
                    m_zenvirelBondAccount.ID = value;
                }
            }
        }

        public string ZenvirelBondAccountName
        {
            get
            {
                return m_zenvirelBondAccount?.Name;
            }
            set
            {
                if (m_zenvirelBondAccount != null)
                {
                    m_zenvirelBondAccount.Name = value;
                }
            }
        }

        /// <summary>
        /// The null-conditional form gives the same result as the explicit null test used for the
        /// cash account.
        /// </summary>
        public string ZenvirelDossierID
        {
            get
            {
                return m_zenvirelDossier?.ID;
            }
            set
            {
                if (m_zenvirelDossier != null)
                {
                    m_zenvirelDossier.ID = value;
                }
            }
        }

        public string ZenvirelDossierName
        {
            get
            {
                return m_zenvirelDossier?.Name;
            }
            set
            {
                if (m_zenvirelDossier != null)
                {
                    m_zenvirelDossier.Name = value;
                }
            }
        }

        public string ZenvirelDerivateAccountID
        {
            get
            {
                AccountItem zenvirelDerivateAccount = m_zenvirelDerivateAccount;
                return (zenvirelDerivateAccount != null) ? zenvirelDerivateAccount.ID : null;
            }
            set
            {
                if (m_zenvirelDerivateAccount != null)
                {
                    m_zenvirelDerivateAccount.ID = value;
                }
            }
        }

        public string ZenvirelDerivateAccountName
        {
            get
            {
                return m_zenvirelDerivateAccount?.Name;
            }
            set
            {
                if (m_zenvirelDerivateAccount != null)
                {
                    m_zenvirelDerivateAccount.Name = value;
                }
            }
        }

        public string ZenvirelMifidServiceID
        {
            get
            {
                AccountItem zenvirelMifidService = m_zenvirelMifidService;
                return (zenvirelMifidService != null) ? zenvirelMifidService.ID : null;
            }
            set
            {
                if (m_zenvirelMifidService != null)
                {
                    m_zenvirelMifidService.ID = value;
                }
            }
        }

        public string ZenvirelMifidServiceName
        {
            get
            {
                return m_zenvirelMifidService?.Name;
            }
            set
            {
                if (m_zenvirelMifidService != null)
                {
                    m_zenvirelMifidService.Name = value;
                }
            }
        }

        /// <summary>
        /// Assigns through the virtual setters, so a subclass override runs here, before the
        /// subclass constructor body. The five items are created again after their initializers, so
        /// a new object always has five non-null empty items.
        /// </summary>
        public BrokerOrderParameters()
        {
            Account = string.Empty;
            Deposit = string.Empty;
            OrderTypeIndex = 0;
            m_zenvirelCashAccount = new AccountItem();
            m_zenvirelBondAccount = new AccountItem();
            m_zenvirelDossier = new AccountItem();
            m_zenvirelDerivateAccount = new AccountItem();
            m_zenvirelMifidService = new AccountItem();
        }

        /// <summary>
        /// Always creates a plain BrokerOrderParameters, so a subclass that needs a copy of its own
        /// type must override this method.
        /// </summary>
        public virtual BrokerOrderParameters CreateCopy()
        {
            BrokerOrderParameters res = new BrokerOrderParameters();
            res.CopyFrom(this);
            return res;
        }

        /// <summary>
        /// Never returns null: a null source gives a new default object.
        /// </summary>
        public static BrokerOrderParameters CreateCopyOrEmpty(BrokerOrderParameters rhs)
        {
            return (rhs != null) ? rhs.CreateCopy() : new BrokerOrderParameters();
        }

        /// <summary>
        /// A null rhs leaves this object unchanged. Each account item is rebuilt with the copy
        /// constructor, so the two objects share no items. BrokerOrderID and Data are not copied
        /// and keep this object's values.
        /// </summary>
        public virtual void CopyFrom(BrokerOrderParameters rhs)
        {
            if (rhs != null)
            {
                Account = rhs.Account;
                Deposit = rhs.Deposit;
                OrderTypeIndex = rhs.OrderTypeIndex;
                // A null item on the source becomes a fresh empty item here, so after copying all
                // five items are non-null.
                if (rhs.m_zenvirelCashAccount != null)
                {
                    m_zenvirelCashAccount = new AccountItem(rhs.m_zenvirelCashAccount);
                }
                else
                {
                    m_zenvirelCashAccount = new AccountItem();
                }
                if (rhs.m_zenvirelBondAccount != null)
                {
                    m_zenvirelBondAccount = new AccountItem(rhs.m_zenvirelBondAccount);
                }
                else
                {
                    m_zenvirelBondAccount = new AccountItem();
                }
                if (rhs.m_zenvirelDossier != null)
                {
                    m_zenvirelDossier = new AccountItem(rhs.m_zenvirelDossier);
                }
                else
                {
                    m_zenvirelDossier = new AccountItem();
                }
                if (rhs.m_zenvirelDerivateAccount != null)
                {
                    m_zenvirelDerivateAccount = new AccountItem(rhs.m_zenvirelDerivateAccount);
                }
                else
                {
                    m_zenvirelDerivateAccount = new AccountItem();
                }
                if (rhs.m_zenvirelMifidService != null)
                {
                    m_zenvirelMifidService = new AccountItem(rhs.m_zenvirelMifidService);
                }
                else
                {
                    m_zenvirelMifidService = new AccountItem();
                }
                AccountString = rhs.AccountString;
                Name = rhs.Name;
                IBAN = rhs.IBAN;
                AccountType = rhs.AccountType;
                IsReadOnly = rhs.IsReadOnly;
                DontAskOrderConfirmation = rhs.DontAskOrderConfirmation;
            }
        }

        /// <summary>
        /// Unlike the property setters, this recreates a null item before assigning. A null or
        /// empty name falls back to the id; for example ("12345", "") stores "12345" as both ID and
        /// Name. The other four Set methods work the same way on their own item.
        /// </summary>
        public void SetZenvirelCashAccount(string id, string name)
        {
            if (m_zenvirelCashAccount == null)
            {
                m_zenvirelCashAccount = new AccountItem();
            }
            m_zenvirelCashAccount.ID = id;
            if (string.IsNullOrEmpty(name))
            {
                name = id;
            }
            m_zenvirelCashAccount.Name = name;
        }

        public void SetZenvirelBondAccount(string id, string name)
        {
            if (m_zenvirelBondAccount == null)
            {
                m_zenvirelBondAccount = new AccountItem();
            }
            m_zenvirelBondAccount.ID = id;
            if (string.IsNullOrEmpty(name))
            {
                name = id;
            }
            m_zenvirelBondAccount.Name = name;
        }

        public void SetZenvirelDossier(string id, string name)
        {
            if (m_zenvirelDossier == null)
            {
                m_zenvirelDossier = new AccountItem();
            }
            m_zenvirelDossier.ID = id;
            if (string.IsNullOrEmpty(name))
            {
                name = id;
            }
            m_zenvirelDossier.Name = name;
        }

        public void SetZenvirelDerivateAccount(string id, string name)
        {
            if (m_zenvirelDerivateAccount == null)
            {
                m_zenvirelDerivateAccount = new AccountItem();
            }
            m_zenvirelDerivateAccount.ID = id;
            if (string.IsNullOrEmpty(name))
            {
                name = id;
            }
            m_zenvirelDerivateAccount.Name = name;
        }

        public void SetZenvirelMifidService(string id, string name)
        {
            if (m_zenvirelMifidService == null)
            {
                m_zenvirelMifidService = new AccountItem();
            }
            m_zenvirelMifidService.ID = id;
            if (string.IsNullOrEmpty(name))
            {
                name = id;
            }
            m_zenvirelMifidService.Name = name;
        }

        /// <summary>
        /// A non-empty Name is returned unchanged. Otherwise the non-empty parts are joined in this
        /// order: deposit, account, then the bond, cash, dossier, derivative and MiFID item names.
        /// For example, with deposit "D1", account "A7" and cash name "C", the result is "D1", "A7"
        /// and "C" joined by the separator.
        /// </summary>
        public override string ToString()
        {
            if (!string.IsNullOrEmpty(Name))
            {
                return Name;
            }
            List<string> list = new List<string>();
            if (!string.IsNullOrEmpty(Deposit))
            {
                list.Add(Deposit);
            }
            if (!string.IsNullOrEmpty(Account))
            {
                list.Add(Account);
            }
            if (!string.IsNullOrEmpty(ZenvirelBondAccountName))
            {
                list.Add(ZenvirelBondAccountName);
            }
            if (!string.IsNullOrEmpty(ZenvirelCashAccountName))
            {
                list.Add(ZenvirelCashAccountName);
            }
            if (!string.IsNullOrEmpty(ZenvirelDossierName))
            {
                list.Add(ZenvirelDossierName);
            }
            if (!string.IsNullOrEmpty(ZenvirelDerivateAccountName))
            {
                list.Add(ZenvirelDerivateAccountName);
            }
            if (!string.IsNullOrEmpty(ZenvirelMifidServiceName))
            {
                list.Add(ZenvirelMifidServiceName);
            }
            if (list.Count < 1)
            {
                return string.Empty;
            }
            // The separator is the string returned by OrderSideStringConverter.LookupString for
            // these arguments.
            return string.Join(OrderSideStringConverter.LookupString(7, 1357625440, 1, typeof(ChartSelection)), list);
        }

        /// <summary>
        /// Сравнение двух объектов
        /// </summary>
        /// <param name="obj">Объект для сравнения с текущим объектом</param>
        /// <returns>
        /// IComparable интерфейс позволяет выполнять сравнения объектов пользовательских классов
        /// </returns>
        public int CompareTo(object obj)
        {
            // Any argument that is not a BrokerOrderParameters, including null, gives -1.
            // Otherwise the first field that differs decides the result, in this order: Account,
            // Deposit, the five account IDs, Name, IBAN, AccountType, IsReadOnly.
            if (!(obj is BrokerOrderParameters brokerOrderParameters))
            {
                return -1;
            }
            // Instance CompareTo is called on this object's Account, Deposit, Name, IBAN and
            // AccountType, so these must be non-null here; the comparison is culture-sensitive.
            int num = Account.CompareTo(brokerOrderParameters.Account);
            if (num != 0)
            {
                return num;
            }
            num = Deposit.CompareTo(brokerOrderParameters.Deposit);
            if (num != 0)
            {
                return num;
            }
            // The static string.Compare accepts null and sorts null before any string; an ID
            // getter returns null when its item is null.
            num = string.Compare(ZenvirelCashAccountID, brokerOrderParameters.ZenvirelCashAccountID);
            if (num != 0)
            {
                return num;
            }
            num = string.Compare(ZenvirelBondAccountID, brokerOrderParameters.ZenvirelBondAccountID);
            if (num != 0)
            {
                return num;
            }
            num = string.Compare(ZenvirelDossierID, brokerOrderParameters.ZenvirelDossierID);
            if (num != 0)
            {
                return num;
            }
            num = string.Compare(ZenvirelDerivateAccountID, brokerOrderParameters.ZenvirelDerivateAccountID);
            if (num != 0)
            {
                return num;
            }
            num = string.Compare(ZenvirelMifidServiceID, brokerOrderParameters.ZenvirelMifidServiceID);
            if (num != 0)
            {
                return num;
            }
            num = Name.CompareTo(brokerOrderParameters.Name);
            if (num != 0)
            {
                return num;
            }
            num = IBAN.CompareTo(brokerOrderParameters.IBAN);
            if (num != 0)
            {
                return num;
            }
            num = AccountType.CompareTo(brokerOrderParameters.AccountType);
            if (num != 0)
            {
                return num;
            }
            // For bool, false sorts before true.
            num = IsReadOnly.CompareTo(brokerOrderParameters.IsReadOnly);
            if (num != 0)
            {
                return num;
            }
            // OrderTypeIndex, AccountString, DontAskOrderConfirmation, the item names,
            // BrokerOrderID and Data never affect the result.
            return 0;
        }

        /// <summary>
        /// Equality means a zero CompareTo, so it follows the same field list.
        /// </summary>
        public override bool Equals(object obj)
        {
            return CompareTo(obj) == 0;
        }

        /// <summary>
        /// Joins the fields that CompareTo checks, in the same order, each followed by '|', and
        /// hashes the string. For example, Account "A" with every other string empty and IsReadOnly
        /// false gives "A", then ten '|' characters, then "False|". A null value appends nothing,
        /// so null and empty strings hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append(Account).Append('|');
            stringBuilder.Append(Deposit).Append('|');
            stringBuilder.Append(ZenvirelCashAccountID).Append('|');
            stringBuilder.Append(ZenvirelBondAccountID).Append('|');
            stringBuilder.Append(ZenvirelDossierID).Append('|');
            stringBuilder.Append(ZenvirelDerivateAccountID).Append('|');
            stringBuilder.Append(ZenvirelMifidServiceID).Append('|');
            stringBuilder.Append(Name).Append('|');
            stringBuilder.Append(IBAN).Append('|');
            stringBuilder.Append(AccountType).Append('|');
            stringBuilder.Append(IsReadOnly).Append('|');
            return stringBuilder.ToString().GetHashCode();
        }

        /// <summary>
        /// The casts to object test for null by reference, so this operator does not call itself.
        /// </summary>
        public static bool operator ==(BrokerOrderParameters obj1, BrokerOrderParameters obj2)
        {
            bool flag = (object)obj1 == null;
            bool flag2 = (object)obj2 == null;
            if (flag && flag2)
            {
                return true;
            }
            // Exactly one operand is null, so they cannot be equal.
            if (flag ^ flag2)
            {
                return false;
            }
            return obj1.CompareTo(obj2) == 0;
        }

        public static bool operator !=(BrokerOrderParameters obj1, BrokerOrderParameters obj2)
        {
            bool flag = (object)obj1 == null;
            bool flag2 = (object)obj2 == null;
            if (flag && flag2)
            {
                return false;
            }
            if (flag ^ flag2)
            {
                return true;
            }
            return obj1.CompareTo(obj2) != 0;
        }

        /// <summary>
        /// A null left operand sorts before any non-null right operand; two nulls are not less than
        /// each other.
        /// </summary>
        public static bool operator <(BrokerOrderParameters left, BrokerOrderParameters right)
        {
            return ((object)left != null) ? (left.CompareTo(right) < 0) : ((object)right != null);
        }

        /// <summary>
        /// A null left operand is always less than or equal to the right one.
        /// </summary>
        public static bool operator <=(BrokerOrderParameters left, BrokerOrderParameters right)
        {
            return ((object)left != null) ? (left.CompareTo(right) <= 0) : true;
        }

        public static bool operator >(BrokerOrderParameters left, BrokerOrderParameters right)
        {
            // A null left operand is never greater.
            return ((object)left != null) ? (left.CompareTo(right) > 0) : false;
        }

        public static bool operator >=(BrokerOrderParameters left, BrokerOrderParameters right)
        {
            // A null left operand is greater than or equal only to another null.
            return ((object)left != null) ? (left.CompareTo(right) >= 0) : ((object)right == null);
        }

        /// <summary>
        /// A null serializer is ignored. Registering again under the same number replaces the
        /// earlier serializer, because the update delegate returns the new one.
        /// ConcurrentDictionary allows calls from several threads.
        /// </summary>
        public static void RegisterSerializer(int magicNumber, BrokerOrderParametersSerializer serializer)
        {
            if (serializer != null)
            {
                m_serializers.AddOrUpdate(magicNumber, serializer, delegate
                {
                    return serializer;
                });
            }
        }

        /// <summary>
        /// Writes with the base magic number. A subclass can call SaveBinaryWriterBase with its own
        /// number and register a serializer under that number, so that ReadBinaryReader sends such
        /// records to the serializer.
        /// </summary>
        public virtual void SaveBinaryWriter(BinaryWriter bw)
        {
            SaveBinaryWriterBase(bw, 70150337);
        }

        protected virtual void SaveBinaryWriterBase(BinaryWriter bw, int magicNumber)
        {
            // A null writer writes nothing, not even the header.
            if (bw == null)
            {
                return;
            }
            // The record is built in memory so that it can be passed to LoadSave.Write as one
            // buffer.
            using (MemoryStream memoryStream = new MemoryStream())
            {
                using (BinaryWriter binaryWriter = new BinaryWriter(memoryStream))
                {
                    // Header: the magic number, then the format version, each as an Int32.
                    binaryWriter.Write(magicNumber);
                    binaryWriter.Write(4);
                    // BinaryWriter.Write(string) throws ArgumentNullException on null, so null
                    // strings are replaced with empty ones on this object itself before writing.
                    if (string.IsNullOrEmpty(Account))
                    {
                        Account = string.Empty;
                    }
                    if (string.IsNullOrEmpty(Deposit))
                    {
                        Deposit = string.Empty;
                    }
                    if (string.IsNullOrEmpty(AccountString))
                    {
                        AccountString = string.Empty;
                    }
                    if (string.IsNullOrEmpty(Name))
                    {
                        Name = string.Empty;
                    }
                    if (string.IsNullOrEmpty(IBAN))
                    {
                        IBAN = string.Empty;
                    }
                    if (string.IsNullOrEmpty(AccountType))
                    {
                        AccountType = string.Empty;
                    }
                    if (m_zenvirelCashAccount == null)
                    {
                        m_zenvirelCashAccount = new AccountItem();
                    }
                    if (m_zenvirelBondAccount == null)
                    {
                        m_zenvirelBondAccount = new AccountItem();
                    }
                    if (m_zenvirelDossier == null)
                    {
                        m_zenvirelDossier = new AccountItem();
                    }
                    if (m_zenvirelDerivateAccount == null)
                    {
                        m_zenvirelDerivateAccount = new AccountItem();
                    }
                    if (m_zenvirelMifidService == null)
                    {
                        m_zenvirelMifidService = new AccountItem();
                    }
                    // This order must match the version-4 path of ReadBinaryReaderBase: Account,
                    // Deposit, OrderTypeIndex, AccountString, Name, IBAN, AccountType, IsReadOnly,
                    // DontAskOrderConfirmation, then the five pairs.
                    binaryWriter.Write(Account);
                    binaryWriter.Write(Deposit);
                    binaryWriter.Write(OrderTypeIndex);
                    binaryWriter.Write(AccountString);
                    binaryWriter.Write(Name);
                    binaryWriter.Write(IBAN);
                    binaryWriter.Write(AccountType);
                    binaryWriter.Write(IsReadOnly);
                    binaryWriter.Write(DontAskOrderConfirmation);
                    // The slot order is cash, bond, dossier, derivative, MiFID service; the reader
                    // builds the same array in the same order.
                    AccountItem[] array = new AccountItem[5]
                    {
                        m_zenvirelCashAccount,
                        m_zenvirelBondAccount,
                        m_zenvirelDossier,
                        m_zenvirelDerivateAccount,
                        m_zenvirelMifidService
                    };
                    for (int i = 0; i < array.Length; i++)
                    {
                        AccountItem accountItem = array[i];
                        // Null item strings are likewise replaced in the stored items before
                        // writing.
                        if (string.IsNullOrEmpty(accountItem.ID))
                        {
                            accountItem.ID = string.Empty;
                        }
                        if (string.IsNullOrEmpty(accountItem.Name))
                        {
                            accountItem.Name = string.Empty;
                        }
                        binaryWriter.Write(accountItem.ID);
                        binaryWriter.Write(accountItem.Name);
                    }
                    // The finished buffer and the outer writer go to LoadSave.Write; nothing is
                    // written to bw before this call.
                    LoadSave.Write(bw, memoryStream);
                }
            }
        }

        /// <summary>
        /// Returns null for a null reader or when the built-in parser rejects the record; a
        /// registered serializer's result is returned as is.
        /// </summary>
        public static BrokerOrderParameters ReadBinaryReader(BinaryReader br)
        {
            if (br == null)
            {
                return null;
            }
            using (MemoryStream memoryStream = new MemoryStream())
            {
                // LoadSave.Read gets the outer reader and the empty buffer; the code then rewinds
                // the buffer and reads the record from it.
                LoadSave.Read(br, memoryStream);
                memoryStream.Seek(0L, SeekOrigin.Begin);
                int num = 0;
                // leaveOpen keeps the buffer usable after this reader is disposed; the encoding
                // does not matter, because only an Int32 is read.
                using (BinaryReader binaryReader = new BinaryReader(memoryStream, Encoding.Unicode, leaveOpen: true))
                {
                    num = binaryReader.ReadInt32();
                }
                // Rewinds so that the serializer or the built-in parser reads the magic number
                // again from the start.
                memoryStream.Seek(0L, SeekOrigin.Begin);
                BrokerOrderParameters result;
                // A registered serializer takes priority, even one registered under 70150337,
                // which would replace the built-in parser.
                if (m_serializers.TryGetValue(num, out BrokerOrderParametersSerializer value) && value != null)
                {
                    result = value.ReadBinaryReader(memoryStream);
                }
                else
                {
                    BrokerOrderParameters brokerOrderParameters = new BrokerOrderParameters();
                    // The built-in parser requires 70150337, so an unknown magic number without a
                    // registered serializer gives null.
                    result = ((!brokerOrderParameters.ReadBinaryReaderBase(memoryStream, 70150337)) ? null : brokerOrderParameters);
                }
                return result;
            }
        }

        /// <summary>
        /// Assigns fields as it reads them, so a failure partway leaves some fields set while still
        /// returning false. The reader is created without leaveOpen, so disposing it also closes
        /// ms.
        /// </summary>
        protected virtual bool ReadBinaryReaderBase(MemoryStream ms, int requiredMagicNumber)
        {
            try
            {
                if (ms == null)
                {
                    return false;
                }
                // The method rewinds ms itself, so callers need not reset its position.
                ms.Seek(0L, SeekOrigin.Begin);
                using (BinaryReader binaryReader = new BinaryReader(ms))
                {
                    if (binaryReader.ReadInt32() != requiredMagicNumber)
                    {
                        return false;
                    }
                    // The stored version decides which blocks follow. For example, a version-2
                    // record holds the five IDs, AccountString, Name, IBAN, AccountType and
                    // IsReadOnly, but no DontAskOrderConfirmation and no id/name pairs.
                    int num = binaryReader.ReadInt32();
                    Account = binaryReader.ReadString();
                    Deposit = binaryReader.ReadString();
                    OrderTypeIndex = binaryReader.ReadInt32();
                    // Versions up to 3 store only the five IDs here, in the order bond, dossier,
                    // cash, derivative, MiFID, with no names. The names keep the constructor's
                    // empty values.
                    if (num <= 3)
                    {
                        ZenvirelBondAccountID = binaryReader.ReadString();
                        ZenvirelDossierID = binaryReader.ReadString();
                        ZenvirelCashAccountID = binaryReader.ReadString();
                        ZenvirelDerivateAccountID = binaryReader.ReadString();
                        ZenvirelMifidServiceID = binaryReader.ReadString();
                    }
                    AccountString = binaryReader.ReadString();
                    // Name, IBAN, AccountType and IsReadOnly exist only from version 2 on.
                    if (num > 1)
                    {
                        Name = binaryReader.ReadString();
                        IBAN = binaryReader.ReadString();
                        AccountType = binaryReader.ReadString();
                        IsReadOnly = binaryReader.ReadBoolean();
                    }
                    // DontAskOrderConfirmation exists only from version 3 on.
                    if (num > 2)
                    {
                        DontAskOrderConfirmation = binaryReader.ReadBoolean();
                    }
                    // From version 4 on, the IDs are stored only here, each paired with its name.
                    if (num > 3)
                    {
                        // Reads into the existing items, so all five must be non-null; a fresh
                        // object from the constructor meets this. A null item would throw, and the
                        // catch below turns that into false.
                        AccountItem[] array = new AccountItem[5]
                        {
                            m_zenvirelCashAccount,
                            m_zenvirelBondAccount,
                            m_zenvirelDossier,
                            m_zenvirelDerivateAccount,
                            m_zenvirelMifidService
                        };
                        foreach (AccountItem accountItem in array)
                        {
                            accountItem.ID = binaryReader.ReadString();
                            accountItem.Name = binaryReader.ReadString();
                        }
                    }
                }
                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
