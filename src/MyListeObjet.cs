/*
 * Shows a BindingSource in a grid whose columns are generated from the bound data; the host calls
 * mInit before use.
 */
using System.Windows.Forms;

namespace BrareLor
{
    public partial class MyListeObjet : UserControl, ISaisieListe, ISaisieControle
    {
        public MyListeObjet()
        {
            InitializeComponent();
        }

        private void CreerColonnes()
        {
            grdObjet.AutoGenerateColumns = true;
        }
        public void mInit(BindingSource bindingObjet)
        {
            // Auto-generation is turned on before DataSource is set, because the grid builds its
            // columns when the source is bound.
            CreerColonnes();
            grdObjet.DataSource = bindingObjet;
        }

        public void mClose()
        {
        }
        public DataGridView mGetDataGridView()
        {
            return grdObjet;
        }
    }
}
