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
    }
}
