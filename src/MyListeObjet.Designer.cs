namespace BrareLor
{
    partial class MyListeObjet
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
            this.grdObjet = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.grdObjet)).BeginInit();
            this.SuspendLayout();
            // 
            // grdObjet
            // 
            this.grdObjet.AllowUserToOrderColumns = true;
            this.grdObjet.AllowUserToResizeRows = false;
            this.grdObjet.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdObjet.Location = new System.Drawing.Point(0, 0);
            this.grdObjet.Margin = new System.Windows.Forms.Padding(4);
            this.grdObjet.Name = "grdObjet";
            this.grdObjet.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.grdObjet.RowHeadersWidth = 25;
            this.grdObjet.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.grdObjet.RowTemplate.Height = 24;
            this.grdObjet.Size = new System.Drawing.Size(664, 508);
            this.grdObjet.TabIndex = 5;
            // 
            // MyListeObjet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grdObjet);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "MyListeObjet";
            this.Size = new System.Drawing.Size(664, 508);
            ((System.ComponentModel.ISupportInitialize)(this.grdObjet)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.DataGridView grdObjet;
    }
}
