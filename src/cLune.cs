/*
 * Holds the Moon's right ascension and declination in radians and its illuminated fraction as
 * numbers; every other value is ready-made display text, such as pLongitudeDMS, which begins with
 * its own label.
 */
namespace BrareLor
{
    /// <summary>
    /// Position et aspect de la Lune calculés par cCalculLune.mCalculer.
    /// </summary>
    public class cLune
    {
        public double pADrad = 0;
        public double pDecrad = 0;
        public double pFractionIlluminee = 0;
        public string pElongationString = "";
        public string pElongationD = "";
        public string pAscensionHMS = "";
        public string pDeclinaisonDMS = "";
        public string pLongitudeDMS = "";
        public string pLatitudeDMS = "";
        public string pDistanceTerreLuneKMS = "";
        public string pParallaxeMS = "";
    }
}
