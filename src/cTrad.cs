using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace BrareLor
{
    /// <summary>
    /// Static lookup from text identifiers to translated strings; mInit must run before any lookup,
    /// since _Trad is null until then.
    /// </summary>
    public sealed class cTrad
    {
        private static Dictionary<int, string> _Trad = null;

        /*
         *  Traduit l'ensemble des objets de la fenêtre à partir des tags
         */
        private static void TraduireControl(Control c)
        {
            // A control with no tag gets "@" prepended to its text, marking it as untranslated; a
            // non-numeric tag makes Convert.ToInt32 throw.
            if (c.Tag != null && c.Tag.ToString() != "")
            {
                // An identifier missing from the table yields "@" alone, replacing the designer
                // text.
                c.Text = mGetString(Convert.ToInt32(c.Tag));
            }
            else
            {
                c.Text = "@" + c.Text;
            }
            foreach (Control ctl in c.Controls)
            {
                TraduireControl(ctl);
            }
        }

        /*
        *  Permet de traduire les menus
        */
        private static void TraduireMenu(ToolStripMenuItem mnu)
        {
            // Unlike controls, a tag of only spaces counts as absent here.
            if (mnu.Tag != null && mnu.Tag.ToString().Trim() != "")
            {
                mnu.Text = mGetString(Convert.ToInt32(mnu.Tag));
            }
            else
            {
                mnu.Text = "@" + mnu.Text;
            }
            // Separators and other non-menu items in the drop-down are skipped.
            foreach (object o in mnu.DropDownItems)
            {
                if (o is ToolStripMenuItem)
                    TraduireMenu((ToolStripMenuItem)o);
            }
        }

        /// <summary>
        /// Retourne une string correspondant à l'id passé en paramétre
        /// </summary>
        /// <param name="idString">Identifiant de recherche</param>
        /// <returns>Texte traduit ou @</returns>
        public static string mGetString(int idString)
        {
            if (_Trad.ContainsKey(idString))
                return _Trad[idString];
            else
                return "@";
        }

        /// <summary>
        /// Retourne une string correspondant à l'id passé en paramétre on par défaut
        /// </summary>
        /// <param name="idString">Identifiant de recherche</param>
        /// <param name="defValue">Valeur par défaut</param>
        /// <returns>Texte traduit ou valeur par défaut</returns>
        public static string mGetString(int idString, string defValue)
        {
            if (_Trad.ContainsKey(idString))
                return _Trad[idString];
            else
                return defValue;
        }

        /// <summary>
        /// Initialiser les langages à partir d'un fichier xml.
        /// </summary>
        /// <param name="cultureString">Langage</param>
        public static void mInit(string cultureString)
        {
            string basepath = System.IO.Path.GetDirectoryName(Application.ExecutablePath);
            string fullPath = System.IO.Path.Combine(basepath, cultureString + ".xml");

            DsLang ds = new DsLang();
            DataTable dt = ds.Tables["Language"];

            _Trad = new Dictionary<int, string>();
            // A missing language file leaves the dictionary empty, so every lookup falls back to
            // "@" or its default value.
            if (System.IO.File.Exists(fullPath))
                dt.ReadXml(fullPath);
            // A duplicate Id in the file makes Dictionary.Add throw, leaving the table partly
            // filled.
            foreach (DataRow row in dt.Rows)
                _Trad.Add(Convert.ToInt32(row["Id"]), row["Trad"].ToString());
        }

        /// <summary>
        /// Traduit la fenêtre courante
        /// </summary>
        /// <param name="f">Fenetre courante</param>
        public static void mTraduireFenetre(Form f)
        {
            //Traduire les menus s'il y en a
            if (f.MainMenuStrip != null)
            {
                // The cast assumes every top-level item is a ToolStripMenuItem; any other item
                // type throws.
                foreach (ToolStripMenuItem mnu in f.MainMenuStrip.Items)
                    TraduireMenu(mnu);
            }
            //Puis les autres objets
            TraduireControl(f);
        }


    }
}
