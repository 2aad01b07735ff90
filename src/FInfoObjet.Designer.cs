namespace BrareLor
{
    partial class FInfoObjet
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
            this.myPlanetarium = new BrareLor.MyPlanetarium();
            this.SuspendLayout();
            // 
            // myPlanetarium
            // 
            this.myPlanetarium.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myPlanetarium.Location = new System.Drawing.Point(0, 0);
            this.myPlanetarium.Name = "myPlanetarium";
            this.myPlanetarium.Size = new System.Drawing.Size(600, 600);
            this.myPlanetarium.TabIndex = 0;
            // 
            // FInfoObjet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(600, 600);
            this.Controls.Add(this.myPlanetarium);
            this.MinimizeBox = false;
            this.Name = "FInfoObjet";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }

        private MyPlanetarium myPlanetarium;
    }
}
