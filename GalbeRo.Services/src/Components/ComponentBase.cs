namespace GalbeRo.Services.Components
{
    /// <summary>
    /// A published component of the store: a named service over one provider.
    /// </summary>
    public class ComponentBase
    {
        /// <summary>
        /// The name as published; the store and its queries use it as given (case kept).
        /// </summary>
        internal readonly string name;

        public ComponentBase(string name)
        {
            this.name = name;
        }

        /// <summary>
        /// The component's name (the same text as the store's name element).
        /// </summary>
        public string Name
        {
            get { return name; }
        }

        /// <summary>
        /// The provider its tiles come from: the name of a provider setting of the store, or of an
        /// online source.
        /// </summary>
        public string Provider { get; set; }
    }
}
