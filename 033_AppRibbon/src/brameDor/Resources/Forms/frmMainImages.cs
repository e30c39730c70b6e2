// Call wrappers used by the start (Program.cs); the trailing key arguments are obfuscation.
using System;
using System.Security;

namespace brameDor.Resources.Forms
{
    internal static partial class frmMainImages
    {
        [SecuritySafeCritical]
        internal static object GetExceptionObject<T>(T args, int key, char salt) where T : UnhandledExceptionEventArgs
        {
            return args.ExceptionObject;
        }

        [SecuritySafeCritical]
        internal static void DeleteDirectory<T>(T path, bool recursive, char key, char salt) where T : class
        {
            System.IO.Directory.Delete(path as string, recursive);
        }

        /// <summary>
        /// String decoders, resource texts and images callers name in this class; their table is
        /// not in the source, so they return no text, and each image is a blank one (the main
        /// window's image list takes no null), so the list keeps its places.
        /// </summary>
        private static System.Drawing.Bitmap Blank()
        {
            return new System.Drawing.Bitmap(16, 16);
        }

        internal static string Ⴍ(int id, int salt, int length, int extra)
        {
            return string.Empty;
        }

        internal static string DecodeString(int id, int salt, int length, int extra)
        {
            return string.Empty;
        }

        internal static System.Drawing.Bitmap LoadBitmapResource18()
        {
            return Blank();
        }

        internal static System.Drawing.Bitmap LoadBitmapResource11()
        {
            return Blank();
        }

        internal static System.Drawing.Bitmap LoadBitmapResource19()
        {
            return Blank();
        }

        internal static System.Drawing.Bitmap LoadBitmapResource23()
        {
            return Blank();
        }

        internal static System.Drawing.Bitmap LoadBitmapResource02()
        {
            return Blank();
        }

        internal static System.Drawing.Bitmap LoadBitmapResource13()
        {
            return Blank();
        }

        internal static System.Drawing.Bitmap LoadBitmapResource17()
        {
            return Blank();
        }

        internal static System.Drawing.Bitmap LoadBitmapResource21()
        {
            return Blank();
        }

        internal static System.Drawing.Bitmap LoadBitmapResource28()
        {
            return Blank();
        }

        internal static System.Drawing.Bitmap LoadBitmapResource07()
        {
            return Blank();
        }

        internal static System.Drawing.Bitmap LoadBitmapResource09()
        {
            return Blank();
        }

        internal static System.Drawing.Bitmap LoadBitmapResource12()
        {
            return Blank();
        }

        internal static System.Drawing.Bitmap LoadBitmapResource10()
        {
            return Blank();
        }

        internal static System.Drawing.Bitmap LoadBitmapResource01()
        {
            return Blank();
        }

        internal static System.Drawing.Bitmap LoadBitmapResource24()
        {
            return Blank();
        }

        internal static System.Drawing.Bitmap LoadBitmapResource27()
        {
            return Blank();
        }

        internal static System.Drawing.Bitmap LoadBitmapResource25()
        {
            return Blank();
        }

        internal static System.Drawing.Bitmap LoadBitmapResource29()
        {
            return Blank();
        }

        internal static System.Drawing.Bitmap LoadBitmapResource20()
        {
            return Blank();
        }

        internal static System.Drawing.Bitmap LoadBitmapResource22()
        {
            return Blank();
        }

        internal static System.Drawing.Bitmap LoadBitmapResource04()
        {
            return Blank();
        }

        internal static System.Drawing.Bitmap LoadBitmapResource05()
        {
            return Blank();
        }

        internal static System.Drawing.Bitmap LoadBitmapResource06()
        {
            return Blank();
        }

        internal static System.Drawing.Bitmap LoadBitmapResource08()
        {
            return Blank();
        }

        internal static System.Drawing.Bitmap LoadBitmapResource16()
        {
            return Blank();
        }

        internal static System.Drawing.Bitmap LoadBitmapResource26()
        {
            return Blank();
        }

        internal static System.Drawing.Bitmap LoadBitmapResource30()
        {
            return Blank();
        }

        internal static string ႰႰ(int id, int salt, object unused)
        {
            return string.Empty;
        }

        internal static string GetText(int id, int salt, int length, int extra)
        {
            return string.Empty;
        }

        internal static string GetString(int id, int salt, object unused)
        {
            return string.Empty;
        }
    }
}
