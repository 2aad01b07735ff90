using System;

namespace BrareLor
{
    /// <summary>
    /// Static holder for the program's identity strings, the image folder name and the default
    /// author details.
    /// </summary>
    public static class cVersion
    {
        /// <summary>
        /// Initialiser les informations
        /// </summary>
        public static void mInit()
        {
            _Auteur = "Jean Exemple";
            _Email = "contact@astro-editeur.example";
        }
        /// <summary>
        /// Auteurs de la version
        /// </summary>
        public static string _Manufacturer = "Editeur Exemple";
        /// <summary>
        /// Nom interne de l'application
        /// </summary>
        public static string _ProductName = "BrareLor";
        /// <summary>
        /// Numéro de version de l'application.
        /// </summary>
        public static string _ProductVersion = "0.0.9";

        /// <summary>
        /// Built once when the class is first used, from the two fields declared above it. Changing
        /// _ProductVersion later does not update this string.
        /// </summary>
        public static string _AppFullName = _ProductName + " V" + _ProductVersion;
        /// <summary>
        /// Auteurs de la version
        /// </summary>
        public static string _Auteur = "Jean Exemple";
        /// <summary>
        /// Email de l'auteur
        /// </summary>
        public static string _Email = "contact@astro-editeur.example";
        /// <summary>
        /// Date version
        /// </summary>
        public static DateTime _DateVersion = new DateTime(2013, 04, 01);
        /// <summary>
        /// adresse de quelques catalogues étoiles
        /// </summary>
        public static string _AdresseSkySurvey = "http://www.sdss.org/";
        /// <summary>
        /// site web principal
        /// </summary>
        public static string _SiteWebUs = "http://www.astro-editeur.example/BrareLor/";
        public static string _SiteWebFr = "http://www.astro-editeur.example/BrareLor/Fr/";
        /// <summary>
        /// Bare folder name with no path.
        /// </summary>
        public static string _DossierImages = "Img";
    }
}
