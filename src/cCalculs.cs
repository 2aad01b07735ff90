using System;

namespace BrareLor
{
    /// <summary>
    /// Stateless helpers for the telescope, eyepiece and camera figures. The multiplicateur
    /// parameters scale the focal length before use.
    /// </summary>
    public sealed class cCalculs
    {
        /// <summary>
        ///   Retourne la dimension du capteur
        /// </summary>
        /// <param name = "nbPixel"></param>
        /// <param name = "taillePixel_mic">en micron</param>
        /// <returns></returns>
        public static double mGetTailleCapteur_mm(int nbPixel, double taillePixel_mic)
        {
            double retour = 0;
      
            // A pixel count times a pitch in microns, divided by 1000, gives millimetres. Example:
            // 1280 px × 5.2 µm = 6.656 mm.
            retour = (nbPixel * taillePixel_mic / 1000.0);

            return retour;
        }
        /// <summary>
        /// Retourne l'échantillonnage de la caméra
        /// </summary>
        /// <param name="focalTelescope_mm">façale du télescope en mm</param>
        /// <param name="taillePixel_mic">dimension du capteur de la caméra en micron</param>
        /// <returns></returns>
        public static double mGetEchantillonnageCamera_sec(int focalTelescope_mm, double taillePixel_mic, int binning, double multiplicateur)
        {
            double retour = 0;

            // Binning merges pixels, so the effective pitch grows. Example: 5.2 µm at binning 2
            // gives 10.4 µm.
            taillePixel_mic *= binning;
            // The scaled focal length is rounded to a whole millimetre before the division.
            focalTelescope_mm = Convert.ToInt32(multiplicateur * focalTelescope_mm);

            // Example: 206 × 10.4 / 1000 ≈ 2.14 arcsec per pixel. A focal length of 0 gives
            // infinity, not an exception, because the numerator is a double.
            retour = 206 * taillePixel_mic / focalTelescope_mm;

            return retour;
        }
        /// <summary>
        /// Retourne le champ apparant de la caméra
        /// </summary>
        /// <param name="focalTelescope_mm"></param>
        /// <param name="tailleCapteur_mm"></param>
        /// <returns></returns>
        public static double mGetChampCamera_deg(int focalTelescope_mm, double tailleCapteur_mm, double multiplicateur)
        {
            double retour = 0;

            focalTelescope_mm = Convert.ToInt32(multiplicateur * focalTelescope_mm); 
            // Example: 57 × 6.656 / 1000 ≈ 0.38°.
            retour = 57 * tailleCapteur_mm / focalTelescope_mm;
            
            return retour;
        }
        /// <summary>
        /// grossissement simple de l'oculaire
        /// </summary>
        /// <param name="diametreTelescope"></param>
        /// <param name="taillePupille"></param>
        /// <returns></returns>
        public static double mGetGrossissement(int diametreTelescope, double taillePupille)
        {
            // Example: 200 mm / 8 mm gives ×25.
            double retour = (diametreTelescope / taillePupille);
            return retour;
        }

        public static double mGetGrossissementMaximum(int diametreTelescope)
        {
            // Twice the diameter in mm. Example: 200 mm gives ×400.
            double retour = diametreTelescope * 2;
            return retour;
        }

        public static double mGetGrossissementResolvant(int diametreTelescope)
        {
            double retour = diametreTelescope;
          
            return retour;
        }

        public static double mGetGrossissementOculaire(int focalTelescope_mm, double focalOculaire_mm, double multiplicateur)
        {
            double retour = 0;
          
            focalTelescope_mm = Convert.ToInt32(multiplicateur * focalTelescope_mm);
            // Example: 1000 mm / 25 mm gives ×40.
            retour = (focalTelescope_mm / focalOculaire_mm);

            return retour;
        }
        /// <summary>
        /// Pupille de sortie de l'oculaire en mm
        /// </summary>
        /// <param name="diametreTelescope_mm"></param>
        /// <param name="grossOculaire"></param>
        /// <returns></returns>
        public static double mGetPupilleSortie( int diametreTelescope_mm ,double grossOculaire)
        {
            double retour = 0;

            // Example: 200 mm / ×40 gives a 5 mm exit pupil.
            retour = (diametreTelescope_mm / grossOculaire);

            return retour;
        }
        /// <summary>
        /// Champ réel de l'oculaire en degré
        /// </summary>
        /// <param name="champOculaire_deg"></param>
        /// <param name="grossOculaire"></param>
        /// <returns></returns>
        public static double mGetChampReelOculaire_deg(  int champOculaire_deg, double grossOculaire)
        {
            double retour = 0;

            // Example: a 50° apparent field at ×40 gives 1.25°.
            retour = (champOculaire_deg / grossOculaire);

            return retour;
        }

        public static double mGetTempsVisualisationOculaire_sec(double champReelOculaire_deg)
        {
            double retour = 0;

            // At 4 minutes (240 seconds) per degree of sky drift, a 1.25° field is crossed in 300
            // seconds.
            retour = (champReelOculaire_deg * 240);

            return retour;
        }

        public static double mGetOuverture(int focalTelescope_mm, int diametreTelescope_mm, double multiplicateur)
        {
            double retour = 0;

            // A focal length of 0 returns 0. A diameter of 0 still gives infinity.
            if (focalTelescope_mm != 0)
            {
                focalTelescope_mm = Convert.ToInt32(multiplicateur * focalTelescope_mm);
                // Example: 1000 / 200 gives F/5.
                retour = focalTelescope_mm / (double)diametreTelescope_mm;
            }

            return retour;
        }

        public static double mGetPouvoirSeparateur(int diametreTelescope_mm)
        {
            double retour = 0;

            if (diametreTelescope_mm != 0)
            {
                // Example: 120 / 200 mm gives 0.6 arcsec.
                retour = (120.0 / diametreTelescope_mm);
            }

            return retour;
        }

        public static double mGetClarte(int diametreTelescope_mm ,double pupille_mm)
        {
            double retour = 0;

            // A pupil of 0 returns 0 instead of dividing.
            if (pupille_mm != 0)
            {
                // The ratio of collecting areas. Example: 200² / 8² = 625.
                retour = ((diametreTelescope_mm * diametreTelescope_mm) / (pupille_mm * pupille_mm));
            }

            return retour;
        }
        /// <summary>
        /// Retourne la magnitude limite avec l'oculaire spécifiée en sachant que pupille_mm doit être égale à 8 en mode nuit
        /// </summary>
        /// <param name="diametreTelescope_mm"></param>
        /// <param name="pupille_mm"></param>
        /// <returns></returns>
        public static double mGetMagnitudeLimite(  int diametreTelescope_mm, double pupille_mm)
        {
            double retour = 0;

            double clarte = mGetClarte(diametreTelescope_mm , pupille_mm);

            // Example: 2.5 × log10(625) + 8 ≈ 14.99. If clarte is 0, Log10 returns negative
            // infinity.
            retour = (2.5 * Math.Log10(clarte) + pupille_mm);

            return retour;
        }
    }// cCalculs
}// namespace
