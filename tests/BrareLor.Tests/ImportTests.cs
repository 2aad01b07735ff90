/*
 * Tests cImportCatalog.mImporterCatalogues on the catalogue copied into a fresh data folder. The
 * first test reads the written sky and place files back into new DsPlanetarium and DsParam sets
 * and checks names, object type, photo file, right ascension, figure segments, constellation
 * centre, place coordinates and the orientation list. The second test edits the copied star
 * catalogue so one star loses its constellation, then checks that the import still writes its
 * segment with a null constellation and still computes that constellation's centre.
 */
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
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
            // AD is held as a TimeSpan of hours, minutes and seconds.
            Assert.Equal(new System.TimeSpan(5, 35, 17), m42.AD);

            // The last Dessin line, Phecda to Megrez, closes the Big Dipper's figure.
            DsPlanetarium.SegmentDessinRow[] segments = ciel.SegmentDessin.ToArray();
            // Segments are read in file order, so the last two rows are the two stars of the last
            // Dessin line, and they must share one IdSegment.
            Assert.Equal(106591, segments.Last().NumHD);
            Assert.Equal(103287, segments[segments.Length - 2].NumHD);
            Assert.Equal(segments.Last().IdSegment, segments[segments.Length - 2].IdSegment);

            // Orion's centre lies between Rigel and Betelgeuse, Saiph and Bellatrix.
            DsPlanetarium.ConstellationRow orion = ciel.Constellation.Single(c => c.Const == "Ori");
            // Centres are stored in radians; the test converts them to degrees before checking the
            // ranges.
            Assert.InRange(cCalc.mRadianToDegree(orion.DecCentreRad), -1.2, -1.1);
            Assert.InRange(cCalc.mRadianToDegree(orion.ADCentreRad), 78.6, 88.8);

            DsParam lieux = new DsParam();
            lieux.ReadXml(cParameters.pFullPathFichierLieu);
            DsParam.LieuRow sydney = lieux.Lieu.Single(l => l.Ville == "Sydney");
            Assert.Equal(10, sydney.Zone);
            Assert.Equal(-33.8688, sydney.Latitude);
            // Eight orientations in catalogue order, each also reachable by its angle.
            Assert.Equal(new[] { "N", "NE", "E", "SE", "S", "SO", "O", "NO" }, lieux.Orientation.Select(o => o.Orientation));
            Assert.Equal("S", lieux.Orientation.FindByAngleDeg(180).Orientation);
        }

        [Fact]
        public void Import_SegmentDontLaPremiereEtoileNAPasDeConstellation()
        {
            string dossier = Dossier.mNouveau();
            // Only the copy in the temporary folder is edited; Replace matches the exact text,
            // newlines and indentation included.
            string etoiles = Path.Combine(dossier, "Catalogue", "Etoile.xml");
            // Alpheratz, first star of Andromeda's figure, without its constellation.
            File.WriteAllText(etoiles, File.ReadAllText(etoiles).Replace("<NumHR>15</NumHR>\n    <AbrevLettre>alp</AbrevLettre>\n    <NumLettre></NumLettre>\n    <IdConstellation>1</IdConstellation>", "<NumHR>15</NumHR>\n    <AbrevLettre>alp</AbrevLettre>\n    <NumLettre></NumLettre>"));
            // The import's message on that star.
            PrincipalTests.QuandOuverte<Form>(f => { });

            cImportCatalog.mImporterCatalogues();

            DsPlanetarium ciel = new DsPlanetarium();
            ciel.ReadXml(cParameters.pFullPathFichierPlanetarium);
            // The first segment is that star's, and its IdConstellation must be null.
            Assert.True(ciel.SegmentDessin.First().IsNull("IdConstellation"));
            DsPlanetarium.ConstellationRow andromede = ciel.Constellation.Single(c => c.Const == "And");
            // The constellation's centre must still be computed rather than left at 0.
            Assert.NotEqual(0, andromede.ADCentreRad);
        }
    }
}
