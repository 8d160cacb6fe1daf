namespace GalbeRo
{
    /// <summary>
    /// The one instance of T the program shares.
    /// </summary>
    public static class Singleton<T> where T : new()
    {
        public static readonly T Instance = new T();
    }
}
