// Interfaces of the TWS API client that the tree's classes implement or call (written from those
// callers): the byte sink a client sends through, the reader's wake-up signal, the field reader
// order conditions read from, and the client's handshake sink.
namespace IBApi
{
    public interface ETransport
    {
        void Send(EMessage msg);
    }

    public interface EReaderSignal
    {
        void issueSignal();
        void waitForSignal();
    }

    public interface IDecoder
    {
        int ReadInt();
        long ReadLong();
        double ReadDouble();
        string ReadString();
        bool ReadBoolFromInt();
    }

    public interface EClientMsgSink
    {
        void serverVersion(int version, string time);
        void redirect(string host);
    }
}
