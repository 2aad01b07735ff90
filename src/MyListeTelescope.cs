/*
 * Shows the telescope rows of a DsMatos dataset in the designer's grid, using columns built in
 * code. The caller passes a binding source whose DataSource is that dataset. mInit builds the
 * columns, including a type drop-down fed from the same dataset, and then binds the grid.
 */
using System ;
using System.Windows.Forms ;

namespace BrareLor
{
  public partial class MyListeTelescope : UserControl, ISaisieListe, ISaisieControle
  {
    public MyListeTelescope()
    {
      InitializeComponent() ;
    }

    private void CreerColonnes(DsMatos dsMatos)
    {
      // The type drop-down takes its choices from the TypeTelescope table of the same dataset that
      // holds the telescope rows.
      BindingSource lBindingTypeTelescope = new BindingSource(dsMatos, "TypeTelescope") ;
      //
      grdTelescope.AutoGenerateColumns = false ;
      //
      grdTelescope.Columns.Add(cCommun.mCreerColonne("Nom", cT.Trans(1260, "Nom"), 200, DataGridViewContentAlignment.MiddleLeft)) ;
      grdTelescope.Columns.Add(cCommun.mCreerColonneCombo(lBindingTypeTelescope, "IdTypeTelescope", "LibTypeTelescope", "IdTypeTelescope", cT.Trans(1550, "Type télescope"),140, DataGridViewContentAlignment.MiddleLeft)) ;
      grdTelescope.Columns.Add(cCommun.mCreerColonne("Diametre", cT.Trans(1630, "Diamètre (mm)"), 100, DataGridViewContentAlignment.MiddleRight)) ;
      grdTelescope.Columns.Add(cCommun.mCreerColonne("Focale", cT.Trans(1620, "Focale (mm)"), 100, DataGridViewContentAlignment.MiddleRight)) ;
      grdTelescope.Columns.Add(cCommun.mCreerColonne("Poids", cT.Trans(1295, "Poids (Kg)"), 100, DataGridViewContentAlignment.MiddleRight)) ;
      grdTelescope.Columns.Add(cCommun.mCreerColonne("LongueurTube", cT.Trans(2125, "Longueur tube (mm)"), 110, DataGridViewContentAlignment.MiddleRight)) ;
      grdTelescope.Columns.Add(cCommun.mCreerColonne("Prix", cT.Trans(1330, "Prix"), 100, DataGridViewContentAlignment.MiddleRight)) ;
      grdTelescope.Columns.Add(cCommun.mCreerColonne("Commentaire", cT.Trans(1340, "Commentaire"), 220, DataGridViewContentAlignment.MiddleLeft)) ;
    }

    public void mInit(BindingSource bindingTelescope)
    {
      // The cast throws InvalidCastException unless the binding source's DataSource is a DsMatos.
      DsMatos lDsMatos = (DsMatos)bindingTelescope.DataSource ;
      // The columns are built before binding, so the grid shows only these eight. Each call adds
      // them again, so mInit should run only once.
      CreerColonnes(lDsMatos) ;
      grdTelescope.DataSource = bindingTelescope ;
    }

    public void mClose() { }

    public DataGridView mGetDataGridView()
    {
      return grdTelescope ;
    }

  }

}
