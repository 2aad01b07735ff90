namespace BrareLor
{
    partial class FPrincipal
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

        #region Code généré par le Concepteur Windows Form

        private void InitializeComponent()
        {
            this.mnuPrincipal = new System.Windows.Forms.MenuStrip();
            this.mnuFichier = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuOutils = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEnregistrer = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuImporterCatalogues = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuImporterPhoto = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuQuitter = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuObservatoire = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuListeOculaires = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEphemerides = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSeparateur = new System.Windows.Forms.ToolStripSeparator();
            this.cboLangue = new BrareLor.MyComboBoxImage();
            this.mnuLangue = new System.Windows.Forms.ToolStripControlHost(this.cboLangue);
            this.tabPrincipal = new System.Windows.Forms.TabControl();
            this.tabTelescope = new System.Windows.Forms.TabPage();
            this.myListeTelescope = new BrareLor.MyListeTelescope();
            this.tabOculaire = new System.Windows.Forms.TabPage();
            this.myListeOculaire = new BrareLor.MyListeOculaire();
            this.tabBarlow = new System.Windows.Forms.TabPage();
            this.myListeBarlow = new BrareLor.MyListeBarlow();
            this.tabCamera = new System.Windows.Forms.TabPage();
            this.myListeCamera = new BrareLor.MyListeCamera();
            this.tabObjet = new System.Windows.Forms.TabPage();
            this.myListeObjet = new BrareLor.MyListeObjet();
            this.tabApercu = new System.Windows.Forms.TabPage();
            this.myApercu = new BrareLor.MyApercu();
            this.tabCiel = new System.Windows.Forms.TabPage();
            this.myPlanetarium = new BrareLor.MyPlanetarium();
            this.mnuPrincipal.SuspendLayout();
            this.tabPrincipal.SuspendLayout();
            this.SuspendLayout();
            // 
            // mnuPrincipal
            // 
            this.mnuPrincipal.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.mnuFichier, this.mnuOutils, this.mnuLangue });
            this.mnuPrincipal.Name = "mnuPrincipal";
            this.mnuPrincipal.TabIndex = 0;
            // 
            // mnuFichier
            // 
            this.mnuFichier.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.mnuEnregistrer, this.mnuImporterCatalogues, this.mnuImporterPhoto, this.mnuSeparateur, this.mnuQuitter });
            this.mnuFichier.Name = "mnuFichier";
            this.mnuFichier.Tag = "4000";
            this.mnuFichier.Text = "&Fichier";
            // 
            // mnuOutils
            // 
            this.mnuOutils.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.mnuObservatoire, this.mnuListeOculaires, this.mnuEphemerides });
            this.mnuOutils.Name = "mnuOutils";
            this.mnuOutils.Tag = "4050";
            this.mnuOutils.Text = "&Outils";
            // 
            // mnuEnregistrer
            // 
            this.mnuEnregistrer.Name = "mnuEnregistrer";
            this.mnuEnregistrer.Tag = "4010";
            this.mnuEnregistrer.Text = "Enregistrer le matériel";
            this.mnuEnregistrer.Click += new System.EventHandler(this.mnuEnregistrer_Click);
            // 
            // mnuImporterCatalogues
            // 
            this.mnuImporterCatalogues.Name = "mnuImporterCatalogues";
            this.mnuImporterCatalogues.Tag = "4020";
            this.mnuImporterCatalogues.Text = "Importer les catalogues";
            this.mnuImporterCatalogues.Click += new System.EventHandler(this.mnuImporterCatalogues_Click);
            // 
            // mnuImporterPhoto
            // 
            this.mnuImporterPhoto.Name = "mnuImporterPhoto";
            this.mnuImporterPhoto.Tag = "4030";
            this.mnuImporterPhoto.Text = "Importer une photo...";
            this.mnuImporterPhoto.Click += new System.EventHandler(this.mnuImporterPhoto_Click);
            // 
            // mnuQuitter
            // 
            this.mnuQuitter.Name = "mnuQuitter";
            this.mnuQuitter.Tag = "4040";
            this.mnuQuitter.Text = "Quitter";
            this.mnuQuitter.Click += new System.EventHandler(this.mnuQuitter_Click);
            // 
            // mnuObservatoire
            // 
            this.mnuObservatoire.Name = "mnuObservatoire";
            this.mnuObservatoire.Tag = "1680";
            this.mnuObservatoire.Text = "Observatoire";
            this.mnuObservatoire.Click += new System.EventHandler(this.mnuObservatoire_Click);
            // 
            // mnuListeOculaires
            // 
            this.mnuListeOculaires.Name = "mnuListeOculaires";
            this.mnuListeOculaires.Tag = "3230";
            this.mnuListeOculaires.Text = "Liste des oculaires";
            this.mnuListeOculaires.Click += new System.EventHandler(this.mnuListeOculaires_Click);
            // 
            // mnuEphemerides
            // 
            this.mnuEphemerides.Name = "mnuEphemerides";
            this.mnuEphemerides.Tag = "2530";
            this.mnuEphemerides.Text = "Ephémérides";
            this.mnuEphemerides.Click += new System.EventHandler(this.mnuEphemerides_Click);
            // 
            // mnuLangue
            // 
            this.mnuLangue.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.mnuLangue.Name = "mnuLangue";
            // 
            // cboLangue
            // 
            this.cboLangue.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboLangue.Name = "cboLangue";
            this.cboLangue.Size = new System.Drawing.Size(120, 21);
            // 
            // tabPrincipal
            // 
            this.tabPrincipal.Controls.Add(this.tabTelescope);
            this.tabPrincipal.Controls.Add(this.tabOculaire);
            this.tabPrincipal.Controls.Add(this.tabBarlow);
            this.tabPrincipal.Controls.Add(this.tabCamera);
            this.tabPrincipal.Controls.Add(this.tabObjet);
            this.tabPrincipal.Controls.Add(this.tabApercu);
            this.tabPrincipal.Controls.Add(this.tabCiel);
            this.tabPrincipal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabPrincipal.Name = "tabPrincipal";
            this.tabPrincipal.TabIndex = 1;
            // 
            // tabTelescope
            // 
            this.tabTelescope.Controls.Add(this.myListeTelescope);
            this.tabTelescope.Name = "tabTelescope";
            this.tabTelescope.Tag = "4060";
            this.tabTelescope.Text = "Télescopes";
            this.tabTelescope.UseVisualStyleBackColor = true;
            // 
            // myListeTelescope
            // 
            this.myListeTelescope.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myListeTelescope.Name = "myListeTelescope";
            // 
            // tabOculaire
            // 
            this.tabOculaire.Controls.Add(this.myListeOculaire);
            this.tabOculaire.Name = "tabOculaire";
            this.tabOculaire.Tag = "4070";
            this.tabOculaire.Text = "Oculaires";
            this.tabOculaire.UseVisualStyleBackColor = true;
            // 
            // myListeOculaire
            // 
            this.myListeOculaire.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myListeOculaire.Name = "myListeOculaire";
            // 
            // tabBarlow
            // 
            this.tabBarlow.Controls.Add(this.myListeBarlow);
            this.tabBarlow.Name = "tabBarlow";
            this.tabBarlow.Tag = "4080";
            this.tabBarlow.Text = "Barlows";
            this.tabBarlow.UseVisualStyleBackColor = true;
            // 
            // myListeBarlow
            // 
            this.myListeBarlow.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myListeBarlow.Name = "myListeBarlow";
            // 
            // tabCamera
            // 
            this.tabCamera.Controls.Add(this.myListeCamera);
            this.tabCamera.Name = "tabCamera";
            this.tabCamera.Tag = "4090";
            this.tabCamera.Text = "Caméras";
            this.tabCamera.UseVisualStyleBackColor = true;
            // 
            // myListeCamera
            // 
            this.myListeCamera.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myListeCamera.Name = "myListeCamera";
            // 
            // tabObjet
            // 
            this.tabObjet.Controls.Add(this.myListeObjet);
            this.tabObjet.Name = "tabObjet";
            this.tabObjet.Tag = "4100";
            this.tabObjet.Text = "Objets";
            this.tabObjet.UseVisualStyleBackColor = true;
            // 
            // myListeObjet
            // 
            this.myListeObjet.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myListeObjet.Name = "myListeObjet";
            // 
            // tabApercu
            // 
            this.tabApercu.Controls.Add(this.myApercu);
            this.tabApercu.Name = "tabApercu";
            this.tabApercu.Tag = "4110";
            this.tabApercu.Text = "Aperçu";
            this.tabApercu.UseVisualStyleBackColor = true;
            // 
            // myApercu
            // 
            this.myApercu.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myApercu.Name = "myApercu";
            // 
            // tabCiel
            // 
            this.tabCiel.Controls.Add(this.myPlanetarium);
            this.tabCiel.Name = "tabCiel";
            this.tabCiel.Tag = "4120";
            this.tabCiel.Text = "Ciel";
            this.tabCiel.UseVisualStyleBackColor = true;
            // 
            // myPlanetarium
            // 
            this.myPlanetarium.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myPlanetarium.Name = "myPlanetarium";
            // 
            // FPrincipal
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1000, 700);
            this.Controls.Add(this.tabPrincipal);
            this.Controls.Add(this.mnuPrincipal);
            this.MainMenuStrip = this.mnuPrincipal;
            this.Name = "FPrincipal";
            this.Load += new System.EventHandler(this.FPrincipal_Load);
            this.mnuPrincipal.ResumeLayout(false);
            this.mnuPrincipal.PerformLayout();
            this.tabPrincipal.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.MenuStrip mnuPrincipal;
        private System.Windows.Forms.ToolStripMenuItem mnuFichier;
        private System.Windows.Forms.ToolStripMenuItem mnuOutils;
        private System.Windows.Forms.ToolStripMenuItem mnuEnregistrer;
        private System.Windows.Forms.ToolStripMenuItem mnuImporterCatalogues;
        private System.Windows.Forms.ToolStripMenuItem mnuImporterPhoto;
        private System.Windows.Forms.ToolStripMenuItem mnuQuitter;
        private System.Windows.Forms.ToolStripMenuItem mnuObservatoire;
        private System.Windows.Forms.ToolStripMenuItem mnuListeOculaires;
        private System.Windows.Forms.ToolStripMenuItem mnuEphemerides;
        private System.Windows.Forms.ToolStripSeparator mnuSeparateur;
        private System.Windows.Forms.ToolStripControlHost mnuLangue;
        private MyComboBoxImage cboLangue;
        private System.Windows.Forms.TabControl tabPrincipal;
        private System.Windows.Forms.TabPage tabTelescope;
        private MyListeTelescope myListeTelescope;
        private System.Windows.Forms.TabPage tabOculaire;
        private MyListeOculaire myListeOculaire;
        private System.Windows.Forms.TabPage tabBarlow;
        private MyListeBarlow myListeBarlow;
        private System.Windows.Forms.TabPage tabCamera;
        private MyListeCamera myListeCamera;
        private System.Windows.Forms.TabPage tabObjet;
        private MyListeObjet myListeObjet;
        private System.Windows.Forms.TabPage tabApercu;
        private MyApercu myApercu;
        private System.Windows.Forms.TabPage tabCiel;
        private MyPlanetarium myPlanetarium;
    }
}
