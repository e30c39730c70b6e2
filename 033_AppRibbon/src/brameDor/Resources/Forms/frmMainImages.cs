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
        /// String decoders and resource texts callers name in this class; their table is not in
        /// the source, so they return no text.
        /// </summary>
        internal static string Ⴍ(int id, int salt, int length, int extra)
        {
            return string.Empty;
        }

        internal static string DecodeString(int id, int salt, int length, int extra)
        {
            return string.Empty;
        }

        internal static string LoadBitmapResource18()
        {
            return string.Empty;
        }

        internal static string LoadBitmapResource11()
        {
            return string.Empty;
        }

        internal static string LoadBitmapResource19()
        {
            return string.Empty;
        }

        internal static string LoadBitmapResource23()
        {
            return string.Empty;
        }

        internal static string LoadBitmapResource02()
        {
            return string.Empty;
        }

        internal static string LoadBitmapResource13()
        {
            return string.Empty;
        }

        internal static string LoadBitmapResource17()
        {
            return string.Empty;
        }

        internal static string LoadBitmapResource21()
        {
            return string.Empty;
        }

        internal static string LoadBitmapResource28()
        {
            return string.Empty;
        }

        internal static string LoadBitmapResource07()
        {
            return string.Empty;
        }

        internal static string LoadBitmapResource09()
        {
            return string.Empty;
        }

        internal static string LoadBitmapResource12()
        {
            return string.Empty;
        }

        internal static string LoadBitmapResource10()
        {
            return string.Empty;
        }

        internal static string LoadBitmapResource01()
        {
            return string.Empty;
        }

        internal static string LoadBitmapResource24()
        {
            return string.Empty;
        }

        internal static string LoadBitmapResource27()
        {
            return string.Empty;
        }

        internal static string LoadBitmapResource25()
        {
            return string.Empty;
        }

        internal static string LoadBitmapResource29()
        {
            return string.Empty;
        }

        internal static string LoadBitmapResource20()
        {
            return string.Empty;
        }

        internal static string LoadBitmapResource22()
        {
            return string.Empty;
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
