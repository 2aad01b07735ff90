/*
 * Shows a modal grid of objects bound to a BindingSource supplied by the caller, with a chart
 * panel below that follows the current row. mDisplay stores that source and the observation
 * parameters, builds the columns, binds the grid and hooks the double-click and current-item
 * events. It then draws the chart once for the starting row and blocks in ShowDialog.
 * Double-clicking a row opens a detail form for it. Closing the form detaches the current-item
 * handler from the source.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace BrareLor
{
    public partial class FListeObjets : Form
    {
        /// <summary>
        /// Set only by mDisplay and null before that, which both grid handlers check before using
        /// it.
        /// </summary>
        BindingSource _BindingObjet = null;
        /// <summary>
        /// Passed unchanged to the chart and to the detail form along with the selected row.
        /// </summary>
        cParametreObservation _ParamObs = null;
        /// <summary>
        /// Constructeur
        /// </summary>
        public FListeObjets()
        {
            InitializeComponent();
            cT.TranslateForm(this);
        }

        private void grdObjet_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// Ouverture de la fiche détail
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grid_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Only left-button double-clicks open the detail form.
            if (e.Button != MouseButtons.Left)
                return;

            // A double-click on the column header gives RowIndex -1, and nothing can open before
            // mDisplay has bound a source.
            if (e.RowIndex < 0 || _BindingObjet == null)
                return;

            // The grid row index can be used on the BindingSource because the grid's DataSource is
            // this same source. Each item must be a DataRowView over an ObjetRow, or these casts
            // throw.
            DataRowView rowView = (DataRowView)_BindingObjet[e.RowIndex];
            DsPlanetarium.ObjetRow objet = (DsPlanetarium.ObjetRow)rowView.Row;

            FInfoObjet fInfo = new FInfoObjet();
            fInfo.mDisplay(objet, _ParamObs);
            // The detail form is disposed as soon as mDisplay returns, so all its work must finish
            // within that call.
            fInfo.Dispose();

        }

        /// <summary>
        /// Fermeture
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FListeObjets_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Removes the handler added in mDisplay, so changes to the source no longer redraw
            // this form's chart after closing.
            _BindingObjet.CurrentItemChanged -= _BindingObjet_CurrentItemChanged;

        }


        private void _BindingObjet_CurrentItemChanged(object sender, EventArgs e)
        {
            if (_BindingObjet == null)
                return;
            // Current is null when the source has no rows, and the chart is then left as it was.
            DataRowView rowView = (DataRowView)_BindingObjet.Current;
            if (rowView != null)
            {
                DsPlanetarium.ObjetRow objet = (DsPlanetarium.ObjetRow)rowView.Row;
                myGraphiqueObjet.mDisplay(objet, _ParamObs);
            }
        }

        /// <summary>
        /// With AutoGenerateColumns off, only the twelve columns below appear, each bound by name
        /// to a data column. Numeric columns use the "0.0" format, so 3.456 shows as 3.5.
        /// </summary>
        private void SetListeComplete()
        {
            grdObjet.AllowUserToAddRows = false;
            grdObjet.AllowUserToDeleteRows = false;
            grdObjet.AllowUserToOrderColumns = true;
            grdObjet.AllowUserToResizeColumns = true;
            grdObjet.AllowUserToResizeRows = false;
            grdObjet.RowHeadersVisible = false;
            grdObjet.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grdObjet.MultiSelect = false;
            grdObjet.ReadOnly = true;
            grdObjet.AutoGenerateColumns = false;
            grdObjet.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.EnableResizing;

            grdObjet.Columns.Add(cCommun.mCreerColonne("LibObjet", cT.Trans(1260,"Nom"), 138, DataGridViewContentAlignment.MiddleLeft));
            grdObjet.Columns.Add(cCommun.mCreerColonne("TypeObjet", cT.Trans(1010, "Type objet"), 130, DataGridViewContentAlignment.MiddleLeft));
            grdObjet.Columns.Add(cCommun.mCreerColonne("Magnitude", cT.Trans(1510, "Mag."), 60, DataGridViewContentAlignment.MiddleRight, "0.0"));
            grdObjet.Columns.Add(cCommun.mCreerColonne("MagnitudeSurface", cT.Trans(2660, "Mag.s."), 60, DataGridViewContentAlignment.MiddleRight, "0.0"));
            grdObjet.Columns.Add(cCommun.mCreerColonne("Constellation", cT.Trans(1020, "Constellation"), 130, DataGridViewContentAlignment.MiddleLeft));
            grdObjet.Columns.Add(cCommun.mCreerColonne("HauteurDeg", cT.Trans(1515, "Haut. (°)"), 60, DataGridViewContentAlignment.MiddleRight, "0.0"));
            grdObjet.Columns.Add(cCommun.mCreerColonne("AzimutDeg", cT.Trans(1135, "Az. (°)"), 60, DataGridViewContentAlignment.MiddleRight, "0.0"));
            grdObjet.Columns.Add(cCommun.mCreerColonne("DimMin", cT.Trans(2670, "T. min."), 60, DataGridViewContentAlignment.MiddleRight, "0.0"));
            grdObjet.Columns.Add(cCommun.mCreerColonne("DimMax", cT.Trans(2680, "T. max."), 60, DataGridViewContentAlignment.MiddleRight, "0.0"));
            grdObjet.Columns.Add(cCommun.mCreerColonne("Lever", cT.Trans(1030, "Lever"), 60, DataGridViewContentAlignment.MiddleRight, "0.0"));
            grdObjet.Columns.Add(cCommun.mCreerColonne("Culmine", cT.Trans(1040, "Culmine"), 60, DataGridViewContentAlignment.MiddleRight, "0.0"));
            grdObjet.Columns.Add(cCommun.mCreerColonne("Coucher", cT.Trans(1050, "Coucher"), 60, DataGridViewContentAlignment.MiddleRight, "0.0"));

        }

        public void mDisplay(BindingSource bindingObjet, cParametreObservation paramObs)
        {
            _BindingObjet = bindingObjet;
            _ParamObs = paramObs;
            SetListeComplete();
            grdObjet.DataSource = _BindingObjet;
            grdObjet.CellMouseDoubleClick += new DataGridViewCellMouseEventHandler(grid_CellMouseDoubleClick);
            _BindingObjet.CurrentItemChanged += _BindingObjet_CurrentItemChanged;
            // Called directly with null arguments so the chart shows the row that is already
            // current before any change event fires.
            _BindingObjet_CurrentItemChanged(this, null);
            // ShowDialog blocks until the user closes the list, so mDisplay returns only then.
            this.ShowDialog();
        }

        private void FListeObjets_Shown(object sender, EventArgs e)
        {
            // Runs after the rows are bound and shown, and resizes the columns to their content in
            // place of the widths set in SetListeComplete.
            grdObjet.AutoResizeColumns();
        }
    }
}
