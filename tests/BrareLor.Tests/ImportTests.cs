using System.Data;
using System.Linq;
using Xunit;

namespace BrareLor.Tests
{
    public class ImportTests
    {
        [Fact]
        public void Import_EcritLeCielEtLesLieuxDuCatalogueLivre()
        {
            Dossier.mNouveau();

            cImportCatalog.mImporterCatalogues();

            DsPlanetarium ciel = new DsPlanetarium();
            ciel.ReadXml(cParameters.pFullPathFichierPlanetarium);
            Assert.Equal("Betelgeuse", ciel.Etoile.FindByNumHD(39801).LibEtoile);
            DsPlanetarium.ObjetRow m42 = ciel.Objet.Single(o => o.LibObjet.StartsWith("M42"));
            Assert.Equal("Nébuleuse", m42.TypeObjet);
            Assert.Equal("Orion", m42.Constellation);
            Assert.Equal("M42.jpg", m42.FichierPhoto);
            Assert.Equal(new System.TimeSpan(5, 35, 17), m42.AD);

            // The last Dessin line, Phecda to Megrez, closes the Big Dipper's figure.
            DsPlanetarium.SegmentDessinRow[] segments = ciel.SegmentDessin.ToArray();
            Assert.Equal(106591, segments.Last().NumHD);
            Assert.Equal(103287, segments[segments.Length - 2].NumHD);
            Assert.Equal(segments.Last().IdSegment, segments[segments.Length - 2].IdSegment);

            // Orion's centre lies between Rigel and Betelgeuse, Saiph and Bellatrix.
            DsPlanetarium.ConstellationRow orion = ciel.Constellation.Single(c => c.Const == "Ori");
            Assert.InRange(cCalc.mRadianToDegree(orion.DecCentreRad), -1.2, -1.1);
            Assert.InRange(cCalc.mRadianToDegree(orion.ADCentreRad), 78.6, 88.8);

            DsParam lieux = new DsParam();
            lieux.ReadXml(cParameters.pFullPathFichierLieu);
            DsParam.LieuRow sydney = lieux.Lieu.Single(l => l.Ville == "Sydney");
            Assert.Equal(10, sydney.Zone);
            Assert.Equal(-33.8688, sydney.Latitude);
            Assert.Equal(new[] { "N", "NE", "E", "SE", "S", "SO", "O", "NO" }, lieux.Orientation.Select(o => o.Orientation));
            Assert.Equal("S", lieux.Orientation.FindByAngleDeg(180).Orientation);
        }
    }
}
