/*
 * The main window: reads the equipment, places and sky catalogue, builds the observation
 * settings, and joins the lists, the preview, the sky chart and the dialogs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace BrareLor
{
    public partial class FPrincipal : Form
    {
        /// <summary>
        /// The equipment tables: the four equipment BindingSources, their lists and the preview all
        /// sit on this one set, which mnuEnregistrer_Click saves.
        /// </summary>
        private DsMatos _DsMatos = new DsMatos();
        /// <summary>
        /// The places: LireCatalogues empties and refills these same tables,
        /// CreerParametreObservation picks the place from them and FObservatoire receives them.
        /// </summary>
        private DsParam _DsParam = new DsParam();
        /// <summary>
        /// The sky: Calculer passes it by reference to cCalculCiel before the chart draws it, and
        /// _BindingObjet lists its Objet rows.
        /// </summary>
        private DsPlanetarium _DsPlanetarium = new DsPlanetarium();
        /// <summary>
        /// Null until the first Calculer in FPrincipal_Load, then rebuilt from the saved settings
        /// at every Calculer; the dialogs get whichever instance is current.
        /// </summary>
        private cParametreObservation _ParamObs = null;

        private BindingSource _BindingTelescope = null;
        private BindingSource _BindingOculaire = null;
        private BindingSource _BindingBarlow = null;
        private BindingSource _BindingCamera = null;
        /// <summary>
        /// Filtered by Calculer; its current row decides which photo the preview shows.
        /// </summary>
        private BindingSource _BindingObjet = null;

        public FPrincipal()
        {
            InitializeComponent();
            cT.TranslateForm(this);
            this.Text = cVersion._AppFullName;
        }

        private void FPrincipal_Load(object sender, EventArgs e)
        {
            // The equipment is read before any BindingSource exists, so the lists open on its
            // rows; AcceptChanges marks them unchanged so that only later edits count as changes.
            _DsMatos.ReadXml(cParameters.pFullPathFichierMatos);
            _DsMatos.AcceptChanges();
            LireCatalogues();

            // One BindingSource per table, shared by its list and, for the equipment, by the
            // preview, so the row chosen in a list is the row the preview uses.
            _BindingTelescope = new BindingSource(_DsMatos, "Telescope");
            _BindingOculaire = new BindingSource(_DsMatos, "Oculaire");
            _BindingBarlow = new BindingSource(_DsMatos, "Barlow");
            _BindingCamera = new BindingSource(_DsMatos, "Camera");
            _BindingObjet = new BindingSource(_DsPlanetarium, "Objet");
            // Les objets viennent du catalogue : la liste n'en crée pas.
            _BindingObjet.AllowNew = false;
            myListeTelescope.mInit(_BindingTelescope);
            myListeOculaire.mInit(_BindingOculaire);
            myListeBarlow.mInit(_BindingBarlow);
            myListeCamera.mInit(_BindingCamera);
            myListeObjet.mInit(_BindingObjet);
            myApercu.mInit(_BindingTelescope, _BindingOculaire, _BindingBarlow, _BindingCamera);

            // Calculer runs before the handlers below are attached, so this first filtering pushes
            // no photo to the preview.
            Calculer();

            _BindingObjet.CurrentItemChanged += new EventHandler(_BindingObjet_CurrentItemChanged);
            myApercu.ePhotoChanged += new DeAfficherInfoObjet(myApercu_ePhotoChanged);
            myApercu.eAfficherInfoObjet += new DeAfficherInfoObjet(myApercu_eAfficherInfoObjet);

            // Les drapeaux sont des images vides.
            foreach (cLanguage langue in new cLanguages())
            {
                // A blank 16 x 16 image is added for each language, so the list holds one image
                // per item.
                cboLangue.ImageList.Images.Add(new Bitmap(16, 16));
                cboLangue.Items.Add(new ImageComboItem(langue.Caption, langue.ImageIndex) { ItemValue = langue.Key });
            }
            // The current culture is selected before the handler is attached, so this does not
            // save the language or show the restart message.
            cboLangue.SelectedStringValue = cT.pCultureName;
            cboLangue.SelectedIndexChanged += new EventHandler(cboLangue_SelectedIndexChanged);
        }

        /// <summary>
        /// Relit les lieux et le ciel dans les mêmes tables, auxquelles les listes restent liées.
        /// </summary>
        private void LireCatalogues()
        {
            // Clear keeps the DataTable objects, so the BindingSource on _DsPlanetarium and the
            // _DsParam given to dialogs stay valid after a reread; without it the new rows would
            // be read on top of the old ones.
            _DsParam.Clear();
            _DsParam.ReadXml(cParameters.pFullPathFichierLieu);
            _DsParam.AcceptChanges();
            _DsPlanetarium.Clear();
            _DsPlanetarium.ReadXml(cParameters.pFullPathFichierPlanetarium);
            _DsPlanetarium.AcceptChanges();
        }

        /// <summary>
        /// Paramètres d'observation enregistrés, à la date et l'heure courantes ; un lieu inconnu
        /// donne le premier lieu par ordre alphabétique, comme dans FObservatoire.
        /// </summary>
        private cParametreObservation CreerParametreObservation()
        {
            cParametreObservation paramObs = new cParametreObservation();
            string ville = cParameters.mGetParameter("VilleObservation", "");
            // Sorting by Ville makes the fallback the alphabetically first place: with Lyon and
            // Sydney stored and Paris saved, Lyon is chosen.
            IEnumerable<DsParam.LieuRow> lieux = _DsParam.Lieu.OrderBy(l => l.Ville);
            DsParam.LieuRow lieu = lieux.FirstOrDefault(l => l.Ville == ville) ?? lieux.FirstOrDefault();
            // With no place at all, pLocation keeps the defaults of cLocation and only the date
            // and view settings below are set.
            if (lieu != null)
            {
                paramObs.pLocation.pVille = lieu.Ville;
                // The place file holds degrees, while the location takes radians.
                paramObs.pLocation.pLongitudeRad = cCalc.mDegreeToRadian(lieu.Longitude);
                paramObs.pLocation.pLatitudeRad = cCalc.mDegreeToRadian(lieu.Latitude);
                paramObs.pLocation.pZone = lieu.Zone;
            }
            // Taken at each call, so every Calculer shows the sky at the moment it runs.
            paramObs.pLocation.pDateObservation = DateTime.Now;
            // The defaults are int literals, so the saved text is read back as a whole number of
            // degrees: 180 faces the chart one way and 360 shows the full circle.
            paramObs.pAngleOrientationRad = cCalc.mDegreeToRadian(cParameters.mGetParameter("OrientationDeg", 180));
            paramObs.pAngleVisionRad = cCalc.mDegreeToRadian(cParameters.mGetParameter("AngleVisionDeg", 360));
            paramObs.pNomConstellation = cParameters.mGetParameter("NomConstellation", true);
            paramObs.pPhotoObjet = cParameters.mGetParameter("PhotoObjet", true);
            // A missing or empty setting gives a new empty list.
            paramObs.pListTypeObjet = cParameters.mGetParameterList("ListTypeObjet", new List<int>());
            // Counted from the sky just read, so it follows the last catalogue loaded.
            paramObs.pNbTypeObjetTotal = _DsPlanetarium.TypeObjet.Rows.Count;
            return paramObs;
        }

        /// <summary>
        /// Recalcule le ciel, le redessine et refiltre les objets.
        /// </summary>
        private void Calculer()
        {
            // The settings are rebuilt first because both position passes and the filter read
            // them; positions are computed before the chart draws the DataSet.
            _ParamObs = CreerParametreObservation();
            cCalculCiel.mCalculerHauteurAzimut(_ParamObs, ref _DsPlanetarium);
            cCalculCiel.mCalculerHauteurAzimutPlanete(_ParamObs, ref _DsPlanetarium);
            _BindingObjet.Filter = cCalculCiel.mGetFiltreObjet(_ParamObs);
            myPlanetarium.mDisplay(_ParamObs, _DsPlanetarium);
        }

        private void _BindingObjet_CurrentItemChanged(object sender, EventArgs e)
        {
            // Current is null when the filter leaves no rows.
            DataRowView rowView = (DataRowView)_BindingObjet.Current;
            if (rowView == null)
                return;
            DsPlanetarium.ObjetRow objet = (DsPlanetarium.ObjetRow)rowView.Row;
            if (objet.FichierPhoto != null)
                myApercu.mDisplayPhoto(objet.FichierPhoto, objet.DimMin, objet.DimMax);
        }

        private void myApercu_ePhotoChanged(object sender, string fichier)
        {
            // The preview reports a path while FichierPhoto holds bare names, so a path ending in
            // M42.jpg selects the row whose FichierPhoto is M42.jpg; -1 leaves the selection
            // unchanged.
            int position = _BindingObjet.Find("FichierPhoto", Path.GetFileName(fichier));
            if (position != -1)
                _BindingObjet.Position = position;
        }

        private void myApercu_eAfficherInfoObjet(object sender, string fichier)
        {
            // Here the name is compared as received and searched over the whole Objet table,
            // whatever the filter; with no match nothing opens.
            DsPlanetarium.ObjetRow objet = _DsPlanetarium.Objet.FirstOrDefault(o => o.FichierPhoto == fichier);
            if (objet == null)
                return;
            using (FInfoObjet fInfo = new FInfoObjet())
                fInfo.mDisplay(objet, _ParamObs);
        }

        private void cboLangue_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The choice is only saved under Langue, which Main reads at the next start to
            // initialise cT; the open forms keep their language.
            cParameters.mSetParameter("Langue", cboLangue.SelectedStringValue);
            MessageBox.Show(cT.Trans(4130, "La langue choisie sera appliquée au prochain démarrage."), cVersion._ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void mnuEnregistrer_Click(object sender, EventArgs e)
        {
            // Validate commits the focused control's edit and EndEdit each list's pending row, so
            // the last typed value is in _DsMatos before it is saved.
            this.Validate();
            foreach (BindingSource binding in new[] { _BindingTelescope, _BindingOculaire, _BindingBarlow, _BindingCamera })
                binding.EndEdit();
            if (!_DsMatos.mSave())
                MessageBox.Show(cT.Trans(4140, "Le matériel n'a pas pu être enregistré."), cVersion._ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private void mnuImporterCatalogues_Click(object sender, EventArgs e)
        {
            // The catalogues are imported to the data files, reread into the existing tables and
            // the sky recomputed, so the lists show the new rows without being rebound.
            cImportCatalog.mImporterCatalogues();
            LireCatalogues();
            Calculer();
        }

        private void mnuImporterPhoto_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.Filter = "JPEG (*.jpg)|*.jpg";
                string fichier;
                // Only JPEG files are offered; cancelling the dialog imports nothing.
                if (dlg.ShowDialog(this) == DialogResult.OK)
                    cImportImage.mImportImage(dlg.FileName, out fichier);
            }
        }

        private void mnuQuitter_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void mnuObservatoire_Click(object sender, EventArgs e)
        {
            using (FObservatoire fObservatoire = new FObservatoire())
            {
                // FObservatoire gets the live place tables and object types; the sky is recomputed
                // from the saved settings only when it returns true.
                if (fObservatoire.mDisplay(_DsParam, _DsPlanetarium.TypeObjet))
                    Calculer();
            }
        }

        private void mnuListeOculaires_Click(object sender, EventArgs e)
        {
            // The eyepiece list gets the telescope and Barlow BindingSources, whose Current rows
            // are those selected in the main lists.
            using (FListeOculaire fListeOculaire = new FListeOculaire())
                fListeOculaire.mDisplay(_DsMatos.Oculaire, _BindingTelescope, _BindingBarlow);
        }

        private void mnuEphemerides_Click(object sender, EventArgs e)
        {
            // The object list gets the filtered binding and the _ParamObs of the last Calculer.
            using (FListeObjets fListeObjets = new FListeObjets())
                fListeObjets.mDisplay(_BindingObjet, _ParamObs);
        }
    }
}
