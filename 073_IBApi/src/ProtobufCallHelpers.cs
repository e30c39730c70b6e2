// Helpers the generated protobuf classes call through (src/protobuf/DeltaNeutralContractProto.cs,
// Order.MergeFrom.cs), written from those calls: each does what its call site needs with the Google.Protobuf
// runtime; the trailing char/int arguments carry nothing.
using Google.Protobuf;

namespace IBApi
{
    internal static class ႠႥ
    {
        internal static class ႼႠ
        {
            internal static void WriteRawMessage<TMessage, TOutput>(TOutput output, TMessage message, int a, int b) where TMessage : IMessage where TOutput : class
            {
                (output as CodedOutputStream).WriteRawMessage(message);
            }
        }

        internal static class ႼႳ
        {
            internal static void WriteDouble(ref WriteContext output, double value, int a, char b)
            {
                output.WriteDouble(value);
            }
        }
    }

    internal static class ah
    {
        internal static int CalculateSize<T>(T unknownFields, char a, int b) where T : class
        {
            return (unknownFields as UnknownFieldSet).CalculateSize();
        }
    }

    internal static class ScannerSubscription
    {
        internal static T MergeFieldFrom<T>(T unknownFields, ref ParseContext input, int a, int b) where T : class
        {
            return (T)(object)UnknownFieldSet.MergeFieldFrom(unknownFields as UnknownFieldSet, ref input);
        }
    }

    internal static class IncomingMessage
    {
        internal static bool Ⴐ<T1, T2>(T1 first, T2 second, char a, char b)
        {
            return Equals(first, second);
        }
    }

    public class OrderAllocation
    {
        internal static T1 MergeFrom<T1, T2>(T1 unknownFields, T2 other, char a, char b) where T1 : class where T2 : class
        {
            return (T1)(object)UnknownFieldSet.MergeFrom(unknownFields as UnknownFieldSet, other as UnknownFieldSet);
        }

        internal static void ReadRawMessage<TInput, TMessage>(TInput input, TMessage message, int a, int b) where TInput : class where TMessage : IMessage
        {
            (input as CodedInputStream).ReadRawMessage(message);
        }
    }
}
