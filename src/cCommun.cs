/*
 * Static helpers for Windows Forms screens and data tables. They build DataGridView columns bound
 * to data fields, append a row to a DataTable, find an unused numbered file name, and walk a
 * control tree to clear its bindings or make its text boxes read-only. The last helper saves a
 * DataSet as XML. The helpers share no state and can be called in any order.
 */
using System.Data;

using System.Windows.Forms;
using System.IO;


namespace BrareLor
{
    public static class cCommun
    {
        public static DataGridViewTextBoxColumn mCreerColonne(string mappingName, string libelle, int largeur, DataGridViewContentAlignment Alignment)
        {
            DataGridViewTextBoxColumn column = new DataGridViewTextBoxColumn();

            column.DataPropertyName = mappingName;
            column.HeaderText = libelle;
            column.Width = largeur;
            column.DefaultCellStyle.Alignment = Alignment;

            return column;
        }

        /// <summary>
        /// The grid cell holds the valueMemberCombo value of the chosen list item and shows its
        /// displayMemberCombo text. DataPropertyName ties that stored value to the grid row's
        /// field.
        /// </summary>
        public static DataGridViewComboBoxColumn mCreerColonneCombo(BindingSource bindingSourceCombo, string valueMemberCombo, string displayMemberCombo, string mappingName, string libelle, int largeur, DataGridViewContentAlignment Alignment)
        {
            DataGridViewComboBoxColumn column = new DataGridViewComboBoxColumn();

            column.DataSource = bindingSourceCombo;
            column.DisplayMember = displayMemberCombo ;
            column.ValueMember = valueMemberCombo ;

            column.DataPropertyName = mappingName;
            column.HeaderText = libelle;
            column.Width = largeur;
            column.DefaultCellStyle.Alignment = Alignment;

            return column;
        }

        public static DataGridViewTextBoxColumn mCreerColonne(string mappingName, string libelle, int largeur, DataGridViewContentAlignment Alignment, string format)
        {
            DataGridViewTextBoxColumn column = new DataGridViewTextBoxColumn();

            column.DataPropertyName = mappingName;
            column.HeaderText = libelle;
            column.Width = largeur;
            column.DefaultCellStyle.Alignment = Alignment;

            // An empty format leaves the cell style's existing format in place.
            if (format != "")
                column.DefaultCellStyle.Format = format;

            return column;
        }

        public static void mAddRow(DataTable dt, object[] valeurs)
        {
            DataRow dr = dt.NewRow();
            // Values are matched to the table's columns by position, so the array must follow the
            // column order.
            dr.ItemArray = valeurs;
            dt.Rows.Add(dr);
        }

        /// <summary>
        /// Tries "name (1).ext", then "(2)" and so on, and returns the first path not on disk, for
        /// example "Export (1).xml" for "Export" and "xml". The extension is given without its dot.
        /// If all 999 candidates exist, the loop ends and the "(999)" path is returned.
        /// </summary>
        public static string mGetNewFileName(string dossier, string nomFichier, string extension)
        {
            string fichier = "";   
            for (int i = 1; i < 1000; i++)
            {
                fichier = Path.Combine (dossier, nomFichier + " (" + i.ToString() + ")." + extension);

                if (!File.Exists (fichier))
                    break;
            }
            return fichier;
        }

        public static void mClearBindings(Control control)
        {
            // The combo's list source is detached before its text is blanked.
            if (control is ComboBox)
            {
                ((ComboBox)control).DataSource = null;
                control.Text = "";
            }

            if (control.DataBindings.Count > 0)
            {
                // Bindings are removed first, so the text is blanked only once it is no longer
                // tied to a data field.
                control.DataBindings.Clear();
                control.Text = "";
            }
            // Recursion reaches every nested child, so clearing a form or panel clears its whole
            // subtree.
            foreach (Control c in control.Controls)
            {
                mClearBindings(c);
            }
        }

        /// <summary>
        /// Only TextBox and RichTextBox controls become read-only, but recursion still goes into
        /// the children of every control.
        /// </summary>
        public static void mSetReadOnly(Control control)
        {
            if (control is TextBox)
            {
                TextBox ctrl = (TextBox)control;
                ctrl.ReadOnly = true;

            }
            else if (control is RichTextBox)
            {
                RichTextBox ctrl = (RichTextBox)control;
                ctrl.ReadOnly = true;
            }

            foreach (Control c in control.Controls)
            {
                mSetReadOnly(c);
            }
        }

        /// <summary>
        /// Writes the data set to the file and marks it saved; returns whether the save succeeded.
        /// </summary>
        public static bool mSaveXml(DataSet ds, string fichier)
        {
            try
            {
                ds.WriteXml(fichier);
                // Changes are accepted only after the write succeeds, so a failed write keeps the
                // rows' pending states.
                ds.AcceptChanges();
                return true;
            }
            catch (System.Exception)
            {
                // Any exception is swallowed, and the caller learns only that the save failed.
                return false;
            }
        }
    }
}
