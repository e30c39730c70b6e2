namespace XlsImporterHistoricalData.Properties
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Globalization;
    using System.IO;
    using System.Resources;
    using System.Security;

    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    internal sealed class Resources
    {
        private static ResourceManager resourceMan;

        private static CultureInfo resourceCulture;

        internal Resources()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager Manager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("XlsImporterHistoricalData.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        /// <summary>
        /// The embedded resources this resolver served are not in the source.
        /// </summary>
        [SecuritySafeCritical]
        internal static void HookResourceResolve()
        {
        }

        [SecuritySafeCritical]
        internal static AppDomain GetCurrentDomain(char key1, int key2)
        {
            return AppDomain.CurrentDomain;
        }

        [SecuritySafeCritical]
        internal static bool IsSame<T0, T1>(T0 first, T1 second, int key1, short key2) where T0 : class where T1 : class
        {
            return (string)(object)first == (string)(object)second;
        }

        [SecuritySafeCritical]
        internal static string GetDocumentsFolder(char key1, short key2)
        {
            return calneVo.UserFolders.Documents as string;
        }

        [SecuritySafeCritical]
        internal static string CombinePaths<T0, T1, T2>(T1 first, T2 second, T0 third, short key1, int key2) where T0 : class where T1 : class where T2 : class
        {
            return Path.Combine((string)(object)first, (string)(object)second, (string)(object)third);
        }

        [SecuritySafeCritical]
        internal static void CopyFile<T0, T1>(T1 source, T0 destination, bool overwrite, int key1, short key2) where T0 : class where T1 : class
        {
            File.Copy((string)(object)source, (string)(object)destination, overwrite);
        }

        [SecuritySafeCritical]
        internal static int ReadStream<T0>(T0 stream, byte[] buffer, int offset, int count, short key1, int key2) where T0 : Stream
        {
            return stream.Read(buffer, offset, count);
        }

        [SecuritySafeCritical]
        internal static byte[] ToByteArray<T0>(T0 stream, int key1, int key2) where T0 : MemoryStream
        {
            return stream.ToArray();
        }

        [SecuritySafeCritical]
        internal static string ReplaceText<T0>(T0 text, char oldChar, char newChar, char key1, int key2) where T0 : class
        {
            return ((string)(object)text).Replace(oldChar, newChar);
        }

        [SecuritySafeCritical]
        internal static object GetUnhandledException<T0>(T0 args, int key1, int key2) where T0 : UnhandledExceptionEventArgs
        {
            return args.ExceptionObject;
        }
    }
}
