/*
 * Holds the equipment catalogue in one DataSet. Four typed tables cover telescopes, eyepieces,
 * Barlows and cameras, and three lookup tables of plain DataRow hold the choice lists; every table
 * is declared by a column-spec string passed to cTableTypee. The typed tables are also kept in
 * properties, so callers reach them without a name lookup, while the lookup tables are reached
 * only through Tables by name. mSave hands the whole set to cCommun.mSaveXml with the path from
 * cParameters.
 */
using System.Data;

namespace BrareLor
{
    /// <summary>
    /// Matériel : télescopes, oculaires, Barlows, caméras et leurs tables de choix.
    /// </summary>
    public class DsMatos : DataSet, IMyDataSet
    {
        /// <summary>
        /// Each property is set once in the constructor to the same instance that is added to
        /// Tables, so the property and the collection always name the same table.
        /// </summary>
        public TelescopeDataTable Telescope { get; private set; }
        public OculaireDataTable Oculaire { get; private set; }
        public BarlowDataTable Barlow { get; private set; }
        public CameraDataTable Camera { get; private set; }

        public DsMatos()
        {
            DataSetName = "DsMatos";
            Tables.Add(Telescope = new TelescopeDataTable());
            Tables.Add(Oculaire = new OculaireDataTable());
            Tables.Add(Barlow = new BarlowDataTable());
            Tables.Add(Camera = new CameraDataTable());
            // These rows are plain DataRow and are read through the string indexer. The typed
            // tables carry columns of the same names (IdCoulant in Oculaire and Barlow,
            // IdTypeTelescope in Telescope, IdCouleur in Camera), but no DataRelation links them
            // in this set.
            Tables.Add(new cTableTypee<DataRow>("Coulant", "*IdCoulant:i, LibCoulant"));
            Tables.Add(new cTableTypee<DataRow>("TypeTelescope", "*IdTypeTelescope:i, LibTypeTelescope"));
            Tables.Add(new cTableTypee<DataRow>("CapteurCouleur", "*IdCouleur:i, LibCouleur"));
        }

        /// <summary>
        /// Delegates the whole write to cCommun.mSaveXml at cParameters.pFullPathFichierMatos and
        /// passes its result back unchanged.
        /// </summary>
        public bool mSave()
        {
            return cCommun.mSaveXml(this, cParameters.pFullPathFichierMatos);
        }

        public class TelescopeDataTable : cTableTypee<TelescopeRow>
        {
            /// <summary>
            /// TelescopeRow unboxes Diametre and Focale as int, so the :i suffix must give Int32
            /// columns or those getters throw InvalidCastException.
            /// </summary>
            public TelescopeDataTable() : base("Telescope", "Nom, IdTypeTelescope:i, Diametre:i=0, Focale:i=0, Poids:d=0, LongueurTube:d=0, Prix:d=0, Commentaire") { }
        }

        public class OculaireDataTable : cTableTypee<OculaireRow>
        {
            /// <summary>
            /// Focale is :d here but :i in Telescope, and OculaireRow.Focale unboxes it as double
            /// to match; a suffix and a getter cast that disagree throw on read.
            /// </summary>
            public OculaireDataTable() : base("Oculaire", "Nom, Focale:d=0, Champ:i=0, Poids:d=0, ReliefOeuil:d=0, FormuleOptique, IdCoulant:i, Prix:d=0, Commentaire") { }
        }

        public class BarlowDataTable : cTableTypee<BarlowRow>
        {
            public BarlowDataTable() : base("Barlow", "Nom, Multiplicateur:d=1, IdCoulant:i, FormuleOptique, Prix:d=0, Commentaire") { }
        }

        public class CameraDataTable : cTableTypee<CameraRow>
        {
            /// <summary>
            /// Only Nom, NbPixelX, NbPixelY, TaillePixel and Binning have typed accessors on
            /// CameraRow; the other columns, such as FWC or QEHalpha, are read through the row
            /// indexer.
            /// </summary>
            public CameraDataTable() : base("Camera", "Nom, IdCouleur:i, Capteur, NbPixelX:i=0, NbPixelY:i=0, TaillePixel:d=0, Binning:i=1, Poids:d=0, InterfacePC, Refroidissement:d=0, Prix:d=0, FWC:d=0, QEHalpha:d=0, QEmax:d=0, Commentaire") { }
        }

        public class TelescopeRow : DataRow
        {
            /// <summary>
            /// Internal constructor with the DataRowBuilder signature that DataTable uses when it
            /// creates rows, so code outside the assembly cannot build one directly.
            /// </summary>
            internal TelescopeRow(DataRowBuilder rb) : base(rb) { }
            /// <summary>
            /// An unboxing cast throws if the cell holds DBNull or a value of another type, so the
            /// column must hold an int before this getter is used.
            /// </summary>
            public int Diametre { get { return (int)this["Diametre"]; } set { this["Diametre"] = value; } }
            public int Focale { get { return (int)this["Focale"]; } set { this["Focale"] = value; } }
        }

        public class OculaireRow : DataRow
        {
            internal OculaireRow(DataRowBuilder rb) : base(rb) { }
            /// <summary>
            /// The as cast turns DBNull into null instead of throwing, unlike the numeric getters
            /// beside it.
            /// </summary>
            public string Nom { get { return this["Nom"] as string; } set { this["Nom"] = value; } }
            public double Focale { get { return (double)this["Focale"]; } set { this["Focale"] = value; } }
            public int Champ { get { return (int)this["Champ"]; } set { this["Champ"] = value; } }
        }

        public class BarlowRow : DataRow
        {
            internal BarlowRow(DataRowBuilder rb) : base(rb) { }
            public double Multiplicateur { get { return (double)this["Multiplicateur"]; } set { this["Multiplicateur"] = value; } }
        }

        public class CameraRow : DataRow
        {
            internal CameraRow(DataRowBuilder rb) : base(rb) { }
            public string Nom { get { return this["Nom"] as string; } set { this["Nom"] = value; } }
            public int NbPixelX { get { return (int)this["NbPixelX"]; } set { this["NbPixelX"] = value; } }
            public int NbPixelY { get { return (int)this["NbPixelY"]; } set { this["NbPixelY"] = value; } }
            public double TaillePixel { get { return (double)this["TaillePixel"]; } set { this["TaillePixel"] = value; } }
            public int Binning { get { return (int)this["Binning"]; } set { this["Binning"] = value; } }
        }
    }
}
