namespace BrareLor
{
    partial class MyGraphiqueObjet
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
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.myGraphiqueJour = new BrareLor.MyGraphique();
            this.myGraphiqueAnnee = new BrareLor.MyGraphique();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.myGraphiqueJour, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.myGraphiqueAnnee, 1, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(1280, 253);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // myGraphiqueJour
            // 
            this.myGraphiqueJour.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myGraphiqueJour.Name = "myGraphiqueJour";
            this.myGraphiqueJour.TabIndex = 0;
            // 
            // myGraphiqueAnnee
            // 
            this.myGraphiqueAnnee.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myGraphiqueAnnee.Name = "myGraphiqueAnnee";
            this.myGraphiqueAnnee.TabIndex = 1;
            // 
            // MyGraphiqueObjet
            // 
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "MyGraphiqueObjet";
            this.Size = new System.Drawing.Size(1280, 253);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private MyGraphique myGraphiqueJour;
        private MyGraphique myGraphiqueAnnee;
    }
}
