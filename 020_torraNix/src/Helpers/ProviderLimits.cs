/*
 * Holds seven short limit values chosen by a numeric format code, next to static helpers that pass
 * straight through to Visual Basic and framework calls for splitting text, creating a directory,
 * reading an open file's length and loading an assembly from bytes.
 */
using System;
using System.IO;
using System.Reflection;
using System.Security;
using Microsoft.VisualBasic;
using CompareMethod = Microsoft.VisualBasic.CompareMethod;

namespace Helpers
{
    internal sealed class ProviderLimits
    {
        public short PrimaryLimit;
        public short SecondaryLimit;
        public short TertiaryLimit;
        public short QuaternaryLimit;
        public short MinimumLength;
        public short MaximumLength;
        public short StepSize;

        /// <summary>
        /// Only formats 9 and 10 set values, and the two differ only in PrimaryLimit (128 against
        /// 140); any other code leaves every field at its default of zero.
        /// </summary>
        public ProviderLimits(int format)
        {
            if (format == 9)
            {
                PrimaryLimit = 128;
                SecondaryLimit = 12;
                TertiaryLimit = 17;
                QuaternaryLimit = 58;
                MinimumLength = 9;
                MaximumLength = 73;
                StepSize = 7;
                return;
            }

            if (format == 10)
            {
                PrimaryLimit = 140;
                SecondaryLimit = 12;
                TertiaryLimit = 17;
                QuaternaryLimit = 58;
                MinimumLength = 9;
                MaximumLength = 73;
                StepSize = 7;
            }
        }
        [SecuritySafeCritical]
        static ProviderLimits()
        {
            // Runs once, before the constructor or any static helper of this type is first used.
            QuoteRecord.EnsureResolverAttached();
        }

        [SecuritySafeCritical]
        internal static string[] SplitText<TText, TDelimiter>(TText text, TDelimiter delimiter, int limit, CompareMethod compare, short keyA, int keyB)
            where TText : class
            where TDelimiter : class
        {
            // A non-string argument becomes null through the as casts; a limit of -1 asks
            // Strings.Split for every substring, and compare picks binary or text matching of the
            // delimiter.
            return Strings.Split(text as string, delimiter as string, limit, compare);
        }

        [SecuritySafeCritical]
        internal static DirectoryInfo EnsureDirectory<TPath>(TPath path, short keyA, int keyB)
            where TPath : class
        {
            // CreateDirectory also creates missing parent folders and returns the folder's info if
            // it already exists.
            return System.IO.Directory.CreateDirectory(path as string);
        }

        [SecuritySafeCritical]
        internal static long GetFileLength(int fileNumber, short keyA, char keyB)
        {
            // LOF gives the length in bytes of a file opened with FileOpen under this number, such
            // as one obtained from QuoteComparer.AcquireFreeFile.
            return FileSystem.LOF(fileNumber);
        }

        [SecuritySafeCritical]
        internal static Assembly LoadAssembly(byte[] rawAssembly, byte[] rawSymbols, SecurityContextSource securityContext, short keyA, int keyB)
        {
            // Loads an assembly image from memory together with its symbol bytes, under the given
            // security context source.
            return System.Reflection.Assembly.Load(rawAssembly, rawSymbols, securityContext);
        }
    }
}
