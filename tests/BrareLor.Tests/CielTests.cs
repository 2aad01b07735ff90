using System;
using System.Globalization;
using System.Linq;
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
            cCalculCiel.mCalculerHauteurAzimut(paramObs, ref ciel);
            return ciel.Objet.Single(o => o.LibObjet.StartsWith("M42"));
        }

        [Fact]
        public void LeverCoucher_OuLaHauteurCroiseLHorizon()
        {
            Dossier.mNouveau();
            DateTime soir = new DateTime(2026, 12, 18, 21, 30, 0);
            DsPlanetarium.ObjetRow m42 = M42AuCap(soir);
            DateTime lever = soir.Date + TimeSpan.ParseExact(m42.Lever, "hh\\:mm", CultureInfo.InvariantCulture);
            DateTime coucher = soir.Date.AddDays(1) + TimeSpan.ParseExact(m42.Coucher, "hh\\:mm", CultureInfo.InvariantCulture);

            // The program counts an object as risen from -0.01 rad, about -0.6°.
            Assert.True(M42AuCap(lever.AddMinutes(-5)).HauteurDeg < -0.6);
            Assert.True(M42AuCap(lever.AddMinutes(5)).HauteurDeg > -0.6);
            Assert.True(M42AuCap(coucher.AddMinutes(-5)).HauteurDeg > -0.6);
            Assert.True(M42AuCap(coucher.AddMinutes(5)).HauteurDeg < -0.6);
        }
    }
}
