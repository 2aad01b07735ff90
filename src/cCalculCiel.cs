/*
 * Static helpers for a sky map: they compute horizon positions for rows of a planetarium dataset
 * at the observation's date and place, build a DataView row filter for objects in the viewed
 * region, map a star's magnitude and colour value to a point width and colour, and produce monthly
 * and hourly altitude series for one object. Every position follows one chain: sidereal time from
 * a date; an offset from that date, the zone, the longitude and the row's ADrad; HauteurRad from
 * Decrad, latitude and the offset; then AzimutRad, which also takes HauteurRad. Results are
 * written back into the passed rows.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Globalization;

namespace BrareLor
{
    /// <summary>
    /// Holds static members only and keeps no state between calls.
    /// </summary>
    public sealed class cCalculCiel
    {

        /*****************************************
        Méthode:mCalculerHauteurAzimutPlanete
        DateCreation: 01/05/2008
        Description:Calcul la hauteur ainsi que l'azimut de la Lune
        ****************************************/
        public static void mCalculerHauteurAzimutPlanete(cParametreObservation paramObs, ref DsPlanetarium dsPlanetarium)
        {
            // Only the row with IdPlanete 1 is updated; if the dataset has no such row, nothing is
            // written.
            DsPlanetarium.PlaneteRow rowPlaneteLune = dsPlanetarium.Planete.FindByIdPlanete(1);
            if (rowPlaneteLune != null)
            {
                DateTime dateCalcul = paramObs.pLocation.pDateObservation;
                cLune lune = null;
                cCalculLune.mCalculer(dateCalcul, out lune);
                // ADrad and Decrad are stored in the row first, because the position steps below
                // read them back from the row.
                rowPlaneteLune.ADrad = lune.pADrad;
                rowPlaneteLune.Decrad = lune.pDecrad;
                rowPlaneteLune.ElongationString = lune.pElongationString;
                rowPlaneteLune.FractionIlluminee = lune.pFractionIlluminee;

                double heureSiderale = cCalc.mHeureSiderale(paramObs.pLocation.pDateObservation);
                double decalageHeureSideraleRad = cCalc.mDecalageHeureSideraleRad(paramObs.pLocation.pDateObservation, paramObs.pLocation.pZone, paramObs.pLocation.pLongitudeRad, rowPlaneteLune.ADrad, heureSiderale);
                rowPlaneteLune.HauteurRad = cCalc.mHauteurRad(rowPlaneteLune.Decrad, paramObs.pLocation.pLatitudeRad, decalageHeureSideraleRad);
                // HauteurRad must already be set here, since mAzimutRad takes it as an argument.
                rowPlaneteLune.AzimutRad = cCalc.mAzimutRad(rowPlaneteLune.Decrad, paramObs.pLocation.pLatitudeRad, decalageHeureSideraleRad, rowPlaneteLune.HauteurRad);

            }
        }

        /*****************************************
            Méthode:mCalculerHauteurAzimut
            DateCreation: 01/05/2008
            Description:Calcul la hauteur ainsi que l'azimut de chaque étoile , objet , constellation
        ****************************************/
        public static void mCalculerHauteurAzimut(cParametreObservation paramObs, ref DsPlanetarium dsPlanetarium)
        {
            // Sidereal time depends only on the date, so it is computed once and reused for every
            // row of all four tables; only the offset is recomputed per row, because it takes each
            // row's ADrad.
            double heureSiderale = cCalc.mHeureSiderale(paramObs.pLocation.pDateObservation);
            double decalageHeureSideraleRad = 0;
            foreach (DsPlanetarium.EtoileRow rowEtoile in dsPlanetarium.Etoile.Rows)
            {
                decalageHeureSideraleRad = cCalc.mDecalageHeureSideraleRad(paramObs.pLocation.pDateObservation, paramObs.pLocation.pZone, paramObs.pLocation.pLongitudeRad, rowEtoile.ADrad, heureSiderale);
                rowEtoile.HauteurRad = cCalc.mHauteurRad(rowEtoile.Decrad, paramObs.pLocation.pLatitudeRad, decalageHeureSideraleRad);
                rowEtoile.AzimutRad = cCalc.mAzimutRad(rowEtoile.Decrad, paramObs.pLocation.pLatitudeRad, decalageHeureSideraleRad, rowEtoile.HauteurRad);
            }
            foreach (DsPlanetarium.ObjetRow rowObjet in dsPlanetarium.Objet.Rows)
            {
                decalageHeureSideraleRad = cCalc.mDecalageHeureSideraleRad(paramObs.pLocation.pDateObservation, paramObs.pLocation.pZone, paramObs.pLocation.pLongitudeRad, rowObjet.ADrad, heureSiderale);
                rowObjet.HauteurRad = cCalc.mHauteurRad(rowObjet.Decrad, paramObs.pLocation.pLatitudeRad, decalageHeureSideraleRad);
                rowObjet.AzimutRad = cCalc.mAzimutRad(rowObjet.Decrad, paramObs.pLocation.pLatitudeRad, decalageHeureSideraleRad, rowObjet.HauteurRad);
                // Only objects also get degree values alongside the radian ones.
                rowObjet.HauteurDeg = cCalc.mRadianToDegree(rowObjet.HauteurRad);
                rowObjet.AzimutDeg = cCalc.mRadianToDegree(rowObjet.AzimutRad);

                // Rise, set and culmination are computed only for objects above the horizon; rows
                // at or below it keep whatever Lever, Coucher and Culmine they already held.
                if (rowObjet.HauteurRad > 0)
                {
                    // The two calls differ only by the final flag, false for the rise time and
                    // true for the set time; the culmination time is then derived from both.
                    double lever = cCalc.mLeverCoucher(paramObs.pLocation.pLatitudeRad, paramObs.pLocation.pLongitudeRad, rowObjet.ADrad, rowObjet.Decrad, heureSiderale, paramObs.pLocation.pZone, false);
                    double coucher = cCalc.mLeverCoucher(paramObs.pLocation.pLatitudeRad, paramObs.pLocation.pLongitudeRad, rowObjet.ADrad, rowObjet.Decrad, heureSiderale, paramObs.pLocation.pZone, true);
                    double culmine = cCalc.mCulmine(lever, coucher);
                    rowObjet.Lever = cCalc.mHeureDecimalToHHMM(lever);
                    rowObjet.Coucher = cCalc.mHeureDecimalToHHMM(coucher);
                    rowObjet.Culmine = cCalc.mHeureDecimalToHHMM(culmine);
                }
            }
            // Drawing segments are positioned from their own ADrad and Decrad.
            foreach (DsPlanetarium.SegmentDessinRow rowConstellation in dsPlanetarium.SegmentDessin.Rows)
            {
                decalageHeureSideraleRad = cCalc.mDecalageHeureSideraleRad(paramObs.pLocation.pDateObservation, paramObs.pLocation.pZone, paramObs.pLocation.pLongitudeRad, rowConstellation.ADrad, heureSiderale);
                rowConstellation.HauteurRad = cCalc.mHauteurRad(rowConstellation.Decrad, paramObs.pLocation.pLatitudeRad, decalageHeureSideraleRad);
                rowConstellation.AzimutRad = cCalc.mAzimutRad(rowConstellation.Decrad, paramObs.pLocation.pLatitudeRad, decalageHeureSideraleRad, rowConstellation.HauteurRad);
            }
            // Constellations use their centre coordinates, giving one position per constellation.
            foreach (DsPlanetarium.ConstellationRow rowConstellation in dsPlanetarium.Constellation.Rows)
            {
                decalageHeureSideraleRad = cCalc.mDecalageHeureSideraleRad(paramObs.pLocation.pDateObservation, paramObs.pLocation.pZone, paramObs.pLocation.pLongitudeRad, rowConstellation.ADCentreRad, heureSiderale);
                rowConstellation.HauteurRad = cCalc.mHauteurRad(rowConstellation.DecCentreRad, paramObs.pLocation.pLatitudeRad, decalageHeureSideraleRad);
                rowConstellation.AzimutRad = cCalc.mAzimutRad(rowConstellation.DecCentreRad, paramObs.pLocation.pLatitudeRad, decalageHeureSideraleRad, rowConstellation.HauteurRad);
            }
        }

        /*****************************************
          Méthode:GetAzimutVisible
          DateCreation: 17/06/2008
          Description:Calcule les azimuts visibles à partir d'une direction et de l'angle de vision
        ****************************************/
        private static void GetAzimutVisible(double angleOrientationRad, double angVisionRad, out double azMin, out double azMax)
        {
            // The window is centred on the orientation and spans the vision angle; each end is
            // then shifted by at most one turn. Example: orientation 0.2 rad and vision 1.0 rad
            // give azMin −0.3, wrapped to 2π − 0.3 ≈ 5.98, and azMax 0.7, so azMin ends above
            // azMax. An end more than one turn outside 0 to 2π stays out of range.
            double pi2 = Math.PI * 2;
            azMin = angleOrientationRad - angVisionRad / 2;
            azMax = angleOrientationRad + angVisionRad / 2;
            if (azMin < 0)
                azMin = pi2 + azMin;
            else if (azMin > pi2)
                azMin = azMin - pi2;
            if (azMax > pi2)
                azMax = azMax - pi2;
            else if (azMax < 0)
                azMax = pi2 + azMax;
        }


        /*****************************************
         Méthode:mGetFiltreObjet
         DateCreation: 17/06/2008
         Description:Filtre la table des Objets pour l'affichage de la carte du ciel
       ****************************************/
        public static string mGetFiltreObjet(cParametreObservation paramObs)
        {
            // en-US formatting keeps a dot as the decimal mark, as DataView filter syntax requires,
            // for the magnitude, size and azimuth values alike.
            CultureInfo cultureUs = CultureInfo.CreateSpecificCulture("en-US");
            double azMin = 0;
            double azMax = 0;
            // These bounds choose the azimuth clause below: azMin under azMax gives a range joined
            // by AND; azMin above azMax means the window crosses zero, so the two ends are joined
            // by OR; equal bounds add no clause. Example: orientation 0 and vision 2π give azMin
            // −π, wrapped to π, and azMax π, so every azimuth passes.
            GetAzimutVisible(paramObs.pAngleOrientationRad, paramObs.pAngleVisionRad, out azMin, out azMax);
            string filtre = "";
            // The base filter keeps objects above the horizon, no fainter than the magnitude and
            // surface magnitude limits (a larger magnitude is fainter), and whose smaller and
            // larger dimensions both reach the minimum size.
            filtre = "HauteurRad > 0";
            filtre += " AND Magnitude <= " + paramObs.pMagnitudeObjet.ToString(cultureUs);
            filtre += " AND MagnitudeSurface <= " + paramObs.pMagnitudeSurfObjet.ToString(cultureUs);
            filtre += " AND DimMin >= " + paramObs.pTailleMinObjet.ToString(cultureUs) + " AND DimMax >= " + paramObs.pTailleMinObjet.ToString(cultureUs);
            // With the photo option set, only objects that have a FichierPhoto value are kept.
            if (paramObs.pPhotoObjet)
                filtre += " AND FichierPhoto is not null";
            //---------------------
            // Azimuth Min et Max
            //----------------------
            if (azMin < azMax)
                filtre += " AND (AzimutRad >= " + azMin.ToString(cultureUs) + " AND AzimutRad <= " + azMax.ToString(cultureUs) + ")";
            else if (azMin > azMax)
                filtre += " AND (AzimutRad >= " + azMin.ToString(cultureUs) + " OR AzimutRad <= " + azMax.ToString(cultureUs) + ")";
            //---------------------
            // Type d'objet
            //----------------------
            if (paramObs.pListTypeObjet.Count > 0 && paramObs.pListTypeObjet.Count != paramObs.pNbTypeObjetTotal)
            {
                // A type clause is added only when some but not all types are selected; an empty
                // list or a full selection adds none. Each id is followed by " OR ", and dropping
                // the last four characters removes the trailing one: ids 3 and 7 give (IdTypeObjet
                // = 3 OR IdTypeObjet = 7).
                string filtreTypeObjet = "";
                foreach (int idtypeObjet in paramObs.pListTypeObjet)
                    filtreTypeObjet += "IdTypeObjet = " + idtypeObjet + " OR ";
                filtre += " AND (" + filtreTypeObjet.Substring(0, filtreTypeObjet.Length - 4) + ")";
            }
            return filtre;
        }


        /*****************************************
         Méthode:mGetLargeurEtoile
         DateCreation: 17/06/2008
         Description:Calcule la largeur d'un point selon la magnitude de l'étoile
       ****************************************/
        public static int mGetLargeurEtoile(double magnitude)
        {
            // Brighter stars have lower magnitudes: any magnitude of 3 or less, negative ones
            // included, gives width 2, and anything above 3 gives 1. Example: 3.0 gives 2, 3.1
            // gives 1.
            int largeur = 1;
            if (magnitude > 4)
                largeur = 1;
            else if (magnitude > 3)
                largeur = 1;
            else
                largeur = 2;
            return largeur;
        }



        /*****************************************
         Méthode:mGetCouleurEtoile
         DateCreation: 17/06/2008
         Description:Détermine la couleur d'une étoile selon sa couleur relative
       ****************************************/
        public static Color mGetCouleurEtoile(double couleur)
        {
            // Thresholds are tested from the reddest down and the first match wins, so 0.6 picks
            // the yellow branch even though it also exceeds 0.2. A value of exactly −0.1 fails the
            // white test and falls to light blue.
            Color couleurEtoile = Color.WhiteSmoke;
            if (couleur > +1.3)
                couleurEtoile = Color.FromArgb(254, 122, 122);    // Rouge
            else if (couleur > +0.8)
                couleurEtoile = Color.FromArgb(254, 243, 192);    // Orange
            else if (couleur > +0.5)
                couleurEtoile = Color.FromArgb(254, 254, 186);    // Jaune
            else if (couleur > +0.2)
                couleurEtoile = Color.FromArgb(253, 255, 227);    // Jaune clair
            else if (couleur > -0.1)
                couleurEtoile = Color.WhiteSmoke;                 // Blanc
            else if (couleur > -0.3)
                couleurEtoile = Color.FromArgb(232, 254, 255);    // Bleu clair
            else if (couleur < -0.3)
                couleurEtoile = Color.FromArgb(91, 128, 251);     // Bleu
            return couleurEtoile;
        }

        /*****************************************
         Méthode:mCalculerHauteurAnnee
         DateCreation: 17/06/2008
         Description:Calcul la hauteur d'un objet pour les 12 mois de l'année
       ****************************************/
        public static void mCalculerHauteurAnnee(DsPlanetarium.ObjetRow rowObjet, cParametreObservation paramObs, out string[] tabLib, out double[] tabValY)
        {
            // Twelve points, one per month, each on the first day of that month in the observation
            // year at the observation's hour, minute and second, so only the date moves between
            // points.
            tabValY = new double[12];
            tabLib = new string[12];
            for (int i = 0; i < 12; i++)
            {
                DateTime dateCalcul = new DateTime(paramObs.pLocation.pDateObservation.Year, i + 1, 1, paramObs.pLocation.pDateObservation.Hour, paramObs.pLocation.pDateObservation.Minute, paramObs.pLocation.pDateObservation.Second);
                double heureSiderale = cCalc.mHeureSiderale(dateCalcul);
                double decalageHeureSideraleRad = cCalc.mDecalageHeureSideraleRad(dateCalcul, paramObs.pLocation.pZone, paramObs.pLocation.pLongitudeRad, rowObjet.ADrad, heureSiderale);
                double hauteurRad = cCalc.mHauteurRad(rowObjet.Decrad, paramObs.pLocation.pLatitudeRad, decalageHeureSideraleRad);
                // Labels use the current culture's abbreviated month name with its first letter
                // upper-cased, so a name such as "janv." becomes "Janv.".
                string libMois = dateCalcul.ToString("MMM");
                tabValY[i] = cCalc.mRadianToDegree(hauteurRad);
                tabLib[i] = libMois.Substring(0, 1).ToUpper() + libMois.Substring(1);
            }
        }

        /*****************************************
         Méthode:mCalculerHauteurJour
         DateCreation: 17/06/2008
         Description:Calcul la hauteur d'un objet heure par heure de 18 h à 5 h le lendemain
       ****************************************/
        public static void mCalculerHauteurJour(DsPlanetarium.ObjetRow rowObjet, cParametreObservation paramObs, out string[] tabLib, out double[] tabValY)
        {
            DateTime dateCalcul = DateTime.MinValue;
            int h = 0;
            // Twelve hourly points: indices 0 to 5 are 18 h to 23 h on the observation day, and
            // indices 6 to 11 are 0 h to 5 h on the next day. Example: i = 7 gives h = 1 on the
            // following day.
            int nbh = 11; //Indice du dernier calcul
            tabLib = new string[nbh + 1];
            tabValY = new double[nbh + 1];
            for (int i = 0; i <= nbh; i++)
            {
                if (i < 6)
                {
                    h = 18 + i;
                    dateCalcul = new DateTime(paramObs.pLocation.pDateObservation.Year, paramObs.pLocation.pDateObservation.Month, paramObs.pLocation.pDateObservation.Day, h, 0, 0);
                }
                else
                {
                    h = i - 6;
                    // AddDays handles month and year ends, so 31 December moves to 1 January of
                    // the next year.
                    DateTime dt = paramObs.pLocation.pDateObservation.AddDays(1); //+1 jour
                    dateCalcul = new DateTime(dt.Year, dt.Month, dt.Day, h, 0, 0);
                }
                // Sidereal time is recomputed per point because each point has its own date and
                // hour.
                double heureSiderale = cCalc.mHeureSiderale(dateCalcul);
                double decalageHeureSideraleRad = cCalc.mDecalageHeureSideraleRad(dateCalcul, paramObs.pLocation.pZone, paramObs.pLocation.pLongitudeRad, rowObjet.ADrad, heureSiderale);
                double hauteurRad = cCalc.mHauteurRad(rowObjet.Decrad, paramObs.pLocation.pLatitudeRad, decalageHeureSideraleRad);
                tabValY[i] = cCalc.mRadianToDegree(hauteurRad);
                // HH gives a two-digit 24-hour value, so labels run from "18 h" to "05 h".
                tabLib[i] = dateCalcul.ToString("HH") + " h";
            }
        }
    }
}
