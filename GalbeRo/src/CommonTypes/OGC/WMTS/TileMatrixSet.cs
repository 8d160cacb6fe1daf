/*
 * Groups a tile matrix set's descriptive strings (title, abstract, identifier, supported CRS and
 * well-known scale set) with a list of TileMatrix levels. Every property is a plain wrapper over
 * its private field.
 */
using System.Collections.Generic;
using System.Web;

namespace GalbeRo.CommonTypes.OGC.WMTS
{
    public class TileMatrixSet
    {
        private string _Title;

        public string Title
        {
            get => _Title;
            set => _Title = value;
        }
        private string _Abstract;
        public string Abstract
        {
            get => _Abstract;
            set => _Abstract = value;
        }
        private string  _Identifier;
        public string  Identifier
        {
            get => _Identifier;
            set => _Identifier = value;
        }
        /// <summary>
        /// Kept as free text. Nothing here checks it against any TileMatrix's TopLeftCorner or
        /// ScaleDenominator.
        /// </summary>
        private string _SupportedCRS;
        public string  SupportedCRS
        {
            get => _SupportedCRS;
            set => _SupportedCRS = value;
        }

        private string _WellKnownScaleSet;

        public string WellKnownScaleSet
        {
            get => _WellKnownScaleSet;
            set => _WellKnownScaleSet = value;
        }

        /// <summary>
        /// Null until assigned. The getter returns the stored list itself, so a caller adding or
        /// removing TileMatrix items changes this set's contents directly.
        /// </summary>
        private List<TileMatrix> _tileMatrixs;

        public List<TileMatrix> TileMatrixs
        {
            get => _tileMatrixs;
            set => _tileMatrixs = value;
        }

        public string ToXML()
        {
            return "";
        }
    }
}
