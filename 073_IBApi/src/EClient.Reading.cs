/*
 * Low-level reads for EClient from its tcpStream, plus small string helpers.
 */
using System.IO;
using System.Linq;
using System.Net.Sockets;

namespace IBApi
{
    public abstract partial class EClient
    {
        private bool IsEmpty(string value)
        {
            return Util.StringIsEmpty(value);
        }

        private bool IsEqual(string lhs, string rhs)
        {
            // The trailing true makes the comparison case-insensitive.
            return string.Compare(lhs, rhs, true) == 0;
        }

        public bool IsDataAvailable()
        {
            // A connected stream that is not a NetworkStream always counts as having data.
            return isConnected && (!(tcpStream is NetworkStream) || (tcpStream as NetworkStream).DataAvailable);
        }

        public int ReadInt()
        {
            // The bytes arrive big-endian; on a little-endian host, bytes 00 00 00 05 read as
            // 0x05000000 and swap back to 5.
            return System.Net.IPAddress.NetworkToHostOrder(new BinaryReader(tcpStream).ReadInt32());
        }

        public byte[] ReadAtLeastNBytes(int msgSize)
        {
            byte[] buf = new byte[msgSize];
            // A single Read may return fewer than msgSize bytes, so Take trims the buffer to the
            // count actually read.
            return buf.Take(tcpStream.Read(buf, 0, msgSize)).ToArray();
        }

        public byte[] ReadByteArray(int msgSize)
        {
            // ReadBytes keeps reading until msgSize bytes arrive or the stream ends.
            return new BinaryReader(tcpStream).ReadBytes(msgSize);
        }

        public bool AsyncEConnect { get => _AsyncEConnect; set => _AsyncEConnect = value; }

        private static readonly string encodedVersion = string.Concat(100.ToString(), string.Concat("..", 203));
    }
}
