using System;
using System.Text;
using System.IO;

namespace IBApi
{

    public static class BeltaVo
    {
        /// <summary>
        /// Builds all lines, each ended by EOL, into one string and writes it with a single Write
        /// call.
        /// </summary>
        public static void AddParameter(this BinaryWriter writer, string[] lines)
        {
            StringBuilder arguments = new StringBuilder();
            foreach (var s in lines)
                arguments.AddParameter(s);

            writer.Write(arguments.ToString());
        }

        public static void AddParameter(this StringBuilder arguments, string s)
        {
            arguments.Append(s).Append(EClientSocket.EOL);
        }

        /// <summary>
        /// All numeric overloads format through Util helpers, then go out as strings.
        /// </summary>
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
            // Sent as a digit, not as True or False.
            writer.AddParameter(b ? "1" : "0");
        }

        /// <summary>
        /// Every field ends with EClientSocket.EOL; null is sent as an empty field.
        /// </summary>
        public static void AddParameter(this BinaryWriter writer, string l)
        {
            writer.Write(l ?? "");
            writer.Write(EClientSocket.EOL);
        }

        /// <summary>
        /// Dispatches on the exact boxed type; any other type, such as short, float or decimal,
        /// throws. Null writes an empty field.
        /// </summary>
        public static void AddParameter(this BinaryWriter writer, object obj)
        {
            if (obj != null)
            {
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
                writer.AddParameter();
            }
        }

        /// <summary>
        /// Only the terminator: an empty field.
        /// </summary>
        public static void AddParameter(this BinaryWriter writer)
        {
            writer.Write(EClientSocket.EOL);
        }
    }
}
