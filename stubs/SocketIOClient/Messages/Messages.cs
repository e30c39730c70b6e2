// Stand-in for SocketIOClient.Messages (the old SocketIO4Net client): socket.io 0.9 frames
// "type:id:endpoint:data" and the {"name":..,"args":[..]} payload of event frames.
using System;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace SocketIOClient.Messages
{
    public interface IMessage
    {
        char MessageType { get; }
        string AckId { get; }
        string Endpoint { get; }
        string MessageText { get; }
        JsonEncodedEventMessage Json { get; }
        string Encoded { get; }
    }

    public class Message : IMessage
    {
        public Message(char type, string ackId, string endpoint, string text)
        {
            MessageType = type;
            AckId = ackId ?? string.Empty;
            Endpoint = endpoint ?? string.Empty;
            MessageText = text ?? string.Empty;
        }

        public char MessageType { get; private set; }
        public string AckId { get; private set; }
        public string Endpoint { get; private set; }
        public string MessageText { get; private set; }

        /// <summary>The event payload of an event frame (type 5), else null.</summary>
        public JsonEncodedEventMessage Json
        {
            get { return MessageType == '5' && MessageText.Length > 0 ? JsonEncodedEventMessage.Deserialize(MessageText) : null; }
        }

        public string Encoded
        {
            get { return MessageType + ":" + AckId + ":" + Endpoint + (MessageText.Length > 0 ? ":" + MessageText : string.Empty); }
        }

        /// <summary>Splits "type:id:endpoint[:data]"; the data part may itself hold colons.</summary>
        public static Message Parse(string frame)
        {
            string[] parts = frame.Split(new[] { ':' }, 4);
            if (parts[0].Length != 1)
                throw new FormatException("not a socket.io frame: " + frame);
            return new Message(parts[0][0], parts.Length > 1 ? parts[1] : null, parts.Length > 2 ? parts[2] : null, parts.Length > 3 ? parts[3] : null);
        }
    }

    public class JsonEncodedEventMessage
    {
        public JsonEncodedEventMessage(string name, object[] args)
        {
            Name = name;
            Args = args;
        }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("args")]
        public object[] Args { get; set; }

        public string ToJsonString()
        {
            return JsonConvert.SerializeObject(this);
        }

        public static JsonEncodedEventMessage Deserialize(string json)
        {
            JObject o = JObject.Parse(json);
            JArray args = o["args"] as JArray;
            return new JsonEncodedEventMessage((string)o["name"], args == null ? new object[0] : args.Cast<object>().ToArray());
        }

        /// <summary>The arguments of an ack frame ("[...]").</summary>
        public static JsonEncodedEventMessage FromArgs(string json)
        {
            return new JsonEncodedEventMessage(null, JArray.Parse(json).Cast<object>().ToArray());
        }
    }
}
