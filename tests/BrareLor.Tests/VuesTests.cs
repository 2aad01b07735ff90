/*
 * Checks the views that show one object's sky data outside the main window: the height curves, the
 * object's info form with its chart, and the crosshair drawing helper. Two tests share Polaire,
 * which builds a one-object sky for Paris and computes its height and azimuth before any view gets
 * it. The crosshair test draws on a bare bitmap. Private fields are read through Champ by name, so
 * renaming them in the views breaks these tests.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace BrareLor.Tests
{
    public class VuesTests
    {
        /// <summary>
        /// Reads a private instance field by reflection; with a wrong name GetField returns null
        /// and the GetValue call throws.
        /// </summary>
        static object Champ(object o, string nom)
        {
            return o.GetType().GetField(nom, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        /// <summary>
        /// Polaris from Paris: about as high as the latitude at every hour and month.
        /// </summary>
        static DsPlanetarium.ObjetRow Polaire(out cParametreObservation paramObs)
        {
            Dossier.mNouveau();
            paramObs = new cParametreObservation();
            paramObs.pLocation.pDateObservation = new DateTime(2026, 12, 18, 22, 0, 0);
            paramObs.pLocation.pLatitudeRad = cCalc.mDegreeToRadian(48.85);
            paramObs.pLocation.pLongitudeRad = cCalc.mDegreeToRadian(2.35);
            paramObs.pLocation.pZone = 1;
            paramObs.pLocation.pVille = "Paris";
            DsPlanetarium ds = new DsPlanetarium();
            ds.TypeObjet.Rows.Add(2, "Etoile double", "**");
            DsPlanetarium.ObjetRow objet = ds.Objet.NewObjetRow();
            objet.IdObjet = 7;
            objet.LibObjet = "Polaris";
            objet.IdTypeObjet = 2;
            objet.IdConstellation = 84;
            objet.Magnitude = 2;
            objet.MagnitudeSurface = 2;
            objet.DimMin = 1;
            objet.DimMax = 1;
            // Declination 89.26° puts Polaris 0.74° from the pole, so at latitude 48.85° its
            // height stays between 48.11° and 49.59°, inside the 47.5 to 50.5 range the curve test
            // allows.
            objet.ADrad = cCalc.mDegreeToRadian(37.95);
            objet.Decrad = cCalc.mDegreeToRadian(89.26);
            ds.Objet.Rows.Add(objet);
            // The views are handed this row as it is, so its height and azimuth are filled in here
            // before it is returned.
            cCalculCiel.mCalculerHauteurAzimut(paramObs, ref ds);
            return objet;
        }

        [Fact]
        public void GraphiqueObjet_TraceLaHauteurDeLaNuitEtDeLAnnee()
        {
            cParametreObservation paramObs;
            DsPlanetarium.ObjetRow objet = Polaire(out paramObs);
            MyGraphiqueObjet graphique = new MyGraphiqueObjet();

            graphique.mDisplay(objet, paramObs);

            // Both curves sit inside the control's first child: the first covers the night, with
            // 18 h as its first label, and the second covers twelve months.
            MyGraphique[] courbes = graphique.Controls[0].Controls.OfType<MyGraphique>().ToArray();
            Assert.Equal(2, courbes.Length);
            Assert.Equal("18 h", ((string[])Champ(courbes[0], "_LibAbscisse"))[0]);
            Assert.Equal(12, ((string[])Champ(courbes[1], "_LibAbscisse")).Length);
            foreach (MyGraphique courbe in courbes)
                Assert.All((double[])Champ(courbe, "_ValY"), h => Assert.InRange(h, 47.5, 50.5));

            // A series of another length than twelve: thirteen hours, 18 h to 06 h.
            courbes[0].mDisplay(Enumerable.Range(0, 13).Select(h => h.ToString()).ToArray(), new double[13]);
            // The X values take the length of the series given, here 13 and not a fixed twelve.
            Assert.Equal(13, ((double[])Champ(courbes[0], "_ValX")).Length);
        }

        [Fact]
        public void InfoObjet_MontreLObjetSeulSurLaCarte()
        {
            cParametreObservation paramObs;
            DsPlanetarium.ObjetRow objet = Polaire(out paramObs);
            FInfoObjet fiche = new FInfoObjet();
            MyPlanetarium carte = fiche.Controls.OfType<MyPlanetarium>().Single();
            Bitmap image = null;
            // The bitmap is captured once the form is shown, and the form is closed there so the
            // test can go on even if mDisplay shows it modally.
            fiche.Shown += (s, e) => { image = (Bitmap)Champ(carte, "_BmpInterne"); fiche.Close(); };

            fiche.mDisplay(objet, paramObs);

            Assert.Equal("Polaris", fiche.Text);
            Assert.True((bool)Champ(carte, "_AffichageObjetSeul"));
            Assert.Equal(1, ((System.Data.DataView)Champ(carte, "_DvObjet")).Count);
            // The object's crosshair, drawn in yellow, lies near the north point of the chart.
            int jaunes = 0;
            // Only the top half of the chart is scanned, and more than 10 yellow pixels there
            // count as the crosshair near the north point.
            for (int x = 0; x < image.Width; x++)
                for (int y = 0; y < image.Height / 2; y++)
                    if (image.GetPixel(x, y).ToArgb() == Color.Yellow.ToArgb()) jaunes++;
            Assert.True(jaunes > 10);
        }

        [Fact]
        public void Croix_DessineDeuxBranchesCentrees()
        {
            Bitmap image = new Bitmap(11, 11);
            using (Graphics g = Graphics.FromImage(image))
                cDessin.mDessinerCroix(g, 5, 5, 3, Color.Red);

            int rouge = Color.Red.ToArgb();
            // With centre (5,5) and size 3, each branch runs from 2 to 8 on its axis; (2,2), off
            // both axes, and (1,5), one past a branch end, must stay unpainted.
            Assert.Equal(rouge, image.GetPixel(2, 5).ToArgb());
            Assert.Equal(rouge, image.GetPixel(8, 5).ToArgb());
            Assert.Equal(rouge, image.GetPixel(5, 2).ToArgb());
            Assert.Equal(rouge, image.GetPixel(5, 8).ToArgb());
            Assert.NotEqual(rouge, image.GetPixel(2, 2).ToArgb());
            Assert.NotEqual(rouge, image.GetPixel(1, 5).ToArgb());
        }
    }
}
