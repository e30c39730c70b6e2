using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;
using SocketIOClient.Messages;

namespace TradingRoom
{
    public partial class TradingRoom
    {
        public delegate void OnRoomDisconnectedEvent(int idcanale);
        public delegate void OnNewMessagesChangedEvent(int counter);
        public delegate void OnForcedDisconnectEvent();
        public delegate void OnRoomListEvent();

        /// <summary>
        /// Cached dynamic call sites of the room message handlers.
        /// </summary>
        private static class BinderCallSites
        {
            public static CallSite<Func<CallSite, object, object>> ObjectConvertSite;
            public static CallSite<Func<CallSite, Type, object, object>> JsonConvertSite;
            public static CallSite<Func<CallSite, object, bool>> TruthSite;
            public static CallSite<Func<CallSite, object, string, object>> StringMemberSite;
            public static CallSite<Func<CallSite, object, string, object>> StringIndexSite;
            public static CallSite<Action<CallSite, ctlTradingRoom, int, object, Color>> ApplyStatusColorSite;
            public static CallSite<Func<CallSite, object, int>> IntConversionSite;
            public static CallSite<Func<CallSite, object, string, object>> ConstantIndexSite;
            public static CallSite<Func<CallSite, object, string, object>> StringAssignSite;
            public static CallSite<Func<CallSite, object, object>> ObjectSite;
            public static CallSite<Func<CallSite, Type, object, object>> TypeObjectSite;
            public static CallSite<Func<CallSite, object, bool>> BoolSite;
            public static CallSite<Func<CallSite, object, string, object>> StringSite;
            public static CallSite<Func<CallSite, object, string, object>> StringBinarySite;
            public static CallSite<Func<CallSite, object, string>> StringReturnSite;
            public static CallSite<Func<CallSite, object, string, object>> StringSiteB;
            public static CallSite<Func<CallSite, object, string>> StringReturnSiteB;
            public static CallSite<Func<CallSite, object, string, object>> StringIndexSiteB;
        }

        private sealed partial class RoomMessageHandler
        {
            /// <summary>
            /// "room_list": the server pushes the room list; it is loaded like the reply to get_room_list.
            /// </summary>
            internal void HandleThirdMessage(IMessage e)
            {
                dynamic x = JsonConvert.DeserializeObject(e.Json.Args[0].ToString());
                tradingRoom.LoadRooms(x.rooms.ToString());
                roomListHandlers?.Invoke();
            }

            /// <summary>
            /// "channel_message_wait" (non-admin sessions only): the session is told to stand by, so
            /// the listeners of a forced disconnect are raised.
            /// </summary>
            internal void HandleFourthMessage(IMessage e)
            {
                forcedDisconnectHandlers?.Invoke();
            }
        }
    }
}
