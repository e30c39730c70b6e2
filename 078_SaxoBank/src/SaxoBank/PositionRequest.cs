/*
 * Request object for positions, with optional account group, account, client, net position and
 * position keys plus a list of field groups. Every property is nullable and ignored when null, so
 * only the values the caller sets appear in the JSON.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace SaxoBank
{
	internal sealed class PositionRequest
	{
		string m_strAccountGroupKey;

		[JsonPropertyAttribute(PropertyName = "AccountGroupKey", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public string AccountGroupKey
		{
			get { return m_strAccountGroupKey; }
			set { m_strAccountGroupKey = value; }
		}

		string m_strAccountKey;

		[JsonPropertyAttribute(PropertyName = "AccountKey", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public string AccountKey
		{
			get { return m_strAccountKey; }
			set { m_strAccountKey = value; }
		}

		string m_strClientKey;

		[JsonPropertyAttribute(PropertyName = "ClientKey", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public string ClientKey
		{
			get { return m_strClientKey; }
			set { m_strClientKey = value; }
		}

		PositionFieldGroup[] m_positionFieldGroups;

		/// <summary>
		/// ItemConverterType applies StringEnumConverter to each array element, so the groups are
		/// written as enum names instead of numbers; a null array is left out entirely, while an
		/// empty one is written as [].
		/// </summary>
		[JsonPropertyAttribute(PropertyName = "FieldGroups", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore, ItemConverterType = typeof(StringEnumConverter))]
		public PositionFieldGroup[] FieldGroups
		{
			get { return m_positionFieldGroups; }
			set { m_positionFieldGroups = value; }
		}

		string m_strNetPositionID;

		[JsonPropertyAttribute(PropertyName = "NetPositionId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public string NetPositionID
		{
			get { return m_strNetPositionID; }
			set { m_strNetPositionID = value; }
		}

		string m_strPositionID;

		[JsonPropertyAttribute(PropertyName = "PositionId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public string PositionID
		{
			get { return m_strPositionID; }
			set { m_strPositionID = value; }
		}

		/// <summary>
		/// All six properties start null, so a request serialized unchanged comes out as an empty
		/// JSON object {}.
		/// </summary>
		public PositionRequest()
		{
			string nullString = null;
			PositionID = null;
			NetPositionID = ClientKey = AccountKey = AccountGroupKey = nullString;
			FieldGroups = null;
		}
	}
}
