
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
        /// Dotted key: a division's key starts with the key of the division it lies in.
        /// </summary>
        public string Key { get; set; }

        public string Fullname { get; set; }

        public string Pinyin { get; set; }

        public string Pinyinshortened { get; set; }

        /// <summary>
        /// The map level the division is shown at.
        /// </summary>
        public int ConvertLevel { get; set; }

        public double Longitude { get; set; }

        public double Latitude { get; set; }

        /// <summary>
        /// Links towns to the boundary they lie in.
        /// </summary>
        public string Boundaryid { get; set; }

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
