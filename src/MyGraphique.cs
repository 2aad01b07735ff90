/*
 * Draws a line chart into an off-screen bitmap and copies that bitmap to the screen on paint. Init
 * loads demonstration data, measures the labels and draws once. mDisplay later replaces the labels
 * and values and redraws, and so does every resize of at least 10 px each way. The margins on the
 * left and bottom come from the widest ordinate and abscissa labels, so the labels must be
 * measured again before each redraw that follows new labels.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BrareLor
{
    public class MyGraphique : UserControl
    {
        private System.ComponentModel.IContainer components = null;

        string[] _LibAbscisse = null;
        string[] _LibOrdonnee = null;
        double[] _ValX = null;
        double[] _ValY = null;
        double _ValMaxAbscisse = 0;
        double _ValMaxOrdonnee = 0;
        int _LargeurMaxTextOrd = 0;
        int _LargeurMaxTextAbs = 0;
        int _EspacementLibelle = 8;
        int _TailleBordure = 5;
        /// <summary>
        /// Holds the finished chart. Paint only copies from it, and each redraw replaces it.
        /// </summary>
        Bitmap _BmpInterne = null;
        /// <summary>
        /// Nothing is drawn with this font; DessinerGraphique uses it only as a readiness check and
        /// returns until Init has created it.
        /// </summary>
        Font _FontLegend = null;


        public MyGraphique()
        {
            InitializeComponent();
            Init();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The bitmap and the font are created by this control, so it releases them with its
            // own components.
            if (disposing && _BmpInterne != null) _BmpInterne.Dispose();
            if (disposing && _FontLegend != null) _FontLegend.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.WhiteSmoke;
            this.Name = "MyGraphique";
            this.Size = new Size(334, 259);
            this.Paint += new PaintEventHandler(this.MyGraphique_Paint);
            this.Resize += new EventHandler(this.MyGraphique_Resize);
            this.ResumeLayout(false);
        }

        private void CalculerGraphiqueExemple()
        {
            // Demonstration data, shown until mDisplay replaces it: 13 hour labels that run past
            // midnight, and 10 ordinate labels, where an empty string still gets a tick but no
            // text.
            _LibAbscisse = new string[] { "18" , "19" , "20" , "21" , "22" , "23","00","01","02","03","04","05","06" }; 
                   
            _LibOrdonnee = new string[] { "0°", "", "20°", "", "40°", "", "60°", "", "80°", "" };
        
          
            _ValX = new double[]{0,1,2,3,4,5,6,7,8,9,10,11};            
            _ValMaxAbscisse = 11;
            
            _ValY = new double[]{ 0, 80, 55, 40, 30, 15, 80,20,60,50,10,90 };
            _ValMaxOrdonnee = 90;
        }

        private void Init()
        {
            // Must be created before DessinerGraphique runs, or that method returns without
            // drawing.
            _FontLegend = new Font(new FontFamily("Arial"), 8);

            CalculerGraphiqueExemple();
            CalculerTailleLibelle();
            DessinerGraphique();
        }

        private void CalculerTailleLibelle()
        {
            // Start far below any real width, so that the first measured label always becomes the
            // maximum.
            _LargeurMaxTextAbs = -1280000;
            _LargeurMaxTextOrd = -1280000;

            using (Graphics g = CreateGraphics())
            {
                foreach (string S in _LibAbscisse)
                {
                    SizeF sz = g.MeasureString(S, this.Font);
                    // The abscissa labels are drawn rotated, so their width sets the height of the
                    // bottom margin, not a horizontal spacing.
                    _LargeurMaxTextAbs = Math.Max(_LargeurMaxTextAbs, Convert.ToInt32(sz.Width));
                }

                foreach (string S in _LibOrdonnee)
                {
                    SizeF sz = g.MeasureString(S, this.Font);
                    _LargeurMaxTextOrd = Math.Max(_LargeurMaxTextOrd, Convert.ToInt32(sz.Width));
                }
            }
        }

        private void DessinerGraphique()
        {
            if (_FontLegend == null) return;

            Point ptOrigine = Point.Empty;
            Point ptLargeur = Point.Empty;
            Point ptHauteur = Point.Empty;
            int left = 0;
            int top = 0;
            Point[] a = new Point[_ValX.Length];

            // A new bitmap is built on each redraw and each resize, at the control's current size;
            // the previous one is released.
            if (_BmpInterne != null) _BmpInterne.Dispose();
            _BmpInterne = new Bitmap(Width, Height);

            using (Graphics g = Graphics.FromImage(_BmpInterne))
            {
                // For example, with the border of 5, the spacing of 8 and a widest ordinate label
                // of 20 px, the origin is at X = 33; a height of 259 with a widest abscissa label
                // of 18 px puts it at Y = 259 - (5 + 18 + 4) = 232.
                ptOrigine.X = _TailleBordure + _LargeurMaxTextOrd + _EspacementLibelle;
                ptOrigine.Y = this.Height - (_TailleBordure + _LargeurMaxTextAbs + _EspacementLibelle / 2);
                ptLargeur.X = this.Width - 2 * _TailleBordure;
                ptLargeur.Y = ptOrigine.Y;
                ptHauteur.X = ptOrigine.X;
                ptHauteur.Y = 2 * _TailleBordure;

                double Largeur = (ptLargeur.X - ptOrigine.X);
                double Hauteur = (ptOrigine.Y - ptHauteur.Y);
                
                // Scales are pixels per data unit, so the maximum value reaches the right end or
                // the top of the axis: with a height of 212 px and a maximum of 90, a Y of 90
                // rises 212 px above the origin.
                double rapportAbsisse = Largeur / _ValMaxAbscisse;
                double rapportOrdonnee = Hauteur / _ValMaxOrdonnee;

                // Ticks split each axis into label count minus one intervals, so the first label
                // sits at the origin and the last at the far end; 10 ordinate labels give 9
                // intervals.
                double largeurAbscisse = Largeur / (_LibAbscisse.Length - 1);
                double hauteurOrdonnee = Hauteur / (_LibOrdonnee.Length - 1);

                
                for (int cpt = 0; cpt < _ValY.Length; cpt++)
                {
                    a[cpt].X = ptOrigine.X + (int)(_ValX[cpt] * rapportAbsisse);
                    a[cpt].Y = ptOrigine.Y - (int)(_ValY[cpt] * rapportOrdonnee);
                    g.FillEllipse(Brushes.Red, a[cpt].X - 3, a[cpt].Y - 3, 6, 6);
                }
                // DrawLines needs at least two points.
                g.DrawLines(Pens.Blue, a);

                using (SolidBrush fond = new SolidBrush(BackColor))
                {
                    // The curve is drawn first and the margins are then painted over with the
                    // background, which hides any marker or segment that falls outside the plot
                    // area before the axes and labels go on.
                    g.FillRectangle(fond, 0, ptOrigine.Y, Width, Height);
                    g.FillRectangle(fond, 0, 0, ptOrigine.X, Height);
                }
                g.DrawLine(Pens.Black, ptOrigine, ptLargeur);
                g.DrawLine(Pens.Black, ptOrigine, ptHauteur);

                for (int cpt = 0; cpt < _LibOrdonnee.Length; cpt++)
                {
                    left = ptOrigine.X;
                    top = (int)(ptOrigine.Y - (cpt * hauteurOrdonnee));
                    g.DrawLine(Pens.Black, left, top, left - 4, top);

                    left = _TailleBordure;
                    // Moves the text up by half a line so that it is centred on its tick.
                    top -= (this.Font.Height / 2);
                    g.DrawString(_LibOrdonnee[cpt], this.Font, Brushes.Black, left, top);
                }
                
                for (int cpt = 0; cpt < _LibAbscisse.Length; cpt++)
                {
                    left = (ptOrigine.X + (int)(cpt * largeurAbscisse));
                    top = (ptOrigine.Y);
                    g.DrawLine(Pens.Black, left, top, left, top + 4);
                }

                System.Drawing.Drawing2D.Matrix mx = new System.Drawing.Drawing2D.Matrix();
                // After this -90° turn about the bitmap centre, text drawn at X = dec starts at
                // about the bottom edge of the control and reads upward.
                mx.RotateAt(-90, new PointF(_BmpInterne.Width / 2, _BmpInterne.Height / 2));
                g.Transform = mx;
                mx.Dispose();
                int dec =  (Width - Height) / 2;
              
                for (int cpt = 0; cpt < _LibAbscisse.Length; cpt++)
                {
                    SizeF sz = g.MeasureString(_LibAbscisse[cpt], this.Font);
                    left = (dec);
                    // Subtracting dec undoes the shift of the rotation, so each label lands on its
                    // tick, centred by half the font height.
                    top = (ptOrigine.X + (int)(cpt * largeurAbscisse)) - dec - (this.Font.Height / 2);
                    g.DrawString(_LibAbscisse[cpt], this.Font, Brushes.Black, left, top); 
                }
            }

            
            // Requests a repaint so the new bitmap reaches the screen.
            Invalidate();
      
        }

        private void MyGraphique_Paint(object sender, PaintEventArgs e)
        {
            if (_BmpInterne != null)
            {
                Graphics g = e.Graphics;
                // Copies only the area that needs repainting, at the same position in the bitmap.
                g.DrawImage(_BmpInterne, e.ClipRectangle, e.ClipRectangle, GraphicsUnit.Pixel); 
            }
        }

        private void MyGraphique_Resize(object sender, EventArgs e)
        {
            // Very small sizes are skipped, which keeps the plot width and height from turning
            // zero or negative.
            if (this.Width < 10 || this.Height < 10) return;
            DessinerGraphique();
        }

        /// <summary>
        /// The labels are measured again first, because the margins depend on them. _ValX takes
        /// one step per value, so the last value lands on the right edge; the ordinate maximum
        /// keeps its previous value.
        /// </summary>
        public void mDisplay(string[] libAbscisse ,double[] valY)
        {
            _LibAbscisse = libAbscisse;
            _ValY = valY;
            _ValX = new double[valY.Length];
            for (int cpt = 0; cpt < valY.Length; cpt++) _ValX[cpt] = cpt;
            _ValMaxAbscisse = valY.Length - 1;
            CalculerTailleLibelle();
            DessinerGraphique();
        }
    
    }

}
