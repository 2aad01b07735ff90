/*
 * Fills and binds the Barlow grid: mInit takes the data set from the given binding source, adds
 * six columns with translated headers, then binds the grid. Each mInit call adds the columns
 * again, so it is called once; mClose does nothing.
 */
using System.Windows.Forms;
using static System.Windows.Forms.DataGridViewContentAlignment;

namespace BrareLor
{
    partial class MyListeBarlow
    {
        public MyListeBarlow()
        {
            InitializeComponent();
        }

        private void CreerColonnes(DsMatos dsMatos)
        {
            // The tube-size combo takes its choices from the Coulant table of the same data set.
            BindingSource bindCoulant = new BindingSource(dsMatos, "Coulant");

            grdBarlow.AutoGenerateColumns = false;
            grdBarlow.Columns.Add(cCommun.mCreerColonne("Nom", cT.Trans(1260, "Nom"), 180, MiddleLeft));
            grdBarlow.Columns.Add(cCommun.mCreerColonne("Multiplicateur", cT.Trans(1640, "Multi."), 80, MiddleRight));
            grdBarlow.Columns.Add(cCommun.mCreerColonneCombo(bindCoulant, "IdCoulant", "LibCoulant", "IdCoulant", cT.Trans(1320, "Coulant"), 110, MiddleRight));
            grdBarlow.Columns.Add(cCommun.mCreerColonne("FormuleOptique", cT.Trans(1310, "Formule optique"), 160, MiddleLeft));
            grdBarlow.Columns.Add(cCommun.mCreerColonne("Prix", cT.Trans(1330, "Prix"), 80, MiddleRight));
            grdBarlow.Columns.Add(cCommun.mCreerColonne("Commentaire", cT.Trans(1340, "Commentaire"), 200, MiddleLeft));
        }

        public void mInit(BindingSource bindingBarlow)
        {
            // The cast throws InvalidCastException unless the binding source's DataSource is a
            // DsMatos.
            DsMatos dsMatos = (DsMatos)bindingBarlow.DataSource;

            // Columns come before binding, because AutoGenerateColumns is only switched off inside
            // CreerColonnes; binding first would auto-generate columns.
            CreerColonnes(dsMatos);
            grdBarlow.DataSource = bindingBarlow;
        }

        public void mClose()
        { }

        public DataGridView mGetDataGridView()
        {
            return grdBarlow;
        }
    }
}
