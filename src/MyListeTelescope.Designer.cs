namespace BrareLor
{
  partial class MyListeTelescope
  {
    /// <summary>
    /// Variable nécessaire au concepteur.
    /// </summary>
    private System.ComponentModel.IContainer components = null ;

    /// <summary>
    /// Nettoyage des ressources utilisées.
    /// </summary>
    /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose() ;
      }
      base.Dispose(disposing) ;
    }

    #region Code généré par le Concepteur de composants

    /// <summary> 
    /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas 
    /// le contenu de cette méthode avec l'éditeur de code.
    /// </summary>
    private void InitializeComponent()
    {
      this.grdTelescope = new System.Windows.Forms.DataGridView() ;
      ((System.ComponentModel.ISupportInitialize)(this.grdTelescope)).BeginInit() ;
      this.SuspendLayout() ;
      // 
      // grdTelescope
      // 
      this.grdTelescope.AllowUserToOrderColumns = true ;
      this.grdTelescope.AllowUserToResizeRows = false ;
      this.grdTelescope.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.EnableResizing ;
      this.grdTelescope.Dock = System.Windows.Forms.DockStyle.Fill ;
      this.grdTelescope.Location = new System.Drawing.Point(0, 0) ;
      this.grdTelescope.Margin = new System.Windows.Forms.Padding(4) ;
      this.grdTelescope.Name = "grdTelescope" ;
      this.grdTelescope.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single ;
      this.grdTelescope.RowHeadersWidth = 25 ;
      this.grdTelescope.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing ;
      this.grdTelescope.RowTemplate.Height = 24 ;
      this.grdTelescope.Size = new System.Drawing.Size(797, 517) ;
      this.grdTelescope.TabIndex = 5 ;
      // 
      // MyListeTelescope
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F) ;
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font ;
      this.Controls.Add(this.grdTelescope) ;
      this.Margin = new System.Windows.Forms.Padding(4) ;
      this.Name = "MyListeTelescope" ;
      this.Size = new System.Drawing.Size(797, 517) ;
      ((System.ComponentModel.ISupportInitialize)(this.grdTelescope)).EndInit() ;
      this.ResumeLayout(false) ;

    }

    #endregion

    private System.Windows.Forms.DataGridView grdTelescope;
  }
}
