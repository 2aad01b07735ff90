/*
 * Draws marker shapes centred on a point, where rayon is half the width of the shape. Each helper
 * creates and releases its own brush or pen. The star is filled, and the square, circle, oval and
 * cross are outlines in the given colour.
 */
using System.Drawing;

namespace BrareLor
{
    public sealed class cDessin
    {
        public static void mDessinerEtoile(Graphics g, int X, int Y, int rayon, Color color)
        {
            using (SolidBrush brush = new SolidBrush(color)) g.FillEllipse(brush, X - rayon, Y - rayon, rayon * 2, rayon * 2);
        }
        public static void mDessinerCarre(Graphics g, int X, int Y, int rayon, Color color)
        {
            using (Pen pen = new Pen(color)) g.DrawRectangle(pen, X - rayon, Y - rayon, rayon * 2, rayon * 2);
        }
        public static void mDessinerRond(Graphics g, int X, int Y, int rayon, Color color)
        {
            using (Pen pen = new Pen(color)) g.DrawEllipse(pen, X - rayon, Y - rayon, rayon * 2, rayon * 2);
        }
         public static void mDessinerOval(Graphics g, int X, int Y, int rayon, Color color)
        {
            // The oval is 3 px wider than the circle, and all of the extra width is on the left
            // side.
            using (Pen pen = new Pen(color)) g.DrawEllipse(pen, X - rayon- 3, Y - rayon, rayon * 2 + 3, rayon * 2);
         }
        public static void mDessinerCroix(Graphics g, int X, int Y, int rayon, Color color)
        {
            using (Pen pen = new Pen(color))
            {
                // Both strokes are 2 × rayon long and cross at (X, Y).
                g.DrawLine(pen, X - rayon, Y, X + rayon, Y);
                g.DrawLine(pen, X, Y - rayon, X, Y + rayon);
            }
        }
      
    }
}
