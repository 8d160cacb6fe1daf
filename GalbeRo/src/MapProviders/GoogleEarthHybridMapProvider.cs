/*
 * Sets up a hybrid earth provider as a shared instance, with static tdtkey and tdtCookies fields
 * that belong to the class rather than to any one object. OnInitialized reports true, and so does
 * IsEmptyAreaNotReturnData.
 */
using System;
using System.Collections.Generic;
using GalbeRo;

namespace GalbeRo.MapProviders
{
    public class GoogleEarthHybridMapProvider : GoogleEarthMapProviderBase
    {
        /// <summary>
        /// Public and static, so any code can set it; it starts as null.
        /// </summary>
        public static string tdtkey = null;
        /// <summary>
        /// Keyed by int. It is never created here, so it stays null until other code assigns a
        /// dictionary.
        /// </summary>
        public static Dictionary<int, string> tdtCookies;

        public static readonly GoogleEarthHybridMapProvider Instance;

        readonly Guid id;
        readonly string name;
        readonly string cnName;
        GalbeRoProvider[] overlays;

        static GoogleEarthHybridMapProvider()
        {
            
            // Unlike the other providers here, the constructor is public, so further instances can
            // exist besides Instance. They all share the static fields.
            Instance = new GoogleEarthHybridMapProvider();
        }

        public GoogleEarthHybridMapProvider()
        {

        }

        private static string requestToken;
        /// <summary>
        /// Reports success without touching requestToken or the static fields.
        /// </summary>
        public override bool OnInitialized()
        {

            return true;
        }

        public override Guid Id
        {
            get { return default(Guid); }
        }

        public override string Name
        {
            get { return default(string); }
        }

        public override string CnName
        {
            get { return default(string); }
        }

        public override bool IsEmptyAreaNotReturnData
        {
            get { return true; }
        }

        public override GalbeRoProvider[] Overlays
        {
            get { return null; }
        }

        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            return default(PureImage);
        }


    }
}
