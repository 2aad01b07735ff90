/*
 * Converts and combines celestial coordinates for a sky chart. It parses a fixed-width
 * sign/degree/minute/second string into decimal degrees, and turns a date into a Julian day and
 * then a sidereal time. From right ascension, declination and the observer's position it derives
 * rise, set and transit hours, plus altitude and azimuth. Altitude and azimuth feed plane
 * projections that put the zenith at the centre and the horizon at radius 1, and
 * mCoordProjectionPlan reverses that mapping. All members are static, and the only shared state is
 * _DureeRotationTerre, which stays 0 until mInit runs.
 */
using System;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace BrareLor {
    /// <summary>
    /// cCalc
    /// </summary>
    public class cCalc {
        ///<summary>Degrés minutes secondes en degrés décimaux</summary>
        public static bool mDegreeMinuteToDegreeDecimaux(string degreeMinuteSeconde, out double degreeDecimal) {
            var ciEnUS = System.Globalization.CultureInfo.CreateSpecificCulture("en-US");
            bool flgError = false;
            degreeDecimal = 0;
            // The input must be exactly 13 characters: the sign at index 0, degrees at 1–2,
            // minutes at 4–5 and seconds at 7–10. Characters 3, 6, 11 and 12 are never read. On
            // any failure a message box is shown, false is returned and degreeDecimal stays 0.
            if (degreeMinuteSeconde == null || degreeMinuteSeconde.Length != 13) {
                MessageBox.Show("Err : " + degreeMinuteSeconde);
                return false;
            }
            string signe = degreeMinuteSeconde.Substring(0, 1);
            if (signe != "+" && signe != "-") flgError = true;
            int degree = 0;
            int minute = 0;
            double seconde = 0;
            if (!int.TryParse(degreeMinuteSeconde.Substring(1, 2), out degree)) flgError = true;
            if (!int.TryParse(degreeMinuteSeconde.Substring(4, 2), out minute)) flgError = true;
            // Seconds are parsed with en-US rules so that a dot is the decimal separator whatever
            // the machine's culture. For example, degrees 12, minutes 34 and seconds 56.7 give 12
            // + 0.56667 + 0.01575 = 12.58242.
            if (!double.TryParse(degreeMinuteSeconde.Substring(7, 4), System.Globalization.NumberStyles.Any, ciEnUS, out seconde)) flgError = true;
            if (flgError) {
                MessageBox.Show("Err : " + degreeMinuteSeconde);
            } else {
                degreeDecimal = degree + (minute / 60.0) + (seconde / 3600.0);
                if (signe == "-") degreeDecimal = -degreeDecimal;
            }
            return !flgError;
        }

        /// <summary>
        /// Stays 0 until mInit runs, so mDecalageHeureSideraleRad divides by zero if it is called
        /// before mInit.
        /// </summary>
        private static double _DureeRotationTerre = 0;
        public static void mInit() { 
            _DureeRotationTerre = 23.9344444444444444444444444444444444444;
        }
        public static double mDegreeToRadian(double angle) {
            return Math.PI * angle / 180.0;
        }
        public static double mRadianToDegree(double angle) {
            return angle * (180.0 / Math.PI);
        }
        ///<summary>heure décimale en 00:00</summary>
        ///<param name="heureDecimale">heure décimale en 00:00</param>
        public static string mHeureDecimalToHHMM(double heureDecimale) {
            double heure = Math.Truncate(heureDecimale);
            // Math.Round uses banker's rounding, so 30.5 minutes becomes 30. If the minutes round
            // up to 60, the hour is carried: 7.9999 gives 7 and 60, which becomes "08:00".
            double minutes = Math.Round((heureDecimale - heure) * 60);
            if (minutes == 60) {
                heure++;
                minutes = 0;
            }
            return heure.ToString("00") + ":" + minutes.ToString("00");
        }
        ///<param name="latitudeRad">Latitude de l'observateur</param>
        ///<param name="longitudeRad">Longitude de l'observateur</param>
        ///<param name="ADrad">Ascension droite en radian</param>
        ///<param name="decRad">Déclinaison en radian</param>
        ///<param name="dateObs">Date de l'observation</param>
        ///<param name="zone">Zone horaire référence : 0</param>
        /// <returns> calcule l'heure de lever du soleil, </returns>
        public static double mLever(double latitudeRad,double longitudeRad,double ADrad,double decRad,DateTime dateObs,double zone) {
            double heureSiderale = mHeureSiderale(dateObs);

            // A is the cosine of the hour angle at rise. When |A| > 1, Acos returns NaN, every
            // later comparison is false, and the method returns NaN.
            double A = (-0.01- Math.Sin(decRad) * Math.Sin(latitudeRad)) / (Math.Cos(decRad) * Math.Cos(latitudeRad));
            double H = Math.Acos(A);
            double R = ADrad - H;       // Angle en radian
            double S = R - longitudeRad;// correction longitude            
            // π radians equal 12 hours. The two paired adds and subtracts below bring any value
            // from -48 up to just under 48 into [0, 24).
            double heureSol = S / Math.PI * 12.0;
            double H1 = heureSol - heureSiderale + zone;
            if (H1 < 0) H1 += 24;
            if (H1 < 0) H1 += 24;
            if (H1 >= 24) H1 -= 24;
            if (H1 >= 24) H1 -= 24;
            double H2 = H1 / 1.0027379090;// en heure solaire
             
            return H2;
        }
        
        /// <summary>
        /// Does the same as mLever, except that the caller passes in the sidereal time and
        /// flagCoucher selects the set (RA + H) instead of the rise (RA − H).
        /// </summary>
        public static double mLeverCoucher(double latitudeRad, double longitudeRad, double ADrad, double decRad, double heureSiderale,  double zone,bool flagCoucher) {
            double R = 0;

            double A = (-0.01 - Math.Sin(decRad) * Math.Sin(latitudeRad)) / (Math.Cos(decRad) * Math.Cos(latitudeRad));
            double H = Math.Acos(A);
            // A NaN hour angle becomes 0, so for an object that never rises or never sets, rise
            // and set both fall at the hour of its right ascension.
            if (double.IsNaN(H)) H = 0;
            if (flagCoucher) R = ADrad + H; else R = ADrad - H;// Angle en radian
            double S = R - longitudeRad; // correction longitude
            double heureSol = S / Math.PI * 12.0;
            double H1 = heureSol - heureSiderale + zone;
            if (H1 < 0) H1 += 24;
            if (H1 < 0) H1 += 24;
            if (H1 >= 24) H1 -= 24;
            if (H1 >= 24) H1 -= 24;
            double H2 = H1 / 1.0027379090;// en heure solaire

            return H2;
        }
        public static double mCulmine(double lever,double coucher) { 
            double r= 0;
            // Handles a set that falls after midnight. For example, rise 22 and set 4 turns set
            // into 28, giving a midpoint of 25, which wraps to 1.
            if (lever > coucher) coucher += 24;
            r= (lever + coucher) / 2;
            if (r >= 24) r -= 24;
            return r;
        }
        /// <summary>  Calcule la date julienne</summary>
        public static double mJourJulien(DateTime dateObs) {
            double j = dateObs.Day;
            double m = dateObs.Month;
            double a = dateObs.Year;
            // January and February count as months 13 and 14 of the previous year, and B applies
            // the Gregorian correction. Example for 2000-01-01: A=19, B=-13, C=730134, D=428, r =
            // -13+730134+428+1+1720994.5 = 2451544.5.
            if (m < 3) { m+=12; a--; }

            double A = Math.Truncate(a/100);
            double B = 2-A+ Math.Truncate(A/4);
            double C = Math.Truncate(365.25*a);
            double D = Math.Truncate(30.6001*(m+1));
        
            double r = B + C + D + j +1720994.5;
            return r;
        }
        /// <summary>  Calcul l'heure sidérale en fonction de la date</summary>
        public static double mHeureSiderale(DateTime dateObservation) {
            double jourJulien = mJourJulien(dateObservation);
            double r = mHeureSiderale(jourJulien);
            return r;
        
        }
        /// <summary>  Calcule l'heure sidérale en fonction de la date julienne</summary>
        public static double mHeureSiderale(double JJ) {
            // T counts Julian centuries since JD 2451545.0. The polynomial gives sidereal time at
            // the given instant in seconds.
            double T = (JJ - 2451545.0) / 36525;
            double secondes = 24110.54841 + 8640184.812866 * T + 0.093104 * Math.Pow(T, 2) - 0.0000062 * Math.Pow(T, 3);
            double heureSiderale = secondes / 3600;
            // Keeps only the fractional part of the number of days. Because Truncate rounds toward
            // zero, the result lies in [0, 24) when the seconds value is positive and in (-24, 0]
            // when it is negative.
            heureSiderale = (heureSiderale / 24 - Math.Truncate(heureSiderale / 24)) * 24;
            return heureSiderale;
        }
        public static double mDecalageHeureSideraleRad(DateTime dateObs, double zone, double longitudeRad, double ADrad, double HS) {
            // Turns the hours HS into an angle using 2π per _DureeRotationTerre. The correction
            // adds the observation's clock offset from noon, minus the zone. The result is not
            // brought into any fixed range.
            double r = 2.0 * Math.PI * HS / _DureeRotationTerre;
            double corrRot = ((dateObs.Hour - 12 + (dateObs.Minute / 60.0) - zone) * 2 * Math.PI) / _DureeRotationTerre;
            double D = (r + corrRot) - ADrad + longitudeRad;
            return D;
        }
        
        public static double mHauteurRad(double decRad, double latRad, double angleHoraire) {
            // With this sign, an angleHoraire of π gives the maximum altitude, π/2 − |δ − φ|. An
            // angleHoraire of 0 gives the lowest altitude, asin(−cos(δ + φ)).
            double X9= Math.Sin(decRad) * Math.Sin(latRad) - Math.Cos(decRad) * Math.Cos(latRad) * Math.Cos(angleHoraire);
            double hauRad = Math.Asin(X9);
            return hauRad;
        }

        public static double mAzimutRad(double decRad, double latRad, double Hrad, double hauRad) {
            double azRad = 0;
            double H3 = (Math.Sin(decRad) - Math.Sin(latRad) * Math.Sin(hauRad)) / (Math.Cos(latRad) * Math.Cos(hauRad));
            double H4 = Math.Cos(decRad) * Math.Sin(Hrad) / Math.Cos(hauRad);
            // H3 is the cosine of the azimuth and only fixes its size. The sign of H4 picks the
            // half-circle, and a zero H4 takes the negative branch. The result is then brought
            // into [0, 2π).
            if (H4 > 0) azRad = Math.Acos(H3); else azRad = -Math.Acos(H3);                
            if (azRad < 0) azRad = azRad + 2 * Math.PI;
            return azRad;
          }
                           
        public static void mProjectionPlanRad(double hauRad, double azRad, double coeff, out double X, out double Y) {
            // 1 − 2h/π maps an altitude of π/2 to 0, 0 to 1 and −π/2 to 2. The leading minus
            // multiplied by coeff negates both X and Y, so with coeff 1 this equals the two
            // overloads that take no coeff.
            double R = -coeff * (-2.0 / Math.PI * hauRad + 1);
            X = R * Math.Sin(azRad); // Coordonnées projection plane X
            Y = R * Math.Cos(azRad); // Coordonnées projection plane Y        
        }
        public static void mProjectionPlanRad1(double hauRad, double azRad, out double X, out double Y) {
            double R =-(-2.0 / Math.PI * hauRad + 1);
            X = R * Math.Sin(azRad); // Coordonnées projection plane X
            Y = R * Math.Cos(azRad); // Coordonnées projection plane Y        
        }

        public static void mProjectionPlanRad(double hauRad, double azRad, out double X, out double Y) {
            double R = -(-2.0 / Math.PI * hauRad + 1);
            X = R * Math.Sin(azRad); // Coordonnées projection plane X
            Y = R * Math.Cos(azRad); // Coordonnées projection plane Y        
        }
        
        public static void mProjectionPlan(DataView dvObjetCeleste, double angleOrientation) {
            if (dvObjetCeleste == null) return;
            double azRad = 0;
            double hauRad=0;
            double R = 0;

            foreach (DataRowView dr in dvObjetCeleste) {
                // Each row must hold double values in AzimutRad and HauteurRad and have X and Y
                // columns. The cast throws on DBNull. The radius here is positive, unlike in
                // mProjectionPlanRad.
                azRad = ((double)dr["AzimutRad"]) - angleOrientation;
                hauRad = (double)dr["HauteurRad"];
                R = -2.0 / Math.PI * hauRad + 1;
                dr["X"] = R * Math.Sin(azRad);
                dr["Y"] = R * Math.Cos(azRad);
            }
        }
        public static void mCoordProjectionPlan(double X,double Y,double angleOrientation,out double hauRad,out double azRad) {
           // Rebuilds the polar angle in [0, 2π) from the quadrant of X and Y, recovers the radius
           // as Y/cos, and inverts R = 1 − 2h/π. For example, X=0 and Y=0.5 give z1=0, R2=0.5 and
           // an altitude of π/4.
           double z1=Math.Atan(X/Y);             
            if (Y < 0) z1+=Math.PI;
            else { if (z1<0) z1+=2 * Math.PI; }
                    
                    
            double R2=Y/Math.Cos(z1);
            double hauR=-(Math.PI/2) * (R2 -1);
            double AzR=z1-angleOrientation;
            // Wraps only once, which is enough when angleOrientation is within [0, 2π).
            if (AzR<0) AzR+=2*Math.PI;                    
            hauRad=hauR;
            azRad=AzR;
        }
        
        // test pour faire une image vue planete
        public static void mProjectionPlane(double hauRad, double azRad, out double X, out double Y, double angleOrientation) {
            // Puts azimuth and altitude straight onto the axes, giving a rectangular layout.
            X = azRad ; // Coordonnées projection plane X
            Y = hauRad; // Coordonnées projection plane Y        
        }

        public static void mProjectionPlan(double hauRad, double azRad, out double X, out double Y,double angleOrientation) {
            double R = (-2.0 / Math.PI * hauRad + 1);
            // Rotates by adding angleOrientation, whereas the DataView overload subtracts it.
            X = R * Math.Sin(azRad + angleOrientation); // Coordonnées projection plane X
            Y = R * Math.Cos(azRad + angleOrientation); // Coordonnées projection plane Y        
        }
        public static void mProjectionPlanold(double hauRad, double azRad, out double X, out double Y, double angleOrientation) {
            // Swaps the roles: the radius comes from azimuth and the polar angle from altitude.
            double R = -2.0 / Math.PI * azRad + 1;
            X = R * Math.Sin(hauRad); // Coordonnées projection plane X
            Y = R * Math.Cos(hauRad); // Coordonnées projection plane Y        
        }



    }
}
