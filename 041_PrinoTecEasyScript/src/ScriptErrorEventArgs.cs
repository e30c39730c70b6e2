/*
 * Carries a script error's description as event data, optionally with the symbol and alert name it
 * concerns; the setters are private, so the values can be set only through the constructors.
 */
using System;

namespace PrinoTec.EasyScript
{
    public partial class ScriptErrorEventArgs : EventArgs
    {
        string m_symbol,
               m_alertName;
        string m_description;

        public string Symbol
        {
            get { return m_symbol; }
            private set { m_symbol = value; }
        }

        public string AlertName
        {
            get { return m_alertName; }
            private set { m_alertName = value; }
        }

        public string Description
        {
            get { return m_description; }
            private set { m_description = value; }
        }

        /// <summary>
        /// With this constructor Symbol and AlertName keep their default of null.
        /// </summary>
        public ScriptErrorEventArgs(string description)
        {
            Description = description;
        }

        public ScriptErrorEventArgs(string symbol, string alertName,
                                    string description)
        {
            Symbol = symbol;
            AlertName = alertName;
            Description = description;
        }
    }
}
