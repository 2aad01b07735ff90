/*
 * Shows a data set's camera records in an editable grid that fills the whole control. The
 * constructor only builds the empty grid through InitializeComponent. The caller then passes a
 * BindingSource to mInit. mInit reads the DsMatos behind that source, adds fixed columns that
 * include a colour drop-down fed by the CapteurCouleur table, and then binds the grid. Other code
 * gets the same grid object back through mGetDataGridView.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BrareLor
{
    public class MyListeCamera : UserControl, ISaisieListe, ISaisieControle
    {
        /// <summary>
        /// Created in InitializeComponent and docked to fill the control, so it always takes the
        /// control's full size.
        /// </summary>
        private DataGridView grdCamera;
        private IContainer components = null;

        /// <summary>
        /// Constructeur
        /// </summary>
        public MyListeCamera()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Créer les colonnes de la liste
        /// </summary>
        /// <param name="dsMatos"></param>
        private void CreerColonnes(DsMatos dsMatos)
        {
            // Gives the colour drop-down its choices from the CapteurCouleur table of the same
            // data set the cameras come from.
            BindingSource bindingCouleur = new BindingSource(dsMatos, "CapteurCouleur");

            // La data grid view ne doit pas générer de colonnes automatiquement
            grdCamera.AutoGenerateColumns = false;

            // The order of these Add calls sets the starting column order, and users can still
            // drag columns around because AllowUserToOrderColumns is true.
            grdCamera.Columns.Add(cCommun.mCreerColonne("Nom", cT.Trans(1260, "Nom"), 200, DataGridViewContentAlignment.MiddleLeft));
            grdCamera.Columns.Add(cCommun.mCreerColonneCombo(bindingCouleur, "IdCouleur", "LibCouleur", "IdCouleur", cT.Trans(2650, "Couleur"), 100, DataGridViewContentAlignment.MiddleRight));
            grdCamera.Columns.Add(cCommun.mCreerColonne("Capteur", cT.Trans(2340, "Capteur"), 100, DataGridViewContentAlignment.MiddleLeft));
            grdCamera.Columns.Add(cCommun.mCreerColonne("NbPixelX", cT.Trans(2630, "Nb Pixel X"), 90, DataGridViewContentAlignment.MiddleRight));
            grdCamera.Columns.Add(cCommun.mCreerColonne("NbPixelY", cT.Trans(2620, "Nb Pixel Y"), 90, DataGridViewContentAlignment.MiddleRight));
            grdCamera.Columns.Add(cCommun.mCreerColonne("TaillePixel", cT.Trans(1650, "T. Pixel (µ)"), 90, DataGridViewContentAlignment.MiddleRight));
            grdCamera.Columns.Add(cCommun.mCreerColonne("Poids", cT.Trans(1290, "Poids (g)"), 90, DataGridViewContentAlignment.MiddleRight));
            grdCamera.Columns.Add(cCommun.mCreerColonne("InterfacePC", cT.Trans(2240, "Interface"), 80, DataGridViewContentAlignment.MiddleLeft));
            grdCamera.Columns.Add(cCommun.mCreerColonne("Refroidissement", cT.Trans(2255, "Temp. (°)"), 80, DataGridViewContentAlignment.MiddleRight));
            grdCamera.Columns.Add(cCommun.mCreerColonne("Prix", cT.Trans(1330, "Prix"), 80, DataGridViewContentAlignment.MiddleRight));
            grdCamera.Columns.Add(cCommun.mCreerColonne("FWC", cT.Trans(2260, "FWC"), 80, DataGridViewContentAlignment.MiddleRight));
            grdCamera.Columns.Add(cCommun.mCreerColonne("QEHalpha", cT.Trans(2270, "QE Halpha"), 80, DataGridViewContentAlignment.MiddleRight));
            grdCamera.Columns.Add(cCommun.mCreerColonne("QEmax", cT.Trans(2280, "QE max."), 80, DataGridViewContentAlignment.MiddleRight));
            grdCamera.Columns.Add(cCommun.mCreerColonne("Commentaire", cT.Trans(1340, "Commentaire"), 200, DataGridViewContentAlignment.MiddleLeft));
        }

        /// <summary>
        /// Recevoir les données à afficher dans la liste
        /// </summary>
        /// <param name="bindingCamera"></param>
        public void mInit(BindingSource bindingCamera)
        {
            // Throws InvalidCastException if the binding source's DataSource is not a DsMatos.
            DsMatos dsMatos = (DsMatos)bindingCamera.DataSource;
            // Columns must exist and auto-generation must be off before DataSource is set, or the
            // grid would add a column for every field of the bound data. Each call adds another
            // full set of columns.
            CreerColonnes(dsMatos);

            // Connecter la vue data grid view aux données du binding source
            grdCamera.DataSource = bindingCamera;
        }

        /// <summary>
        /// Avant fermeture
        /// </summary>
        public void mClose()
        {
        }

        /// <summary>
        /// Recevoir la datagridview
        /// </summary>
        /// <returns></returns>
        public DataGridView mGetDataGridView()
        {
            // Returns the live grid, so changes a caller makes to it show up in this control.
            return grdCamera;
        }

        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so it stays null and only base.Dispose
            // runs, which disposes child controls such as the grid.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Code généré par le Concepteur de composants

        /// <summary>
        /// BeginInit/EndInit and SuspendLayout/ResumeLayout group the property changes so that
        /// layout runs only once at the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.grdCamera = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.grdCamera)).BeginInit();
            this.SuspendLayout();
            // 
            // grdCamera
            // 
            this.grdCamera.AllowUserToOrderColumns = true;
            this.grdCamera.AllowUserToResizeRows = false;
            this.grdCamera.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCells;
            this.grdCamera.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdCamera.Location = new System.Drawing.Point(0, 0);
            this.grdCamera.Margin = new System.Windows.Forms.Padding(4);
            this.grdCamera.Name = "grdCamera";
            this.grdCamera.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.grdCamera.RowHeadersWidth = 25;
            this.grdCamera.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.grdCamera.RowTemplate.Height = 24;
            this.grdCamera.Size = new System.Drawing.Size(621, 559);
            this.grdCamera.TabIndex = 4;
            // 
            // MyListeCamera
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grdCamera);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "MyListeCamera";
            this.Size = new System.Drawing.Size(621, 559);
            ((System.ComponentModel.ISupportInitialize)(this.grdCamera)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
