/*
 * Shows a modal grid listing each eyepiece in a caller's table with its focal length,
 * magnification, exit pupil, true field and viewing time for the telescope and Barlow currently
 * selected in two caller-owned binding sources. mDisplay stores those inputs, builds a fresh
 * result table, sets up the columns and combos, fills the table once, binds the grid to it and
 * shows the dialog. While the dialog is open, a change of current item in either binding refills
 * that same table in place, and the bound grid follows.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace BrareLor
{
    public partial class FListeOculaire : Form
    {
        #region Load
        public FListeOculaire()
        {
            InitializeComponent();
            //---------------------------------------------------
            // Mise à jour de texte des différents objets de la fenêtre
            //---------------------------------------------------
            cT.TranslateForm(this);
        }
        #endregion 

        #region Attributs
        /// <summary>
        /// The two bindings and the eyepiece table belong to the caller and are set only by
        /// mDisplay; until then they are null and CalculGrilleOculaire returns at once.
        /// </summary>
        private BindingSource _BindingTelescope = null;
        private BindingSource _BindingBarlow = null;
        private DsMatos.OculaireDataTable _DtOculaire = null;
        /// <summary>
        /// Rebuilt in place on every recalculation; mDisplay creates a new one each time it runs.
        /// </summary>
        private DataTable _DtCalculOculaire = null;
        #endregion

        #region Méthodes privées

        /// <summary>
        /// Crée la structure de la table calcul oculaire
        /// </summary>
        /// <returns>Structure de la table</returns>
        private DataTable CreateTableOculaire()
        {
            // The names are the same strings used as row indexers in CalculGrilleOculaire, where a
            // mismatch throws. Grossissement is an int column, so the rounded double stored there
            // later is converted on assignment.
            DataTable dtCalculOculaire = new DataTable();
            dtCalculOculaire.Columns.Add(new DataColumn("NomOculaire", typeof(string)));
            dtCalculOculaire.Columns.Add(new DataColumn("Grossissement", typeof(int)));
            dtCalculOculaire.Columns.Add(new DataColumn("Focale", typeof(double)));
            dtCalculOculaire.Columns.Add(new DataColumn("TaillePupille", typeof(double)));
            dtCalculOculaire.Columns.Add(new DataColumn("ChampReel", typeof(double)));
            dtCalculOculaire.Columns.Add(new DataColumn("TempsVisualisation", typeof(double)));
            dtCalculOculaire.AcceptChanges();
            return dtCalculOculaire;
        }
        /// <summary>
        /// Comportement à l'affichage de la fenêtre
        /// </summary>
        private void SetControls()
        {
            // Grid columns are added in this order, which differs from the table's: Focale appears
            // before Grossissement.
            grdCalculOculaire.Columns.Add(cCommun.mCreerColonne("NomOculaire", cT.Trans(1200, "Oculaire"), 154, DataGridViewContentAlignment.MiddleLeft));
            grdCalculOculaire.Columns.Add(cCommun.mCreerColonne("Focale", cT.Trans(1210,"Focale"), 75, DataGridViewContentAlignment.MiddleRight));
            grdCalculOculaire.Columns.Add(cCommun.mCreerColonne("Grossissement", cT.Trans(1220,"Gross."), 75, DataGridViewContentAlignment.MiddleRight));
            grdCalculOculaire.Columns.Add(cCommun.mCreerColonne("TaillePupille", cT.Trans(1230, "Pupille (mm)"), 75, DataGridViewContentAlignment.MiddleRight));
            grdCalculOculaire.Columns.Add(cCommun.mCreerColonne("ChampReel", cT.Trans(1240, "Ch. réel (°)"), 78, DataGridViewContentAlignment.MiddleRight));
            grdCalculOculaire.Columns.Add(cCommun.mCreerColonne("TempsVisualisation", cT.Trans(1250, "Tps visu. (s)"), 78, DataGridViewContentAlignment.MiddleRight));
            // The combos use the caller's BindingSource objects, so choosing an item moves that
            // source's Current, which raises CurrentItemChanged and recalculates the grid while
            // the dialog is open.
            cboBarlow.DataSource = _BindingBarlow;
            cboBarlow.DisplayMember = "Nom";
            cboTelescope.DataSource = _BindingTelescope;
            cboTelescope.DisplayMember = "Nom";
        }

        /// <summary>
        /// Charge les données dans la grille
        /// </summary>
        private void CalculGrilleOculaire(ref DataTable dtCalculOculaire)
        {
            if (_DtOculaire == null || _BindingTelescope==null || _BindingBarlow==null)
                return;
            grdCalculOculaire.SuspendLayout();
            // Clearing first makes a recalculation replace the previous results rather than add to
            // them.
            dtCalculOculaire.Rows.Clear();
            // Current is null when a binding source holds no rows; the cast expects each source to
            // list DataRowView items.
            DataRowView datarowViewTelescope = (DataRowView)_BindingTelescope.Current;
            DataRowView datarowViewBarlow = (DataRowView)_BindingBarlow.Current;
            // Layout resumes on this early return too.
            if (datarowViewTelescope == null || datarowViewBarlow==null)
            {
                grdCalculOculaire.ResumeLayout();
                return;
            }
            DsMatos.TelescopeRow rowTelescope = (DsMatos.TelescopeRow)datarowViewTelescope.Row;
            DsMatos.BarlowRow rowBarlow = (DsMatos.BarlowRow)datarowViewBarlow.Row;
            DataRow dr = null;
            double dbleGrossissement = 0;
            double dblePupille = 0;
            double dbleChampReel = 0;
            double dbleTempsVisualisation = 0;
            // One output row per entered eyepiece; magnification feeds the exit pupil and true
            // field, and true field feeds viewing time, so this order must hold.
            foreach (DsMatos.OculaireRow item in _DtOculaire.Rows)
            {
                // An eyepiece with no focal length yet is left out, as a row not yet entered.
                if (item.Focale == 0)
                    continue;
                dbleGrossissement = cCalculs.mGetGrossissementOculaire(rowTelescope.Focale, item.Focale, rowBarlow.Multiplicateur);
                dblePupille = cCalculs.mGetPupilleSortie(rowTelescope.Diametre, dbleGrossissement);
                dbleChampReel = cCalculs.mGetChampReelOculaire_deg(item.Champ, dbleGrossissement);
                dbleTempsVisualisation = cCalculs.mGetTempsVisualisationOculaire_sec(dbleChampReel);
                dr = dtCalculOculaire.NewRow();
                dr["NomOculaire"] = item.Nom;
                dr["Focale"] = item.Focale;
                // Math.Round rounds halves to even by default, so 82.5 is stored as 82 and a pupil
                // of 2.25 as 2.2.
                dr["Grossissement"] = Math.Round(dbleGrossissement, 0);
                dr["TaillePupille"] = Math.Round(dblePupille, 1);
                dr["ChampReel"] = Math.Round(dbleChampReel, 1);
                dr["TempsVisualisation"] = Math.Round(dbleTempsVisualisation, 1);
                dtCalculOculaire.Rows.Add(dr);
            }
            dtCalculOculaire.AcceptChanges();
            grdCalculOculaire.ResumeLayout();
        }
        #endregion
        #region Evenements
        /// <summary>
        /// Shared by both bindings; either selection change reruns the whole calculation on the
        /// stored table.
        /// </summary>
        private void binding_CurrentItemChanged(Object sender, EventArgs e)
        {
            CalculGrilleOculaire(ref _DtCalculOculaire);
        }

        /// <summary>
        /// Permet d'afficher la fenetre
        /// </summary>
        public void mDisplay(DsMatos.OculaireDataTable dtOculaire, BindingSource bindingTelescope, BindingSource bindingBarlow)
        {
            // With any null argument the dialog is not shown and no field changes.
            if (dtOculaire==null || bindingTelescope==null || bindingBarlow==null)
                return;
            _BindingTelescope = bindingTelescope;
            _BindingBarlow = bindingBarlow;
            _DtOculaire = dtOculaire;
            _DtCalculOculaire = CreateTableOculaire();
            // A grid bound to a DataTable displays its DefaultView, so eyepieces appear sorted by
            // name whatever their order in the source table.
            _DtCalculOculaire.DefaultView.Sort = "NomOculaire";
            SetControls();
            // Filling before binding lets the grid first appear with complete rows.
            CalculGrilleOculaire(ref _DtCalculOculaire);
            grdCalculOculaire.DataSource = _DtCalculOculaire;
            // Handlers are added to bindings owned by the caller while the dialog is shown, and
            // removed once it is closed.
            bindingTelescope.CurrentItemChanged += new EventHandler(binding_CurrentItemChanged);
            bindingBarlow.CurrentItemChanged += new EventHandler(binding_CurrentItemChanged);
            // ShowDialog blocks until the window closes, so the handlers stay attached only for
            // that span. Removing with new delegates works because delegates with the same target
            // and method compare equal.
            base.ShowDialog();
            bindingTelescope.CurrentItemChanged -= new EventHandler(binding_CurrentItemChanged);
            bindingBarlow.CurrentItemChanged -= new EventHandler(binding_CurrentItemChanged);
        }



        private void FListeOculaire_Shown(object sender, EventArgs e)
        {
            // Shown fires after the first display, when the grid already holds its rows, so
            // columns are sized to their content.
            grdCalculOculaire.AutoResizeColumns();
        }
        #endregion

    }
}
