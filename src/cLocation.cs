/*
 * Holds one observation setting in public mutable fields, defaulting to the current time and zero
 * zone and coordinates, with == comparing values field by field.
 */
using System;
using System.Windows.Forms;

namespace BrareLor
{
    public class cLocation
    {
        public DateTime pDateObservation = DateTime.Now;
        public double pZone = 0.0;
        public double pLongitudeRad = 0.0;
        public double pLatitudeRad = 0.0;
        public string pVille = "";

        public override bool Equals(object obj)
        {
            // The same fields as ==, so collections agree with it.
            return this == (obj as cLocation);
        }

        public override int GetHashCode()
        {
            return pDateObservation.GetHashCode() ^ pZone.GetHashCode() ^ pLongitudeRad.GetHashCode() ^ pLatitudeRad.GetHashCode();
        }

        public static bool operator ==(cLocation left, cLocation right)
        {
            // Null equals only null, and no field of a null operand is read.
            if (ReferenceEquals(left, right)) return true;
            if (ReferenceEquals(left, null) || ReferenceEquals(right, null)) return false;
            // DateTime equality compares ticks only, so equal ticks with a different Kind still
            // match.
            bool B1 = left.pDateObservation == right.pDateObservation;

            bool B2 = left.pZone == right.pZone;
            // Coordinates are compared exactly, with no tolerance.
            bool B3 = left.pLongitudeRad == right.pLongitudeRad;
            bool B4 = left.pLatitudeRad == right.pLatitudeRad;

            return B1 && B2 && B3 && B4;
        }

        public static bool operator !=(cLocation left, cLocation right)
        {
            // Negates == so both operators always agree.
            return !(left == right);
        }
    }
}
