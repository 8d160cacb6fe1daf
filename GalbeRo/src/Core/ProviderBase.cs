namespace GalbeRo
{
    /// <summary>
    /// What every map and data source has: a name, and the Chinese name the UI shows.
    /// </summary>
    public abstract class ProviderBase
    {
        public abstract string Name { get; }

        public virtual string CnName
        {
            get { return Name; }
        }
    }
}
