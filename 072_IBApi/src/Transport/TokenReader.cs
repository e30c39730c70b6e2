namespace Transport
{
    internal sealed class TokenReader
    {
        private string text;

        public TokenReader(string value)
        {
            SetText(value);
        }

        private string SkipToken(string separator)
        {
            return GetText().Substring(GetText().IndexOf(separator) + separator.Length);
        }

        public string ReadToken(string separator)
        {
            // If the separator is missing, IndexOf gives -1 and Substring throws before the text
            // is changed.
            string token = GetText().Substring(0, GetText().IndexOf(separator));

            // An empty separator yields an empty token and leaves the text unchanged.
            SetText(SkipToken(separator));

            return token;
        }

        public string GetText()
        {
            return text;
        }

        private void SetText(string value)
        {
            text = value;
        }

        [System.Security.SecuritySafeCritical]
        internal static bool IsBlank<T0>(T0 value, int check1, short check2) where T0 : class
        {
            // A null value counts as blank.
            return string.IsNullOrWhiteSpace((string)(object)value);
        }
    }
}
