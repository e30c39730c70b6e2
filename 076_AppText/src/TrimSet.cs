/*
 * Holds one assembly-wide static character array, which stays null until something assigns it.
 */
namespace App.Text {
    internal sealed class TrimSet {
        internal static char[] WhitespaceChars;
    }
}
