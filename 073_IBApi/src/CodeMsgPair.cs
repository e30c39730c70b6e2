/*
 * Immutable pairing of an integer code with a message string: both values are fixed in the
 * constructor and only read back through the Code and Message properties.
 */
using System.Runtime.CompilerServices;
using System.Security;

namespace IBApi
{    
    public class CodeMsgPair
    {
        private readonly string message;
        private readonly int code;

        /// <summary>
        /// Arguments are stored as given with no checks, so a null message stays null.
        /// </summary>
        public CodeMsgPair(int code, string message)
        {
            CodeMsgPair codeMsgPair = this;
            int length = code;
            this.code = length;
            this.message = message;
        }

        public int Code
        {
            get
            {
                return code;
            }
        }

        public string Message
        {
            get
            {
                return message;
            }
        }
    }
}
