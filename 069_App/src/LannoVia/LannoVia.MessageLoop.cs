/*
 * Two background loops move quote-feed data from a shared socket to handlers. ProcessSocketData
 * reads raw bytes under socketLock, parses them into messages and queues them in m_Messages,
 * dropping "T" messages when the queue is too full, and starts the ProcessMessages thread again if
 * it has ended. ProcessMessages dequeues one message per pass unless SuspendMessages is set, and
 * ProcessSingleMessage trims and splits its data on '|' and dispatches on the message code.
 * ProcessMessageRealTime turns a nine-field stock quote into a Tick for TickCache and, optionally,
 * a quote event. Both loops stop once EXIT_THREADS is set.
 */
using calneVo;
using renlaVel;
using beeHistoricalData;
using zalneBex;
using beeUI;
using DataFeed;
using LannoVia.Properties;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using Trading.Ui;

namespace LannoVia
{
    public partial class LannoVia : IDataFeed
    {
        private void ProcessSocketData()
        {
            byte[] buffer = null;
            int bytesReceived = 0;
            // True after a pass that found no data or failed, so the next pass first sleeps
            // PROCESS_MESSAGES_DELAY; the loop only runs without that delay while data keeps
            // arriving.
            bool isReconnecting = true;

            long lastReceived = 0;
            long currentTime = 0;

            // One Receive reads at most 1024 bytes; bytes still buffered on the socket are read on
            // later passes.
            buffer = new byte[1024];
            lastReceived = Environment.TickCount;

            while (!EXIT_THREADS.Value)
            {
                try
                {
                    if (isReconnecting)
                        System.Threading.Thread.Sleep(PROCESS_MESSAGES_DELAY);

                    currentTime = Environment.TickCount;

                    // The reconnect watchdog fires only while no real-time quote has been flagged,
                    // at least one symbol is active and more than 60000 ms have passed since the
                    // last read. For example, with lastReceived 1000 and currentTime 61001 the gap
                    // is 60001, so it reconnects. Resetting lastReceived makes the next attempt
                    // wait another full minute.
                    if (!HasReceivedRealTimeData.Value && SubscriptionHub.CountActiveSymbols() > 0 && currentTime - lastReceived > 60000)
                    {
                        Logger.DFIWBank.Info("No real-time data received, reconnecting");

                        lastReceived = currentTime;

                        ReconnectSocket();
                    }

                    bytesReceived = 0;

                    lock (socketLock)
                    {
                        try
                        {
                            // A continue inside the lock still releases the lock before the next
                            // pass.
                            if (m_Socket == null)
                            {
                                continue;
                            }

                            // After reconnecting, return ends this thread without reaching the
                            // "terminated" log line at the end.
                            if (!m_Socket.Connected)
                            {
                                Logger.DFIWBank.Info("Socket disconnected, reconnecting");
                                ReconnectSocket();
                                return;
                            }

                            // With nothing buffered, Receive is skipped, so it is only called when
                            // data is already waiting.
                            if (m_Socket.Available < 1)
                            {
                                isReconnecting = true;
                                continue;
                            }

                            isReconnecting = false;

                            // Only passes that find buffered data refresh lastReceived for the
                            // watchdog.
                            lastReceived = currentTime;

                            bytesReceived = m_Socket.Receive(buffer);
                        }
                        catch (Exception ex)
                        {
                            // This catch takes every exception raised inside the lock, socket and
                            // disposal errors included, so they are logged and the loop goes on
                            // with bytesReceived still 0. The outer catches below only see
                            // exceptions raised outside the lock.
                            Logger.DFIWBank.Error(ex);
                            isReconnecting = true;
                        }
                    }

                    // bytesReceived is reset at the start of each pass, so only bytes read on
                    // this pass are parsed.
                    if (bytesReceived > 0)
                    {
                        List<Message> messages = MessageParser.ParseRawData(buffer, bytesReceived);

                        if (messages != null)
                        {
                            foreach (Message msg in messages)
                            {
                                // Once the queue holds more than MAX_NUM_ENQUED_MESSAGES, "T"
                                // messages are dropped and all other codes are still queued.
                                if (m_Messages.Count > MAX_NUM_ENQUED_MESSAGES)
                                {
                                    if (msg.MessageCode == "T")
                                        continue;
                                }

                                m_Messages.Enqueue(msg);
                            }
                        }

                        // A backlog over 100 is only logged; nothing is throttled.
                        if (m_Messages.Count > 100)
                        {
                            Logger.DFIWBank.Debug("Process messages is too slow");
                        }

                        // Restarts the consumer if its thread has ended, for example after a
                        // ThreadAbortException broke its loop.
                        if (!m_MessagesThread.IsAlive)
                        {
                            m_MessagesThread = new Thread(ProcessMessages)
                            {
                                Name = "MessagesThread"
                            };
                            m_MessagesThread.Start();
                        }
                    }
                    else
                    {
                        // This 10 ms pause comes on top of the PROCESS_MESSAGES_DELAY sleep taken
                        // when isReconnecting is set.
                        Thread.Sleep(10);
                    }
                }
                catch (SocketException sex)
                {
                    // Each of these three exception types ends the read loop.
                    Logger.DFIWBank.Error(sex);
                    break;
                }
                catch (ThreadAbortException tex)
                {
                    Console.WriteLine(tex.ExtendedMessage());
                    break;
                }
                catch (ObjectDisposedException odex)
                {
                    Logger.DFIWBank.Error(odex);
                    break;
                }
            }

			Logger.DFIWBank.Info("ProcessSocketData thread terminated");
		}
		
        /// <summary>
        /// Handles one message per pass and sleeps PROCESS_MESSAGES_DELAY when the queue is empty
        /// or processing is suspended. While suspended, messages stay queued. Ordinary exceptions
        /// are logged and the loop continues; a ThreadAbortException ends it.
        /// </summary>
        private void ProcessMessages()
        {
            Message currentMessage;

            while (!EXIT_THREADS.Value)
            {
                try
                {
                    if (!SuspendMessages.Value)
                    {
                        currentMessage = null;

                        if (m_Messages.TryDequeue(out currentMessage) && currentMessage != null)
                        {
                            ProcessSingleMessage(ref currentMessage);
                        }
                        else
                        {
                            Thread.Sleep(PROCESS_MESSAGES_DELAY);
                        }
                    }
                    else
                    {
                        Thread.Sleep(PROCESS_MESSAGES_DELAY);
                    }
                }
                catch (ThreadAbortException tex)
                {
                    Logger.DFIWBank.Error(tex);
                    break;
                }
                catch (Exception ex)
                {
                    Logger.DFIWBank.Error(ex);
                }
            }

			Logger.DFIWBank.Info("ProcessMessages thread terminated");
		}

        private void ProcessSingleMessage(ref Message Message)
        {
            try
            {
                if (Message != null)
                {
                    string message = Message.MessageData;

                    // Only the first character is removed, so ">1>a|b|" becomes "1>a|b|", and the
                    // trailing pipe is then cut to give "1>a|b".
                    if (message.StartsWith(">1>"))
                    {
                        message = message.Substring(1, message.Length - 1);
                    }

                    // Only one trailing '|' is removed. Split keeps empty fields, so "a||b" yields
                    // three fields with an empty middle one.
                    if (message.EndsWith("|"))
                    {
                        message = message.Substring(0, message.Length - 1);
                    }

                    string[] fields = message.Split("|".ToCharArray());

					string messageCode = Message.MessageCode;

					// Dispatch uses MessageCode, not the data text. Any other code, "T" included,
					// is only logged with its raw data.
					switch (messageCode)
					{
						case "S":
							ProcessMessageRealTime(ref Message, ref fields, ref message);
							break;
						case "SF":
							ProcessMessageRealTimeForex(ref Message, ref fields, ref message);
							break;
						case "O":
							ProcessMessageOrder(ref Message, ref fields, ref message);
							break;
						case "P":
							ProcessMessagePortfolio(ref Message, ref fields, ref message);
							break;
						case "B":
							ProcessMessageBook(ref Message, ref fields, ref message);
							break;
						case "L":
							ProcessMessageLiquidity(ref Message, ref fields, ref message);
							break;
						case "HL":
							ProcessMessageHighLow(ref Message, ref fields, ref message);
							break;
						default:
							Logger.DFIWBank.Info(String.Format("IW MESSAGE {0}:{1}", Message.MessageCode, Message.MessageData));
							break;
					}
                }
            }
            catch (Exception ex)
            {
                Logger.DFIWBank.Error(ex);
            }
		}

		private void ProcessMessageRealTime(ref Message Message, ref string[] Fields, ref string Data)
        {
            try
            {
                // The flag is set before the field count is checked, so even a malformed "S"
                // message stops the reconnect watchdog.
                HasReceivedRealTimeData.Set(true);

                Tick tick = null;

                // Needs exactly nine fields. Fields[3] is never read; the tick time is the local
                // time of processing.
                if (Fields.Length == 9)
                {
                    try
                    {
                        string uiRequstId = Fields[0].ToUpper();
                        string name = Fields[1];
                        // Empty numeric fields become 0, and the invariant culture means '.' is
                        // the decimal separator. For example, "ab|X|1.5||100|1.6|1.55|2000|300"
                        // gives symbol "AB" as STK, bid 1.5, bidSize 100, ask 1.6, last 1.55,
                        // volume 2000 and askSize 300.
                        double bid = (Fields[2].Length > 0) ? Convert.ToDouble(Fields[2], CultureInfo.InvariantCulture) : 0;
                        DateTime dateTime = DateTime.Now;
                        long bidSize = (Fields[4].Length > 0) ? Convert.ToInt64(Fields[4], CultureInfo.InvariantCulture) : 0;
                        double ask = (Fields[5].Length > 0) ? Convert.ToDouble(Fields[5], CultureInfo.InvariantCulture) : 0;
                        double last = (Fields[6].Length > 0) ? Convert.ToDouble(Fields[6], CultureInfo.InvariantCulture) : 0;
                        long volume = (Fields[7].Length > 0) ? Convert.ToInt64(Fields[7], CultureInfo.InvariantCulture) : 0;
                        long askSize = (Fields[8].Length > 0) ? Convert.ToInt64(Fields[8], CultureInfo.InvariantCulture) : 0;

                        tick = new Tick(
                            CreateSymbolSelection(uiRequstId, "STK"),
                            bid,
                            dateTime,
                            bidSize,
                            ask,
                            last,
                            volume,
                            askSize
                            );
                    }
                    catch(ThreadAbortException tex)
                    {
                        // A thread abort is passed on instead of being logged as a parse failure.
                        throw tex;
                    }
                    catch (Exception ex)
                    {
                        // A parse failure leaves tick null, so the "no tick created" line below is
                        // logged as well.
                        Logger.DFIWBank.Error(String.Format("ProcessMessageRealTime failed for data '{0}'", Data), ex);
                    }
                }
                else
                {
                    Logger.DFIWBank.Info(String.Format("unknown message: {0}", Data));
                }

                if (tick != null)
                {
                    // The last-quote time is updated only when a tick was built. Every tick
                    // reaches TickCache, but the quote event fires only when RealTimeNotifications
                    // is set.
                    m_lastQuoteDateTime = DateTime.Now;
                    TickCache.ProcessTick(tick);
                    if (RealTimeNotifications.Value)
                    {
                        FireOnNewQuote(tick);
                    }
                }
                else
                {
                    Logger.DFIWBank.Info(String.Format("no tick created for data: {0}", Data));
                }
            }
            catch (Exception ex)
            {
                Logger.DFIWBank.Error(ex);
            }
        }
    }
}
