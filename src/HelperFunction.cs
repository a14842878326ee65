namespace HelperFunction
{
    /// <summary>
    /// String helpers for the server's packed result strings.
    /// </summary>
    public static class HelperFunction
    {
        /// <summary>
        /// Splits a packed result string on '`'. A null string gives one empty entry, not an empty
        /// array.
        /// </summary>
        public static string[] SplitResult(string resString)
        {
            if (resString != null)
                return resString.Split('`');
            else
                return "".Split('`');
        }
    }
}
