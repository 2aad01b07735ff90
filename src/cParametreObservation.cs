using System;
using System.Collections.Generic;

namespace BrareLor
{
    /// <summary>
    /// Conditions d'observation : lieu et date, direction et angle de vision, filtres des étoiles
    /// et des objets affichés.
    /// </summary>
    public class cParametreObservation
    {
        public cLocation pLocation = new cLocation();
        public double pAngleOrientationRad = Math.PI;
        public double pAngleVisionRad = Math.PI * 2;
        public bool pNomConstellation = true;
        public bool pPhotoObjet = false;
        public List<int> pListTypeObjet = new List<int>();
        public int pNbTypeObjetTotal = 0;
        public double pMagnitudeEtoile = 5;
        public double pMagnitudeObjet = 12;
        public double pMagnitudeSurfObjet = 15;
        public double pTailleMinObjet = 0;
    }
}
