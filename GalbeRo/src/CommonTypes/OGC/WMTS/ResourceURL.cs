/*
 * Holds three independent strings that describe one resource: its type, its format and a template.
 * Each is set and read through a plain property backed by its own private field.
 */
namespace GalbeRo.CommonTypes.OGC.WMTS
{
    public class ResourceURL
    {
        /// <summary>
        /// Stored as given, since no setter here checks for null, blank or known values.
        /// </summary>
        private string _ResourceType;



        private string _Format;

        ///<summary>
        /// 类型
        ///</summary> 
        public string ResourceType
        {
            get => _ResourceType;
            set => _ResourceType = value;
        }

        public string Format
        {
            get => _Format;
            set => _Format = value;
        }

        private string _Template;

        public string Template
        {
            get => _Template;
            set => _Template = value;
        }
         
        public string ToXML()
        {
            string str = "";
            return str;
        }
    }
}
