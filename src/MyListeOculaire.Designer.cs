namespace BrareLor
{
    partial class MyListeOculaire
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.grdOculaire = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.grdOculaire)).BeginInit();
            this.SuspendLayout();
            // 
            // grdOculaire
            // 
            this.grdOculaire.AllowUserToOrderColumns = true;
            this.grdOculaire.AllowUserToResizeRows = false;
            this.grdOculaire.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdOculaire.Location = new System.Drawing.Point(0, 0);
            this.grdOculaire.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.grdOculaire.Name = "grdOculaire";
            this.grdOculaire.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.grdOculaire.RowHeadersWidth = 25;
            this.grdOculaire.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.grdOculaire.RowTemplate.Height = 24;
            this.grdOculaire.Size = new System.Drawing.Size(712, 566);
            this.grdOculaire.TabIndex = 4;
            // 
            // MyListeOculaire
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grdOculaire);
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.Name = "MyListeOculaire";
            this.Size = new System.Drawing.Size(712, 566);
            ((System.ComponentModel.ISupportInitialize)(this.grdOculaire)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.DataGridView grdOculaire;
    }
}
