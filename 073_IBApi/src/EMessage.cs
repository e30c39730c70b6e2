/*
 * Holds a byte buffer given at construction and hands it back, plus a helper that gets an int32's
 * encoded size from protobuf's CodedOutputStream.
 */
using Google.Protobuf;

namespace IBApi
{
    //-----------------------------------------------------------------------------------------
    public class EMessage
    {
        private byte[] bytes;

        public EMessage(byte[] buf)
        {
            // Keeps the caller's array without copying it, so later changes to that array show
            // through GetBuf.
            this.bytes = buf;
        }

        public byte[] GetBuf()
        {
            return this.bytes;
        }
    
        // Size of an int32 protobuf field value.
        internal static int ComputeInt32Size(int value, char a, char b)
        {
            // For example, 300 takes 2 bytes, while any negative value takes 10.
            return CodedOutputStream.ComputeInt32Size(value);
        }
    }
}
