/*
 * Holds one level of detail for a tiled map: its level number, resolution and scale, as settable
 * values.
 */
using System.Xml.Serialization;

namespace GalbeRo.CommonTypes.AGS
{
    public class LODInfo
    {
        private int _levelID;
        public int LevelID {get; set; }
        private double _resolution;
        public double Resolution { get; set; }
        private double _scale;
        public double Scale { get; set; }
    }
}
