using System.Data;

namespace BrareLor
{
    /// <summary>
    /// Textes d'une langue : identifiant et traduction.
    /// </summary>
    public class DsLang : DataSet
    {
        public DsLang()
        {
            DataSetName = "DsLang";
            Tables.Add(new cTableTypee<DataRow>("Language", "Id:i, Trad"));
        }
    }
}
