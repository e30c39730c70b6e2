/*
 * Defines the JSON-RPC message shapes sent and received over the socket, mapped with Newtonsoft
 * attributes. Requests derive from BaseRequest, which fills the protocol tag and a fresh GUID id.
 * Parameter objects derive from BaseParameters, which copies the shared access token. Replies
 * derive from BaseResponse, whose optional error is a FendetixError. Json.NET throws if a
 * Required.Always member is null when writing or absent when reading.
 */
using System;
using App.Trading;
using Newtonsoft.Json;

namespace Fendetix
{
	internal abstract class BaseObject
	{
		[JsonProperty(PropertyName = "jsonrpc", Required = Required.Always)]
		public string JsonRPC;

		[JsonProperty(PropertyName = "id", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public string MessageID;

		/// <summary>
		/// Sets the protocol tag. The id starts null and, with NullValueHandling.Ignore, is left
		/// out of the JSON until it is set.
		/// </summary>
		public BaseObject()
		{
			JsonRPC = ControlHelper.DecodeText(8, '-', 544008460);
			MessageID = null;
		}
	}

	internal abstract class BaseRequest : BaseObject
	{
		[JsonProperty(PropertyName = "method", Required = Required.Always)]
		public string Method;

		/// <summary>
		/// Each request gets a new GUID, formatted as a string, for its id, which replies echo back
		/// under JSON-RPC. Method stays null and must be assigned before serializing, because it is
		/// Required.Always.
		/// </summary>
		public BaseRequest()
		{
			Guid id = KeyValueGridControl.CreateNewId(291, 374);
			MessageID = TradingSessionSelection.FormatGuid(ref id, StringResolver.DecodeStringAlt(560869341, '\u009D', 6), '͔', 769);
			Method = null;
		}
	}

	internal abstract class BaseParameters
	{
		/// <summary>
		/// Shared by all parameter objects. Each object copies the value when it is built, so a
		/// later change does not update objects that already exist.
		/// </summary>
		internal static string m_accessToken = string.Empty;

		[JsonProperty(PropertyName = "access_token", Required = Required.AllowNull, NullValueHandling = NullValueHandling.Ignore)]
		public string AccessToken;

		public BaseParameters()
		{
			AccessToken = m_accessToken;
		}
	}

	internal sealed class FendetixError
	{
		[JsonProperty(PropertyName = "code", Required = Required.Always)]
		public long Code;

		[JsonProperty(PropertyName = "data", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public object Data;

		[JsonProperty(PropertyName = "message", Required = Required.Always)]
		public string Message;

		public FendetixError()
		{
			Code = 0L;
			Message = null;
			Data = null;
		}

		/// <summary>
		/// With no Data this is just Message; otherwise Message, a line break and Data are joined
		/// by a format string.
		/// </summary>
		public string ErrorString
		{
			get
			{
				if (Data == null)
				{
					return Message;
				}
				return StringResolver.FormatMessage<object, object, object, string>(ControlHelper.DecodeString(0, 8, null, 706865737), Message, OptionChainForm.GetLineBreak('č', 305), Data, 'Ĺ', 'ů');
			}
		}
	}

	/// <summary>
	/// Every extra member is nullable and dropped when null, so a reply without them leaves them
	/// null instead of failing.
	/// </summary>
	internal abstract class BaseResponse : BaseObject
	{
		[JsonProperty(PropertyName = "error", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public FendetixError Error;

		[JsonProperty(PropertyName = "testnet", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public bool? TestNet;

		[JsonProperty(PropertyName = "usDiff", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public ulong? usDiff;

		[JsonProperty(PropertyName = "usIn", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public ulong? usIn;

		[JsonProperty(PropertyName = "usOut", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public ulong? usOut;

		public BaseResponse()
		{
			Error = null;
			TestNet = null;
			usDiff = null;
			usOut = null;
			usIn = null;
		}
	}

	/// <summary>
	/// Concrete type so the abstract BaseResponse can be deserialized. The socket client's error
	/// readers parse every reply as this type to reach Error.
	/// </summary>
	internal sealed class BaseResponseDecoder : BaseResponse
	{
	}

	internal sealed class EmptyRequestParams : BaseParameters
	{
	}

	internal sealed class CurrencyOnlyRequestParams : BaseParameters
	{
		[JsonProperty(PropertyName = "currency", Required = Required.Always)]
		public string Currency;

		/// <summary>
		/// Currency starts empty rather than null, so serializing an instance whose Currency was
		/// never set does not trip Required.Always.
		/// </summary>
		public CurrencyOnlyRequestParams()
		{
			Currency = string.Empty;
		}
	}

	internal sealed class BaseSubscriptionRequestParams : BaseParameters
	{
		[JsonProperty(PropertyName = "channels", Required = Required.Always)]
		public string[] Channels;

		/// <summary>
		/// Channels must be assigned before serializing, since a null value fails Required.Always.
		/// </summary>
		public BaseSubscriptionRequestParams()
		{
			Channels = null;
		}
	}

	internal class BaseSubscriptionParams
	{
		[JsonProperty(PropertyName = "channel", Required = Required.Always)]
		public string Channel;

		public BaseSubscriptionParams()
		{
			Channel = null;
		}
	}

	/// <summary>
	/// Not derived from BaseObject, so it has no id, and its constructor leaves JsonRPC null until
	/// the incoming JSON fills it.
	/// </summary>
	internal abstract class BaseSubscriptionResponse
	{
		[JsonProperty(PropertyName = "jsonrpc", Required = Required.Always)]
		public string JsonRPC;

		[JsonProperty(PropertyName = "method", Required = Required.Always)]
		public string Method;

		public BaseSubscriptionResponse()
		{
			JsonRPC = null;
			Method = null;
		}
	}
}
