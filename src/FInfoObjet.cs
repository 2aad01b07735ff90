/*
 * The object's sheet: the sky chart in single-object mode, with the object's name, type,
 * altitude, rise and set, and the date and place of observation.
 */
using System.Windows.Forms;

namespace BrareLor
{
    public partial class FInfoObjet : Form
    {
        public FInfoObjet()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shown modally; returns when the window is closed.
        /// </summary>
        public void mDisplay(DsPlanetarium.ObjetRow objet, cParametreObservation paramObs)
        {
            this.Text = objet.LibObjet;
            myPlanetarium.mDisplay(paramObs, (DsPlanetarium)objet.Table.DataSet);
            myPlanetarium.mDisplay(objet.IdObjet);
            this.ShowDialog();
        }
    }
}
