using System;

namespace GalbeRo.MapProviders
{
    /// <summary>
    /// Values shared by the SelvaNor city sources that step tile positions in map units (Anyang,
    /// Huangshi, Jingmen, Shangqiu, Xinxiang, Zhumadian). Its obfuscated-name members hide the
    /// program's own strings and numbers; this stand-in decodes nothing: a member returning text
    /// returns its own encoded name, every other member gives its type's default.
    /// </summary>
    public static class SelvaNorMapCommonR
    {
        /// <summary>
        /// Which of the two URL modes the sources use: 1 for fixed steps less g1, any other value
        /// for scaled steps rounded up.
        /// </summary>
        public static int ExtType;

        /// <summary>
        /// The offset taken off each fixed step when ExtType is 1.
        /// </summary>
        public static double g1;

        /// <summary>
        /// The amount taken off each scaled step when ExtType is not 1.
        /// </summary>
        public static double a45p;

        public static string Cje5NDkd8l()
        {
            return "Cje5NDkd8l";
        }

        public static string S6s4BydhSb()
        {
            return "S6s4BydhSb";
        }

        public static string sAmpAtps7S()
        {
            return "sAmpAtps7S";
        }

        public static string aKyDfrprHU()
        {
            return "aKyDfrprHU";
        }

        public static string xdCVqlIDWE()
        {
            return "xdCVqlIDWE";
        }

        public static string zYgLDmIzdG()
        {
            return "zYgLDmIzdG";
        }

        public static string TUOrrxefep()
        {
            return "TUOrrxefep";
        }

        public static string oroulokpku()
        {
            return "oroulokpku";
        }

        public static string szHpZMo9gh()
        {
            return "szHpZMo9gh";
        }

        public static string r15pE7oIPw()
        {
            return "r15pE7oIPw";
        }

        public static string vr7XmoilPh()
        {
            return "vr7XmoilPh";
        }

        public static string oXH0iuFAul()
        {
            return "oXH0iuFAul";
        }

        public static int aGR2WGd9mDXFluaHypu(GPoint pos, int zoom)
        {
            return 0;
        }

        public static int yltmBCd1iArqLrbPy6u(GPoint pos, int zoom)
        {
            return 0;
        }

        public static int PBBye1dDMZnjDjTu6fQ(GPoint pos, int zoom)
        {
            return 0;
        }

        public static int UnMIvOdYPofTLONsbFT(GPoint pos, int zoom)
        {
            return 0;
        }

        public static int jrowMWFwukThDQAtQG1(GPoint pos, int zoom)
        {
            return 0;
        }

        public static int uEdx2OF4LnCgRSSsr5a(GPoint pos, int zoom)
        {
            return 0;
        }

        public static double zuJmdFo97q(GPoint pos, int zoom)
        {
            return 0d;
        }

        public static double EZ1MW0o94R(GPoint pos, int zoom)
        {
            return 0d;
        }
    }
}
