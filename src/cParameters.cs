/*
 * Builds every data file path from one base folder, the executable's, and keeps user settings as
 * child elements of a Parametres root in an XML file. Each get and each set reloads that file from
 * disk, so nothing is cached and a set is seen by the very next get; a set rewrites the whole
 * file. Values are written as invariant-culture text and read back by conversion to the type of
 * the caller's default, and integer lists are stored as one semicolon-joined string.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;

namespace BrareLor
{
    /// <summary>
    /// Noms des fichiers de données, à côté de l'exécutable, et paramètres de l'utilisateur
    /// conservés d'une exécution à l'autre dans un fichier relu à chaque accès.
    /// </summary>
    public static class cParameters
    {
        /// <summary>
        /// _Dossier is the only base for the paths below; the tests replace it by reflection to
        /// point at a temporary folder.
        /// </summary>
        private static string _Dossier = Path.GetDirectoryName(Application.ExecutablePath);

        public static string pNomFichierPlanetarium = "Planetarium.xml";
        public static string pNomFichierLieu = "Lieu.xml";

        /// <summary>
        /// The paths are recomputed on each access, so a new _Dossier or file name field takes
        /// effect at once.
        /// </summary>
        public static string pFullPathFichierPlanetarium { get { return Path.Combine(_Dossier, pNomFichierPlanetarium); } }
        public static string pFullPathFichierLieu { get { return Path.Combine(_Dossier, pNomFichierLieu); } }
        public static string pFullPathFichierMatos { get { return Path.Combine(_Dossier, "Matos.xml"); } }
        public static string pFullPathFichierParametres { get { return Path.Combine(_Dossier, "Parametres.xml"); } }
        public static string pDossierCatalogue { get { return Path.Combine(_Dossier, "Catalogue"); } }
        public static string pDossierImages { get { return Path.Combine(_Dossier, cVersion._DossierImages); } }

        private static XElement LireParametres()
        {
            if (File.Exists(pFullPathFichierParametres))
                return XElement.Load(pFullPathFichierParametres);
            // With no file yet an empty root is returned, so each get falls back to its default.
            return new XElement("Parametres");
        }

        /// <summary>
        /// Retourne la valeur enregistrée sous ce nom, dans le type de la valeur par défaut.
        /// </summary>
        public static T mGetParameter<T>(string nom, T defaut)
        {
            XElement parametre = LireParametres().Element(nom);
            if (parametre == null)
                return defaut;
            // The type comes from the default: "225" read with default 180 gives the int 225, and
            // "False" read with default true gives false.
            return (T)Convert.ChangeType(parametre.Value, typeof(T), CultureInfo.InvariantCulture);
        }

        public static void mSetParameter(string nom, object valeur)
        {
            XElement parametres = LireParametres();
            parametres.SetElementValue(nom, Convert.ToString(valeur, CultureInfo.InvariantCulture));
            parametres.Save(pFullPathFichierParametres);
        }

        public static List<int> mGetParameterList(string nom, List<int> defaut)
        {
            string liste = mGetParameter(nom, "");
            if (liste == "")
                return defaut;
            // For example "2;5" gives [2, 5]; the empty string is checked first because splitting
            // it would give one empty entry that int.Parse cannot read.
            return liste.Split(';').Select(int.Parse).ToList();
        }

        public static void mSetParameterList(string nom, List<int> valeurs)
        {
            mSetParameter(nom, string.Join(";", valeurs));
        }
    }
}
