/*
 * Holds one assembly-wide static character array, null until assigned; instances carry no state.
 */
namespace App.Text {
    internal sealed class DelimiterSet {
        internal static char[] Delimiters;
        public DelimiterSet() {
        }
    }
}
