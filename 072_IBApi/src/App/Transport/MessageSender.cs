/*
 * Writes message buffers to a stream under a monitor lock, consumes a stored string one delimiter
 * at a time, and declares a callback interface for event codes and redirects. MessageSender sets
 * its lock object once in the constructor and reads it back on every Send. ConfigHolder keeps the
 * unread text in its holder, and each ReadValue call shortens it.
 */
using System;
using System.IO;
using System.Threading;
using IBApi;

namespace App.Transport
{
    internal sealed class MessageSender : IBApi.ETransport, System.IDisposable
    {
        BinaryWriter writer;
        IBApi.MinServerVer.Ⴀ lockHolder;

        public MessageSender(Stream stream)
        {
            lockHolder = new IBApi.MinServerVer.Ⴀ();
            var lockObject = new System.Object();
            lockHolder.Ⴅ = lockObject;
            writer = new BinaryWriter(stream);
        }

        public void Send(IBApi.EMessage msg)
        {
            System.Object obj = lockHolder.Ⴅ;
            bool lockTaken = false;
            try
            {
                // Passing lockTaken by ref lets finally release the monitor only if it was
                // acquired, so concurrent Send calls never interleave bytes.
                Monitor.Enter(obj, ref lockTaken);
                writer.Write(msg.GetBuf());
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(obj);
                }
            }
        }

        /// <summary>
        /// BinaryWriter built without leaveOpen disposes the wrapped stream too.
        /// </summary>
        public void Dispose() => writer.Dispose();
    }

    internal sealed class ConfigHolder
    {
        private IBApi.SoftDollarTier.Ⴓ holder = new IBApi.SoftDollarTier.Ⴓ();

        public ConfigHolder(String value)
            => SetValue(value);

        private String After(String value)
            => GetValue().Substring(GetValue().IndexOf(value) + value.Length);

        public String ReadValue(String value)
        {
            // Example: text "a,b,c" with delimiter "," returns "a" and keeps "b,c"; an absent
            // delimiter makes IndexOf return -1 and Substring throw.
            var result = GetValue().Substring(0, GetValue().IndexOf(value));
            SetValue(After(value));

            return result;
        }

        public String GetValue()
            => holder.Ⴃ;

        private void SetValue(String value)
            => holder.Ⴃ = value;
    }

    internal interface IRedirectHandler
    {
        void OnEvent(int code, String text);
        void redirect(string target);
    }
}
