using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BrareLor
{
    public partial class MyListeBarlow : UserControl, ISaisieListe, ISaisieControle
    {
        private DataGridView grdBarlow;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private IContainer components = null;

        private void InitializeComponent()
        {
            this.grdBarlow = new DataGridView();
            ((ISupportInitialize)(this.grdBarlow)).BeginInit();
            this.SuspendLayout();
            // 
            // grdBarlow
            // 
            this.grdBarlow.AllowUserToOrderColumns = true;
            this.grdBarlow.AllowUserToResizeRows = false;
            this.grdBarlow.Dock = DockStyle.Fill;
            this.grdBarlow.Location = new Point(0, 0);
            this.grdBarlow.Margin = new Padding(4, 4, 4, 4);
            this.grdBarlow.Name = "grdBarlow";
            this.grdBarlow.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            this.grdBarlow.RowHeadersWidth = 25;
            this.grdBarlow.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.grdBarlow.RowTemplate.Height = 24;
            this.grdBarlow.Size = new Size(664, 508);
            this.grdBarlow.TabIndex = 5;
            // 
            // MyListeBarlow
            // 
            this.AutoScaleDimensions = new SizeF(8F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.grdBarlow);
            this.Margin = new Padding(4, 4, 4, 4);
            this.Name = "MyListeBarlow";
            this.Size = new Size(664, 508);
            ((ISupportInitialize)(this.grdBarlow)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
