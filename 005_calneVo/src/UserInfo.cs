/*
 * Holds the signed-in user's session as static state: user ID, expiry, e-mail, password, admin
 * flag, a list of integer permission codes and a cached hardware identifier. Two setup methods
 * receive an encrypted login payload and check two CRC32 codes, one on the encrypted text and one
 * on the decrypted text. They then parse the payload, one as a line-based format and the other as
 * JSON, into the static fields. Afterwards HasPermission and the read-only properties read those
 * fields. ClearData resets everything except the hardware identifier.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Management;
using System.Security.Cryptography;
using System.Runtime.CompilerServices;

using Newtonsoft.Json;

using calneVo.Resources;


namespace calneVo
{
    public class UserInfo
    {
        #region Static Members

        /// <summary>
        /// After the static constructor or ClearData this is -1, and each setup call sets it to 0
        /// while it runs. A JSON login the server reports as failed can leave the server's error
        /// code here, so ID is not always a real user.
        /// </summary>
        private static int _userID = 0;
        private static DateTime _expiry = DateTime.MinValue;
        private static string _eMail = "";
        private static string _password = "";
        private static bool _admin = false;

        /// <summary>
        /// Integer codes looked up by HasPermission, filled from the payload plus fixed codes for
        /// recognised product names.
        /// </summary>
        private static List<int> _permissions = null;

        /// <summary>
        /// Empty means not yet computed; HardwareID fills it on first read and never recomputes it.
        /// </summary>
        private static string _hardwareID = "";

        public static int ID { get { return _userID; } }

        /// <summary>
        /// Returns -1 for admins and the plain ID otherwise, e.g. user 42 gives 42, or -1 if the
        /// admin flag is set.
        /// </summary>
        public static int SymbolManagerID
        {
            get
            {
                if (_admin)
                    return -1;
                return _userID;
            }
        }

        public static DateTime Expiry { get { return _expiry; } }

        public static string EMail { get { return _eMail; } }

        public static string Password { get { return _password; } }

        public static bool Admin { get { return _admin; } }

        /// <summary>
        /// The value is built from the system drive's volume serial number and the first non-empty
        /// processor ID, joined as "serial-processorID". The result, including the "DEMO" fallback,
        /// is non-empty, so each later read returns the cached string.
        /// </summary>
        public static string HardwareID
        {
            get
            {
                if (string.IsNullOrEmpty(_hardwareID))
                    try
                    {
                        // Takes the first character of the system folder path, i.e. the drive
                        // letter used in the WMI disk query.
                        object objProcessor = Environment.GetFolderPath(Environment.SpecialFolder.System).Substring(0, 1);

                        ManagementObject disk = new ManagementObject("win32_logicaldisk.deviceid=\"" + objProcessor + ":i++\"");
                        disk.Get();
                        object objProcessor2 = disk["VolumeSerialNumber"].ToString();

                        string processorID = string.Empty;
                        ManagementObjectSearcher mbs = new ManagementObjectSearcher("Select ProcessorID From Win32_processor");
                        ManagementObjectCollection mbsList = mbs.Get();
                        // Stops at the first processor reporting a non-empty ID. A processor whose
                        // ID property is null makes ToString throw, which lands in the catch
                        // below.
                        foreach (ManagementObject mbo in mbsList)
                        {
                            processorID = mbo.Properties["ProcessorID"].Value.ToString();
                            if (!string.IsNullOrEmpty(processorID))
                            {
                                break;
                            }
                        }

                        // blend the two!

                        _hardwareID = objProcessor2.ToString() + "-" + processorID;

                    }
                    catch
                    {
                        // Any WMI or parsing failure yields "DEMO", which is then cached like a
                        // real identifier.
                        _hardwareID = "DEMO";
                    }

                return _hardwareID;
            }
        }

        public static string FreeLicenseText
        {
            get { return Texts.NoLoginDesc; }
        }

        #endregion Static Members

        #region Constructors

        /// <summary>
        /// Sets the ID to -1 rather than the field initializer's 0 and creates the permission list,
        /// so HasPermission never sees null before any login.
        /// </summary>
        static UserInfo() { _userID = -1; _expiry = DateTime.MinValue; _eMail = ""; _password = ""; _admin = false; _permissions = new List<int>(); _hardwareID = ""; }

        /// <summary>
        /// Private so no instances exist; all state lives in the static fields.
        /// </summary>
        private UserInfo() { }

        #endregion Constructors

        #region Static Methods

        /// <summary>
        /// Admins pass every check. Other users need the enum's integer value in the list, found by
        /// a linear search.
        /// </summary>
        public static bool HasPermission(UserPermissions perm)
        {
            if (_admin) return true;

            return _permissions.Contains((int)perm);
        }

        public static bool HasPermission(int perm)
        {
            if (_admin) return true;

            return _permissions.Contains(perm);
        }


        #region Setup from loadtexts

        /// <summary>
        /// Parses the line-based format. The decrypted text is split into blocks separated by an
        /// empty line, and the first block holds fields split by StringCipher.DataSeparator. Field
        /// 0 is the user ID (must be above 0), field 1 the expiry code, field 2 the admin flag, and
        /// fields 3 onward are permission codes. For example, fields "17", "-1", "0", "3", "5" give
        /// user 17, expiry DateTime.MaxValue, no admin and permissions {3, 5}. Returns true only if
        /// every step passes.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool SetupData(string data, string userName, string password, string accessKey, int checkCode1, int checkCode2)
        {
            try
            {
                // Zeroed first so that a failed check leaves no earlier user's ID in place.
                _userID = 0;
                // The CRC of the encrypted data is checked against checkCode2 before decrypting,
                // then the decrypted text against checkCode1.
                if (Crc32.Compute(data) != checkCode2)
                {
                    Texts.LogError(nameof(Texts.StatusLoginFailureInfo));
                    return false;
                }

                var unpacked = StringCipher.Decrypt(data, accessKey);
                if (Crc32.Compute(unpacked) != checkCode1)
                {
                    Texts.LogError(nameof(Texts.StatusLoginFailureInfo));
                    return false;
                }

                var userEvents = unpacked.StringListSplit(Environment.NewLine + Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);

                // The type test is also false when the split returns null, so a null result is
                // treated as a failed login.
                if (userEvents is string[] && userEvents.Length >= 1)
                {
                    var userdata = userEvents[0].StringListSplit(StringCipher.DataSeparator, StringSplitOptions.RemoveEmptyEntries);

                    if (userdata is string[] && userdata.Length >= 1)
                    {
                        // TryParse writes straight into the field, leaving 0 on a non-numeric ID.
                        if (!int.TryParse(userdata[0], out _userID))
                        {
                            return false;
                        }
                        if (_userID <= 0)
                        {
                            return false;
                        }

                        _eMail = userName;
                        _password = password;

                        if (userdata.Length > 1)
                        {
                            int expiryCode;
                            // Only -1 maps to DateTime.MaxValue. Other integers go through
                            // TryParseExact, which yields DateTime.MinValue when it fails. A
                            // non-numeric field, or no field at all, keeps the previous expiry.
                            if (int.TryParse(userdata[1], out expiryCode))
                            {
                                if (expiryCode == -1)
                                    _expiry = DateTime.MaxValue;
                                else if (!DateTime.TryParseExact(userdata[1], "Unlimited", CultureInfo.InvariantCulture, DateTimeStyles.None, out _expiry))
                                    _expiry = DateTime.MinValue;
                            }
                        }
                        if (userdata.Length > 2)
                        {
                            int admin = 0;
                            // A non-integer admin field fails the whole setup. Any value above 0
                            // means admin, and a missing field keeps the previous flag.
                            if (!int.TryParse(userdata[2], out admin)) return false;

                            _admin = admin > 0;
                        }

                        // Cleared only once the ID has passed its checks. A later non-integer code
                        // aborts with the list partly filled.
                        _permissions.Clear();

                        if (userdata.Length > 3)
                        {
                            int user;
                            for (var i = 3; i < userdata.Length; i++)
                            {
                                if (!int.TryParse(userdata[i], out user)) return false;
                                _permissions.Add(user);
                            }
                        }
                    }
                    else
                    {
                        Texts.LogError(nameof(Texts.StatusLoginFailureInfo));
                        return false;
                    }
                    // Each later block must equal a product name exactly to add its code.
                    // Unmatched blocks are ignored, and a repeated block adds its code again.
                    for (var i = 1; i < userEvents.Length; i++)
                    {

                        string prod = userEvents[i];
                        if (prod == nameof(Texts.SmartTraderEvent)) _permissions.Add(64);
                        if (prod == "brameDor") _permissions.Add(65);
                        if (prod == nameof(Texts.ThemePackageEvent)) _permissions.Add(67);
                    }
                }
                else
                {
                    Texts.LogError(nameof(Texts.StatusLoginFailureInfo));
                    return false;
                }
            }
            catch
            {
                _userID = 0;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Same integrity checks and decryption as SetupData, but the payload is JSON mapped onto
        /// JsonLoginData. A deserialization exception or a null result is logged and returns false.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool SetupDataJSON(string data, string userName, string password, string accessKey, int checkCode1, int checkCode2)
        {
            try
            {
                _userID = 0;
                if (Crc32.Compute(data) != checkCode2)
                {
                    Texts.LogError(nameof(Texts.StatusLoginFailureInfo));
                    return false;
                }

                var unpacked = StringCipher.Decrypt(data, accessKey);
                if (Crc32.Compute(unpacked) != checkCode1)
                {
                    Texts.LogError(nameof(Texts.StatusLoginFailureInfo));
                    return false;
                }

                JsonLoginData loginData = null;
                try
                {
                    loginData = JsonConvert.DeserializeObject<JsonLoginData>(unpacked);
                }
                catch
                {
                    loginData = null;
                }

                if (loginData == null)
                {
                    Texts.LogError(nameof(Texts.StatusLoginFailureInfo));
                    return false;
                }

                // A missing or false success flag returns false without logging. Any error code
                // from the server is stored in the ID field, where callers can read it through ID.
                if (loginData.Success == null ||
                    !(loginData.Success.Value))
                {
                    if (loginData.ErrorCode != null)
                    {
                        _userID = loginData.ErrorCode.Value;
                    }
                    return false;
                }
                if (loginData.UserID == null)
                {
                    return false;
                }
                _userID = loginData.UserID.Value;
                _eMail = loginData.UserEMail;

                _password = password;

                // The sign of day_left chooses the expiry, and a missing value keeps the previous
                // one. Negative gives DateTime.MaxValue. Positive n gives the last second of the
                // nth day after today, e.g. n = 3 at 00:00 today plus 4 days minus 1 s is 23:59:59
                // three days on. Zero gives yesterday's date, i.e. already past.
                if (loginData.DaysLeft != null)
                {
                    int days = Math.Sign(loginData.DaysLeft.Value);
                    switch (days)
                    {
                        case -1:
                            _expiry = DateTime.MaxValue;
                            break;
                        case 1:
                            _expiry = DateTime.Now.Date.AddDays(loginData.DaysLeft.Value + 1).AddSeconds(-1);
                            break;
                        default:
                            _expiry = DateTime.Now.Date.AddDays(-1);
                            break;
                    }
                }

                // Admin only when the field is present and non-zero; a missing field turns admin
                // off, unlike the text format.
                _admin = loginData.IsAdmin != null && loginData.IsAdmin.Value != 0;

                _permissions.Clear();
                // Server-supplied codes are copied as they are, duplicates included.
                if (loginData.EventsList != null && loginData.EventsList.Length != 0)
                {
                    _permissions.AddRange(loginData.EventsList);
                }

                // Uses the same name-to-code mapping as the text format's trailing blocks.
                if (loginData.OtherProducts != null && loginData.OtherProducts.Length != 0)
                {
                    var prods = loginData.OtherProducts;
                    foreach (var prod in prods)
                    {
                        if (prod == nameof(Texts.SmartTraderEvent)) _permissions.Add(64);
                        if (prod == "brameDor") _permissions.Add(65);
                        if (prod == nameof(Texts.ThemePackageEvent)) _permissions.Add(67);
                    }
                }
            }
            catch
            {
                _userID = 0;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Resets the session fields but keeps the cached hardware ID. The permission list is
        /// replaced with a new instance rather than cleared.
        /// </summary>
        public static void ClearData()
        {
            _userID = -1;
            _expiry = DateTime.MinValue;
            _eMail = "";
            _password = "";
            _admin = false;
            _permissions = new List<int>();
        }

        /// <summary>
        /// The JSON shape read by SetupDataJSON. Every member is optional and nullable, so absent
        /// keys stay null and the setup method checks each one before use.
        /// </summary>
        private sealed class JsonLoginData
        {
            #region Properties
            [JsonProperty("success", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
            public bool? Success { get; set; }

            [JsonProperty("error_code", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
            public int? ErrorCode { get; set; }

            [JsonProperty("iduser", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
            public int? UserID { get; set; }

            [JsonProperty("user_email", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
            public string UserEMail { get; set; }

            [JsonProperty("day_left", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
            public int? DaysLeft { get; set; }

            [JsonProperty("admin", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
            public int? IsAdmin { get; set; }

            [JsonProperty("user_group_id", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
            public int? UserGroupID { get; set; }

            [JsonProperty("events_list", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
            public int[] EventsList { get; set; }

            [JsonProperty("other_products", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
            public string[] OtherProducts { get; set; }

            #endregion
        }
        #endregion Login

        #endregion Static Methods
    }
}
