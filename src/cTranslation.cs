/*
 * Loads a tab-separated translation file for a culture into an id-to-text dictionary and uses it
 * to translate forms. TranslateForm walks a form's controls and tool strip items recursively, and
 * any whose Tag parses as an integer gets its Text replaced when that id is known. Init must run
 * before Trans or TranslateForm, since it creates the dictionary they read. Init also appends the
 * culture name to the planetarium and place file names in cParameters. cLanguages holds a fixed
 * list of two language entries.
 */
using System;
using System.Collections.Generic;
using System.Text;

using System.Windows.Forms;
using System.IO;


namespace BrareLor
{

    public static class cT
    {
        private static string _CultureName = "";
        /// <summary>
        /// Created by Init and null before that, so Trans and TranslateForm require Init first.
        /// </summary>
        private static Dictionary<int, string> _Dictionnary = null;

        public static void Init(string cultureName)
        {
            _CultureName = cultureName;
            _Dictionnary = new System.Collections.Generic.Dictionary<int, string>();   
            LoadFiletranslation(cultureName);
            SetCatalogToUse(cultureName);
        }



        /// <summary>
        /// Inserts the culture before the extension; e.g. culture Fra turns a.dat into a_Fra.dat.
        /// Only the file name and extension are kept, so any directory part is dropped.
        /// </summary>
        private static void SetCatalogToUse(string cultureName)
        {
            cParameters.pNomFichierPlanetarium = Path.GetFileNameWithoutExtension(cParameters.pNomFichierPlanetarium) + "_" + cultureName + Path.GetExtension(cParameters.pNomFichierPlanetarium);
            cParameters.pNomFichierLieu = Path.GetFileNameWithoutExtension(cParameters.pNomFichierLieu) + "_" + cultureName + Path.GetExtension(cParameters.pNomFichierLieu);
        }


        /// <summary>
        /// Returns whether any entry was loaded. A missing file, a file of 1,000,000 bytes or more,
        /// or one without both header lines leaves nothing loaded.
        /// </summary>
        private static bool LoadFiletranslation(string cultureName)
        {
            
            const char sep = '\t';
            String fileName = "Lang_" + cultureName + ".ini";
            String f = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), fileName);

            int id = 0;

            FileInfo fi = new FileInfo(f);
            if (fi.Exists && fi.Length < 1000000)
            { 
                String[] lines = File.ReadAllLines(fi.FullName, Encoding.UTF7);
                // At least three lines are needed: the LANGUAGE and VERSION headers, checked
                // case-insensitively, then entries starting on the third line.
                if (lines.Length > 2)
                {
                    if (lines[0].ToUpper().StartsWith("LANGUAGE\t") && lines[1].ToUpper().StartsWith("VERSION\t"))
                    {
                        for (int i = 2; i < lines.Length; i++)
                        {
                            string[] vars = lines[i].Split(sep);
                            // Lines without a tab or with a non-integer first field are skipped,
                            // such as blanks or notes. Any text after a second tab is ignored.
                            if (vars.Length > 1 && int.TryParse(vars[0], out id))
                            {
                                // A duplicate id or a blank text stops loading with an exception,
                                // and entries added so far stay in the dictionary.
                                if (!_Dictionnary.ContainsKey(id))
                                {
                                    string str = vars[1];
                                    if (str.Trim() != "")
                                    {
                                        _Dictionnary.Add(id, str);
                                    }
                                    else
                                    {
                                        throw new System.Exception("Empty string id : " + id);
                                    }
                                }
                                else
                                {
                                    throw new System.Exception("Duplicated string id : " + id);
                                }
                            }
                        }
                    }
                }
            }

            return _Dictionnary.Count > 0;
        }


        /// <summary>
        /// Falls back to the caller's default text when the id is absent; e.g. Trans(1540, text)
        /// returns text when no file was loaded.
        /// </summary>
        public static string Trans(int id, string defString)
        {
            if (_Dictionnary.ContainsKey(id))
            {
                return _Dictionnary[id];
            }

            return defString;
        }

        /// <summary>
        /// A null or non-numeric Tag leaves the text alone. A numeric Tag with an unknown id passes
        /// the current text as the default, so it is also unchanged.
        /// </summary>
        private static void TransControl(Control ctl)
        {
            int id = 0;
            if (ctl.Tag != null && int.TryParse(ctl.Tag.ToString(), out id))
            {
                ctl.Text = Trans(id, ctl.Text);
            }

        }

        private static void TransItem(ToolStripItem item)
        {
            int id = 0;
            if (item.Tag != null && int.TryParse(item.Tag.ToString(), out id))
            {
                item.Text = Trans(id, item.Text);
            }
        }

        /// <summary>
        /// The form's own title is translated first, then each child through TranslateChildControl.
        /// </summary>
        public static void TranslateForm(Form form)
        {
            TransControl(form);

            foreach (Control c in form.Controls)
            {
                TranslateChildControl(c);
            }
        }

        /// <summary>
        /// Recurses into drop-down items so nested menu entries are translated too.
        /// </summary>
        static void TranslateChildItems(ToolStripItem item)
        {
            TransItem(item);

            if (item is ToolStripDropDownItem)
            {
                ToolStripDropDownItem ddi = item as ToolStripDropDownItem;
                foreach (ToolStripItem i in ddi.DropDownItems)
                {
                    TranslateChildItems(i);
                }
            }
        }


        /// <summary>
        /// ToolStrip items are not in Controls, so tool strips are walked through Items instead.
        /// Other controls recurse into their children, which reaches tab pages and their contents.
        /// </summary>
        static void TranslateChildControl(Control control)
        {
            TransControl(control);

            if (control is ToolStrip)
            {
                ToolStrip toolStrip = control as ToolStrip;

                foreach (ToolStripItem i in toolStrip.Items)
                {
                    TranslateChildItems(i);
                }

            }
            else
            {

                foreach (Control c in control.Controls)
                {
                    TranslateChildControl(c);
                }
            }
        }

        public static string pCultureName { get { return _CultureName; } }
    }




    /// <summary>
    /// Fixed set of two entries, listed in image-index order 0 and 1.
    /// </summary>
    public class cLanguages : List<cLanguage>
    {
        public cLanguages()
        {
            Add(new cLanguage(0, "Eng", "English"));
            Add(new cLanguage(1, "Fra", "Français"));
        }
    }


    /// <summary>
    /// Holds a language's image index, key and caption, each of which can be changed after
    /// construction.
    /// </summary>
    public class cLanguage
    {
        private int _ImageIndex = 0;
        private String _Key = "";
        private String _Caption = "";


        public cLanguage(int imageIndex, String key, String caption)
        {
            _ImageIndex = imageIndex;
            _Key = key;
            _Caption = caption;
        }


        public Int32 ImageIndex
        {
            get { return _ImageIndex; }
            set { _ImageIndex = value; }
        }

        public String Caption
        {
            get { return _Caption; }
            set { _Caption = value; }
        }

        public String Key
        {
            get { return _Key; }
            set { _Key = value; }
        }



    }


}
