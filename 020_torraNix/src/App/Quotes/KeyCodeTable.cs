/*
 * Holds a fixed table of 54 short values and a set of static helpers that each forward to one
 * framework call: string joining and replacing, file and directory checks, byte conversion, date
 * arithmetic, wait handles, Visual Basic file length, and assembly-resolve arguments. Several
 * helpers choose their operation from two key arguments. They XOR the keys, subtract a constant,
 * switch on the result, and fall back to a fixed default when no case matches. Other helpers
 * ignore the keys entirely. The static constructor calls QuoteDownloader.RegisterResolver before
 * any member of the type is first used.
 */
using System;
using System.IO;
using System.Reflection;
using System.Threading;
using Microsoft.VisualBasic;

namespace App.Quotes
{
    internal sealed class KeyCodeTable
    {
        /// <summary>
        /// Every slot is a public, writable field, so the values set in the constructor hold only
        /// until some other code assigns them.
        /// </summary>
        public short CodeSlot01;

        public short CodeSlot02;

        public short CodeSlot03;

        public short CodeSlot04;

        public short CodeSlot05;

        public short CodeSlot06;

        public short CodeSlot07;

        public short CodeSlot08;

        public short CodeSlot09;

        public short CodeSlot10;

        public short CodeSlot11;

        public short CodeSlot12;

        public short CodeSlot13;

        public short CodeSlot14;

        public short CodeSlot15;

        public short CodeSlot16;

        public short CodeSlot17;

        public short CodeSlot18;

        public short CodeSlot19;

        public short CodeSlot20;

        public short CodeSlot21;

        public short CodeSlot22;

        public short CodeSlot23;

        public short CodeSlot24;

        public short CodeSlot25;

        public short CodeSlot26;

        public short CodeSlot27;

        public short CodeSlot28;

        public short CodeSlot29;

        public short CodeSlot30;

        public short CodeSlot31;

        public short CodeSlot32;

        public short CodeSlot33;

        public short CodeSlot34;

        public short CodeSlot35;

        public short CodeSlot36;

        public short CodeSlot37;

        public short CodeSlot38;

        public short CodeSlot39;

        public short CodeSlot40;

        public short CodeSlot41;

        public short CodeSlot42;

        public short CodeSlot43;

        public short CodeSlot44;

        public short CodeSlot45;

        public short CodeSlot46;

        public short CodeSlot47;

        public short CodeSlot48;

        public short CodeSlot49;

        public short CodeSlot50;

        public short CodeSlot51;

        public short CodeSlot52;

        public short CodeSlot53;

        public short CodeSlot54;

        /// <summary>
        /// Every new instance gets the same 54 values. Some values repeat across slots: 14 in slots
        /// 04 and 10, 16 in 11 and 38, 3 in 16 and 48, and 1 in 09 and 22.
        /// </summary>
        public KeyCodeTable()
        {
            CodeSlot01 = 150;
            CodeSlot02 = 10;
            CodeSlot03 = 11;
            CodeSlot04 = 14;
            CodeSlot05 = 15;
            CodeSlot06 = 18;
            CodeSlot07 = 19;
            CodeSlot08 = 0;
            CodeSlot09 = 1;
            CodeSlot10 = 14;
            CodeSlot11 = 16;
            CodeSlot12 = 44;
            CodeSlot13 = 40;
            CodeSlot14 = 41;
            CodeSlot15 = 42;
            CodeSlot16 = 3;
            CodeSlot17 = 46;
            CodeSlot18 = 47;
            CodeSlot19 = 13;
            CodeSlot20 = 62;
            CodeSlot21 = 63;
            CodeSlot22 = 1;
            CodeSlot23 = 65;
            CodeSlot24 = 66;
            CodeSlot25 = 67;
            CodeSlot26 = 2;
            CodeSlot27 = 70;
            CodeSlot28 = 71;
            CodeSlot29 = 7;
            CodeSlot30 = 80;
            CodeSlot31 = 81;
            CodeSlot32 = 82;
            CodeSlot33 = 83;
            CodeSlot34 = 84;
            CodeSlot35 = 85;
            CodeSlot36 = 86;
            CodeSlot37 = 87;
            CodeSlot38 = 16;
            CodeSlot39 = 104;
            CodeSlot40 = 105;
            CodeSlot41 = 106;
            CodeSlot42 = 107;
            CodeSlot43 = 108;
            CodeSlot44 = 109;
            CodeSlot45 = 110;
            CodeSlot46 = 111;
            CodeSlot47 = 112;
            CodeSlot48 = 3;
            CodeSlot49 = 116;
            CodeSlot50 = 117;
            CodeSlot51 = 118;
            CodeSlot52 = 119;
            CodeSlot53 = 120;
            CodeSlot54 = 29;
        }

        [global::System.Security.SecuritySafeCritical]
        static KeyCodeTable()
        {
            // A static constructor runs once, before the first instance or static member of the
            // type is used, so this registration precedes every helper below.
            QuoteDownloader.RegisterResolver();
        }

        [global::System.Security.SecuritySafeCritical]
        internal static string JoinOrReplaceText<TThird, TFirst, TSecond>(TFirst first, TSecond second, TThird third, int keyA, short keyB) where TThird : class where TFirst : class where TSecond : class
        {
            // The selector is (keyB XOR keyA) minus 52. With keyA 0, keyB 52 gives 0 and
            // concatenates, keyB 53 gives 1 and replaces, and any other pair returns null.
            // Arguments are cast through object to string, so a non-string reference throws
            // InvalidCastException while null passes the cast.
            switch ((keyB ^ keyA) - 52)
            {
                case 0:
                    // string.Concat treats null parts as empty strings, so this case never returns
                    // null.
                    return string.Concat((string)(object)first, (string)(object)second, (string)(object)third);
                case 1:
                    // Replaces every occurrence of second in first with third. A null first throws
                    // NullReferenceException, and a null or empty second makes Replace throw.
                    return ((string)(object)first).Replace((string)(object)second, (string)(object)third);
                default:
                    return null;
            }
        }

        [global::System.Security.SecuritySafeCritical]
        internal static bool IsExistingPath<TPath>(TPath value, short keyA, int keyB) where TPath : class
        {
            string path = (string)(object)value;
            // Example: keyA 8 and keyB 1 XOR to 9, giving case 0 and a directory check. The pair 8
            // and 2 gives 10 and a file check, and 8 and 3 gives 11 and an emptiness test. Any
            // other pair returns false, the same result as a missing path.
            switch ((keyA ^ keyB) - 9)
            {
                case 0:
                    return Directory.Exists(path);
                case 1:
                    return File.Exists(path);
                case 2:
                    return string.IsNullOrEmpty(path);
                default:
                    return false;
            }
        }

        [global::System.Security.SecuritySafeCritical]
        internal static byte ToByteValue(long value, int keyA, char keyB)
        {
            // The value is converted only when keyA XOR keyB equals 119, and Convert.ToByte throws
            // OverflowException below 0 or above 255. Any other key pair returns the constant 24
            // without reading value.
            if ((keyA ^ keyB) - 119 == 0)
            {
                return Convert.ToByte(value);
            }
            return 24;
        }

        [global::System.Security.SecuritySafeCritical]
        internal static DateTime AddToDate(DateTime date, TimeSpan offset, short keyA, char keyB)
        {
            // Both keys are unused. The addition throws ArgumentOutOfRangeException if the result
            // falls outside the range DateTime can hold.
            return date + offset;
        }

        [global::System.Security.SecuritySafeCritical]
        internal static bool WaitForSignal<THandle>(THandle handle, char keyA, int keyB) where THandle : WaitHandle
        {
            // The keys are unused. WaitOne is called without a timeout, so the calling thread
            // blocks until the handle is signaled.
            return handle.WaitOne();
        }

        [global::System.Security.SecuritySafeCritical]
        internal static long GetFileLength(int fileNumber, char keyA, char keyB)
        {
            // The selector is (keyB XOR keyA) minus 24. Case 0 returns the file number itself
            // widened to long. Case 1 returns FileSystem.LOF, the byte length of the file opened
            // under that number through the Visual Basic file functions. Any other pair returns 1.
            switch ((keyB ^ keyA) - 24)
            {
                case 0:
                    return Convert.ToInt64(fileNumber);
                case 1:
                    return FileSystem.LOF(fileNumber);
                default:
                    return 1L;
            }
        }

        [global::System.Security.SecuritySafeCritical]
        internal static Assembly GetRequestingAssembly<TArgs>(TArgs args, char keyA, int keyB) where TArgs : ResolveEventArgs
        {
            // The keys are unused. RequestingAssembly can be null when the runtime cannot name the
            // assembly that made the request.
            return args.RequestingAssembly;
        }
    }
}
