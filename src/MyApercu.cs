/*
 * Hosts a MyPicture together with a photo list, a rotation spinner, a camera/eyepiece choice and
 * an info button. It turns the current telescope, focal multiplier, eyepiece and camera rows into
 * a field of view shown on the photo. mInit fills both lists, loads the first photo, stores the
 * four BindingSources and computes the fields, and only then attaches the control handlers, so the
 * initial selections trigger nothing. Each change of a source's current item recomputes the camera
 * and eyepiece fields with their corner texts, and DisplayGraphique pushes the set matching the
 * chosen type to MyPicture. Photo choices are reported through ePhotoChanged, and the info button
 * through eAfficherInfoObjet.
 */
using System;
using System.IO;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;

namespace BrareLor
{
   public class MyApercu : UserControl
   {
      #region Variables locales
      private System.Windows.Forms.Label label2;
      private System.Windows.Forms.ComboBox cboTypeVisee;
      private System.Windows.Forms.ComboBox cboPhoto;
      private System.Windows.Forms.NumericUpDown nudAngle;
      private System.Windows.Forms.Button btnInfo;
      private System.Windows.Forms.Panel panel1;
      private MyPicture myPicture1;
      private System.ComponentModel.IContainer components = null;

      /// <summary>
      /// Null until mInit and again after mClose; CalculerChamps does nothing while any of them is
      /// null.
      /// </summary>
      private BindingSource _BindingTelescope = null;
      private BindingSource _BindingOculaire = null;
      private BindingSource _BindingBarlow = null;
      private BindingSource _BindingCamera = null;

      /// <summary>
      /// Last computed fields, kept for both types so that switching type needs no recomputation.
      /// </summary>
      private SizeF _ChampDegreeCamera = SizeF.Empty;
      private float _ChampDegreeOculaire = 0;
      private TypeVisee _TypeVisee = TypeVisee.Camera;
      private int _AngleRotation = 0;

      /// <summary>
      /// Corner texts for each type, in MyPicture's order: top-left, bottom-left, top-right,
      /// bottom-right.
      /// </summary>
      private String[] _TabInfosOculaire = new String[4];
      private String[] _TabInfosCamera = new String[4];
      #endregion

      #region Evenement
      public MyApercu()
      {
         this.InitializeComponent();
         // The style has to be set before BackColor becomes Transparent, which WinForms otherwise
         // rejects; this replaces the designer's PaleTurquoise.
         this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
         this.BackColor = Color.Transparent;
      }

      private void cboPhoto_SelectedIndexChanged(object sender, EventArgs e)
      {
         if (cboPhoto.SelectedItem != null)
         {
            // The list holds names without extension, so the folder and ".jpg" are added back; the
            // listed files were found with "*.jpg".
            String lFichier = Path.Combine(cParameters.pDossierImages, cboPhoto.Text) + ".jpg";
            myPicture1.mSetFichier(lFichier);
            myPicture1.mDisplay();

            // Receives the full path, unlike eAfficherInfoObjet, which gets only the file name.
            if (ePhotoChanged != null)
               ePhotoChanged(this, lFichier);
         }
      }

      private void nudAngle_ValueChanged(object sender, EventArgs e)
      {
         // Whole degrees from the spinner, limited to -180..180 in the designer; the photo is
         // redrawn and the frame recentered.
         _AngleRotation = (int)nudAngle.Value;
         myPicture1.mSetAngleRotation(_AngleRotation);
         myPicture1.mDisplay();
      }

      private void cboTypeVisee_SelectedIndexChanged(object sender, EventArgs e)
      {
         if (cboTypeVisee.SelectedValue != null)
         {
            // SelectedValue is the dictionary key because ValueMember is "Key".
            _TypeVisee = (TypeVisee)cboTypeVisee.SelectedValue;
            myPicture1.mSetTypeVisee(_TypeVisee);
            this.DisplayGraphique();
         }
      }
      #endregion

      #region private
      private void SetListeFichier()
      {
         cboPhoto.Items.Clear();
         String[] lTabFichiers = new String[0];

         // A missing folder leaves the list empty and no photo selected.
         if (Directory.Exists(cParameters.pDossierImages))
         {
            lTabFichiers = Directory.GetFiles(cParameters.pDossierImages, "*.jpg");
         }

         foreach (String lFichier in lTabFichiers)
            cboPhoto.Items.Add(Path.GetFileNameWithoutExtension(lFichier));

         cboPhoto.Sorted = true;
         // During mInit no handler is attached yet, so this selection loads nothing; SetPicture
         // loads the file instead.
         if (cboPhoto.Items.Count > 0)
            cboPhoto.SelectedIndex = 0;
      }

      private void SetListeTypeVisee()
      {
         // DataSource is cleared first because Items cannot be changed while a data source is
         // bound.
         cboTypeVisee.DataSource = null;
         cboTypeVisee.Items.Clear();

         Dictionary<TypeVisee, String> lTypeVisee = new Dictionary<TypeVisee, String>();
         lTypeVisee.Add(TypeVisee.Camera, cT.Trans(1160, "Caméra"));
         lTypeVisee.Add(TypeVisee.Oculaire, cT.Trans(1200, "Oculaire"));

         // Binding the dictionary lists its key/value pairs: the enum becomes the value and the
         // text from cT.Trans the label.
         cboTypeVisee.DataSource = new BindingSource(lTypeVisee, null);
         cboTypeVisee.ValueMember = "Key";
         cboTypeVisee.DisplayMember = "Value";

         cboTypeVisee.SelectedIndex = 0;
      }

      private void SetPicture()
      {
         // Empty text means no photo. The file is loaded here but not drawn; the CalculerChamps
         // call in mInit triggers the drawing.
         if (cboPhoto.Text != "")
         {
            String lFichier = Path.Combine(cParameters.pDossierImages, cboPhoto.Text) + ".jpg";
            myPicture1.mSetFichier(lFichier);

            TypeVisee lTypeVisee = (TypeVisee)cboTypeVisee.SelectedValue;
            myPicture1.mSetTypeVisee(lTypeVisee);
         }
      }

      /// <summary>
      /// Computes the camera's angular field per axis and its four corner texts; a missing row
      /// leaves a zero field and null texts.
      /// </summary>
      private void CalculChampCamera(DsMatos.TelescopeRow telescopeRow, DsMatos.BarlowRow barlowRow, DsMatos.CameraRow cameraRow, 
                                    out SizeF champDegreeCamera, out String[] tabInfo)
      {
         champDegreeCamera = new SizeF();
         tabInfo = new String[4];

         if (telescopeRow == null || barlowRow == null || cameraRow == null) return;

         // Sensor width and height come from the pixel count on each axis and the pixel size.
         double lTailleX = cCalculs.mGetTailleCapteur_mm(cameraRow.NbPixelX, cameraRow.TaillePixel);
         double lTailleY = cCalculs.mGetTailleCapteur_mm(cameraRow.NbPixelY, cameraRow.TaillePixel);

         double lEchantillonnage = cCalculs.mGetEchantillonnageCamera_sec(telescopeRow.Focale, cameraRow.TaillePixel, cameraRow.Binning, barlowRow.Multiplicateur);

         // For example, a multiplier of 2 on a 1000 mm focal gives 2000, shown as "2 000 mm"
         // because the pattern holds a literal space.
         double lFocaleEquivalente = barlowRow.Multiplicateur * telescopeRow.Focale;
         champDegreeCamera.Width = (float)cCalculs.mGetChampCamera_deg(telescopeRow.Focale, lTailleX, barlowRow.Multiplicateur);
         champDegreeCamera.Height = (float)cCalculs.mGetChampCamera_deg(telescopeRow.Focale, lTailleY, barlowRow.Multiplicateur);

         tabInfo[0] = cameraRow.Nom;
         tabInfo[1] = lFocaleEquivalente.ToString("# ##0 mm");
         // Trim removes the space that the literal in "# ##0.#" leaves in front of values under
         // 1000; a field of 0.53 x 0.36 shows as "0.5 x 0.4 °" with a "." decimal separator.
         tabInfo[2] = champDegreeCamera.Width.ToString("# ##0.#").Trim() + " x " + champDegreeCamera.Height.ToString("# ##0.#").Trim() + " °";
         tabInfo[3] = lEchantillonnage.ToString("# ##0.##").Trim() + " " + cT.Trans(2970, "sec/pix");
      }

      /// <summary>
      /// Computes the magnification, then the true field from the eyepiece's apparent field; the
      /// result is a single angle since the view is round.
      /// </summary>
      private void CalculChampOculaire(DsMatos.TelescopeRow telescopeRow, DsMatos.BarlowRow barlowRow, DsMatos.OculaireRow oculaireRow,
                                    out float champDegreeOculaire, out String[] tabInfo)
      {
         champDegreeOculaire = 0;
         tabInfo = new String[4];

         if (telescopeRow == null || barlowRow == null || oculaireRow == null) return;

         double lGrossissement = cCalculs.mGetGrossissementOculaire(telescopeRow.Focale, oculaireRow.Focale, barlowRow.Multiplicateur);
         double lPupilleSortie = cCalculs.mGetPupilleSortie(telescopeRow.Diametre, lGrossissement);
         double lChamp = cCalculs.mGetChampReelOculaire_deg(oculaireRow.Champ, lGrossissement);
         double lTempsVisualisation = cCalculs.mGetTempsVisualisationOculaire_sec(lChamp);
         champDegreeOculaire = (float)lChamp;

         double lFocaleEquivalente = barlowRow.Multiplicateur * telescopeRow.Focale;
         tabInfo[0] = oculaireRow.Nom;
         tabInfo[1] = lFocaleEquivalente.ToString("# ##0 mm");
         // For example, a field of 0.52 shows as "0.5 °" and a magnification of 100 as "x 100".
         tabInfo[2] = lChamp.ToString("0.0 °");
         tabInfo[3] = lGrossissement.ToString("x 0");
      }

      private void DisplayGraphique()
      {
         if (_TypeVisee == TypeVisee.Camera)
         {
            myPicture1.mSetChampVisee(_ChampDegreeCamera);
            myPicture1.mSetTabInfos(_TabInfosCamera);
         }
         else
         {
            // The eyepiece field goes in as a square, which MyPicture draws as a circle.
            myPicture1.mSetChampVisee(new SizeF(_ChampDegreeOculaire, _ChampDegreeOculaire));
            myPicture1.mSetTabInfos(_TabInfosOculaire);
         }

         // Redraws the photo and recenters the frame.
         myPicture1.mDisplay();
      }

      private void binding_CurrentItemChanged(object sender, EventArgs e)
      {
         // Shared by all four sources: any selection change recomputes everything.
         this.CalculerChamps();
      }

      private void CalculerChamps()
      {
         // Guard for calls before mInit or after mClose.
         if (_BindingTelescope == null || _BindingBarlow == null || _BindingOculaire == null || _BindingCamera == null) return;

         // Current is null when a source has no current item; then nothing is recomputed and the
         // previous fields stay. A telescope with no focal length yet is treated the same way.
         DataRowView lRowTelescope = (DataRowView)_BindingTelescope.Current;
         DataRowView lRowBarlow = (DataRowView)_BindingBarlow.Current;
         DataRowView lRowOculaire = (DataRowView)_BindingOculaire.Current;
         DataRowView lRowCamera = (DataRowView)_BindingCamera.Current;

         if (lRowTelescope != null && lRowBarlow != null && lRowOculaire != null && lRowCamera != null && (int)lRowTelescope["Focale"] != 0)
         {
            // The views' rows are cast to the typed DsMatos rows the calculations take.
            DsMatos.TelescopeRow lTelescopeRow = (DsMatos.TelescopeRow)lRowTelescope.Row;
            DsMatos.BarlowRow lBarlowRow = (DsMatos.BarlowRow)lRowBarlow.Row;
            DsMatos.OculaireRow lOculaireRow = (DsMatos.OculaireRow)lRowOculaire.Row;
            DsMatos.CameraRow lCameraRow = (DsMatos.CameraRow)lRowCamera.Row;

            // Both types are recomputed each time, whichever one is displayed.
            this.CalculChampCamera(lTelescopeRow, lBarlowRow, lCameraRow, out _ChampDegreeCamera, out _TabInfosCamera);
            this.CalculChampOculaire(lTelescopeRow, lBarlowRow, lOculaireRow, out _ChampDegreeOculaire, out _TabInfosOculaire);

            this.DisplayGraphique();
         }
      }
      #endregion

      #region Set
      /// <summary>
      /// Shows a photo chosen from outside without raising ePhotoChanged. fichierPhoto is combined
      /// with the folder as given, so it must carry its extension, while the search uses it
      /// without.
      /// </summary>
      public void mDisplayPhoto(String fichierPhoto, double dimMin, double dimMax)
      {
         // FindString returns the first item that starts with the name, ignoring case, so a short
         // name can select a longer one that begins the same way.
         int lPos = cboPhoto.FindString(Path.GetFileNameWithoutExtension(fichierPhoto));

         if (lPos != -1)
         {
            // Detached while the selection changes so the handler neither reloads the photo nor
            // raises ePhotoChanged; it is reattached afterwards.
            cboPhoto.SelectedIndexChanged -= new EventHandler(cboPhoto_SelectedIndexChanged);

            String lFichier = Path.Combine(cParameters.pDossierImages, fichierPhoto);

            cboPhoto.SelectedIndex = lPos;
            myPicture1.mSetFichier(lFichier);
            myPicture1.mDisplay();
            cboPhoto.SelectedIndexChanged += new EventHandler(cboPhoto_SelectedIndexChanged);
         }
         else
         {  //Ne devrait jamais arriver, mais par sécurité
            this.mClear();
         }
      }

      public void mClear()
      {
         // The handler sees no selected item and loads nothing.
         cboPhoto.SelectedIndex = -1;
         myPicture1.mClearPicture();
      }

      public void mClose()
      {
         // After this, source events still arrive, but CalculerChamps returns at its guard.
         _BindingTelescope = null;
         _BindingOculaire = null;
         _BindingBarlow = null;
         _BindingCamera = null;
         _ChampDegreeCamera = SizeF.Empty;
         _ChampDegreeOculaire = 0;

         // Redraws with a zero field; the photo stays shown.
         myPicture1.mSetChampVisee(_ChampDegreeCamera);
         myPicture1.mDisplay();
      }

      public void mInit(BindingSource bindingTelescope, BindingSource bindingOculaire, BindingSource bindingBarlow, BindingSource bindingCamera)
      {
         // Order matters: lists and photo first, then the sources, then the first computation, and
         // the handlers last so none of these steps fires them.
         this.SetListeFichier();
         this.SetListeTypeVisee();
         this.SetPicture();

         _BindingTelescope = bindingTelescope;
         _BindingOculaire = bindingOculaire;
         _BindingBarlow = bindingBarlow;
         _BindingCamera = bindingCamera;

         this.CalculerChamps();

         cboPhoto.SelectedIndexChanged += new EventHandler(cboPhoto_SelectedIndexChanged);
         cboTypeVisee.SelectedIndexChanged += new EventHandler(cboTypeVisee_SelectedIndexChanged);
         nudAngle.ValueChanged += new EventHandler(nudAngle_ValueChanged);

         // Every source uses the same handler.
         bindingTelescope.CurrentItemChanged += new EventHandler(binding_CurrentItemChanged);
         bindingOculaire.CurrentItemChanged += new EventHandler(binding_CurrentItemChanged);
         bindingBarlow.CurrentItemChanged += new EventHandler(binding_CurrentItemChanged);
         bindingCamera.CurrentItemChanged += new EventHandler(binding_CurrentItemChanged);
      }
      #endregion

      #region Code généré par le Concepteur de composants
      /// <summary> 
      /// Nettoyage des ressources utilisées.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
         if (disposing && (components != null))
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      #region Code généré par le Concepteur de composants
      private void InitializeComponent()
      {
         this.label2 = new System.Windows.Forms.Label();
         this.cboTypeVisee = new System.Windows.Forms.ComboBox();
         this.cboPhoto = new System.Windows.Forms.ComboBox();
         this.nudAngle = new System.Windows.Forms.NumericUpDown();
         this.panel1 = new System.Windows.Forms.Panel();
         this.myPicture1 = new BrareLor.MyPicture();
         this.btnInfo = new System.Windows.Forms.Button();
         ((System.ComponentModel.ISupportInitialize)(this.nudAngle)).BeginInit();
         this.panel1.SuspendLayout();
         this.SuspendLayout();
         // 
         // label2
         // 
         this.label2.AutoSize = true;
         this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.label2.Location = new System.Drawing.Point(1, 10);
         this.label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
         this.label2.Name = "label2";
         this.label2.Size = new System.Drawing.Size(68, 17);
         this.label2.TabIndex = 13;
         this.label2.Tag = "1610";
         this.label2.Text = "Photos :";
         // 
         // cboTypeVisee
         // 
         this.cboTypeVisee.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
         this.cboTypeVisee.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.cboTypeVisee.FormattingEnabled = true;
         this.cboTypeVisee.Location = new System.Drawing.Point(396, 7);
         this.cboTypeVisee.Margin = new System.Windows.Forms.Padding(4);
         this.cboTypeVisee.Name = "cboTypeVisee";
         this.cboTypeVisee.Size = new System.Drawing.Size(132, 24);
         this.cboTypeVisee.Sorted = false;
         this.cboTypeVisee.TabIndex = 3;
         // 
         // cboPhoto
         // 
         this.cboPhoto.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                     | System.Windows.Forms.AnchorStyles.Right)));
         this.cboPhoto.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.cboPhoto.FormattingEnabled = true;
         this.cboPhoto.Location = new System.Drawing.Point(109, 7);
         this.cboPhoto.Margin = new System.Windows.Forms.Padding(4);
         this.cboPhoto.MaxDropDownItems = 20;
         this.cboPhoto.Name = "cboPhoto";
         this.cboPhoto.Size = new System.Drawing.Size(122, 24);
         this.cboPhoto.Sorted = true;
         this.cboPhoto.TabIndex = 0;
         // 
         // nudAngle
         // 
         this.nudAngle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
         this.nudAngle.Location = new System.Drawing.Point(294, 8);
         this.nudAngle.Margin = new System.Windows.Forms.Padding(4);
         this.nudAngle.Maximum = new decimal(new int[] {
            180,
            0,
            0,
            0});
         this.nudAngle.Minimum = new decimal(new int[] {
            180,
            0,
            0,
            -2147483648});
         this.nudAngle.Name = "nudAngle";
         this.nudAngle.Size = new System.Drawing.Size(87, 22);
         this.nudAngle.TabIndex = 2;
         // 
         // panel1
         // 
         this.panel1.Controls.Add(this.cboPhoto);
         this.panel1.Controls.Add(this.btnInfo);
         this.panel1.Controls.Add(this.label2);
         this.panel1.Controls.Add(this.nudAngle);
         this.panel1.Controls.Add(this.cboTypeVisee);
         this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
         this.panel1.Location = new System.Drawing.Point(0, 0);
         this.panel1.Name = "panel1";
         this.panel1.Size = new System.Drawing.Size(533, 39);
         this.panel1.TabIndex = 14;
         // 
         // myPicture1
         // 
         this.myPicture1.BackColor = System.Drawing.Color.WhiteSmoke;
         this.myPicture1.Dock = System.Windows.Forms.DockStyle.Fill;
         this.myPicture1.Location = new System.Drawing.Point(0, 39);
         this.myPicture1.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
         this.myPicture1.MinimumSize = new System.Drawing.Size(2, 2);
         this.myPicture1.Name = "myPicture1";
         this.myPicture1.Size = new System.Drawing.Size(533, 257);
         this.myPicture1.TabIndex = 15;
         // 
         // btnInfo
         // 
         this.btnInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
         this.btnInfo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
         this.btnInfo.Image = global::BrareLor.Resource35.form_blue_16;
         this.btnInfo.Location = new System.Drawing.Point(247, 6);
         this.btnInfo.Margin = new System.Windows.Forms.Padding(4);
         this.btnInfo.Name = "btnInfo";
         this.btnInfo.Size = new System.Drawing.Size(32, 25);
         this.btnInfo.TabIndex = 1;
         this.btnInfo.UseVisualStyleBackColor = true;
         this.btnInfo.Click += new System.EventHandler(this.btnInfo_Click);
         // 
         // MyApercu
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.BackColor = System.Drawing.Color.PaleTurquoise;
         this.Controls.Add(this.myPicture1);
         this.Controls.Add(this.panel1);
         this.Margin = new System.Windows.Forms.Padding(4);
         this.Name = "MyApercu";
         this.Size = new System.Drawing.Size(533, 296);
         ((System.ComponentModel.ISupportInitialize)(this.nudAngle)).EndInit();
         this.panel1.ResumeLayout(false);
         this.panel1.PerformLayout();
         this.ResumeLayout(false);

      }

      private void btnInfo_Click(object sender, EventArgs e)
      {
         // Raises only when a photo is selected, passing its name with ".jpg" but without the
         // folder.
         if (eAfficherInfoObjet != null && cboPhoto.SelectedItem != null)
            eAfficherInfoObjet(this, cboPhoto.Text + ".jpg");
      }

      public event DeAfficherInfoObjet eAfficherInfoObjet;
      public event DeAfficherInfoObjet ePhotoChanged;
      #endregion
      #endregion
   }
}
