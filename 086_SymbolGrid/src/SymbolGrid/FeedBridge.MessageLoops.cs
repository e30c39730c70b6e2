using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Threading;
using zalneBex;

namespace SymbolGrid
{
	internal sealed partial class FeedBridge
	{
		
		public static void ReceiveLoop()
		{
			byte[] array = new byte[1024];
			int num = 0;
			// This loop runs only while IsRunning.Value is false.
			while (!FeedBridge.IsRunning.Value)
			{
				try
				{
					bool flag = true;
					bool flag2 = false;
					foreach (KeyValuePair<Socket, FeedBridge> keyValuePair in FeedBridge.Connections)
					{
						Socket key = keyValuePair.Key;
						FeedBridge bridge = keyValuePair.Value;
						if (key != null && key.Connected)
						{
							if (bridge != null)
							{
								if (bridge.Data.Reader != null)
								{
									if (FeedBridge.Connections.ContainsKey(key))
									{
										try
										{
											while (key.Available >= 1)
											{
												int num2 = key.Receive(array);
												if (num2 <= 0)
												{
													break;
												}
												flag = false;
												foreach (string text in bridge.Data.Reader.ReadLines(array, num2))
												{
													// Once more than 32 lines are pending, the reader is
													// signalled early so the backlog drains.
													if (FeedBridge.PendingMessages.Count > 32)
													{
														FeedBridge.ReadSignal.Set();
													}
													flag2 = true;
													FeedBridge.PendingMessages.Enqueue(new Tuple<FeedBridge, string>(bridge, text));
												}
											}
										}
										catch (ObjectDisposedException ex)
										{
											LiquiditySummary.SelectLogger(454, 398).Error(ex);
										}
										catch (Exception ex3)
										{
											LiquiditySummary.SelectLogger(286, 342).Error(ex3);
										}
									}
								}
							}
						}
					}
					// Nothing was received from any socket, so the loop sleeps 50 ms instead of
					// spinning.
					if (flag)
					{
						Thread.Sleep(50);
					}
					else
					{
						if (FeedBridge.PendingMessages.Count > 0)
						{
							FeedBridge.ReadSignal.Set();
						}
						// Backlog warnings are limited to one every 10 s. The subtraction works
						// across TickCount wraparound. Because num starts at 0, the first warning
						// can come once the system has been up more than 10 s.
						if (flag2 && Environment.TickCount - num > 10000)
						{
							Logger.DFObbeno.WarnFormat(Bootstrap.GetString(448981343, typeof(DelegateHelper.StringKey), 2), FeedBridge.PendingMessages.Count);
							num = Environment.TickCount;
						}
					}
				}
				catch (Exception ex5)
				{
					Logger.DFObbeno.Error(ex5);
				}
			}
		}

		
		private static void SendLoop()
		{
			while (!FeedBridge.IsRunning.Value)
			{
				// This is a non-blocking check. The finally block sets the event again, so later
				// passes can keep draining both queues.
				if (FeedBridge.ConnectionAvailable.WaitOne(0))
				{
					try
					{
						Tuple<FeedBridge, string, string[]> tuple = null;
						while (FeedBridge.OutgoingQueue.TryDequeue(out tuple))
						{
							if (tuple != null)
							{
								FeedBridge.SendMessage(tuple.Item1, tuple.Item2, tuple.Item3);
							}
						}
						// Outgoing items are sent before incoming items are processed within the
						// same pass.
						while (FeedBridge.IncomingQueue.TryDequeue(out tuple))
						{
							if (tuple != null)
							{
								FeedBridge.ProcessMessage(tuple.Item1, tuple.Item2, tuple.Item3);
							}
						}
					}
					catch (Exception ex)
					{
						LiquiditySummary.SelectLogger(125, 53).Error(ex);
					}
					finally
					{
						FeedBridge.ConnectionAvailable.Set();
					}
				}
				// The 50 ms timeout brings the loop back to the queue check above even when no
				// line arrives.
				if (!FeedBridge.ReadSignal.WaitOne(50))
				{
					continue;
				}
				// The do-while keeps dispatching until the shared queue is empty, so one signal
				// covers many lines.
				do
				{
					try
					{
						Tuple<FeedBridge, string> tuple2;
						if (FeedBridge.PendingMessages.TryDequeue(out tuple2) && tuple2 != null)
						{
							FeedBridge bridge = tuple2.Item1;
							string text = tuple2.Item2;
							// StringSplitOptions.None keeps empty fields, so field positions stay
							// fixed. For example, "a||b" gives three elements.
							string[] array = text.Split(FeedBridge.PipeSeparator, StringSplitOptions.None);
							switch (bridge.Feed)
							{
							case ConnectionState.Quotes:
								FeedBridge.ParseTick(ref bridge, ref text, ref array);
								break;
							case ConnectionState.MarketDepth:
								FeedBridge.ParseMarketDepth(ref bridge, ref text, ref array);
								break;
							// Incoming and Outgoing lines are only queued here. They are handled
							// at the top of the loop, and only when ConnectionAvailable is
							// signalled.
							case ConnectionState.Incoming:
								FeedBridge.IncomingQueue.Enqueue(new Tuple<FeedBridge, string, string[]>(bridge, text, array));
								break;
							case ConnectionState.Outgoing:
								FeedBridge.OutgoingQueue.Enqueue(new Tuple<FeedBridge, string, string[]>(bridge, text, array));
								break;
							case ConnectionState.Trades:
								FeedBridge.ParseTick2(ref bridge, ref text, ref array);
								break;
							case ConnectionState.Orders:
								FeedBridge.ProcessOrder(ref bridge, ref text, ref array);
								break;
							case ConnectionState.Account:
								FeedBridge.UpdateAccount(ref bridge, ref text, array);
								break;
							case ConnectionState.Messages:
								FeedBridge.HandleMessage(ref bridge, ref text, array);
								break;
							default:
								LiquiditySummary.SelectLogger(869, 813).Error(string.Format(SelectionHolder.DecodeString(4, 277568497, null), text));
								break;
							}
						}
					}
					catch (Exception ex3)
					{
						Logger.DFObbeno.Error(ex3);
					}
				}
				while (FeedBridge.PendingMessages.Count > 0);
			}
		}
	}
}
