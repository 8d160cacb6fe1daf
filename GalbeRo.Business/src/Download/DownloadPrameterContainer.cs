namespace GalbeRo.Business.Download
{
    /// <summary>
    /// Tile addresses that carry download parameters of their own (a query part beyond the plain
    /// "subdomain" marker): the data check leaves such tiles to the download.
    /// </summary>
    public static class DownloadPrameterContainer
    {
        public static bool ContainDownloadPrameter(string url)
        {
            if (string.IsNullOrEmpty(url))
            {
                return false;
            }
            int query = url.LastIndexOf('?');
            if (query < 0)
            {
                return false;
            }
            string parameters = url.Substring(query + 1);
            return parameters.Length > 0 && parameters.ToLower() != "subdomain";
        }
    }
}
