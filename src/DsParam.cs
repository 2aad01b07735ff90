/*
 * Keeps observation settings in one DataSet with two typed tables: places, each with city,
 * country, longitude, latitude and zone, and named orientations. Both tables are declared by
 * cTableTypee column-spec strings. The typed row classes give named access to every column of both
 * tables, and mSave writes the whole set through cCommun.mSaveXml to
 * cParameters.pFullPathFichierLieu.
 */
using System.Data;

namespace BrareLor
{
    /// <summary>
    /// Lieux d'observation (degrés, est et nord positifs, zone en heures) et orientations.
    /// </summary>
    public class DsParam : DataSet, IMyDataSet
    {
        public LieuDataTable Lieu { get; private set; }
        public OrientationDataTable Orientation { get; private set; }

        public DsParam()
        {
            DataSetName = "DsParam";
            Tables.Add(Lieu = new LieuDataTable());
            Tables.Add(Orientation = new OrientationDataTable());
        }

        /// <summary>
        /// Returns the result of cCommun.mSaveXml unchanged, so the caller sees whatever success
        /// flag the save reports.
        /// </summary>
        public bool mSave()
        {
            return cCommun.mSaveXml(this, cParameters.pFullPathFichierLieu);
        }

        public class LieuDataTable : cTableTypee<LieuRow>
        {
            public LieuDataTable() : base("Lieu", "Ville, Pays, Longitude:d=0, Latitude:d=0, Zone:d=0") { }
            /// <summary>
            /// Typed wrapper over the base mNewRow, so callers get a LieuRow without casting.
            /// </summary>
            public LieuRow NewLieuRow() { return mNewRow(); }
        }

        public class OrientationDataTable : cTableTypee<OrientationRow>
        {
            /// <summary>
            /// AngleDeg, marked with *, is the column FindByAngleDeg searches through mFind.
            /// OrientationRow unboxes it as double, so :d must give a Double column.
            /// </summary>
            public OrientationDataTable() : base("Orientation", "Orientation, *AngleDeg:d") { }
            public OrientationRow FindByAngleDeg(double angleDeg) { return mFind(angleDeg); }
        }

        public class LieuRow : DataRow
        {
            internal LieuRow(DataRowBuilder rb) : base(rb) { }
            public string Ville { get { return this["Ville"] as string; } set { this["Ville"] = value; } }
            public string Pays { get { return this["Pays"] as string; } set { this["Pays"] = value; } }
            /// <summary>
            /// Unboxing getters: a place with DBNull in Longitude, Latitude or Zone makes them
            /// throw, while Ville and Pays simply return null.
            /// </summary>
            public double Longitude { get { return (double)this["Longitude"]; } set { this["Longitude"] = value; } }
            public double Latitude { get { return (double)this["Latitude"]; } set { this["Latitude"] = value; } }
            public double Zone { get { return (double)this["Zone"]; } set { this["Zone"] = value; } }
        }

        public class OrientationRow : DataRow
        {
            internal OrientationRow(DataRowBuilder rb) : base(rb) { }
            /// <summary>
            /// The label text; it shares its name with the table and with the DataSet's Orientation
            /// property, but holds only the string column.
            /// </summary>
            public string Orientation { get { return this["Orientation"] as string; } set { this["Orientation"] = value; } }
            public double AngleDeg { get { return (double)this["AngleDeg"]; } set { this["AngleDeg"] = value; } }
        }
    }
}
