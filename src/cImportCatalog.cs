/*
 * Builds the star-map dataset and the places dataset from XML catalog files in the catalog folder,
 * then writes both to their target files. The planetarium import fills constellations, object
 * types, letters, stars and objects. It then turns the drawing file into segment rows, which needs
 * the stars already loaded, and computes each constellation's centre from those segments. Right
 * ascension strings are converted to degrees, then to radians through cCalc.mDegreeToRadian.
 * Numbers are read with the en-US culture, and each catalog's records come from the second table
 * that ReadXml infers from the file.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using System.Data;

namespace BrareLor
{
    public sealed class cImportCatalog
    {

        /// <summary>
        /// Reads hours, minutes and seconds at fixed positions: hours at 0–1, minutes at 3–4,
        /// seconds at 6–10 for 12-character strings or 6–7 for 9-character ones. The separator
        /// characters are skipped without being checked. Any other length throws. Example: hours
        /// 06, minutes 45, seconds 09 give 15 × (6 + 0.75 + 0.0025) = 101.2875 degrees.
        /// </summary>
        static private double CalculADDegree(string sAD, CultureInfo cultureUs)
        {
            double h = 0, m = 0, s = 0;

            if (sAD.Length == 12)
            {
                h = Convert.ToDouble(sAD.Substring(0, 2), cultureUs);
                m = Convert.ToDouble(sAD.Substring(3, 2), cultureUs);
                s = Convert.ToDouble(sAD.Substring(6, 5), cultureUs);
            }

            else if (sAD.Length == 9)
            {
                h = Convert.ToDouble(sAD.Substring(0, 2), cultureUs);
                m = Convert.ToDouble(sAD.Substring(3, 2), cultureUs);
                s = Convert.ToDouble(sAD.Substring(6, 2), cultureUs);
            }
            else
                throw new Exception("Erreur d'import de l'AD");

            // One hour of right ascension is 15 degrees, so 24 hours make 360.
            double resultatDegre = 15 * (h + m / 60 + s / 3600);

            return resultatDegre;
        }

        /// <summary>
        /// Turns drawing rows (start star, end star) into chains of star points. A row continues
        /// the current chain when its NumHDDeb equals the previous row's NumHDFin. Otherwise a 0
        /// marker and both ends are emitted. Example: (10,20), (20,30), (40,50) give
        /// [0,10,20,30,0,40,50]. HD numbers are therefore taken to be nonzero.
        /// </summary>
        static void RemplirTableSegmentDessin(DataTable dtDessin, ref DsPlanetarium dsPlanetarium)
        {
            int numHD = 0;

            List<int> listNumHD = new List<int>();

            //Déterminer les groupes de numHD en rupture lorsque NumHDDeb diffère du NumHDFin précédent
            
            for (int i = 0; i < dtDessin.Rows.Count; i++)
            {
                int numHDDeb = Convert.ToInt32(dtDessin.Rows[i]["NumHDDeb"]);
                int numHDFin = Convert.ToInt32(dtDessin.Rows[i]["NumHDFin"]);

                if (numHDDeb != numHD)
                {
                    listNumHD.Add(0);   //0 représente le changement de constellation. Dès que l'on trouve un 0, on change d'identifiant
                    listNumHD.Add(numHDDeb);
                    listNumHD.Add(numHDFin);
                }
                else
                    listNumHD.Add(numHDFin);


                numHD = numHDFin;
            }


            // Each 0 marker raises index, so the chains get segment ids 1, 2, 3 and so on in file
            // order. It also resets the inherited constellation.
            int index = 0;
            int idConstellation = 0;

            foreach (int element in listNumHD)
            {
                if (element == 0)
                {
                    idConstellation = 0;
                    index = index + 1;
                }
                else
                {
                    DsPlanetarium.SegmentDessinRow newRow = dsPlanetarium.SegmentDessin.NewSegmentDessinRow();

                    // FindByNumHD returns null for an HD number missing from the star table, and
                    // the next line then throws.
                    DsPlanetarium.EtoileRow etoileRow = dsPlanetarium.Etoile.FindByNumHD(element);

                    newRow.NumHD = etoileRow.NumHD;
                    newRow.Decrad = etoileRow.Decrad;
                    newRow.ADrad = etoileRow.ADrad;

                    newRow.IdSegment = index;
                    // A star with no constellation takes the last constellation seen earlier in
                    // the same chain. If none has been seen yet, a message is shown and the row is
                    // added with IdConstellation left null.
                    if (etoileRow["IdConstellation"] != DBNull.Value)
                    {
                        newRow.IdConstellation = etoileRow.IdConstellation;
                        idConstellation = etoileRow.IdConstellation;
                    }
                    else if (idConstellation != 0)
                        newRow.IdConstellation = idConstellation;
                    else
                        MessageBox.Show("Error");

                    // add new row to the typed dataset
                    dsPlanetarium.SegmentDessin.Rows.Add(newRow);
                }
            }
        }



        /// <summary>
        /// Sets each constellation's centre to the midpoint of the bounding box of its segment
        /// stars' right ascension and declination. This scans every segment once per constellation.
        /// The ±100 start values lie outside any radian coordinate, so the first matching star
        /// replaces them. A constellation with no segments keeps them and gets a centre of (0, 0).
        /// </summary>
        static void CalculerCentreConstellation(ref DsPlanetarium dsPlanetarium)
        { 
            double adrad_min ;
            double adrad_max;
            double decrad_min;
            double decrad_max;

            foreach (DsPlanetarium.ConstellationRow constellationRow in dsPlanetarium.Constellation) 
            {
                adrad_min = 100 ;
                adrad_max = -100 ;
                decrad_min = 100 ;
                decrad_max = -100 ;

                foreach (DsPlanetarium.SegmentDessinRow segmentDessinRow in dsPlanetarium.SegmentDessin.Rows) 
                {
                    // A segment added without a constellation (DBNull) belongs to none.
                    if (segmentDessinRow["IdConstellation"].Equals(constellationRow.IdConstellation))
                    {
                        DsPlanetarium.EtoileRow etoileRow = dsPlanetarium.Etoile.FindByNumHD(segmentDessinRow.NumHD);
                        
                        adrad_min = Math.Min(etoileRow.ADrad, adrad_min);
                        adrad_max = Math.Max(etoileRow.ADrad, adrad_max);
                        decrad_min = Math.Min(etoileRow.Decrad, decrad_min);
                        decrad_max = Math.Max(etoileRow.Decrad, decrad_max);
                    }
                }

                constellationRow.ADCentreRad = (adrad_max + adrad_min) / 2 ;
                constellationRow.DecCentreRad = (decrad_max + decrad_min) / 2 ;
            }
        }

        static void CreateRowOrientation(ref DataTable dtOrientation, string LibOrientation, double angleDeg)
        {
            DataRow drOrientation = dtOrientation.NewRow();

            drOrientation["Orientation"] = LibOrientation;

            drOrientation["AngleDeg"] = angleDeg;

            dtOrientation.Rows.Add(drOrientation);
        }

        /// <summary>
        /// Tables are filled in dependency order: stars must exist before the drawing segments look
        /// them up, and segments before centres are computed. Any missing file or bad value throws
        /// and aborts the import.
        /// </summary>
        static public void mImporterCatalogPlanetarium(out DsPlanetarium dsPlanetarium)
        {

            dsPlanetarium = new DsPlanetarium();

            DataSet DS = null;

            // A fixed en-US culture makes "." the decimal separator whatever the machine's
            // regional settings.
            CultureInfo culture_Us = CultureInfo.CreateSpecificCulture("en-US");

            string fichierConstellation = Path.Combine(cParameters.pDossierCatalogue, "Constellation.xml");
            string fichierEtoile = Path.Combine(cParameters.pDossierCatalogue, "Etoile.xml");
            string fichierLettre = Path.Combine(cParameters.pDossierCatalogue, "Lettre.xml");
            string fichierObjet = Path.Combine(cParameters.pDossierCatalogue, "Objet.xml");
            string fichierTypeObjet = Path.Combine(cParameters.pDossierCatalogue, "TypeObjet.xml");
            string fichierDessin = Path.Combine(cParameters.pDossierCatalogue, "Dessin.xml");

            DS = new DataSet();
            DS.ReadXml(fichierConstellation);
            // The records are expected in the second table that ReadXml infers from the file's
            // nesting.
            DataTable dtConstellation = DS.Tables[1] ;

            foreach (DataRow dr in dtConstellation.Rows)
            {
                DsPlanetarium.ConstellationRow constellationRow = dsPlanetarium.Constellation.NewConstellationRow();
                constellationRow.IdConstellation = Convert.ToInt32(dr["IdConstellation"], culture_Us);
                constellationRow.Const = dr["Const"].ToString().Trim();
                constellationRow.Constellation = dr["Constellation"].ToString().Trim();
                
                dsPlanetarium.Constellation.Rows.Add(constellationRow);
            }

            DS = new DataSet();
            DS.ReadXml(fichierTypeObjet);
            DataTable dtTypeObjet = DS.Tables[1];

            foreach (DataRow dr in dtTypeObjet.Rows)
            {
                DsPlanetarium.TypeObjetRow typeObjetRow = dsPlanetarium.TypeObjet.NewTypeObjetRow();
                typeObjetRow.IdTypeObjet = Convert.ToInt32(dr["IdTypeObjet"], culture_Us);
                typeObjetRow.LibTypeObjet = dr["LibTypeObjet"].ToString().Trim();
                typeObjetRow.AbrevTypeObjet = dr["AbrevTypeObjet"].ToString().Trim();

                dsPlanetarium.TypeObjet.Rows.Add(typeObjetRow);
            }

            DS = new DataSet();
            DS.ReadXml(fichierLettre);
            DataTable dtLettre = DS.Tables[1];

            foreach (DataRow dr in dtLettre.Rows)
            {
                DsPlanetarium.LettreRow lettreRow = dsPlanetarium.Lettre.NewLettreRow();
                lettreRow.AbrevLettre = dr["AbrevLettre"].ToString().Trim();
                lettreRow.Lettre = dr["Lettre"].ToString().Trim();
                lettreRow.LettreGrec = dr["LettreGrec"].ToString().Trim();

                dsPlanetarium.Lettre.Rows.Add(lettreRow);
            }

            DS = new DataSet();
            DS.ReadXml(fichierEtoile);
            DataTable dtEtoile = DS.Tables[1];

            foreach (DataRow dr in dtEtoile.Rows)
            {
                DsPlanetarium.EtoileRow etoileRow = dsPlanetarium.Etoile.NewEtoileRow();

                etoileRow.LibEtoile = dr["Nom"].ToString().Trim();
                etoileRow.Magnitude = Convert.ToDouble(dr["Magnitude"], culture_Us);

                etoileRow.NumHD = Int32.Parse(dr["NumHD"].ToString()) ;
                etoileRow.NumHR = Int32.Parse(dr["NumHR"].ToString());

                // Letter abbreviation and letter number are set only when present and non-empty,
                // and are otherwise left null.
                if (dr["AbrevLettre"] != DBNull.Value && dr["AbrevLettre"].ToString() != "")
                    etoileRow.AbrevLettre = dr["AbrevLettre"].ToString().Trim();

                if (dr["NumLettre"] != DBNull.Value && dr["NumLettre"].ToString() != "")
                    etoileRow.NumLettre = Convert.ToInt32(dr["NumLettre"], culture_Us);

                if (dr["IdConstellation"] != DBNull.Value)
                    etoileRow.IdConstellation = Convert.ToInt32(dr["IdConstellation"], culture_Us);

                if (dr["NumFlamsteed"] != DBNull.Value)
                    etoileRow.NumFlamsteed = Convert.ToInt32(dr["NumFlamsteed"], culture_Us);

                // A missing colour index is stored as 0 rather than null.
                if (dr["Couleur"] != DBNull.Value)
                    etoileRow.Couleur = Convert.ToDouble(dr["Couleur"], culture_Us);
                else
                    etoileRow.Couleur = 0;

                //il faut calculer l'AD en rad pour le graphique
                double ADDegree = CalculADDegree(dr["B"].ToString(), culture_Us);
                // The position in radians comes from column "B", the fixed-width string that
                // CalculADDegree expects.
                etoileRow.ADrad = cCalc.mDegreeToRadian(ADDegree);

                //il faut calculer l'Dec en rad pour le graphique
                double decDegree = Convert.ToDouble(dr["Dec"], culture_Us);
                etoileRow.Decrad = cCalc.mDegreeToRadian(decDegree);

                dsPlanetarium.Etoile.Rows.Add(etoileRow);
            }

            DS = new DataSet();
            DS.ReadXml(fichierObjet);
            DataTable dtObjet = DS.Tables[1];

            foreach (DataRow dr in dtObjet.Rows)
            {
                DsPlanetarium.ObjetRow objetRow = dsPlanetarium.Objet.NewObjetRow();
                objetRow.IdObjet = Convert.ToInt32(dr["IdObjet"], culture_Us);
                objetRow.LibObjet = dr["Name"].ToString().Trim() ;
                objetRow.Magnitude = Convert.ToDouble(dr["Mag"], culture_Us);
                objetRow.IdConstellation = Convert.ToInt32(dr["IdConstellation"], culture_Us);
                objetRow.IdTypeObjet = Convert.ToInt32(dr["IdTypeObjet"], culture_Us);
                objetRow.MagnitudeSurface = Convert.ToDouble(dr["Sbr"], culture_Us);
                objetRow.DimMax = Convert.ToDouble(dr["X"], culture_Us);
                objetRow.DimMin = Convert.ToDouble(dr["Y"], culture_Us);

                // The photo file is optional and stays null when absent.
                if (dr["FichierPhoto"] != DBNull.Value)
                    objetRow.FichierPhoto = dr["FichierPhoto"].ToString();

                //il faut calculer l'AD en rad pour le graphique
                double ADDegree = CalculADDegree(dr["B"].ToString(), culture_Us);
                objetRow.ADrad = cCalc.mDegreeToRadian(ADDegree);

                //il faut calculer l'Dec en rad pour le graphique
                double decDegree = Convert.ToDouble(dr["Dec"], culture_Us);
                objetRow.Decrad = cCalc.mDegreeToRadian(decDegree);

                // The "AD" column is parsed as a date with the current culture, and only its time
                // of day is kept as a display TimeSpan. The radians above come from "B".
                DateTime adDate = Convert.ToDateTime(dr["AD"]);
                objetRow.AD = new TimeSpan(adDate.Hour, adDate.Minute, adDate.Second);
                objetRow.sDec = dr["sDec"].ToString();


                dsPlanetarium.Objet.Rows.Add(objetRow);
            }

            DS = new DataSet();
            DS.ReadXml(fichierDessin);
            DataTable dtDessin = DS.Tables[1];

            RemplirTableSegmentDessin(dtDessin, ref dsPlanetarium);

            CalculerCentreConstellation(ref dsPlanetarium);


            // All imported rows are marked unchanged, so the dataset starts with no pending
            // changes.
            dsPlanetarium.AcceptChanges();
        }

        static public void mImporterCatalogLieu(out DsParam dsParam)
        {

            dsParam = new DsParam();

            DataSet DS = null;

            CultureInfo culture_Us = CultureInfo.CreateSpecificCulture("en-US");

            string fichierVille = Path.Combine(cParameters.pDossierCatalogue, "Ville.xml");

            DS = new DataSet();
            DS.ReadXml(fichierVille);
            DataTable dtLieu = DS.Tables[1];

            foreach (DataRow dr in dtLieu.Rows)
            {
                DsParam.LieuRow lieuRow = dsParam.Lieu.NewLieuRow();

                lieuRow.Ville = dr["Ville"].ToString().Trim();
                lieuRow.Pays = dr["Pays"].ToString().Trim();
                lieuRow.Longitude = Convert.ToDouble(dr["Longitude"], culture_Us);
                lieuRow.Latitude = Convert.ToDouble(dr["Latitude"], culture_Us);

                // The sign of the file's zone value is reversed, so a file value of 1 is stored as
                // -1.
                lieuRow.Zone = -Convert.ToDouble(dr["Zone"], culture_Us) ;

                dsParam.Lieu.Rows.Add(lieuRow);
            }

            // Les huit directions tous les 45 degrés, libellées comme sur la carte du ciel.
            DataTable dtOrientation = dsParam.Orientation;
            string[] orientations = { "N", "NE", "E", "SE", "S", "SO", "O", "NO" };
            // Direction i gets key 3050 + 10 × i, from 3050 for "N" to 3120 for "NO", and an angle
            // of 45 × i, from 0 to 315.
            for (int i = 0; i < orientations.Length; i++)
                CreateRowOrientation(ref dtOrientation, cT.Trans(3050 + 10 * i, orientations[i]), 45 * i);


            dsParam.AcceptChanges();
        }

        /// <summary>
        /// Both imports run before anything is written, so an exception in either leaves both
        /// output files untouched.
        /// </summary>
        static public void mImporterCatalogues()
        {
            DsParam dsParam = null;

            DsPlanetarium dsPlanetarium = null;

            mImporterCatalogLieu(out dsParam);
            mImporterCatalogPlanetarium(out dsPlanetarium);

            dsPlanetarium.WriteXml(cParameters.pFullPathFichierPlanetarium);
            dsParam.WriteXml(cParameters.pFullPathFichierLieu);
        }
    }
}
