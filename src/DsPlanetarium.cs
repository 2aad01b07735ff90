/*
 * Holds the sky catalogue in one DataSet of seven typed tables built from cTableTypee column
 * specs. Two relations let each Objet row show its type label and constellation name as computed
 * columns. The row classes share a small tree: PositionRow carries HauteurRad, AzimutRad, X and Y,
 * and AstreRow adds ADrad and Decrad. Stars, objects, figure segments and planets derive from
 * AstreRow, while constellations derive straight from PositionRow. Any of these rows can therefore
 * be read and written through one base type for its computed position, whatever table it comes
 * from.
 */
using System;
using System.Data;

namespace BrareLor
{
    /// <summary>
    /// Catalogue du ciel : constellations, types d'objet, lettres, étoiles, objets, segments des
    /// figures et planètes, avec les positions calculées par cCalculCiel.
    /// </summary>
    public class DsPlanetarium : DataSet
    {
        /// <summary>
        /// Each property is assigned once in the constructor and points at the same instance that
        /// is registered in Tables.
        /// </summary>
        public ConstellationDataTable Constellation { get; private set; }
        public TypeObjetDataTable TypeObjet { get; private set; }
        public LettreDataTable Lettre { get; private set; }
        public EtoileDataTable Etoile { get; private set; }
        public ObjetDataTable Objet { get; private set; }
        public SegmentDessinDataTable SegmentDessin { get; private set; }
        public PlaneteDataTable Planete { get; private set; }

        public DsPlanetarium()
        {
            DataSetName = "DsPlanetarium";
            // The tables go in before the relations, because a DataRelation added to Relations
            // needs both of its tables in this DataSet.
            Tables.Add(Constellation = new ConstellationDataTable());
            Tables.Add(TypeObjet = new TypeObjetDataTable());
            Tables.Add(Lettre = new LettreDataTable());
            Tables.Add(Etoile = new EtoileDataTable());
            Tables.Add(Objet = new ObjetDataTable());
            Tables.Add(SegmentDessin = new SegmentDessinDataTable());
            Tables.Add(Planete = new PlaneteDataTable());
            // Noms du type et de la constellation de chaque objet, lus dans les lignes parentes.
            Relations.Add(new DataRelation("TypeObjet_Objet", TypeObjet.Columns["IdTypeObjet"], Objet.Columns["IdTypeObjet"], false));
            // createConstraints is false, so no unique constraint is forced on the parent Id
            // columns and no foreign-key check runs; an Objet whose IdTypeObjet or IdConstellation
            // matches no parent row is still accepted. Both sides are :i columns, and DataRelation
            // requires the paired columns to have the same type.
            Relations.Add(new DataRelation("Constellation_Objet", Constellation.Columns["IdConstellation"], Objet.Columns["IdConstellation"], false));
            // Expression columns come after the relations because Parent(name) must resolve a
            // relation that already exists. For example, an Objet with IdTypeObjet 3 shows the
            // LibTypeObjet of the TypeObjet row whose IdTypeObjet is 3. With no matching parent
            // the value is DBNull, and ObjetRow.TypeObjet returns null.
            Objet.Columns.Add("TypeObjet", typeof(string), "Parent(TypeObjet_Objet).LibTypeObjet");
            // Reads the parent's Constellation column, the full name, not its Const column; the
            // new Objet column reuses the name Constellation.
            Objet.Columns.Add("Constellation", typeof(string), "Parent(Constellation_Objet).Constellation");
        }

        public class ConstellationDataTable : cTableTypee<ConstellationRow>
        {
            /// <summary>
            /// Constellations carry ADCentreRad and DecCentreRad instead of ADrad and Decrad, which
            /// is why ConstellationRow derives from PositionRow and not AstreRow.
            /// </summary>
            public ConstellationDataTable() : base("Constellation", "*IdConstellation:i, Const, Constellation, ADCentreRad:d=0, DecCentreRad:d=0, HauteurRad:d=0, AzimutRad:d=0, X:d=0, Y:d=0") { }
            /// <summary>
            /// Like the other New...Row methods, this wraps mNewRow so callers get the typed row
            /// without casting.
            /// </summary>
            public ConstellationRow NewConstellationRow() { return mNewRow(); }
        }

        public class TypeObjetDataTable : cTableTypee<TypeObjetRow>
        {
            public TypeObjetDataTable() : base("TypeObjet", "*IdTypeObjet:i, LibTypeObjet, AbrevTypeObjet") { }
            public TypeObjetRow NewTypeObjetRow() { return mNewRow(); }
        }

        public class LettreDataTable : cTableTypee<LettreRow>
        {
            /// <summary>
            /// AbrevLettre is also a column of Etoile, but no DataRelation joins the two tables
            /// here.
            /// </summary>
            public LettreDataTable() : base("Lettre", "AbrevLettre, Lettre, LettreGrec") { }
            public LettreRow NewLettreRow() { return mNewRow(); }
        }

        public class EtoileDataTable : cTableTypee<EtoileRow>
        {
            /// <summary>
            /// NumHD is the * column searched by FindByNumHD. SegmentDessin also has a NumHD
            /// column, so a segment point's star can be looked up with FindByNumHD.
            /// </summary>
            public EtoileDataTable() : base("Etoile", "*NumHD:i, NumHR:i, LibEtoile, Magnitude:d, AbrevLettre, NumLettre:i, IdConstellation:i, NumFlamsteed:i, Couleur:d, ADrad:d, Decrad:d, HauteurRad:d=0, AzimutRad:d=0, X:d=0, Y:d=0") { }
            public EtoileRow NewEtoileRow() { return mNewRow(); }
            /// <summary>
            /// Passes numHD to mFind unchanged and returns the result typed as EtoileRow.
            /// </summary>
            public EtoileRow FindByNumHD(int numHD) { return mFind(numHD); }
        }

        public class ObjetDataTable : cTableTypee<ObjetRow>
        {
            /// <summary>
            /// AD is the only :t column in this set, and ObjetRow.AD unboxes it as TimeSpan. The
            /// TypeObjet and Constellation columns are not in this spec; the DataSet constructor
            /// appends them after the relations.
            /// </summary>
            public ObjetDataTable() : base("Objet", "*IdObjet:i, LibObjet, Magnitude:d, MagnitudeSurface:d, IdConstellation:i, IdTypeObjet:i, DimMin:d, DimMax:d, FichierPhoto, ADrad:d, Decrad:d, AD:t, sDec, HauteurRad:d=0, AzimutRad:d=0, HauteurDeg:d=0, AzimutDeg:d=0, Lever=, Culmine=, Coucher=, X:d=0, Y:d=0") { }
            public ObjetRow NewObjetRow() { return mNewRow(); }
        }

        public class SegmentDessinDataTable : cTableTypee<SegmentDessinRow>
        {
            /// <summary>
            /// No column is marked with * and the table offers no Find method, so rows are reached
            /// by scanning on NumHD, IdSegment or IdConstellation.
            /// </summary>
            public SegmentDessinDataTable() : base("SegmentDessin", "NumHD:i, IdSegment:i, IdConstellation:i, ADrad:d, Decrad:d, HauteurRad:d=0, AzimutRad:d=0, X:d=0, Y:d=0") { }
            public SegmentDessinRow NewSegmentDessinRow() { return mNewRow(); }
        }

        public class PlaneteDataTable : cTableTypee<PlaneteRow>
        {
            /// <summary>
            /// IdPlanete is the * column searched by FindByIdPlanete through mFind.
            /// </summary>
            public PlaneteDataTable() : base("Planete", "*IdPlanete:i, LibPlanete, ADrad:d=0, Decrad:d=0, ElongationString, FractionIlluminee:d=0, HauteurRad:d=0, AzimutRad:d=0, X:d=0, Y:d=0") { }
            public PlaneteRow FindByIdPlanete(int idPlanete) { return mFind(idPlanete); }
        }

        /// <summary>
        /// Position horizontale et coordonnées planes calculées.
        /// </summary>
        public class PositionRow : DataRow
        {
            /// <summary>
            /// These getters work on a row of any table whose spec lists HauteurRad, AzimutRad, X
            /// and Y as :d columns, which holds for Constellation, Etoile, Objet, SegmentDessin and
            /// Planete.
            /// </summary>
            internal PositionRow(DataRowBuilder rb) : base(rb) { }
            public double HauteurRad { get { return (double)this["HauteurRad"]; } set { this["HauteurRad"] = value; } }
            public double AzimutRad { get { return (double)this["AzimutRad"]; } set { this["AzimutRad"] = value; } }
            public double X { get { return (double)this["X"]; } set { this["X"] = value; } }
            public double Y { get { return (double)this["Y"]; } set { this["Y"] = value; } }
        }

        public class AstreRow : PositionRow
        {
            internal AstreRow(DataRowBuilder rb) : base(rb) { }
            /// <summary>
            /// ADrad and Decrad are :d columns in all four tables whose rows derive from AstreRow,
            /// so these double unboxings match each of them.
            /// </summary>
            public double ADrad { get { return (double)this["ADrad"]; } set { this["ADrad"] = value; } }
            public double Decrad { get { return (double)this["Decrad"]; } set { this["Decrad"] = value; } }
        }

        public class ConstellationRow : PositionRow
        {
            internal ConstellationRow(DataRowBuilder rb) : base(rb) { }
            /// <summary>
            /// IdConstellation is this table's * column and the parent column of the
            /// Constellation_Objet relation.
            /// </summary>
            public int IdConstellation { get { return (int)this["IdConstellation"]; } set { this["IdConstellation"] = value; } }
            public string Const { get { return this["Const"] as string; } set { this["Const"] = value; } }
            public string Constellation { get { return this["Constellation"] as string; } set { this["Constellation"] = value; } }
            public double ADCentreRad { get { return (double)this["ADCentreRad"]; } set { this["ADCentreRad"] = value; } }
            public double DecCentreRad { get { return (double)this["DecCentreRad"]; } set { this["DecCentreRad"] = value; } }
        }

        public class TypeObjetRow : DataRow
        {
            internal TypeObjetRow(DataRowBuilder rb) : base(rb) { }
            public int IdTypeObjet { get { return (int)this["IdTypeObjet"]; } set { this["IdTypeObjet"] = value; } }
            public string LibTypeObjet { get { return this["LibTypeObjet"] as string; } set { this["LibTypeObjet"] = value; } }
            public string AbrevTypeObjet { get { return this["AbrevTypeObjet"] as string; } set { this["AbrevTypeObjet"] = value; } }
        }

        public class LettreRow : DataRow
        {
            internal LettreRow(DataRowBuilder rb) : base(rb) { }
            public string AbrevLettre { get { return this["AbrevLettre"] as string; } set { this["AbrevLettre"] = value; } }
            public string Lettre { get { return this["Lettre"] as string; } set { this["Lettre"] = value; } }
            public string LettreGrec { get { return this["LettreGrec"] as string; } set { this["LettreGrec"] = value; } }
        }

        public class EtoileRow : AstreRow
        {
            internal EtoileRow(DataRowBuilder rb) : base(rb) { }
            /// <summary>
            /// Unboxing getters such as NumHR, NumLettre and NumFlamsteed throw if the star's cell
            /// is DBNull, whereas LibEtoile and AbrevLettre return null instead.
            /// </summary>
            public int NumHD { get { return (int)this["NumHD"]; } set { this["NumHD"] = value; } }
            public int NumHR { get { return (int)this["NumHR"]; } set { this["NumHR"] = value; } }
            public string LibEtoile { get { return this["LibEtoile"] as string; } set { this["LibEtoile"] = value; } }
            public double Magnitude { get { return (double)this["Magnitude"]; } set { this["Magnitude"] = value; } }
            public string AbrevLettre { get { return this["AbrevLettre"] as string; } set { this["AbrevLettre"] = value; } }
            public int NumLettre { get { return (int)this["NumLettre"]; } set { this["NumLettre"] = value; } }
            public int IdConstellation { get { return (int)this["IdConstellation"]; } set { this["IdConstellation"] = value; } }
            public int NumFlamsteed { get { return (int)this["NumFlamsteed"]; } set { this["NumFlamsteed"] = value; } }
            public double Couleur { get { return (double)this["Couleur"]; } set { this["Couleur"] = value; } }
        }

        public class ObjetRow : AstreRow
        {
            internal ObjetRow(DataRowBuilder rb) : base(rb) { }
            public int IdObjet { get { return (int)this["IdObjet"]; } set { this["IdObjet"] = value; } }
            public string LibObjet { get { return this["LibObjet"] as string; } set { this["LibObjet"] = value; } }
            public double Magnitude { get { return (double)this["Magnitude"]; } set { this["Magnitude"] = value; } }
            public double MagnitudeSurface { get { return (double)this["MagnitudeSurface"]; } set { this["MagnitudeSurface"] = value; } }
            public int IdConstellation { get { return (int)this["IdConstellation"]; } set { this["IdConstellation"] = value; } }
            public int IdTypeObjet { get { return (int)this["IdTypeObjet"]; } set { this["IdTypeObjet"] = value; } }
            public double DimMin { get { return (double)this["DimMin"]; } set { this["DimMin"] = value; } }
            public double DimMax { get { return (double)this["DimMax"]; } set { this["DimMax"] = value; } }
            public string FichierPhoto { get { return this["FichierPhoto"] as string; } set { this["FichierPhoto"] = value; } }
            /// <summary>
            /// AD unboxes as TimeSpan to match the :t suffix, while ADrad from AstreRow holds a
            /// double.
            /// </summary>
            public TimeSpan AD { get { return (TimeSpan)this["AD"]; } set { this["AD"] = value; } }
            public string sDec { get { return this["sDec"] as string; } set { this["sDec"] = value; } }
            public double HauteurDeg { get { return (double)this["HauteurDeg"]; } set { this["HauteurDeg"] = value; } }
            public double AzimutDeg { get { return (double)this["AzimutDeg"]; } set { this["AzimutDeg"] = value; } }
            /// <summary>
            /// Lever, Culmine and Coucher are read through as, so an unset cell gives null rather
            /// than an exception.
            /// </summary>
            public string Lever { get { return this["Lever"] as string; } set { this["Lever"] = value; } }
            public string Culmine { get { return this["Culmine"] as string; } set { this["Culmine"] = value; } }
            public string Coucher { get { return this["Coucher"] as string; } set { this["Coucher"] = value; } }
            /// <summary>
            /// Read-only views of the expression columns added in the DataSet constructor; writing
            /// to an expression column throws ReadOnlyException, so these have no setters.
            /// </summary>
            public string TypeObjet { get { return this["TypeObjet"] as string; } }
            public string Constellation { get { return this["Constellation"] as string; } }
        }

        public class SegmentDessinRow : AstreRow
        {
            internal SegmentDessinRow(DataRowBuilder rb) : base(rb) { }
            /// <summary>
            /// Only the value is shared; no relation or constraint checks that this NumHD exists in
            /// Etoile.
            /// </summary>
            public int NumHD { get { return (int)this["NumHD"]; } set { this["NumHD"] = value; } }
            public int IdSegment { get { return (int)this["IdSegment"]; } set { this["IdSegment"] = value; } }
            public int IdConstellation { get { return (int)this["IdConstellation"]; } set { this["IdConstellation"] = value; } }
        }

        public class PlaneteRow : AstreRow
        {
            internal PlaneteRow(DataRowBuilder rb) : base(rb) { }
            public int IdPlanete { get { return (int)this["IdPlanete"]; } set { this["IdPlanete"] = value; } }
            public string LibPlanete { get { return this["LibPlanete"] as string; } set { this["LibPlanete"] = value; } }
            public string ElongationString { get { return this["ElongationString"] as string; } set { this["ElongationString"] = value; } }
            public double FractionIlluminee { get { return (double)this["FractionIlluminee"]; } set { this["FractionIlluminee"] = value; } }
        }
    }
}
