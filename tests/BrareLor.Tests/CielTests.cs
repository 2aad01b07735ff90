/*
 * Tests the sky calculations on the shipped sky file: rise and set times, the object filter under
 * a comma-decimal culture, the Moon's longitude, agreement of the two plane projections, and
 * cLocation compared with null. M42AuCap rereads the sky and recomputes positions at each call, so
 * every time checked is computed on its own. Tests that read data files first call
 * Dossier.mNouveau so that cParameters points at a fresh copy.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Data;
using System.Threading;
using Xunit;

namespace BrareLor.Tests
{
    public class CielTests
    {
        /// <summary>
        /// The shipped sky at Le Cap, 18° east of Greenwich, at the given local time.
        /// </summary>
        static DsPlanetarium.ObjetRow M42AuCap(DateTime date)
        {
            cParametreObservation paramObs = new cParametreObservation();
            paramObs.pLocation.pDateObservation = date;
            paramObs.pLocation.pLatitudeRad = cCalc.mDegreeToRadian(-33.9249);
            paramObs.pLocation.pLongitudeRad = cCalc.mDegreeToRadian(18.4241);
            paramObs.pLocation.pZone = 2;
            DsPlanetarium ciel = new DsPlanetarium();
            ciel.ReadXml(cParameters.pFullPathFichierPlanetarium);
            // Only mCalculerHauteurAzimut runs here; it is the pass that fills the HauteurDeg,
            // Lever and Coucher read by the tests.
            cCalculCiel.mCalculerHauteurAzimut(paramObs, ref ciel);
            return ciel.Objet.Single(o => o.LibObjet.StartsWith("M42"));
        }

        [Fact]
        public void LeverCoucher_OuLaHauteurCroiseLHorizon()
        {
            Dossier.mNouveau();
            DateTime soir = new DateTime(2026, 12, 18, 21, 30, 0);
            DsPlanetarium.ObjetRow m42 = M42AuCap(soir);
            // Lever and Coucher are hh:mm text; Lever is set on the evening's day and Coucher on
            // the next day, so the test expects M42 to rise before midnight and set after it.
            DateTime lever = soir.Date + TimeSpan.ParseExact(m42.Lever, "hh\\:mm", CultureInfo.InvariantCulture);
            DateTime coucher = soir.Date.AddDays(1) + TimeSpan.ParseExact(m42.Coucher, "hh\\:mm", CultureInfo.InvariantCulture);

            // The program counts an object as risen from -0.01 rad, about -0.6°.
            Assert.True(M42AuCap(lever.AddMinutes(-5)).HauteurDeg < -0.6);
            // Each crossing is bracketed by five minutes on either side, so a Lever or Coucher
            // more than five minutes off fails.
            Assert.True(M42AuCap(lever.AddMinutes(5)).HauteurDeg > -0.6);
            Assert.True(M42AuCap(coucher.AddMinutes(-5)).HauteurDeg > -0.6);
            Assert.True(M42AuCap(coucher.AddMinutes(5)).HauteurDeg < -0.6);
        }

        [Fact]
        public void FiltreObjet_DecimalesEnCultureFrancaise()
        {
            Dossier.mNouveau();
            CultureInfo avant = Thread.CurrentThread.CurrentCulture;
            // fr-FR writes decimals with a comma, yet the filter text must still be accepted by
            // the DataView below.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("fr-FR");
            try
            {
                DataTable objets = M42AuCap(new DateTime(2026, 12, 18, 21, 30, 0)).Table;
                cParametreObservation paramObs = new cParametreObservation();
                // 4.2 lies between the two magnitudes checked below, so the threshold is tested
                // from both sides.
                paramObs.pMagnitudeObjet = 4.2;

                DataView vue = new DataView(objets, cCalculCiel.mGetFiltreObjet(paramObs), "", DataViewRowState.CurrentRows);

                // M42 (4.0) passes, M41 (4.5) does not.
                Assert.Contains(vue.Cast<DataRowView>(), o => ((string)o["LibObjet"]).StartsWith("M42"));
                Assert.DoesNotContain(vue.Cast<DataRowView>(), o => (string)o["LibObjet"] == "M41");
            }
            finally
            {
                // Restored in finally so the later tests, which run one at a time, keep the
                // previous culture even if an assertion fails.
                Thread.CurrentThread.CurrentCulture = avant;
            }
        }

        [Fact]
        public void Lune_LongitudeEntre0Et360AvantLAn2000()
        {
            cLune lune;
            cCalculLune.mCalculer(new DateTime(1999, 6, 15, 22, 0, 0), out lune);

            // The degrees are the text between the label and the degree sign; a negative longitude
            // falls outside the range and fails.
            string degres = lune.pLongitudeDMS.Substring("Longitude = ".Length).Split('°')[0];
            Assert.InRange(int.Parse(degres), 0, 359);
        }

        [Fact]
        public void ProjectionPlanRad_RayonDeLaHauteurAngleDeLAzimut()
        {
            double x, y, x1, y1;
            cCalc.mProjectionPlanRad(0.3, 1.2, out x, out y);
            cCalc.mProjectionPlanRad1(0.3, 1.2, out x1, out y1);

            // Exact equality: both projections must return identical doubles for the same pair of
            // angles.
            Assert.Equal(x1, x);
            Assert.Equal(y1, y);
        }

        [Fact]
        public void Location_ComparaisonAvecNull()
        {
            cLocation lieu = new cLocation();
            cLocation aucun = null;

            // Covers cLocation compared with null on the right, on the left, and as a null
            // variable.
            Assert.True(lieu != null);
            Assert.False(null == lieu);
            Assert.True(aucun == null);
        }
    }
}
