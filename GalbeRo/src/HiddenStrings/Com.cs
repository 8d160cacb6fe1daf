namespace Com
{
    /// <summary>
    /// Stand-in for the program's hidden-string helper. It decodes nothing: each call returns
    /// its argument as it is, so a source whose name, Guid or address is hidden gets the hidden
    /// text itself.
    /// </summary>
    public static class Upon83
    {
        public static string K9MsTsCO8(string text)
        {
            return text;
        }

        public static string BjTzx15yL4qJr(string text)
        {
            return text;
        }

        public static string G5Vz4jhAXt2qQ(string text)
        {
            return text;
        }

        public static string Ktuz6dEnE(string text)
        {
            return text;
        }

        public static string Mo43qG950RGV(string text)
        {
            return text;
        }

        public static string Ucq6RrKK4g(string text)
        {
            return text;
        }

        public static string Yemrw4phXDIWA(string text)
        {
            return text;
        }
    }
}
