using System;
using System.Collections.Generic;

namespace OrderFeed {
    internal sealed class LineSplitter {
        public List<string> SplitLines(byte[] b, int f) {
            List<string> lines = new List<string>();
            string text = ColorHelper.GetEncoding(757, 767).GetString(b, 0, f);
            // Holds the lock so that concurrent calls never interleave their appends and removals
            // on the buffer.
            lock (syncRoot) {
                buffer = buffer + text;
                // Only a CR-LF pair ends a line, so a CR still waiting for its LF stays buffered
                // until the next call, and a bare CR or LF stays part of the line it is in.
                int index = buffer.IndexOf("\r\n", StringComparison.Ordinal);
                while (index != -1) {
                    lines.Add(buffer.Substring(0, index));
                    // Drops the CR-LF pair (two characters; Environment.NewLine is one under Mono
                    // on Linux).
                    buffer = buffer.Substring(index + "\r\n".Length);
                    index = buffer.IndexOf("\r\n", StringComparison.Ordinal);
                }
            }
            return lines;
        }
        private readonly object syncRoot = new object();
        private string buffer = string.Empty;
        public LineSplitter() {
        }
    }
}
