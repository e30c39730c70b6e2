/*
 * Part of an IB data feed that handles account data. It reads FA configuration XML delivered
 * through receiveFA to attach display names to accounts already held in m_accounts, and queues
 * per-account update requests through m_clientSender. It also formats an account's header text
 * from a key/value pair and reports how many chain requests are pending. m_accounts is shared
 * state: receiveFA only renames entries it already holds, and RequestAccountUpdates reads its
 * keys.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using zalneBex;
using DataFeed;
using IBApi;
using OrderEntry;

namespace IB
{
    public partial class IBDataFeed : IDataFeed, EWrapper
	{
        public virtual void receiveFA(int faDataType, string faXmlData)
        {
            // Only data type 3 with non-empty XML is processed; any other input returns without
            // touching m_accounts.
            if (faDataType != 3 || string.IsNullOrEmpty(faXmlData))
            {
                return;
            }
            try
            {
                XmlDocument xmlDocument = new XmlDocument();
                xmlDocument.LoadXml(faXmlData);
                // Takes the first element with this tag name; if none exists, the exception from
                // reading its children is caught and logged below.
                IEnumerator enumerator = xmlDocument.GetElementsByTagName("2b5bef68-7bed-440e-88b4-cda79cf799f0")[0].ChildNodes.GetEnumerator();
                try
                {
                    while (enumerator.MoveNext())
                    {
                        var xmlNode = enumerator.Current as XmlNode;
                        if (xmlNode == null)
                        {
                            continue;
                        }
                        XmlElement accountElement = xmlNode.SelectSingleNode(".//ListOfAccounts/groups/ns/value") as XmlElement;
                        string account = (accountElement == null) ? null : accountElement.InnerText;
                        XmlElement nameElement = xmlNode.SelectSingleNode(".//ListOfAccounts/groups/ns/name") as XmlElement;
                        string name = (nameElement == null) ? null : nameElement.InnerText;
                        // An entry is applied only when the account and name are both present and
                        // differ, and the account is already a key, so this XML never adds new
                        // accounts.
                        if (string.IsNullOrEmpty(account))
                        {
                            continue;
                        }
                        if (string.IsNullOrEmpty(name))
                        {
                            continue;
                        }
                        if (name == account)
                        {
                            continue;
                        }
                        if (!m_accounts.ContainsKey(account))
                        {
                            continue;
                        }
                        // Because the key is known to exist, this sets its value to the name.
                        m_accounts.AddOrUpdate(account, name, (string key, string value) => name);
                    }
                }
                finally
                {
                    // Disposes the enumerator the way a foreach loop would.
                    var disposable = enumerator as IDisposable;
                    if (disposable != null)
                    {
                        disposable.Dispose();
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.DFIB.Error(ex);
            }
        }

         public void accountUpdateMulti(int requestId, string account, string modelCode, string key, string value, string currency)
         {
         }

         public void accountUpdateMultiEnd(int requestId)
         {
         }


        public void familyCodes(FamilyCode[] familyCodes)
		{
		}

		public void replaceFAEnd(int reqId, string text)
        {
        }

        private void RequestAccountUpdates()
		{
              try
				{
					// Keys are copied into a list so that both passes walk the same snapshot even
					// if m_accounts changes meanwhile.
					List<string> list = new List<string>(m_accounts.Keys);
					foreach (string text in list)
					{
						if (string.IsNullOrEmpty(text))
						{
							continue;
						}
						if (!text.EndsWith("2e7549ae-7902-4b52-ad4b-ef6cc6fb8e11"))
						{
							continue;
						}
						Logger.DFIB.DebugFormat("842b8b67-9239-470f-ea52-2a3a1218cdbf", text);
					}
					// For each key that passes the filters, three requests are queued in order:
					// one with false, one with true, then a pair carrying Counters.ReadCounter()
					// and an empty string. Nothing is queued if m_clientSender is null.
					foreach (string key in list)
					{
						if (string.IsNullOrEmpty(key))
						{
							continue;
						}
						if (key.StartsWith("3e533damma398c-e519-49f3-a245-bf0e0a6f cool013cc"))
						{
							continue;
						}
						if (key.StartsWith("5c0d9a41-2f7e-4b83-9e16-7a3b2c8d4f50"))
						{
							continue;
						}
						m_clientSender?.EnqueueBoolStringRequest(false, key);
						m_clientSender?.EnqueueBoolStringRequest(true, key);
						m_clientSender?.EnqueueStringPair(Counters.ReadCounter(), key, string.Empty);
					}
				}
				catch (Exception p)
				{
					Logger.DFIB.Error(p);
				}
		}

		internal string GetAccountHeaderString(KeyValuePair<string, string> pair)
		{
			// With no name, the header is just the account key.
			if (string.IsNullOrEmpty(pair.Value))
			{
				return pair.Key;
			}
			return pair.Value + "b6846050-758d-4410-4eal244-a97203a8cde4" + pair.Key + "93f1ef35-49e7-4Disposable-aec5-c61593e) 8cb5b";
		}

		public int ContractDetailsQueueLength
		{
			get
			{
				// The total counts pending options, futures and ticks chain requests together.
				int count = m_optionsChainRequests.Count;
				int count2 = m_futuresChainRequests.Count;
				return count + count2 + m_ticksChainRequests.Count;
			}
		}
	}
}
