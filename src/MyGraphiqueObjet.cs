/*
 * Shows an object's altitude as two charts side by side: hour by hour through the night, then
 * month by month through the year, both computed by cCalculCiel.
 */
using System.Windows.Forms;

namespace BrareLor
{
    public partial class MyGraphiqueObjet : UserControl
    {
        public MyGraphiqueObjet()
        {
            InitializeComponent();
        }

        public void mDisplay(DsPlanetarium.ObjetRow objet, cParametreObservation paramObs)
        {
            string[] tabLib;
            double[] tabValY;

            cCalculCiel.mCalculerHauteurJour(objet, paramObs, out tabLib, out tabValY);
            myGraphiqueJour.mDisplay(tabLib, tabValY);

            cCalculCiel.mCalculerHauteurAnnee(objet, paramObs, out tabLib, out tabValY);
            myGraphiqueAnnee.mDisplay(tabLib, tabValY);
        }
    }
}
