/*
 * Wraps a few framework calls (string concatenation, directory file listing, Visual Basic array
 * copying, file attributes and message boxes) in static methods, and holds 54 short fields that
 * the constructor fills with fixed values. In each wrapper the result depends only on the leading
 * arguments; keyA and keyB are accepted but the body never reads them. The wrappers share no state
 * with each other or with the instance fields, so they can be called in any order.
 */
using System.IO.Compression;
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.VisualBasic;
using torraNix;
using System.Runtime.CompilerServices;
namespace Helpers
{
    internal sealed class FileHelper
    {
        /// <summary>
        /// Both type arguments are passed as object to string.Concat, so value types are boxed and
        /// formatted with ToString, and a null argument adds nothing to the result.
        /// </summary>
        internal static string ConcatToString<T1, T2>(T1 first, T2 second, int keyA, int keyB)
        {
            return string.Concat(first, second);
        }

        /// <summary>
        /// Only files directly inside path are returned, as full paths matching the wildcard
        /// pattern; a missing directory makes Directory.GetFiles throw.
        /// </summary>
        internal static string[] GetFilePaths(string path, string pattern, int keyA, int keyB)
        {
            return System.IO.Directory.GetFiles(path, pattern);
        }

        /// <summary>
        /// Both arguments are cast to System.Array, so passing a class that is not an array throws
        /// InvalidCastException before the copy; the Visual Basic helper is the one behind ReDim
        /// Preserve.
        /// </summary>
        internal static System.Array CopyArray<T1, T2>(T1 source, T2 target, int keyA, int keyB) where T1 : class where T2 : class
        {
            return Microsoft.VisualBasic.CompilerServices.Utils.CopyArray((System.Array)(object)source, (System.Array)(object)target);
        }

        /// <summary>
        /// The type argument must really be a string at run time, because the cast to string throws
        /// InvalidCastException for any other class.
        /// </summary>
        internal static System.IO.FileAttributes GetFileAttributes<T>(T path, int keyA, int keyB) where T : class
        {
            return System.IO.File.GetAttributes((string)(object)path);
        }

        /// <summary>
        /// The message box is modal, so the call blocks until the user closes it and then returns
        /// the button that was pressed.
        /// </summary>
        internal static Microsoft.VisualBasic.MsgBoxResult ShowMessageBox<T1, T2>(T1 prompt, Microsoft.VisualBasic.MsgBoxStyle style, T2 title, int keyA, int keyB)
        {
            return Microsoft.VisualBasic.Interaction.MsgBox(prompt, style, title);
        }

        /// <summary>
        /// These 54 public fields are assigned only in the constructor shown here.
        /// </summary>
        public short Slot01;
        public short Slot02;
        public short Slot03;
        public short Slot04;
        public short Slot05;
        public short Slot06;
        public short Slot07;
        public short Slot08;
        public short Slot09;
        public short Slot10;
        public short Slot11;
        public short Slot12;
        public short Slot13;
        public short Slot14;
        public short Slot15;
        public short Slot16;
        public short Slot17;
        public short Slot18;
        public short Slot19;
        public short Slot20;
        public short Slot21;
        public short Slot22;
        public short Slot23;
        public short Slot24;
        public short Slot25;
        public short Slot26;
        public short Slot27;
        public short Slot28;
        public short Slot29;
        public short Slot30;
        public short Slot31;
        public short Slot32;
        public short Slot33;
        public short Slot34;
        public short Slot35;
        public short Slot36;
        public short Slot37;
        public short Slot38;
        public short Slot39;
        public short Slot40;
        public short Slot41;
        public short Slot42;
        public short Slot43;
        public short Slot44;
        public short Slot45;
        public short Slot46;
        public short Slot47;
        public short Slot48;
        public short Slot49;
        public short Slot50;
        public short Slot51;
        public short Slot52;
        public short Slot53;
        public short Slot54;

        /// <summary>
        /// Each slot gets its own literal. Some values repeat: Slot04 and Slot10 are both 14,
        /// Slot11 and Slot38 are both 16, and Slot16 and Slot48 are both 3.
        /// </summary>
        public FileHelper()
        {
            
            Slot01 = 150;
            Slot02 = 10;
            Slot03 = 11;
            Slot04 = 14;
            Slot05 = 15;
            Slot06 = 18;
            Slot07 = 19;
            Slot08 = 0;
            Slot09 = 1;
            Slot10 = 14;

            Slot11 = 16;
            Slot12 = 44;

            Slot13 = 40;
            Slot14 = 41;
            Slot15 = 42;
            Slot16 = 3;
            Slot17 = 46;
            Slot18 = 47;
            Slot19 = 13;
            Slot20 = 62;

            Slot21 = 63;
            Slot22 = 1;
            Slot23 = 65;
            Slot24 = 66;
            Slot25 = 67;
            Slot26 = 2;
            Slot27 = 70;
            Slot28 = 71;
            Slot29 = 7;
            Slot30 = 80;

            Slot31 = 81;
            Slot32 = 82;
            Slot33 = 83;
            Slot34 = 84;
            Slot35 = 85;
            Slot36 = 86;
            Slot37 = 87;
            Slot38 = 16;
            Slot39 = 104;
            Slot40 = 105;

            Slot41 = 106;
            Slot42 = 107;
            Slot43 = 108;
            Slot44 = 109;
            Slot45 = 110;
            Slot46 = 111;
            Slot47 = 112;
            Slot48 = 3;
            Slot49 = 116;
            Slot50 = 117;

            Slot51 = 118;
            Slot52 = 119;
            Slot53 = 120;
            Slot54 = 29;
        }
    }
}
