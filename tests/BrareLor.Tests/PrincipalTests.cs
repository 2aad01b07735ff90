using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace BrareLor.Tests
{
    /// <summary>
    /// Drives the main window as a user would. The place is Alert, near the North Pole, where the
    /// objects with a photo north of the equator (M31, NGC 7000, M81) never set and M42 never
    /// rises, whatever the time of the run.
    /// </summary>
    public class PrincipalTests : IDisposable
    {
        FPrincipal _Fenetre;

        public PrincipalTests()
        {
            Dossier.mNouveau();
            DsParam lieux = new DsParam();
            lieux.ReadXml(cParameters.pFullPathFichierLieu);
            DsParam.LieuRow alert = lieux.Lieu.NewLieuRow();
            alert.Ville = "Alert";
            alert.Longitude = -62.35;
            alert.Latitude = 82.5;
            alert.Zone = -5;
            lieux.Lieu.Rows.Add(alert);
            lieux.mSave();
            cParameters.mSetParameter("VilleObservation", "Alert");
            // The user's equipment, saved at an earlier run.
            DsMatos matos = new DsMatos();
            matos.ReadXml(cParameters.pFullPathFichierMatos);
            matos.Telescope.Rows.Add("Newton 200/1000", 2, 200, 1000);
            matos.Oculaire.Rows.Add("Plössl 25", 25.0, 52);
            matos.Camera.Rows.Add("ASI 120", 1, null, 1280, 960, 3.75);
            matos.mSave();
            _Fenetre = new FPrincipal();
            _Fenetre.Show();
            Application.DoEvents();
        }

        public void Dispose()
        {
            _Fenetre.Close();
            _Fenetre.Dispose();
        }

        static object Champ(object o, string nom)
        {
            return o.GetType().GetField(nom, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        T Controle<T>(string nom) where T : Control
        {
            return (T)_Fenetre.Controls.Find(nom, true).Single();
        }

        void Cliquer(string menu)
        {
            _Fenetre.MainMenuStrip.Items.OfType<ToolStripMenuItem>().SelectMany(m => m.DropDownItems.OfType<ToolStripItem>()).Single(i => i.Name == menu).PerformClick();
        }

        /// <summary>
        /// Runs the action on the next window of that type to open (a modal one, while the click
        /// that opens it is still running), then closes it.
        /// </summary>
        internal static void QuandOuverte<T>(Action<T> action, Func<T, bool> laquelle = null) where T : Form
        {
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                T fenetre = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && (laquelle == null || laquelle(f)));
                if (fenetre == null) return;
                timer.Stop();
                action(fenetre);
                fenetre.Close();
            };
            timer.Start();
        }

        BindingSource BindingObjet { get { return (BindingSource)Champ(_Fenetre, "_BindingObjet"); } }

        [Fact]
        public void Demarrage_LitLesFichiersEtCalculeLeCiel()
        {
            Assert.Equal(cVersion._AppFullName, _Fenetre.Text);
            Assert.Equal("Sans Barlow", ((DataRowView)((BindingSource)Champ(_Fenetre, "_BindingBarlow")).Current)["Nom"]);
            Assert.Equal("Alert", ((cParametreObservation)Champ(_Fenetre, "_ParamObs")).pLocation.pVille);

            DsPlanetarium ciel = (DsPlanetarium)Champ(_Fenetre, "_DsPlanetarium");
            Assert.NotEqual(0, ciel.Planete.FindByIdPlanete(1).AzimutRad);
            // Dubhe never sets at Alert; the sky chart shows it.
            DataView etoiles = (DataView)Champ(Controle<MyPlanetarium>("myPlanetarium"), "_DvEtoile");
            Assert.Contains(etoiles.Cast<DataRowView>(), e => (int)e["NumHD"] == 95689);
            // Objects with a photo, above the horizon: the saved default.
            Assert.Equal(new[] { "M31.jpg", "M81.jpg", "NGC7000.jpg" }, BindingObjet.Cast<DataRowView>().Select(o => (string)o["FichierPhoto"]).OrderBy(f => f));
        }

        [Fact]
        public void Enregistrer_EcritLeMaterielSaisi()
        {
            ((DataRowView)((BindingSource)Champ(_Fenetre, "_BindingTelescope")).Current)["Focale"] = 600;

            Cliquer("mnuEnregistrer");

            DsMatos relu = new DsMatos();
            relu.ReadXml(cParameters.pFullPathFichierMatos);
            Assert.Equal(600, ((DsMatos.TelescopeRow)relu.Telescope.Rows[0]).Focale);
            Assert.Equal("Sans Barlow", relu.Barlow.Rows[0]["Nom"]);
        }

        [Fact]
        public void Observatoire_NouveauLieuRecalculeLeCiel()
        {
            QuandOuverte<FObservatoire>(f =>
            {
                ComboBox lieu = (ComboBox)f.Controls.Find("cboLieu", true).Single();
                lieu.SelectedIndex = lieu.FindStringExact("Sydney");
                ((Button)f.Controls.Find("btnOk", true).Single()).PerformClick();
            });

            Cliquer("mnuObservatoire");

            Assert.Equal("Sydney", cParameters.mGetParameter("VilleObservation", ""));
            cParametreObservation paramObs = (cParametreObservation)Champ(_Fenetre, "_ParamObs");
            Assert.Equal("Sydney", paramObs.pLocation.pVille);
            Assert.Equal(10, paramObs.pLocation.pZone);
            // From Sydney, M81 never rises: the object list drops it.
            Assert.DoesNotContain(BindingObjet.Cast<DataRowView>(), o => (string)o["FichierPhoto"] == "M81.jpg");

            // Every place deleted and saved (saving from the dialog fails under Mono, see the
            // README), then the dialog opened again: no place is selected.
            DsParam lieux = (DsParam)Champ(_Fenetre, "_DsParam");
            foreach (DataRow lieu in lieux.Lieu.Rows.Cast<DataRow>().ToArray())
                lieu.Delete();
            lieux.mSave();
            int choisi = 0;
            QuandOuverte<FObservatoire>(f => choisi = ((ComboBox)f.Controls.Find("cboLieu", true).Single()).SelectedIndex);
            Cliquer("mnuObservatoire");
            Assert.Equal(-1, choisi);
        }

        [Fact]
        public void ListeOculaires_CalculeChaqueOculaire()
        {
            DataTable table = null;
            QuandOuverte<FListeOculaire>(f => table = (DataTable)((DataGridView)f.Controls.Find("grdCalculOculaire", true).Single()).DataSource);

            Cliquer("mnuListeOculaires");

            DataRow ligne = table.Rows.Cast<DataRow>().Single();
            Assert.Equal(40, ligne["Grossissement"]);
            Assert.Equal(5.0, ligne["TaillePupille"]);
            Assert.Equal(1.3, ligne["ChampReel"]);
            // The sky drifts by a degree in 4 minutes.
            Assert.Equal(312.0, ligne["TempsVisualisation"]);
        }

        [Fact]
        public void SansFocale_NouveauTelescopeEtListeOculairesNeLevent()
        {
            ((DsMatos)Champ(_Fenetre, "_DsMatos")).Oculaire.Rows.Add("Erfle 20");
            DataTable table = null;
            QuandOuverte<FListeOculaire>(f => table = (DataTable)((DataGridView)f.Controls.Find("grdCalculOculaire", true).Single()).DataSource);

            // The telescope grid's new row, while the preview shows the camera frame on M31.
            DataGridView telescopes = Controle<DataGridView>("grdTelescope");
            telescopes.CurrentCell = telescopes.Rows[telescopes.NewRowIndex].Cells[0];
            Cliquer("mnuListeOculaires");

            Assert.Equal(new object[] { "Plössl 25" }, table.Rows.Cast<DataRow>().Select(r => r["NomOculaire"]));
        }

        [Fact]
        public void Ephemerides_ListeLesObjetsEtTraceLObjetCourant()
        {
            int lignes = 0;
            double[] hauteurs = null;
            QuandOuverte<FListeObjets>(f =>
            {
                lignes = ((DataGridView)f.Controls.Find("grdObjet", true).Single()).Rows.Count;
                MyGraphique nuit = (MyGraphique)f.Controls.Find("myGraphiqueJour", true).Single();
                hauteurs = (double[])Champ(nuit, "_ValY");
            });
            BindingObjet.Position = BindingObjet.Find("FichierPhoto", "M81.jpg");

            Cliquer("mnuEphemerides");

            Assert.Equal(3, lignes);
            // M81 (declination 69°) circles between 61.6° and 76.6° above Alert.
            Assert.All(hauteurs, h => Assert.InRange(h, 61, 77));
        }

        [Fact]
        public void ImporterCatalogues_RelitLeCielImporte()
        {
            DsPlanetarium ciel = (DsPlanetarium)Champ(_Fenetre, "_DsPlanetarium");
            ciel.Objet.Rows[0].Delete();
            ciel.Objet.AcceptChanges();

            Cliquer("mnuImporterCatalogues");

            Assert.Equal(10, ciel.Objet.Rows.Count);
            // The imported places replace the file's, Alert among them: the first town is used.
            Assert.Equal(6, ((DsParam)Champ(_Fenetre, "_DsParam")).Lieu.Rows.Count);
            Assert.Equal("Le Cap", ((cParametreObservation)Champ(_Fenetre, "_ParamObs")).pLocation.pVille);
        }

        [Fact]
        public void Langue_ChoixEnregistrePourLeProchainDemarrage()
        {
            // The message that the choice applies at the next start.
            QuandOuverte<Form>(f => { }, f => f != _Fenetre);
            MyComboBoxImage langue = Controle<MyComboBoxImage>("cboLangue");
            Assert.Equal("Fra", langue.SelectedStringValue);

            langue.SelectedStringValue = "Eng";

            Assert.Equal("Eng", cParameters.mGetParameter("Langue", "Fra"));
        }

        [Fact]
        public void Apercu_SuitLObjetCourantEtLeMontre()
        {
            ComboBox photo = Controle<ComboBox>("cboPhoto");

            BindingObjet.Position = BindingObjet.Find("FichierPhoto", "M81.jpg");
            Assert.Equal("M81", photo.Text);

            photo.SelectedIndex = photo.FindStringExact("NGC7000");
            Assert.Equal("NGC7000.jpg", ((DataRowView)BindingObjet.Current)["FichierPhoto"]);

            string fiche = null;
            QuandOuverte<FInfoObjet>(f => fiche = f.Text);
            Controle<TabControl>("tabPrincipal").SelectedTab = Controle<TabPage>("tabApercu");
            Controle<Button>("btnInfo").PerformClick();
            Assert.StartsWith("NGC 7000", fiche);

            // Windows shrinks the photo's box to nothing while the window is minimised (Mono keeps
            // a minimum size), then gives it its size back.
            MyPicture image = Controle<MyPicture>("myPicture1");
            Control boite = image.Controls[0];
            boite.Dock = DockStyle.None;
            boite.Size = Size.Empty;
            boite.Dock = DockStyle.Fill;
            Assert.Equal(boite.Size, ((Bitmap)Champ(image, "_BmpInterne")).Size);
        }

        [Fact]
        public void ImporterPhoto_CopieLaPhotoDansLeDossierDesImages()
        {
            string source = Path.Combine(Path.GetTempPath(), "Pleiades.jpg");
            File.Copy(Path.Combine(cParameters.pDossierImages, "M42.jpg"), source, true);
            string copie;

            Assert.True(cImportImage.mImportImage(source, out copie));

            Assert.Equal(Path.Combine(cParameters.pDossierImages, "Pleiades.jpg"), copie);
            Assert.True(File.Exists(copie));
        }
    }
}
