
namespace GalbeRo.CommonTypes.AdministrativeDivision
{
    /// <summary>
    /// Base for every level; subclasses fix their level kind by overriding Type.
    /// </summary>
    public abstract class AdministrativeDivision
    {
        private readonly AdministrativeDivisionType type;

        public string Id { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// Length and Area are plain text and are never parsed here.
        /// </summary>
        public string Length { get; set; }

        public string Area { get; set; }

        public MapRoute Boundaries { get; set; }

        public virtual AdministrativeDivisionType Type
        {
            get
            {
                return type;
            }
        }

        protected AdministrativeDivision()
        {

        }
    }
}
