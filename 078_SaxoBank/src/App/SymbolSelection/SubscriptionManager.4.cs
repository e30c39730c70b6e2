/*
 * Creates and resets three REST-based streaming subscriptions: positions, activities (orders) and
 * trade messages. Each create method POSTs its request object as JSON and counts only 201 Created
 * as success. The positions and trade-message creates also push the returned snapshot through
 * HandlePositionUpdate or ShowTradeMessage. Each reset method sends a DELETE that carries the
 * streaming key and the stored request's ReferenceID. On 202 or 204 it refreshes that id and posts
 * the same request object again. All of them share aug, whose Client and Client.y must be
 * non-null, and the stored requests atx, aug.ActivitiesRequest and aty.
 */
using System;
using System.Net;
using zalneBex;
using Newtonsoft.Json;
using SaxoBank;

namespace App.SymbolSelection
{
	internal sealed partial class SubscriptionManager : IDisposable
	{
		/// <summary>
		/// Returns false without sending anything when the client, its y member or c is null.
		/// Otherwise it posts c and returns true only when the server answers Created.
		/// </summary>
		private bool SubscribePositions(PositionsSubscriptionRequest c)
		{
			bool flag = this.aug.Client == null;
			bool result;
			if (flag)
			{
				result = false;
			}
			else
			{
				bool flag2 = this.aug.Client.y == null;
				if (flag2)
				{
					result = false;
				}
				else
				{
					bool flag3 = c == null;
					if (flag3)
					{
						result = false;
					}
					else
					{
						string url = ControlUtilities.DecodeText(5, 1392414223, null);
						RestSharp.RestRequest restRequest = new RestSharp.RestRequest(url, RestSharp.Method.POST);
						BenchmarkInstrumentPanel.SetRequestFormat<RestSharp.RestRequest>(restRequest, RestSharp.DataFormat.Json, 1020, 933);
						GridRowBuilder.ႤႼ<RestSharp.RestRequest, RestSharp.Serializers.ISerializer>(restRequest, SerializerFactory.ႰႷ(), 689, 'ʠ');
						AccountSettingsControl.BuildJsonRequest<RestSharp.RestRequest, object>(restRequest, c, 864, 790);
						ArgumentChecks.ႣႠ<string, string, RestSharp.RestRequest>(restRequest, WaitForm.DecodeCachedText(234861326, 'ö', 2, 1), WaitForm.DecodeCachedName(1220342242, 3, 8), 930, 1018);
						object obj = BackgroundStyler.Ⴍ<RestSharp.RestClient, RestSharp.IRestRequest>(this.aug.Client.y, restRequest, 518, 560);
						// Any other status, including 200 OK, is logged by name and yields false,
						// and the snapshot is not read.
						bool flag4 = ((RestSharp.IRestResponse)obj).StatusCode != HttpStatusCode.Created;
						if (flag4)
						{
							RestSharp.IRestResponse restResponse = (RestSharp.IRestResponse)obj;
							Logger dfSaxo = LogFactory.ႭႤ(570, 626);
							string template = LogFactory.Ⴓ(970212142, null, 1, 26);
							HttpStatusCode statusCode = restResponse.StatusCode;
							SaxoBank.Resources.Forms.FrmSymbolSelection.ႣႠ<string, object, Logger>(dfSaxo, template, statusCode.ToString(), 'ȼ', 517);
							result = false;
						}
						else
						{
							// A body that fails to parse is logged and swallowed, so the method
							// still returns true once the server has answered Created.
							try
							{
								PositionsSubscriptionResponse obj2 = JsonConvert.DeserializeObject<PositionsSubscriptionResponse>((obj as RestSharp.IRestResponse).Content);
								// Each level of the response may be missing. A null response,
								// snapshot or data array, or an empty array, leaves positions
								// untouched.
								bool flag5 = obj2 != null && obj2.Snapshot != null && obj2.Snapshot.Data != null;
								if (flag5)
								{
									bool flag6 = obj2.Snapshot.Data.Length != 0;
									if (flag6)
									{
										// Each snapshot position goes through
										// HandlePositionUpdate, in array order.
										foreach (PositionResponse raw in ((PositionResponse[])(object)obj2.Snapshot.Data))
										{
											this.HandlePositionUpdate(raw);
										}
									}
								}
							}
							catch (Exception ex)
							{
								Logger.DFSaxo.Error(ex);
							}
							result = true;
						}
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Does nothing while the client, its y member or atx is null, so it only acts after a
		/// positions request has been stored in atx.
		/// </summary>
		private void ResetPositionsSubscription()
		{
			bool flag = this.aug.Client == null;
			if (!flag)
			{
				bool flag2 = this.aug.Client.y == null;
				if (!flag2)
				{
					bool flag3 = this.atx == null;
					if (!flag3)
					{
						// The DELETE target is built from a template, the streaming key and atx's
						// current ReferenceID, so the id must still be the one used at creation.
						RestSharp.RestRequest restRequest = new RestSharp.RestRequest(Checks.ႤႭ<object, object, string>(ArgumentChecks.Ⴅ(28818951, 5, '{', null), this.aug.StreamingKey, this.atx.ReferenceID, 'Ž', 'ŝ'), RestSharp.Method.DELETE);
						object obj = BackgroundStyler.Ⴍ<RestSharp.RestClient, RestSharp.IRestRequest>(this.aug.Client.y, restRequest, 370, 324);
						HttpStatusCode statusCode = ((RestSharp.IRestResponse)obj).StatusCode;
						// Both 202 Accepted and 204 NoContent count as removed. Any other status
						// is logged, and the subscription is neither refreshed nor posted again.
						bool flag4 = statusCode != HttpStatusCode.Accepted && statusCode != HttpStatusCode.NoContent;
						if (flag4)
						{
							Logger dfSaxo = LogFactory.ႭႤ(652, 708);
							string template = SaxoBank.Resources.Controls.AccountDetails.CtlAccountBalance.Ⴗ(0, 2082455513, 0);
							SaxoBank.Resources.Forms.FrmSymbolSelection.ႣႠ<string, object, Logger>(dfSaxo, template, statusCode.ToString(), 'ı', 264);
						}
						else
						{
							// The reference id is refreshed before the same request object is
							// posted again. SubscribePositions' result is discarded, so a failed
							// re-subscribe shows only in its log entry.
							this.atx.RefreshReferenceID();
							this.SubscribePositions(this.atx);
						}
					}
				}
			}
		}

		/// <summary>
		/// Builds an activities request for the current streaming key. It stores the request in
		/// aug.ActivitiesRequest only when the create succeeds, so ResetActivitiesSubscription
		/// stays a no-op after a failed attempt.
		/// </summary>
		private void SubscribeActivities()
		{
			bool flag = this.aug.Client == null;
			if (!flag)
			{
				bool flag2 = this.aug.Client.y == null;
				if (!flag2)
				{
					ActivitiesSubscriptionRequest obj = new ActivitiesSubscriptionRequest(this.aug.StreamingKey);
					// Arguments left null by the constructor are filled with a single activity
					// type, Orders. Arguments that are already set are kept.
					bool flag3 = obj.Arguments == null;
					if (flag3)
					{
						SubscriptionActivityRequest obj3 = new SubscriptionActivityRequest();
						obj3.Activities = new ActivityType[]
						{
							ActivityType.Orders
						};
						obj.Arguments = obj3;
					}
					bool flag4 = this.CreateActivitiesSubscription(obj);
					if (flag4)
					{
						this.aug.ActivitiesRequest = obj;
					}
				}
			}
		}

		/// <summary>
		/// Follows the same guards and the same Created-only rule as SubscribePositions. The
		/// response body is never read, so no snapshot is applied here.
		/// </summary>
		private bool CreateActivitiesSubscription(ActivitiesSubscriptionRequest c)
		{
			bool flag = this.aug.Client == null;
			bool result;
			if (flag)
			{
				result = false;
			}
			else
			{
				bool flag2 = this.aug.Client.y == null;
				if (flag2)
				{
					result = false;
				}
				else
				{
					bool flag3 = c == null;
					if (flag3)
					{
						result = false;
					}
					else
					{
						RestSharp.RestRequest restRequest = new RestSharp.RestRequest(SaxoBank.Resources.Controls.AccountDetails.CtlAccountBalance.Ⴗ(6, 2082455320, 18), RestSharp.Method.POST);
						BenchmarkInstrumentPanel.SetRequestFormat<RestSharp.RestRequest>(restRequest, RestSharp.DataFormat.Json, 737, 696);
						GridRowBuilder.ႤႼ<RestSharp.RestRequest, RestSharp.Serializers.ISerializer>(restRequest, SerializerFactory.ႰႷ(), 339, 'ł');
						object obj = restRequest;
						AccountSettingsControl.BuildJsonRequest<RestSharp.RestRequest, object>((RestSharp.RestRequest)obj, c, 332, 314);
						object obj2 = BackgroundStyler.Ⴍ<RestSharp.RestClient, RestSharp.IRestRequest>(this.aug.Client.y, (RestSharp.RestRequest)obj, 586, 636);
						bool flag4 = ((RestSharp.IRestResponse)obj2).StatusCode != HttpStatusCode.Created;
						if (flag4)
						{
							Logger dfSaxo3 = LogFactory.ႭႤ(64, 8);
							string template = ControlUtilities.DecodeTextCached(3, null, 498817977);
							HttpStatusCode statusCode = (obj2 as RestSharp.IRestResponse).StatusCode;
							// A non-Created status is logged through ErrorFormat with the status
							// name as the only format argument.
							dfSaxo3.ErrorFormat(template, (object)statusCode.ToString());
							result = false;
						}
						else
						{
							result = true;
						}
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Needs a stored aug.ActivitiesRequest. Without one, nothing is sent.
		/// </summary>
		private void ResetActivitiesSubscription()
		{
			bool flag = this.aug.Client == null;
			if (!flag)
			{
				bool flag2 = this.aug.Client.y == null;
				if (!flag2)
				{
					bool flag3 = this.aug.ActivitiesRequest == null;
					if (!flag3)
					{
						RestSharp.RestRequest restRequest = new RestSharp.RestRequest(Checks.ႤႭ<object, object, string>(ControlUtilities.DecodeText(6, 1392414246, null), this.aug.StreamingKey, this.aug.ActivitiesRequest.ReferenceID, 'h', 'H'), RestSharp.Method.DELETE);
						object obj = BackgroundStyler.Ⴍ<RestSharp.RestClient, RestSharp.IRestRequest>(this.aug.Client.y, restRequest, 966, 1008);
						HttpStatusCode statusCode = ((RestSharp.IRestResponse)obj).StatusCode;
						// Only 202 and 204 lead to refreshing and re-creating. Any other status is
						// logged, and the old request is left in place.
						bool flag4 = statusCode != HttpStatusCode.Accepted && statusCode != HttpStatusCode.NoContent;
						if (flag4)
						{
							Logger dfSaxo2 = LogFactory.ႭႤ(511, 439);
							string template2 = ArgumentChecks.Ⴜ(null, 1832063107, 7, null);
							SaxoBank.Resources.Forms.FrmSymbolSelection.ႣႠ<string, object, Logger>(dfSaxo2, template2, statusCode.ToString(), '̃', 826);
						}
						else
						{
							// The stored request is re-posted with a refreshed ReferenceID. The
							// boolean from CreateActivitiesSubscription is ignored.
							this.aug.ActivitiesRequest.RefreshReferenceID();
							this.CreateActivitiesSubscription(this.aug.ActivitiesRequest);
						}
					}
				}
			}
		}

		/// <summary>
		/// Stores the request in aty only after a successful create, which
		/// ResetTradeMessagesSubscription depends on.
		/// </summary>
		private void SubscribeTradeMessages()
		{
			bool flag = this.aug.Client == null;
			if (!flag)
			{
				bool flag2 = this.aug.Client.y == null;
				if (!flag2)
				{
					TradeMessagesSubscriptionRequest obj = new TradeMessagesSubscriptionRequest(this.aug.StreamingKey);
					bool flag3 = this.CreateTradeMessagesSubscription(obj);
					if (flag3)
					{
						this.aty = obj;
					}
				}
			}
		}

		/// <summary>
		/// Uses the same guards and Created-only rule as the other creates. On success, every
		/// result in the snapshot is passed to ShowTradeMessage.
		/// </summary>
		private bool CreateTradeMessagesSubscription(TradeMessagesSubscriptionRequest c)
		{
			bool flag = this.aug.Client == null;
			bool result;
			if (flag)
			{
				result = false;
			}
			else
			{
				bool flag2 = this.aug.Client.y == null;
				if (flag2)
				{
					result = false;
				}
				else
				{
					bool flag3 = c == null;
					if (flag3)
					{
						result = false;
					}
					else
					{
						RestSharp.RestRequest restRequest = new RestSharp.RestRequest(GridRowBuilder.DecodeString(1287552542, 1, '='), RestSharp.Method.POST);
						BenchmarkInstrumentPanel.SetRequestFormat<RestSharp.RestRequest>(restRequest, RestSharp.DataFormat.Json, 391, 478);
						GridRowBuilder.ႤႼ<RestSharp.RestRequest, RestSharp.Serializers.ISerializer>(restRequest, SerializerFactory.ႰႷ(), 177, '\u00A0');
						object obj = restRequest;
						AccountSettingsControl.BuildJsonRequest<RestSharp.RestRequest, object>((RestSharp.RestRequest)obj, c, 553, 607);
						object obj2 = BackgroundStyler.Ⴍ<RestSharp.RestClient, RestSharp.IRestRequest>(this.aug.Client.y, (RestSharp.RestRequest)obj, 59, 13);
						bool flag4 = ((RestSharp.IRestResponse)obj2).StatusCode != HttpStatusCode.Created;
						if (flag4)
						{
							RestSharp.IRestResponse restResponse = (RestSharp.IRestResponse)obj2;
							Logger dfSaxo3 = LogFactory.ႭႤ(783, 839);
							string template = ArgumentChecks.Ⴜ(null, 1832063166, 0, null);
							HttpStatusCode statusCode = restResponse.StatusCode;
							SaxoBank.Resources.Forms.FrmSymbolSelection.ႣႠ<string, object, Logger>(dfSaxo3, template, statusCode.ToString(), 'Õ', 236);
							result = false;
						}
						else
						{
							try
							{
								object obj4 = JsonConvert.DeserializeObject<TradeMessagesSubscriptionResponse>((obj2 as RestSharp.IRestResponse).Content);
								// The type check also rejects a null deserialization result.
								// Length >= 1 skips an empty Results array, for example zero
								// results means no ShowTradeMessage calls.
								bool flag5 = obj4 is TradeMessagesSubscriptionResponse;
								if (flag5)
								{
									bool flag6 = (obj4 as TradeMessagesSubscriptionResponse).Snapshot != null;
									if (flag6)
									{
										bool flag7 = (obj4 as TradeMessagesSubscriptionResponse).Snapshot.Results != null;
										if (flag7)
										{
											bool flag8 = ((TradeMessagesSubscriptionResponse)obj4).Snapshot.Results.Length >= 1;
											if (flag8)
											{
												foreach (TradeMessageResponse raw in ((TradeMessageResponse[])(object)((TradeMessagesSubscriptionResponse)obj4).Snapshot.Results))
												{
													this.ShowTradeMessage(raw);
												}
											}
										}
									}
								}
							}
							catch (Exception value)
							{
								// Errors while parsing or showing messages are logged and still
								// count as success, because the subscription already exists on the
								// server.
								Logger.DFSaxo.Error(value);
							}
							result = true;
						}
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Nothing is sent while aty is null, for example when the trade-message create never
		/// succeeded.
		/// </summary>
		private void ResetTradeMessagesSubscription()
		{
			bool flag = this.aug.Client == null;
			if (!flag)
			{
				bool flag2 = this.aug.Client.y == null;
				if (!flag2)
				{
					bool flag3 = this.aty == null;
					if (!flag3)
					{
						RestSharp.RestRequest restRequest = new RestSharp.RestRequest(Checks.ႤႭ<object, object, string>(AccountDetailsPanel.DecodeString(18, typeof(SaxoBank.ManagementType), 213688762, 8), this.aug.StreamingKey, this.aty.ReferenceID, 'ς', 'Ϣ'), RestSharp.Method.DELETE);
						object obj2 = BackgroundStyler.Ⴍ<RestSharp.RestClient, RestSharp.IRestRequest>(this.aug.Client.y, restRequest, 369, 327);
						HttpStatusCode statusCode = ((RestSharp.IRestResponse)obj2).StatusCode;
						// Statuses other than 202 or 204 are logged. In that case aty keeps its
						// old ReferenceID and is not re-posted.
						bool flag4 = statusCode != HttpStatusCode.Accepted && statusCode != HttpStatusCode.NoContent;
						if (flag4)
						{
							Logger dfSaxo2 = LogFactory.ႭႤ(686, 742);
							string template2 = WaitForm.DecodeCachedText(234861365, '«', 6, 11);
							SaxoBank.Resources.Forms.FrmSymbolSelection.ႣႠ<string, object, Logger>(dfSaxo2, template2, statusCode.ToString(), 'Ľ', 260);
						}
						else
						{
							this.aty.RefreshReferenceID();
							// The outcome of re-creation is ignored, so aty stays set even if this
							// POST fails.
							this.CreateTradeMessagesSubscription(this.aty);
						}
					}
				}
			}
		}
	}
}
