/*
 * Round-trip tests of the data sets and of the settings: each test builds rows or values in a
 * fresh copied data folder, saves them with mSave or mSetParameter, then reads the files back into
 * new objects. They check typed column values, column defaults of fields never set, lookup by
 * primary key, and conversion of settings back to the type of their default.
 */
using System.Collections.Generic;
using System.Data;
using Xunit;

namespace BrareLor.Tests
{
    public class DonneesTests
    {
        [Fact]
        public void Matos_EnregistreEtRelu()
        {
            Dossier.mNouveau();
            DsMatos ds = new DsMatos();
            // Values are given to the columns in order, key first then label, and Find(2) below
            // looks the row up by that key.
            ds.Tables["Coulant"].Rows.Add(2, "50,8");
            DataRow telescope = ds.Telescope.NewRow();
            telescope["Nom"] = "Newton 200/1000";
            telescope["Diametre"] = 200;
            telescope["Focale"] = 1000;
            ds.Telescope.Rows.Add(telescope);
            DataRow camera = ds.Camera.NewRow();
            camera["Nom"] = "Canon 350D";
            ds.Camera.Rows.Add(camera);

            // mSave must also accept the changes, since HasChanges is false right after it.
            Assert.True(ds.mSave());
            Assert.False(ds.HasChanges());

            DsMatos relu = new DsMatos();
            relu.ReadXml(cParameters.pFullPathFichierMatos);
            DsMatos.TelescopeRow t = (DsMatos.TelescopeRow)relu.Telescope.Rows[0];
            Assert.Equal(1000, t.Focale);
            Assert.Equal(200, t.Diametre);
            DsMatos.CameraRow c = (DsMatos.CameraRow)relu.Camera.Rows[0];
            Assert.Equal("Canon 350D", c.Nom);
            // A row left empty in the grid still reads: binning 1, no pixel.
            Assert.Equal(1, c.Binning);
            Assert.Equal(0, c.NbPixelX);
            // "50,8" is a text label, so it comes back as written whatever the culture.
            Assert.Equal("50,8", relu.Tables["Coulant"].Rows.Find(2)["LibCoulant"]);
        }

        [Fact]
        public void Lieu_EnregistreDansLeFichierDesLieux()
        {
            Dossier.mNouveau();
            DsParam ds = new DsParam();
            DsParam.LieuRow lieu = ds.Lieu.NewLieuRow();
            lieu.Ville = "Lyon";
            lieu.Longitude = 4.85;
            lieu.Latitude = 45.75;
            lieu.Zone = 1;
            ds.Lieu.Rows.Add(lieu);
            // The orientation row is given label then angle, and FindByAngleDeg below finds it by
            // that angle.
            ds.Orientation.Rows.Add("S", 180);

            Assert.True(ds.mSave());

            DsParam relu = new DsParam();
            relu.ReadXml(cParameters.pFullPathFichierLieu);
            DsParam.LieuRow l = (DsParam.LieuRow)relu.Lieu.Rows[0];
            Assert.Equal("Lyon", l.Ville);
            // Compared as an exact double, so the file must keep the value exactly as it was set.
            Assert.Equal(45.75, l.Latitude);
            Assert.Equal("S", relu.Orientation.FindByAngleDeg(180).Orientation);
        }

        [Fact]
        public void Parametres_RelusDuFichier()
        {
            Dossier.mNouveau();
            // VilleObservation is not yet set in the fresh folder, so the default comes back.
            Assert.Equal("défaut", cParameters.mGetParameter("VilleObservation", "défaut"));

            cParameters.mSetParameter("VilleObservation", "Lyon");
            // 225.0 is written as "225" and read back with an int default, so it equals 225.
            cParameters.mSetParameter("OrientationDeg", 225.0);
            cParameters.mSetParameter("NomConstellation", false);
            cParameters.mSetParameterList("ListTypeObjet", new List<int> { 2, 5 });

            Assert.Equal("Lyon", cParameters.mGetParameter("VilleObservation", ""));
            Assert.Equal(225, cParameters.mGetParameter("OrientationDeg", 180));
            Assert.False(cParameters.mGetParameter("NomConstellation", true));
            Assert.Equal(new List<int> { 2, 5 }, cParameters.mGetParameterList("ListTypeObjet", new List<int>()));
        }
    }
}
