/*
 * Draws a photo scaled and centered in a docked PictureBox, with a draggable red rectangle or
 * circle on top sized to a given angular field, and four text lines in the corners. Callers store
 * the file, field, shape, rotation and texts through the set methods, then call mDisplay. mDisplay
 * rebuilds an offscreen bitmap (_BmpInterne), keeps a copy of it without the frame (_BmpFond), and
 * draws the frame through DisplayVisee. A drag moves the frame by restoring the old area from
 * _BmpFond and redrawing, and the Paint handler copies only the invalidated part of _BmpInterne to
 * the screen. Every mDisplay call, including the one on resize, recenters the frame.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Windows.Forms;

namespace BrareLor
{
   public class MyPicture : UserControl
   {
      private const int DEMILARGEURPEN = 1;
      /// <summary>
      /// Total margin in pixels taken off the control's width and height before scaling, so a
      /// shrunk picture keeps at least 10 px free on each side once centered.
      /// </summary>
      private const int LARGEURCADREIMAGE = 20;

      private System.Windows.Forms.PictureBox picBox;
      private System.ComponentModel.IContainer components = null;

      /// <summary>
      /// Buffer the size of picBox that Paint copies from; it holds the photo, the corner texts and
      /// the current frame.
      /// </summary>
      private Bitmap _BmpInterne = null;
      /// <summary>
      /// Copy of _BmpInterne taken before the frame is drawn, used to erase the previous frame
      /// position.
      /// </summary>
      private Bitmap _BmpFond = null;
      /// <summary>
      /// Photo as loaded from disk; its pixel size is the base of every layout computation.
      /// </summary>
      private Bitmap _BmpOriginal = null;

      private TypeVisee _TypeVisee = TypeVisee.Camera;
      private String[]  _TabInfos  = new String[4];
      private bool      _MouseDown = false;
      /// <summary>
      /// Two pixels wide, which is why DisplayVisee inflates the old frame by one pixel before
      /// erasing it.
      /// </summary>
      private Pen       _PenVisee  = new Pen(Color.Red, 2);
      private int       _AngleRotation = 0;

      private SizeF     _ChampDegreVisee = new SizeF(0, 0);
      /// <summary>
      /// Angular size given to every photo, in the same unit as the field set through
      /// mSetChampVisee; a field of 1 x 1 therefore covers half the photo's width and height.
      /// </summary>
      private SizeF     _ChampDegreBmp = new SizeF(2,2);

      private Rectangle _RectangleImage = Rectangle.Empty;
      private Rectangle _RectangleVisee = Rectangle.Empty;
      /// <summary>
      /// Where the frame was last drawn, so the next DisplayVisee can wipe it.
      /// </summary>
      private Rectangle _OldRectangleVisee = Rectangle.Empty;

      /// <summary>
      /// Offset of the click from the frame's top-left corner, kept during a drag so the frame does
      /// not jump to the cursor.
      /// </summary>
      private Point     _PositionClick = Point.Empty;

      public MyPicture()
      {   this.InitializeComponent();  }

      #region Evenement
      private void picBox_MouseDown(object sender, MouseEventArgs e)
      {
         if (e.Button == System.Windows.Forms.MouseButtons.Left)
         {
            // Hit test against the frame's bounding box with strict bounds: a click exactly on the
            // border does not start a drag, while for the circle the corners of its box still
            // count.
            if ((e.Location.X > _RectangleVisee.X && e.Location.Y > _RectangleVisee.Y) &&
               (e.Location.X < _RectangleVisee.Width + _RectangleVisee.X && e.Location.Y < _RectangleVisee.Height + _RectangleVisee.Y))
            {
               _MouseDown = true;
               // Capturing the mouse keeps MouseMove and MouseUp coming when the cursor leaves the
               // picture during a drag.
               picBox.Capture = true;
               _PositionClick.X = e.X - _RectangleVisee.X;
               _PositionClick.Y = e.Y - _RectangleVisee.Y;
            }
         }
      }

      private void picBox_MouseMove(object sender, MouseEventArgs e)
      {
         if (_MouseDown == true)
         {
            // Keeps the grabbed point under the cursor; the position is not limited, so the frame
            // can be moved past the photo's edges.
            _RectangleVisee.X = e.X - _PositionClick.X;
            _RectangleVisee.Y = e.Y - _PositionClick.Y;
            this.DisplayVisee();
         }
      }

      private void picBox_MouseUp(object sender, MouseEventArgs e)
      {
         // Ends any drag, whichever button is released.
         _MouseDown = false;
         picBox.Capture = false;
      }

      private void picBox_Paint(object sender, PaintEventArgs e)
      {
         if (_BmpInterne != null)
         {
            Graphics lGraphics = e.Graphics;
            // Source and destination rectangles are the same because _BmpInterne matches picBox's
            // size, so only the invalidated area is copied.
            lGraphics.DrawImage(_BmpInterne, e.ClipRectangle, e.ClipRectangle, GraphicsUnit.Pixel);
         }
      }

      private void picBox_Resize(object sender, System.EventArgs e)
      {
         // Rebuilds the buffer at the new size, which also recenters the frame.
         this.mDisplay();
      }
      #endregion

      #region Calcul
      /// <summary>
      /// Scales the photo and the frame together so the larger of the two fits the control less
      /// LARGEURCADREIMAGE, then centers both. Example: an 800x600 photo, a photo field of 2x2 and
      /// a sight field of 1x0.5 give a 400x150 frame. In a 420x320 control both factors are 400/800
      /// = 0.5, so the photo becomes 400x300 at (10,10) and the frame 200x75 at (110,122).
      /// </summary>
      private void CalculGraphique(Size tailleImage, SizeF champImage, SizeF champVisee, out Rectangle rectangleImage, out Rectangle rectangleVisee)
      {
         rectangleImage = new Rectangle();
         rectangleVisee = new Rectangle();

         // Without a photo both outputs stay empty rectangles.
         if (_BmpOriginal == null) return;

         Size lTailleFinale = new Size();
         Size lTailleGlobale = new Size();
         Point lEmplacementImg = new Point();
         Point lEmplacementVisee = new Point();

         Size lSizeMoinsCadre = this.Size;

         float lFacteur = 1;

         // Frame size in photo pixels, proportional to the ratio of sight field to photo field on
         // each axis.
         lTailleFinale.Width = Convert.ToInt32((champVisee.Width * tailleImage.Width) / champImage.Width);
         lTailleFinale.Height = Convert.ToInt32((champVisee.Height * tailleImage.Height) / champImage.Height);

         // A field wider than the photo makes the frame, not the photo, the size that has to fit.
         lTailleGlobale.Width = Math.Max(tailleImage.Width, lTailleFinale.Width);
         lTailleGlobale.Height = Math.Max(tailleImage.Height, lTailleFinale.Height);

         float lFacteurWidth = (float)(lSizeMoinsCadre.Width - LARGEURCADREIMAGE) / lTailleGlobale.Width;
         float lFacteurHeight = (float)(lSizeMoinsCadre.Height - LARGEURCADREIMAGE) / lTailleGlobale.Height;
         lFacteur = Math.Min(lFacteurWidth, lFacteurHeight);

         // Only shrinks: a picture smaller than the control keeps its pixel size.
         if (lFacteur < 1)
         {
            tailleImage.Width = Convert.ToInt32(tailleImage.Width * lFacteur);
            tailleImage.Height = Convert.ToInt32(tailleImage.Height * lFacteur);
            lTailleFinale.Width = Convert.ToInt32(lTailleFinale.Width * lFacteur);
            lTailleFinale.Height = Convert.ToInt32(lTailleFinale.Height * lFacteur);
         }

         // Both rectangles share the control's center, so the frame always starts centered on the
         // photo.
         lEmplacementImg.X = (lSizeMoinsCadre.Width - tailleImage.Width) / 2;
         lEmplacementImg.Y = (lSizeMoinsCadre.Height - tailleImage.Height) / 2;

         lEmplacementVisee.X = (lSizeMoinsCadre.Width - lTailleFinale.Width) / 2;
         lEmplacementVisee.Y = (lSizeMoinsCadre.Height - lTailleFinale.Height) / 2;

         rectangleImage = new Rectangle(lEmplacementImg, tailleImage);
         rectangleVisee = new Rectangle(lEmplacementVisee, lTailleFinale);
      }

      private void DisplayVisee()
      {
         // Nothing to draw until mDisplay has built both bitmaps.
         if (_BmpInterne == null || _BmpFond == null) return;

         using (Graphics lG = Graphics.FromImage(_BmpInterne))
         {
            // Grown by one pixel to cover the outer half of the 2 px pen before the background is
            // copied back over the old frame.
            _OldRectangleVisee.Inflate(DEMILARGEURPEN, DEMILARGEURPEN);
            lG.DrawImage(_BmpFond, _OldRectangleVisee, _OldRectangleVisee, GraphicsUnit.Pixel);

            if (_TypeVisee == TypeVisee.Camera)
               lG.DrawRectangle(_PenVisee, _RectangleVisee);
            else
               lG.DrawEllipse(_PenVisee, _RectangleVisee);

            // Bounds of the old frame (already inflated) and the new frame plus one pixel, so a
            // single invalidation repaints both the erased outline and the new one.
            int lXD = Math.Min(_OldRectangleVisee.X, _RectangleVisee.X - 1);
            int lXF = Math.Max(_OldRectangleVisee.X + _OldRectangleVisee.Width + 1, _RectangleVisee.X + _RectangleVisee.Width + 1);
            int lYD = Math.Min(_OldRectangleVisee.Y, _RectangleVisee.Y - 1);
            int lYF = Math.Max(_OldRectangleVisee.Y + _OldRectangleVisee.Height + 1, _RectangleVisee.Y + _RectangleVisee.Height + 1);
            
            picBox.Invalidate(new Rectangle(lXD, lYD, lXF - lXD, lYF - lYD), true);

            // Stored without inflation; the next call inflates it again.
            _OldRectangleVisee = _RectangleVisee;
         }
      }

      #endregion

      #region Set
      public void mSetFichier(String fichier)
      {
         // Frees all bitmaps first; the new photo is only drawn by a later mDisplay.
         mClearPicture();
         _BmpOriginal = new Bitmap(fichier);
      }

      /// <summary>
      /// Stored only, like the other setters; it takes effect at the next mDisplay.
      /// </summary>
      public void mSetChampVisee(SizeF champDegreeVisee)
      {
         _ChampDegreVisee = champDegreeVisee;
      }

      public void mSetTypeVisee(TypeVisee typeVisee)
      {
         _TypeVisee = typeVisee;
      }

      public void mSetAngleRotation(int angleRotation)
      {
         _AngleRotation = angleRotation;
      }

      /// <summary>
      /// Kept by reference; mDisplay reads entries 0 to 3 (top-left, bottom-left, top-right,
      /// bottom-right), so the array needs at least four entries.
      /// </summary>
      public void mSetTabInfos(String[] tabInfos)
      {
         _TabInfos = tabInfos;
      }
      #endregion

      #region Display
      public void mClearPicture()
      {
         if (_BmpOriginal != null) _BmpOriginal.Dispose();
         if (_BmpInterne != null) _BmpInterne.Dispose();
         if (_BmpFond != null) _BmpFond.Dispose();

         _BmpFond = null;
         _BmpOriginal = null;
         _BmpInterne = null;
         picBox.Image = null;
      }

      public void mDisplay(String fichier, SizeF champDegreeVisee)
      {
         this.mSetFichier(fichier);
         this.mSetChampVisee(champDegreeVisee);
         this.mDisplay();
      }

      public void mDisplay()
      {
         // No photo loaded, or a picture box shrunk to nothing (the window minimised): nothing is
         // rebuilt.
         if (_BmpOriginal == null || picBox.Width <= 0 || picBox.Height <= 0) return;

         this.CalculGraphique(_BmpOriginal.Size, _ChampDegreBmp, _ChampDegreVisee, out _RectangleImage, out _RectangleVisee);

         // A new buffer at picBox's size on each call, which is the size Paint relies on; the
         // previous buffer and background are released.
         if (_BmpInterne != null) _BmpInterne.Dispose();
         if (_BmpFond != null) _BmpFond.Dispose();
         _BmpInterne = new Bitmap(picBox.Width, picBox.Height);

         using (Graphics lG = Graphics.FromImage(_BmpInterne))
         {
            // The rotation about the buffer center applies only to the black fill and the photo
            // drawn with this first Graphics; texts and frame are drawn later without it and stay
            // upright.
            if (_AngleRotation != 0)
            {
               System.Drawing.Drawing2D.Matrix lMat = new System.Drawing.Drawing2D.Matrix();
               lMat.RotateAt(_AngleRotation, new PointF(_BmpInterne.Width / 2, _BmpInterne.Height / 2));
               lG.Transform = lMat;
            }

            lG.Clear(Color.Black);
            lG.DrawImage(_BmpOriginal, _RectangleImage);
         }

         using (Graphics lG = Graphics.FromImage(_BmpInterne))
         {
            SizeF lSizeString = SizeF.Empty;
            Brush lBrush = Brushes.LightBlue;

            //Affichage des infos aux 4 coins
            lG.DrawString(_TabInfos[0], this.Font, lBrush, 10, 10);
            lG.DrawString(_TabInfos[1], this.Font, lBrush, 10, this.Height - this.Font.Height - 10);

            lSizeString = lG.MeasureString(_TabInfos[2], this.Font);
            lG.DrawString(_TabInfos[2], this.Font, lBrush, this.Width - lSizeString.Width - 10, 10);

            lSizeString = lG.MeasureString(_TabInfos[3], this.Font);
            lG.DrawString(_TabInfos[3], this.Font, lBrush, this.Width - lSizeString.Width - 10, this.Height - this.Font.Height - 10);
         }
         // Snapshot taken after the texts but before the frame, so DisplayVisee can erase the
         // frame without losing the texts.
         _BmpFond = (Bitmap)_BmpInterne.Clone();

         // The erase step restores the old frame position from the fresh snapshot, which holds no
         // frame.
         this.DisplayVisee();
         // Full repaint, since the photo, the rotation or the size may all have changed.
         picBox.Invalidate(true);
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
         if (disposing)
         {
            mClearPicture();
            _PenVisee.Dispose();
         }
         base.Dispose(disposing);
      }

      #region Code généré par le Concepteur de composants
      /// <summary>
      /// Docks picBox to fill the control and wires its mouse, paint and resize events to the
      /// handlers above.
      /// </summary>
      private void InitializeComponent()
      {
         this.picBox = new System.Windows.Forms.PictureBox();
         ((System.ComponentModel.ISupportInitialize)(this.picBox)).BeginInit();
         this.SuspendLayout();
         // 
         // picBox
         // 
         this.picBox.BackColor = System.Drawing.Color.Black;
         this.picBox.Dock = System.Windows.Forms.DockStyle.Fill;
         this.picBox.Location = new System.Drawing.Point(0, 0);
         this.picBox.Name = "picBox";
         this.picBox.Size = new System.Drawing.Size(353, 304);
         this.picBox.TabIndex = 0;
         this.picBox.TabStop = false;
         this.picBox.MouseDown += new MouseEventHandler(picBox_MouseDown);
         this.picBox.MouseMove += new MouseEventHandler(picBox_MouseMove);
         this.picBox.Paint += new PaintEventHandler(picBox_Paint);
         this.picBox.Resize += new System.EventHandler(picBox_Resize);
         this.picBox.MouseUp += new MouseEventHandler(picBox_MouseUp);
         // 
         // MyPicture
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.BackColor = System.Drawing.Color.WhiteSmoke;
         this.Controls.Add(this.picBox);
         this.Name = "MyPicture";
         this.Size = new System.Drawing.Size(353, 304);
         ((System.ComponentModel.ISupportInitialize)(this.picBox)).EndInit();
         this.ResumeLayout(false);

      }
      #endregion
      #endregion
   }
}
