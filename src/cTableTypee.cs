using System;
using System.Data;
using System.Globalization;
using System.Reflection;

namespace BrareLor
{
    /// <summary>
    /// Base des tables typées des DataSet : les colonnes sont décrites par "Nom:type=défaut"
    /// séparés par des virgules ; type s (texte, par défaut), i (entier), d (réel) ou t (durée),
    /// une * devant le nom marque la clé.
    /// </summary>
    public class cTableTypee<TRow> : TypedTableBase<TRow> where TRow : DataRow
    {
        public cTableTypee(string nomTable, string colonnes)
        {
            TableName = nomTable;
            foreach (string colonne in colonnes.Split(','))
            {
                string[] defaut = colonne.Trim().Split('=');
                string[] nomType = defaut[0].Split(':');
                Type type = typeof(string);
                if (nomType.Length > 1)
                    type = nomType[1] == "i" ? typeof(int) : nomType[1] == "d" ? typeof(double) : typeof(TimeSpan);
                DataColumn col = Columns.Add(nomType[0].TrimStart('*'), type);
                if (defaut.Length > 1)
                    col.DefaultValue = Convert.ChangeType(defaut[1], type, CultureInfo.InvariantCulture);
                if (nomType[0].StartsWith("*"))
                    PrimaryKey = new DataColumn[] { col };
            }
        }

        protected override Type GetRowType()
        {
            return typeof(TRow);
        }

        protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
        {
            return (TRow)Activator.CreateInstance(typeof(TRow), BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { builder }, null);
        }

        protected TRow mNewRow()
        {
            return (TRow)NewRow();
        }

        protected TRow mFind(object cle)
        {
            return (TRow)Rows.Find(cle);
        }
    }
}
