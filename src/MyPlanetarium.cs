/*
 * Draws a sky chart onto an off-screen bitmap and shows it in a picture box that fills the
 * control. mDisplay(paramObs, dataset) stores the settings, builds filtered DataViews over the
 * dataset's tables and a table of compass points, passes each view to cCalc.mProjectionPlan, then
 * DessinerCiel paints the layers. mDisplay(idObjet) narrows the object view to one object and
 * repaints in single-object mode; it uses views built by the other overload, which must be called
 * first. Resizing rebuilds the bitmap, and the Paint handler only copies from it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Globalization;
using System.Windows.Forms;

namespace BrareLor
{
    public class MyPlanetarium : UserControl
    {
        private PictureBox picCiel;
        private IContainer components = null;

        DsPlanetarium _DsPlanetarium = null;
        cParametreObservation _ParamObs = null;
        DataView _DvEtoile = null;
        DataView _DvObjet = null;
        DataView _DvDessin = null;

        DataView _DvNomConstellation = null;
        DataView _DvPointsCardinaux = null;
        DataView _DvPlanet = null;

        /// <summary>
        /// The default view angle is 2π/3, which is 120°; mDisplay replaces it, and a full 2π
        /// disables the view-angle lines.
        /// </summary>
        double _AngleVisionRad = Math.PI * 2.0 / 3.0;
        double _AngleOrientationRad = 0;
        /// <summary>
        /// Stars fainter than this magnitude, that is with a larger value, are left out of the star
        /// view.
        /// </summary>
        double _MagnitudeEtoile = 4;

        bool _AffichageNomConstellation = false;
        bool _AffichageDessinConstellation = true;
        bool _AffichageObjetSeul = false;
        bool _AffichageAngleVision = false;

        public bool pAffichageNomConstellation { get { return _AffichageNomConstellation; } set { _AffichageNomConstellation = value; } }
        public bool pAffichageDessinConstellation { get { return _AffichageDessinConstellation; } set { _AffichageDessinConstellation = value; } }
        public bool pAffichageObjetSeul { get { return _AffichageObjetSeul; } set { _AffichageObjetSeul = value; } }
        public bool pAffichageAngleVision { get { return _AffichageAngleVision; } set { _AffichageAngleVision = value; } }

        /// <summary>
        /// Centre, bitmap and zoom are set together in DessinerCiel and read by GetCoordonnees and
        /// the mouse handler.
        /// </summary>
        Point _CentreImage = Point.Empty;
        Bitmap _BmpInterne = null;
        double _FacteurZoom = 0;

        Font _FontNomObjet = null;

        /// <summary>
        /// Margin in pixels between the control's edges and the corner text blocks.
        /// </summary>
        int _TailleBordure = 10;

        public MyPlanetarium()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The bitmap has the same size as the picture box, so the clip rectangle serves as both
        /// source and destination and only the invalid area is copied.
        /// </summary>
        private void picCiel_Paint(object sender, PaintEventArgs e)
        {
            if (_BmpInterne != null)
            {
                Graphics g = e.Graphics;
                g.DrawImage(_BmpInterne, e.ClipRectangle, e.ClipRectangle, GraphicsUnit.Pixel);
            }
        }

        private void picCiel_Resize(object sender, EventArgs e)
        {
            // Nothing is drawn before a dataset arrives or while the box is under 10 pixels wide
            // or high; a zero size would also make the Bitmap constructor throw.
            if (_DsPlanetarium == null || picCiel.Width < 10 || picCiel.Height < 10) return;
            DessinerCiel();
        }

        /// <summary>
        /// Each view is passed to the projection with the current orientation before any drawing
        /// reads the rows' X and Y.
        /// </summary>
        private void CalculerCoordonneesPlanes()
        {
            cCalc.mProjectionPlan(_DvEtoile, _AngleOrientationRad);
            cCalc.mProjectionPlan(_DvObjet, _AngleOrientationRad);
            cCalc.mProjectionPlan(_DvDessin, _AngleOrientationRad);
            cCalc.mProjectionPlan(_DvNomConstellation, _AngleOrientationRad);
            cCalc.mProjectionPlan(_DvPointsCardinaux, _AngleOrientationRad);
            cCalc.mProjectionPlan(_DvPlanet, _AngleOrientationRad);
        }

        /// <summary>
        /// Builds the eight compass points on the horizon, at height 0 and every 45° of azimuth,
        /// with X and Y left for the projection to use.
        /// </summary>
        private DataTable CreateTablePointCardinaux()
        {
            DataTable dt = new DataTable("Orientation");

            dt.Columns.Add("LibOrientation", typeof(String));
            dt.Columns.Add("HauteurRad", typeof(double));
            dt.Columns.Add("AzimutRad", typeof(double));
            dt.Columns.Add("X", typeof(double));
            dt.Columns.Add("Y", typeof(double));

            dt.Rows.Add(cT.Trans(3050, "N"), 0, 0);
            dt.Rows.Add(cT.Trans(3060, "NE"), 0, 45);
            dt.Rows.Add(cT.Trans(3070, "E"), 0, 90);
            dt.Rows.Add(cT.Trans(3080, "SE"), 0, 135);
            dt.Rows.Add(cT.Trans(3090, "S"), 0, 180);
            dt.Rows.Add(cT.Trans(3100, "SO"), 0, 225);
            dt.Rows.Add(cT.Trans(3110, "O"), 0, 270);
            dt.Rows.Add(cT.Trans(3120, "NO"), 0, 315);

            // Azimuths are entered in degrees and converted in place, so "E" goes from 90 to π/2 ≈
            // 1.5708; AcceptChanges then marks the rows as unchanged.
            foreach (DataRow dr in dt.Rows) dr["AzimutRad"] = cCalc.mDegreeToRadian((double)dr["AzimutRad"]);
            dt.AcceptChanges();

            return dt;
        }

        /// <summary>
        /// Scales plane coordinates by the zoom and shifts them to the centre, truncating toward
        /// zero. With a 600×400 box, the zoom is 184 and the centre is (300,200), so (0.5, -0.25)
        /// maps to (392,154).
        /// </summary>
        private Point GetCoordonnees(double dX, double dY)
        {
            return new Point((int)(dX * _FacteurZoom) + _CentreImage.X, (int)(dY * _FacteurZoom) + _CentreImage.Y);
        }

        private void DessinerEtoiles(Graphics g)
        {
            foreach (DataRowView drv in _DvEtoile)
            {
                DsPlanetarium.EtoileRow row = (DsPlanetarium.EtoileRow)drv.Row;
                Point ptC = GetCoordonnees(row.X, row.Y);
                // Pixel size comes from the star's magnitude and colour from its Couleur value,
                // both through cCalculCiel.
                int largeurEtoile = cCalculCiel.mGetLargeurEtoile(row.Magnitude);
                Color c = cCalculCiel.mGetCouleurEtoile(row.Couleur);
                cDessin.mDessinerEtoile(g, ptC.X, ptC.Y, largeurEtoile, c);
            }
        }

        private void DessinerObjets(Graphics g)
        {
            // Pens.Yellow is a shared system pen, so it is not disposed.
            Pen myPen = Pens.Yellow;

            foreach (DataRowView drv in _DvObjet)
            {
                DsPlanetarium.ObjetRow row = (DsPlanetarium.ObjetRow)drv.Row;
                Point ptC = GetCoordonnees(row.X, row.Y);

                // In single-object mode the object gets a circle of radius 5 with an 8-pixel
                // crosshair, and its name sits below unless constellation names are shown.
                if (_AffichageObjetSeul)
                {
                    if (!_AffichageNomConstellation)
                    {
                        // The label is measured with the smaller name font it is drawn with, so it
                        // is centred under the object.
                        SizeF szF = g.MeasureString(row.LibObjet, _FontNomObjet);
                        // The name is placed 8 pixels below the centre, with its width halved to
                        // centre it horizontally.
                        g.DrawString(row.LibObjet, _FontNomObjet, Brushes.Yellow, ptC.X + 1 - szF.Width / 2, ptC.Y + 8);
                    }
                    cDessin.mDessinerRond(g, ptC.X, ptC.Y, 5, myPen.Color);
                    g.DrawLine(myPen, ptC.X, ptC.Y - 8, ptC.X, ptC.Y + 8);
                    g.DrawLine(myPen, ptC.X - 8, ptC.Y, ptC.X + 8, ptC.Y);
                }
                else
                {
                    // Type ids not listed here fall through to the cyan circle; only ids 4 and 11
                    // are drawn as squares.
                    if (row.IdTypeObjet == 1) cDessin.mDessinerRond(g, ptC.X, ptC.Y, 2, Color.Orange); //Planète
                    else if (row.IdTypeObjet == 2) cDessin.mDessinerRond(g, ptC.X, ptC.Y, 3, Color.Yellow); //Etoile double
                    else if (row.IdTypeObjet == 3) cDessin.mDessinerRond(g, ptC.X, ptC.Y, 3, Color.Red); //Etoile variable
                    else if (row.IdTypeObjet == 5) cDessin.mDessinerRond(g, ptC.X, ptC.Y, 3, Color.Magenta); //Nebuleuse
                    else if (row.IdTypeObjet == 6) cDessin.mDessinerRond(g, ptC.X, ptC.Y, 2, Color.DeepPink); //Nuage
                    else if (row.IdTypeObjet == 4) cDessin.mDessinerCarre(g, ptC.X, ptC.Y, 3, Color.Purple); //AN gal
                    else if (row.IdTypeObjet == 11) cDessin.mDessinerCarre(g, ptC.X, ptC.Y, 3, Color.Coral); //Amas
                    else cDessin.mDessinerRond(g, ptC.X, ptC.Y, 3, Color.Cyan); //Autre
                }
            }
        }

        private void DessinerEncadrement(Graphics g)
        {
            // The horizon circle's radius equals the zoom, so a plane distance of 1 from the
            // centre lands on this circle.
            cDessin.mDessinerRond(g, _CentreImage.X, _CentreImage.Y, (int)_FacteurZoom, Color.LightBlue);

            foreach (DataRowView drv in _DvPointsCardinaux)
            {
                // The compass table is untyped, so its columns are read by name and unboxed.
                Point ptC = GetCoordonnees((double)drv["X"], (double)drv["Y"]);
                SizeF szF = g.MeasureString(drv["LibOrientation"].ToString(), this.Font);
                g.DrawString(drv["LibOrientation"].ToString(), this.Font, Brushes.LightBlue, ptC.X - szF.Width / 2, ptC.Y - szF.Height / 2);
            }
        }

        private void DessinerNomConstellation(Graphics g)
        {
            foreach (DataRowView drv in _DvNomConstellation)
            {
                DsPlanetarium.ConstellationRow row = (DsPlanetarium.ConstellationRow)drv.Row;
                Point ptC = GetCoordonnees(row.X, row.Y);
                SizeF szF = g.MeasureString(row.Constellation, this.Font);
                g.DrawString(row.Constellation, this.Font, Brushes.LightGreen, ptC.X - szF.Width / 2, ptC.Y - szF.Height / 2);
            }
        }

        private void DessinerDessinConstellation(Graphics g)
        {
            // Consecutive rows are paired, and a line is drawn only when both share IdSegment and
            // both are above the horizon. For rows A1, A2, A3, B1 this gives A1–A2 and A2–A3,
            // while A3–B1 is skipped. With fewer than two rows nothing is drawn.
            for (int i = 0; i < _DvDessin.Count - 1; i++)
            {
                DataRowView drv0 = _DvDessin[i];
                DataRowView drv1 = _DvDessin[i + 1];

                DsPlanetarium.SegmentDessinRow row0 = (DsPlanetarium.SegmentDessinRow)drv0.Row;
                DsPlanetarium.SegmentDessinRow row1 = (DsPlanetarium.SegmentDessinRow)drv1.Row;

                if (row0.IdSegment == row1.IdSegment)
                {
                    if (row0.HauteurRad > 0 && row1.HauteurRad > 0)
                    {
                        Point ptC0 = GetCoordonnees(row0.X, row0.Y);
                        Point ptC1 = GetCoordonnees(row1.X, row1.Y);
                        g.DrawLine(Pens.Blue, ptC0, ptC1);
                    }
                }
            }

        }

        private void DessinerAngleVision(Graphics g)
        {
            // A full circle has no edges to mark.
            if (_AngleVisionRad == Math.PI * 2) return;

            double dx = 0;
            double dy = 0;
            // Two points at ±half the view angle, which is ±π/3 for 120°, are projected with
            // orientation 0 and joined to the centre.
            double ax = _AngleVisionRad / 2;
            cCalc.mProjectionPlan(0, ax, out dx, out dy, 0);
            Point pt0 = GetCoordonnees(dx, dy);
            cCalc.mProjectionPlan(0, -ax, out dx, out dy, 0);
            Point pt1 = GetCoordonnees(dx, dy);
            Point ptC = new Point(_CentreImage.X, _CentreImage.Y);
            // A dark grey pen is created here and disposed after both lines.
            using (Pen myPen = new Pen(Color.FromArgb(55, 55, 55)))
            {
                g.DrawLine(myPen, pt0, ptC);
                g.DrawLine(myPen, pt1, ptC);
            }
        }

        private void DessinerInfosObjet(Graphics g)
        {
            // Only the first row is used; in single-object mode the view is filtered to one id.
            if (_DvObjet.Count == 0) return;
            DataRowView drv = _DvObjet[0];
            DsPlanetarium.ObjetRow row = (DsPlanetarium.ObjetRow)drv.Row;
            Brush myBrush = Brushes.LightBlue;

            string pLib = row.LibObjet;
            string pType = row.TypeObjet;
            string pConstellation = row.Constellation;
            // Heights and azimuths show one decimal and a degree sign, for example 12.3 °.
            string pHauteur = cT.Trans(1120, "Hauteur") + " : " + row.HauteurDeg.ToString("0.0 °");
            string pAzimut = cT.Trans(1130, "Azimut") + " : " + row.AzimutDeg.ToString("0.0 °");
            string pDimMax = cT.Trans(2680, "Dim max.") + " : " + row.DimMax.ToString("0.0") + " '";

            string pCulmine = cT.Trans(1040, "Culmine") + " : " + row.Culmine.ToString();
            string pCoucher = cT.Trans(1050, "Coucher") + " : " + row.Coucher.ToString();
            string pLever = cT.Trans(1030, "Lever") + " : " + row.Lever.ToString();

            string pDateObs = cT.Trans(2950, "Date") + " : " + _ParamObs.pLocation.pDateObservation.ToShortDateString();
            string pHeureObs = cT.Trans(2960, "Heure") + " : " + _ParamObs.pLocation.pDateObservation.ToShortTimeString();
            string pLieuObs = cT.Trans(1750, "Lieu") + " : " + _ParamObs.pLocation.pVille;

            // Three lines sit in each corner. Left blocks start at the margin, right blocks are
            // measured so they end at the margin, and bottom blocks stack upward from the lower
            // edge.
            g.DrawString(pLib, this.Font, myBrush, _TailleBordure, _TailleBordure);
            g.DrawString(pType, this.Font, myBrush, _TailleBordure, _TailleBordure + this.Font.Height);
            g.DrawString(pConstellation, this.Font, myBrush, _TailleBordure, _TailleBordure + 2 * this.Font.Height);

            g.DrawString(pHauteur, this.Font, myBrush, this.Width - g.MeasureString(pHauteur, this.Font).Width - _TailleBordure, _TailleBordure);
            g.DrawString(pAzimut, this.Font, myBrush, this.Width - g.MeasureString(pAzimut, this.Font).Width - _TailleBordure, _TailleBordure + this.Font.Height);
            g.DrawString(pDimMax, this.Font, myBrush, this.Width - g.MeasureString(pDimMax, this.Font).Width - _TailleBordure, _TailleBordure + 2 * this.Font.Height);

            g.DrawString(pLever, this.Font, myBrush, _TailleBordure, this.Height - this.Font.Height - _TailleBordure);
            g.DrawString(pCoucher, this.Font, myBrush, _TailleBordure, this.Height - 2 * this.Font.Height - _TailleBordure);
            g.DrawString(pCulmine, this.Font, myBrush, _TailleBordure, this.Height - 3 * this.Font.Height - _TailleBordure);

            g.DrawString(pDateObs, this.Font, myBrush, this.Width - g.MeasureString(pDateObs, this.Font).Width - _TailleBordure, this.Height - this.Font.Height - _TailleBordure);
            g.DrawString(pHeureObs, this.Font, myBrush, this.Width - g.MeasureString(pHeureObs, this.Font).Width - _TailleBordure, this.Height - 2 * this.Font.Height - _TailleBordure);
            g.DrawString(pLieuObs, this.Font, myBrush, this.Width - g.MeasureString(pLieuObs, this.Font).Width - _TailleBordure, this.Height - 3 * this.Font.Height - _TailleBordure);
        }

        private void DessinerPlanete(Graphics g)
        {
            foreach (DataRowView drv in _DvPlanet)
            {
                DsPlanetarium.PlaneteRow row = (DsPlanetarium.PlaneteRow)drv.Row;

                // Only the planet with IdPlanete 1 is drawn, as a 12-pixel red disc with its name
                // 10 pixels to the right.
                if (row.IdPlanete == 1)
                {
                    Point ptC = GetCoordonnees(row.X, row.Y);
                    g.FillEllipse(Brushes.Red, ptC.X - 6, ptC.Y - 6, 12, 12);
                    SizeF szF = g.MeasureString(row.LibPlanete, this.Font);
                    g.DrawString(row.LibPlanete, this.Font, Brushes.Red, ptC.X + 10, ptC.Y - szF.Height / 2);
                }
            }

        }

        private void DessinerCiel()
        {
            // A new bitmap is built on every redraw at the current size, and the Paint handler
            // copies from it, so the projection below must use the centre and zoom set here. The
            // previous bitmap is released.
            if (_BmpInterne != null) _BmpInterne.Dispose();
            _BmpInterne = new Bitmap(picCiel.Width, picCiel.Height);
            _CentreImage = new Point(picCiel.Width / 2, picCiel.Height / 2);
            // A zoom of 0.46 of the smaller side puts the horizon circle across 92% of it, leaving
            // room for the compass labels; a 600×400 box gives 184.
            _FacteurZoom = Math.Min(picCiel.Width, picCiel.Height) * 0.46;
            using (Graphics g = Graphics.FromImage(_BmpInterne))
            {
                // Later calls paint over earlier ones, so the view-angle lines are at the bottom
                // and the planet is on top.
                DessinerAngleVision(g);
                if(_AffichageDessinConstellation) DessinerDessinConstellation(g);
                DessinerEtoiles(g);
                DessinerObjets(g);
                if (_AffichageNomConstellation) DessinerNomConstellation(g);
                DessinerEncadrement(g);
                if (_AffichageObjetSeul) DessinerInfosObjet(g);
                DessinerPlanete(g);
            }
            // Invalidate raises Paint, which copies the new bitmap to the screen.
            picCiel.Invalidate(true);
        }

        private DataView GetViewEtoile()
        {
            DataView dv = new DataView(_DsPlanetarium.Etoile);
            // InvariantCulture writes the magnitude with a dot, so 4.5 becomes "4.5" and not
            // "4,5", which the filter expression could not parse.
            dv.RowFilter = String.Format(CultureInfo.InvariantCulture, "HauteurRad > 0 AND Magnitude <= {0}", _MagnitudeEtoile);
            return dv;
        }

        private DataView GetViewObjet()
        {
            DataView dv = new DataView(_DsPlanetarium.Objet);
            // The object filter is built from the observation settings by cCalculCiel.
            dv.RowFilter = cCalculCiel.mGetFiltreObjet(_ParamObs);
            return dv;
        }

        private DataView GetViewDessin()
        {
            // Segments are not filtered, because the horizon test has to look at both ends of each
            // pair during drawing.
            DataView dv = new DataView(_DsPlanetarium.SegmentDessin);
            return dv;
        }

        private DataView GetViewNomConstellation()
        {
            DataView dv = new DataView(_DsPlanetarium.Constellation);
            dv.RowFilter = "HauteurRad > 0";
            return dv;
        }

        private DataView GetViewPlanet()
        {
            DataView dv = new DataView(_DsPlanetarium.Planete);
            dv.RowFilter = "HauteurRad > 0";
            return dv;
        }

        /// <summary>
        /// Replaces the object filter with one id and projects only that view again; the other
        /// views keep their earlier coordinates, and the full object list returns only on the next
        /// call to the dataset overload.
        /// </summary>
        public void mDisplay(int idObjet)
        {
            _AffichageObjetSeul = true;
            _DvObjet.RowFilter = "IdObjet = " + idObjet.ToString();
            cCalc.mProjectionPlan(_DvObjet, _AngleOrientationRad);
            DessinerCiel();
        }

        public void mDisplay(cParametreObservation paramObs, DsPlanetarium dsPlanetarium)
        {
            _ParamObs = new cParametreObservation();
            // The name font is one point smaller than the control font. A control font of 1 point
            // or less would make this size invalid. The font of the previous call is released.
            if (_FontNomObjet != null) _FontNomObjet.Dispose();
            // The name font is one point smaller than the control font; a control font of 1 point
            // or less would make this size invalid, and the previous font is released first.
            _FontNomObjet = new Font(this.Font.FontFamily, this.Font.Size - 1);

            // The compass table is rebuilt on each call; its DefaultView has no filter.
            DataTable dtOrient = CreateTablePointCardinaux();
            _DvPointsCardinaux = dtOrient.DefaultView;

            _DsPlanetarium = dsPlanetarium;
            _ParamObs = paramObs;
            _AffichageNomConstellation = paramObs.pNomConstellation;
            _AngleVisionRad = paramObs.pAngleVisionRad;
            _AngleOrientationRad = paramObs.pAngleOrientationRad;
            _MagnitudeEtoile = paramObs.pMagnitudeEtoile;
            // Each full display starts out of single-object mode.
            _AffichageObjetSeul = false;

            _DvEtoile = GetViewEtoile();
            _DvObjet = GetViewObjet();
            _DvDessin = GetViewDessin();
            _DvNomConstellation = GetViewNomConstellation();
            _DvPlanet = GetViewPlanet();

            CalculerCoordonneesPlanes();
            DessinerCiel();
        }

        private void picCiel_MouseDown(object sender, MouseEventArgs e)
        {
            // Reverses GetCoordonnees: with zoom 184 and centre (300,200), a click at (392,154)
            // gives x = 0.5 and y = -0.25.
            double x = (e.X - _CentreImage.X) / _FacteurZoom;
            double y = (e.Y - _CentreImage.Y) / _FacteurZoom;
            double hauteur = 0;
            double azimut = 0;

            cCalc.mCoordProjectionPlan(x, y, _AngleOrientationRad, out hauteur, out azimut);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The bitmap and name font are released along with the components when disposing.
            if (disposing && _BmpInterne != null) _BmpInterne.Dispose();
            if (disposing && _FontNomObjet != null) _FontNomObjet.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the black picture box that fills the control and connects its mouse, paint and
        /// resize handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.picCiel = new PictureBox();
            ((ISupportInitialize)(this.picCiel)).BeginInit();
            this.SuspendLayout();
            // 
            // picCiel
            // 
            this.picCiel.BackColor = Color.Black;
            this.picCiel.Dock = DockStyle.Fill;
            this.picCiel.Location = new Point(0, 0);
            this.picCiel.Name = "picCiel";
            this.picCiel.Size = new Size(623, 587);
            this.picCiel.TabIndex = 1;
            this.picCiel.TabStop = false;
            this.picCiel.MouseDown += new MouseEventHandler(this.picCiel_MouseDown);
            this.picCiel.Paint += new PaintEventHandler(this.picCiel_Paint);
            this.picCiel.Resize += new EventHandler(this.picCiel_Resize);
            // 
            // MyPlanetarium
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.picCiel);
            this.Name = "MyPlanetarium";
            this.Size = new Size(623, 587);
            ((ISupportInitialize)(this.picCiel)).EndInit();
            this.ResumeLayout(false);
        }

    }
}
