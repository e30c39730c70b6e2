/*
 * Decodes byte chunks to text, appends them to a locked shared buffer, and returns each complete
 * CR-LF-terminated line, keeping partial text for later calls.
 */
using System;
using System.Collections.Generic;

namespace OrderFeed {
    internal sealed class LineSplitter {
        public List<string> SplitLines(byte[] b, int f) {
            List<string> lines = new List<string>();
            // Only the first f bytes of b are decoded.
            string text = ColorHelper.GetEncoding(757, 767).GetString(b, 0, f);
            lock (syncRoot) {
                buffer = buffer + text;
                int index = buffer.IndexOf('\r');
                while (index != -1) {
                    // Stops when the buffer's first LF isn't right after its first CR, such as a
                    // chunk ending in CR; the remainder waits for more data.
                    if (buffer.IndexOf('\n') != index + 1) {
                        break;
                    }
                    lines.Add(buffer.Substring(0, index));
                    // Drops the CR-LF pair (two characters; Environment.NewLine is one under Mono
                    // on Linux).
                    buffer = buffer.Substring(index + "\r\n".Length);
                    index = buffer.IndexOf('\r');
                }
            }
            return lines;
        }
        /// <summary>
        /// Guards buffer, which carries unfinished text between calls.
        /// </summary>
        private readonly object syncRoot = new object();
        private string buffer = string.Empty;
        public LineSplitter() {
        }
    }
}
