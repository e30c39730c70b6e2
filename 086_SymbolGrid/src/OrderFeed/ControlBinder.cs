using zalneBex;
using RestSharp;
using System;
using System.Net.NetworkInformation;
using System.Reflection;

namespace OrderFeed
{
    internal sealed partial class ControlBinder
    {
        /// <summary>
        /// Symbol given to the constructor; the field is public and can be swapped later without
        /// taking the lock.
        /// </summary>
        public DataFeed.SymbolSelection Selection;

        public bool IsActive = true;

        private int revision = 1;

        public int Revision
        {
            get
            {
                // The getter and setter both lock this instance, so code elsewhere that locks the
                // same object blocks revision reads and writes.
                lock (this)
                {
                    return revision;
                }
            }
            set
            {
                lock (this)
                {
                    revision = value;
                }
            }
        }

        public ControlBinder(DataFeed.SymbolSelection b)
        {
            Selection = b;
            revision = 1;
        }

        [System.Security.SecuritySafeCritical]
        static ControlBinder()
        {
            SymbolDetailsPanel.HookResourceResolve();
        }

        internal static System.Reflection.Assembly ResolveAssembly(object b, System.ResolveEventArgs f)
        {
            return (System.Reflection.Assembly)LoadEmbeddedAssembly(41718, "bd7644e7-dbb8-4856-9ee7-94484ea5a2a7", f, 228, null, null);
        }
    }
}
