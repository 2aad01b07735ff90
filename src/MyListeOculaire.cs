/*
 * Shows eyepiece rows from a DsMatos dataset in a grid whose columns are built by hand rather than
 * generated. mInit is called with a BindingSource whose DataSource is a DsMatos. It takes the
 * dataset from that source to fill the barrel-size dropdown, adds the columns, then binds the
 * grid. mGetDataGridView hands the same grid to callers.
 */
using System.Windows.Forms;

namespace BrareLor
{
    public partial class MyListeOculaire : UserControl, ISaisieListe, ISaisieControle
    {
        public MyListeOculaire()
        {
            InitializeComponent();
        }
        private void CreerColonnes(DsMatos oDsMatos)
        {
            // The dropdown's choices come from the "Coulant" table of the same dataset the rows
            // belong to.
            var bindingCoulant = new System.Windows.Forms.BindingSource(oDsMatos, "Coulant");
            // Without this, binding the source would add an extra column for every data column
            // next to the ones added here.
            grdOculaire.AutoGenerateColumns = false;

            grdOculaire.Columns.Add(cCommun.mCreerColonne("Nom", cT.Trans(1260, "Nom"), 180, DataGridViewContentAlignment.MiddleLeft));
            grdOculaire.Columns.Add(cCommun.mCreerColonne("Focale", cT.Trans(1270, "Focale (mm)"), 100, DataGridViewContentAlignment.MiddleRight));
            grdOculaire.Columns.Add(cCommun.mCreerColonne("Champ", cT.Trans(1280, "Champ (°)"), 100, DataGridViewContentAlignment.MiddleRight));
            grdOculaire.Columns.Add(cCommun.mCreerColonne("Poids", cT.Trans(1290, "Poids (g)"), 100, DataGridViewContentAlignment.MiddleRight));
            grdOculaire.Columns.Add(cCommun.mCreerColonne("ReliefOeuil", cT.Trans(1300, "Relief (mm)"), 100, DataGridViewContentAlignment.MiddleRight));
            grdOculaire.Columns.Add(cCommun.mCreerColonne("FormuleOptique", cT.Trans(1310, "Formule optique"), 140, DataGridViewContentAlignment.MiddleLeft));
            grdOculaire.Columns.Add(cCommun.mCreerColonneCombo(bindingCoulant, "IdCoulant", "LibCoulant", "IdCoulant", cT.Trans(1320, "Coulant (mm)"), 100, DataGridViewContentAlignment.MiddleRight));
            grdOculaire.Columns.Add(cCommun.mCreerColonne("Prix", cT.Trans(1330, "Prix"), 100, DataGridViewContentAlignment.MiddleRight));
            grdOculaire.Columns.Add(cCommun.mCreerColonne("Commentaire", cT.Trans(1340, "Commentaire"), 200, DataGridViewContentAlignment.MiddleLeft));
        }
        public void mInit(BindingSource bindingOculaire)
        {
            // The cast throws if the source is bound to anything other than a DsMatos.
            DsMatos dsMatos = (DsMatos)bindingOculaire.DataSource;

            // Each call adds the nine columns again, so calling mInit a second time leaves
            // duplicates.
            CreerColonnes(dsMatos);

            //Lier le source de données à l'objet DataGridView  
            grdOculaire.DataSource = bindingOculaire;
        }

        public void mClose()
        {
        }
        public DataGridView mGetDataGridView()
        {
            return grdOculaire;
        }
    }
}
