namespace btFy13pd5uf4WC4h18
{
    /// <summary>
    /// Stand-in for the start-up call of the program's hidden-string helper, which the hidden
    /// sources make in their static constructors. There is nothing to prepare: it does nothing.
    /// </summary>
    public static class kgbOBx7BanbFa22Hp9
    {
        public static void CcHZl53jD()
        {
        }
    }
}
