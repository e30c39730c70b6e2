/*
 * Extension methods that encode outgoing message fields: each value becomes text, is written as
 * UTF-8 bytes and is ended with EClientSocket.EOL, so a message is a run of terminated fields. The
 * double, int and long overloads format through Util, bool becomes "1" or "0", and the object
 * overload picks a typed overload by its runtime type. Null inputs and the Max variants' sentinels
 * write an empty field. The message id changes to a raw 4-byte integer once the server version
 * reaches MinServerVer.PROTOBUF.
 */
using System;
using System.Text;
using System.IO;

namespace IBApi
{

    public static class BeltaVo
    {
        public static void AddParameter(this BinaryWriter writer, string[] lines)
        {
            // Joins each line as text plus EOL, then writes the whole with
            // BinaryWriter.Write(string), which puts the length in front, unlike the string
            // overload, which writes bare UTF-8 bytes.
            StringBuilder arguments = new StringBuilder();
            foreach (var s in lines)
                arguments.AddParameter(s);

            writer.Write(arguments.ToString());
        }

        public static void AddParameter(this StringBuilder arguments, string s)
        {
            arguments.Append(s).Append(EClientSocket.EOL);
        }

        public static void AddParameter(this BinaryWriter writer, double d)
        {
            writer.AddParameter(Util.DoubleMaxString(d));
        }

        public static void AddParameter(this BinaryWriter writer, int i)
        {
            writer.AddParameter(Util.IntMaxString(i));
        }

        public static void AddParameter(this BinaryWriter writer, long l)
        {
            writer.AddParameter(Util.LongMaxString(l));
        }

        public static void AddParameter(this BinaryWriter writer, char c)
        {
            writer.AddParameter(c.ToString());
        }

        public static void AddParameter(this BinaryWriter writer, bool b)
        {
            writer.AddParameter(b ? "1" : "0");
        }

        public static void AddParameter(this BinaryWriter writer, string l)
        {
            // A null string is written as an empty field, that is, only the terminator.
            writer.Write(Encoding.UTF8.GetBytes(l ?? ""));
            writer.Write(EClientSocket.EOL);
        }

        public static void AddParameter(this BinaryWriter writer, object obj)
        {
            if (obj != null)
            {
                // The checks match exact boxed types, so a boxed short, float or decimal matches
                // none of them and reaches the exception below.
                if (obj is int)
                {
                    writer.AddParameter((int)obj);
                    return;
                }
                else if (obj is long)
                {
                    writer.AddParameter((long)obj);
                    return;
                }
                else if (obj is double)
                {
                    writer.AddParameter((double)obj);
                    return;
                }
                else if (obj is char)
                {
                    writer.AddParameter((char)obj);
                    return;
                }
                else if (obj is bool)
                {
                    writer.AddParameter((bool)obj);
                    return;
                }
                else if (obj is string)
                {
                    writer.AddParameter((string)obj);
                    return;
                }

                throw new Exception(string.Format("Cannot add parameter of type {0}", obj.GetType()));
            }
            else
            {
                // A null object becomes an empty field.
                writer.AddParameter();
            }
        }

        /// <summary>
        /// The message id: a 4-byte big-endian integer from the protobuf server version on, before
        /// that a text field.
        /// </summary>
        public static void AddParameter(this BinaryWriter writer, OutgoingMessages msgId, int serverVersion)
        {
            // From the protobuf version on, the id goes out as four big-endian bytes with no
            // terminator, so id 3 gives 00 00 00 03; older servers get "3" followed by EOL.
            if (serverVersion >= MinServerVer.PROTOBUF)
                writer.Write(System.Net.IPAddress.HostToNetworkOrder((int)msgId));
            else
                writer.AddParameter((int)msgId);
        }

        /// <summary>
        /// Tag-value options travel as one field "tag1=value1;tag2=value2;".
        /// </summary>
        public static void AddParameter(this BinaryWriter writer, System.Collections.Generic.List<TagValue> options)
        {
            StringBuilder text = new StringBuilder();
            // Null or empty options give an empty field, and one option with tag "a" and value "1"
            // gives "a=1;".
            if (options != null)
                foreach (TagValue option in options)
                    text.Append(option.Tag).Append('=').Append(option.Value).Append(';');
            writer.AddParameter(text.ToString());
        }

        /// <summary>
        /// double.MaxValue means "not set" and goes out as an empty field.
        /// </summary>
        public static void AddParameterMax(this BinaryWriter writer, double d)
        {
            // Only the exact sentinel counts, and any other value, however large, is formatted
            // normally.
            if (d == double.MaxValue)
                writer.AddParameter();
            else
                writer.AddParameter(d);
        }

        public static void AddParameterMax(this BinaryWriter writer, int i)
        {
            // int.MaxValue is the same not-set sentinel for integers.
            if (i == int.MaxValue)
                writer.AddParameter();
            else
                writer.AddParameter(i);
        }

        /// <summary>
        /// True when every character is printable ASCII (space to '~').
        /// </summary>
        public static bool isAsciiPrintable(string str)
        {
            // An empty string yields true, and a null string throws when it is enumerated.
            foreach (char c in str)
                if (c < ' ' || c > '~')
                    return false;
            return true;
        }

        public static void AddParameter(this BinaryWriter writer)
        {
            // Writes only the terminator, which the other overloads use as an empty field.
            writer.Write(EClientSocket.EOL);
        }
    }
}
