/*
 * Shared behaviour of every parsed entity. Reading helpers turn an attribute token into either an
 * IfcId or a named type read from NAME(value); an IfcId's file number is mapped to a database id,
 * creating an empty database slot the first time the number is seen. Debug helpers print
 * attributes in STEP-like form and thread a firstattrib flag, so a comma precedes every attribute
 * but the first. Ids gathered through the AddToAttached methods are transferred by looking each
 * one up in the IfcDataBase, so SetIfcDataBase must run before any helper that uses ifcDB.
 */
using DalneTra.Step;
using System;

namespace DalneTra.Core
{
    public class IfcEntity : IfcBase
    {
        // -----------------------------------------------------------------------------
        // Debug-Informationen
        // -----------------------------------------------------------------------------
        public struct DebugStruct
        {
            /// <summary>
            /// At zero, DoDebug ends the header line with " ... " and a newline.
            /// </summary>
            public int nesting; // Debug Einzug
            /// <summary>
            /// Can be passed by reference as firstattrib to the Debug helpers, which clear it once
            /// the first attribute is printed.
            /// </summary>
            public bool firstAttrib;
        }

        /// <summary>
        /// Prints the entity header: FileId zero-padded to five digits, the full runtime type name
        /// and an opening parenthesis. For example, FileId 42 gives "#00042: " followed by the type
        /// name and "(".
        /// </summary>
        public virtual void DoDebug(ref DebugStruct ds)
        {
            Console.Write("#{0:D5}: {1}(", FileId, this.GetType());
            if (ds.nesting == 0)
                Console.WriteLine(" ... ");
        }

        /// <summary>
        /// Writes ", " before every attribute except the first, then clears the flag, so each
        /// attribute needs exactly one call.
        /// </summary>
        protected void DebugKomma(ref bool firstattrib)
        {
            if (!firstattrib)
                Console.Write(", ");
            firstattrib = false;
        }

        /// <summary>
        /// For a null list it writes "$" and returns false, telling the caller to skip the elements
        /// and the closing parenthesis. Otherwise it writes "(" and returns true, leaving the
        /// caller to write the elements and close the list.
        /// </summary>
        protected bool DebugListOpen(ListOfIfcBase liste, ref bool firstattrib)
        {
            if (!firstattrib)
                Console.Write(", ");
            firstattrib = false;

            if (liste == null)
            {
                Console.Write("$");
                return false;   // keine weiteren Ausgaben wenn kein Listen-Objekt vorliegt
            }

            Console.Write("(");
            return true;
        }

        public void DebugIfcId(IfcId ifcid, ref bool firstattrib)
        {
            DebugKomma(ref firstattrib);
            if (ifcid == null)
            {
                Console.Write("$");
                return;
            }

            // The printed number is the FileId of the entity the database holds at DbId, not a
            // number read from ifcid. If that slot is empty, "#0" is written.
            IfcEntity obj = ifcDB.GetEntity(ifcid.DbId);
            if (obj != null)
                Console.Write("#{0}", obj.FileId);
            else
                Console.Write("#0");
        }

        protected void DebugEnum(string enumstring, ref bool firstattrib)
        {
            DebugKomma(ref firstattrib);
            // The literal "not_set" is the unset marker and prints as "$". Any other name prints
            // between dots, so "ELEMENT" gives ".ELEMENT.".
            if (enumstring == "not_set")
            {
                Console.Write("$");
                return;
            }

            Console.Write(".{0}.", enumstring);
        }

        public void DebugSelect(IfcSelect ifcs, ref bool firstattrib)
        {
            DebugKomma(ref firstattrib);

            IfcBase ifcb = null;
            // The printed value comes from the select nested inside ifcs. When ifcs is null or
            // holds anything other than an IfcSelect, ifcb stays null and "$" is written.
            if (ifcs != null && ifcs.Ifcb is IfcSelect)
                ifcb = ((IfcSelect)ifcs.Ifcb).Ifcb;

            if (ifcb == null)
            {
                Console.Write("$");
                return;
            }

            IfcType ifctype = ifcb as IfcType;
            if (ifctype != null)
            {
                // A type value prints as TYPENAME(value), so an IfcText holding abc gives
                // IFCTEXT('abc').
                Console.Write("{0}(", ifctype.TypeString());
                ifctype.DoDebug();
                Console.Write(")");
            }
            else
            {
                IfcId obj = ifcb as IfcId;
                // A fresh flag keeps DebugIfcId from writing a second comma, because DebugKomma
                // already ran for this attribute. Content that is not an IfcId reaches DebugIfcId
                // as null and prints "$".
                bool firstAttrib = true;
                DebugIfcId(obj, ref firstAttrib);
            }
        }

        // -----------------------------------------------------------------------------
        // Public Variables
        // -----------------------------------------------------------------------------
        public long FileId
        {
            get { return fileId; }
            set { fileId = value; }
        }

        // -----------------------------------------------------------------------------
        // Methoden
        // -----------------------------------------------------------------------------
        /// <summary>
        /// Setzt einen Lokalen Pointer auf die IfcDataBase für Arbeitserleichterung
        /// </summary>
        /// <param name="db"></param>
        public void SetIfcDataBase(IfcDataBase db)
        {
            // Without this call ifcDB stays null, and DebugIfcId and the TransferAttached methods
            // have no database to resolve ids against.
            this.ifcDB = db;
        }

        /// <summary>
        /// Liefert für eine fremde FileId die intern vergebene DbId
        /// Wenn es fpür eine FileId noch keine Entsprechung gibt, wird sie neu angelegt
        /// </summary>
        /// <param name="fileid">FileId einer Objektreferenz in fremdem File</param>
        /// <param name="db">Ziel-IfcDataBase</param>
        /// <param name="idmapping">Mapping-Tabelle um Fremd-ID auf Lokal-ID zu mappen</param>
        /// <returns>Lokale DbId</returns>
        public int MapOrCreateDbId(long fileid, IfcDataBase db, IfcIdMapping idmapping)
        {
            // A GetMapping result of 0 means unmapped, so 0 is never used as a DbId here. Example:
            // the first reference to #42 adds an empty entity, say DbId 7, and records 42 -> 7;
            // every later reference to #42 gets 7 without adding a new slot.
            int dbid = idmapping.GetMapping(fileid);
            if (dbid == 0)      // noch nicht im Mapping vorhanden?
            {
                dbid = db.AddEntity(null);          // dann erzeuge eine LeerReferenz im Ziel
                idmapping.AddMapping(fileid, dbid); // und mache einen Eintrag im Umrechnungstabelle
            }
            return dbid;
        }

        /// <summary>
        /// Bereitet alle benötigten Daten für die spätere Ausgabe aus einem IFC-File
        /// </summary>
        public virtual void Prepare(IfcPrepareStruct ps)
        {
        }

        /// <summary>
        /// Each attached list is created on its first add and keeps insertion order and duplicates.
        /// A list that stays null is skipped at transfer.
        /// </summary>
        public virtual void AddToAttachedOpenings(IfcId relatedElement)
        {
            if (listAttachedOpenings == null)
                listAttachedOpenings = new ListOfIfcIds();

            listAttachedOpenings.Add(relatedElement);
        }

        public virtual void AddToAttachedFillings(IfcId relatedElement)
        {
            if (listAttachedFillings == null)
                listAttachedFillings = new ListOfIfcIds();

            listAttachedFillings.Add(relatedElement);
        }

        public virtual void AddToAttachedPropertySetDefinitions(IfcId relatedPropertySetDefinition)
        {
            if (listAttachedPropertySetDefinitions == null)
                listAttachedPropertySetDefinitions = new ListOfIfcIds();

            listAttachedPropertySetDefinitions.Add(relatedPropertySetDefinition);
        }

        public bool ReadNextIfcIdOrNamedType(IfcReadStruct rs, RStepOccurrence occur, RStepDelimiter delim, out IfcBase ifcb)
        {
            ifcb = null;

            string sbuf;
            // The reader classifies the next token. Only IFCID and ATTRIBTYPE produce a value; any
            // other kind leaves ifcb null and the method returns false.
            int type = rs.reader.ReadNextIdOrTypeName(occur, delim, out sbuf);
            if (type == (int)IdOrTypeEnum.IFCID)
            {
                CreateIfcId(rs, sbuf, ref ifcb);
            }
            else if (type == (int)IdOrTypeEnum.ATTRIBTYPE)
            {
                ReadNamedType(rs, sbuf, ref ifcb);
            }
            // True only if a value was actually built. An id that fails to parse or an unknown
            // type name also ends here with false.
            if (ifcb != null)
                return true;

            return false;
        }

        public bool ReadIfcIdOrNamedType(IfcReadStruct rs, RStepOccurrence occur, RStepDelimiter delim, out IfcBase ifcb, ref bool bfoundend)
        {
            ifcb = null;

            string sbuf;
            // Same dispatch as ReadNextIfcIdOrNamedType, but through ReadIdOrTypeName, which also
            // receives bfoundend by reference.
            int type = rs.reader.ReadIdOrTypeName(occur, delim, out sbuf, ref bfoundend);
            if (type == (int)IdOrTypeEnum.IFCID)
            {
                CreateIfcId(rs, sbuf, ref ifcb);
            }
            else if (type == (int)IdOrTypeEnum.ATTRIBTYPE)
            {
                ReadNamedType(rs, sbuf, ref ifcb);
            }

            if (ifcb != null)
                return true;

            return false;
        }

        protected void CreateIfcId(IfcReadStruct rs, string sbuf, ref IfcBase ifcb)
        {
            // The token starts with the '#' of a STEP reference, which is dropped before parsing,
            // so "#123" gives 123. If the rest is not a valid long, ifcb stays null.
            sbuf = sbuf.Substring(1);
            long id;
            if (Int64.TryParse(sbuf, out id))
            {
                int dbid = MapOrCreateDbId(id, rs.db, rs.idmapping);
                ifcb = new IfcId(id, dbid);
            }
        }

        public void ReadNamedType(IfcReadStruct rs, string sbuf, ref IfcBase ifcb)
        {
            // A named type is written as NAME(value). Unless the opening parenthesis follows,
            // nothing is read and ifcb stays null.
            if (rs.reader.ReadListBegin(RStepOccurrence.Required, RStepDelimiter.KommaParen))
            {
                // The factory receives only the type name. The created value then reads its own
                // content in ReadStep, after which the closing parenthesis is consumed.
                ifcb = rs.ifctypefactory.CreateType(sbuf, "");
                if (ifcb != null)
                {
                    ifcb.ReadStep(rs);      // Read the Type itself
                    rs.reader.ReadListEndList(RStepDelimiter.KommaParen);
                }
                else
                {
                    string rest;
                    // An unknown name skips the rest of the instance and records an AttribUnknown
                    // error naming it. ifcb stays null, so the caller reports failure.
                    rest = rs.reader.SkipInstance();
                    rs.reader.AddError(ErrorDescriptor.Severity.Normal, RStepErrNr.AttribUnknown, sbuf, rest);
                }
            }
        }
        protected void TransferAttached(IfcTransfer ts)
        {
            // Fixed order: property sets first, then openings, then fillings.
            TransferAttachedPropertySetDefinitions(ts);
            TransferAttachedOpenings(ts);
            TransferAttachedFillings(ts);
        }

        protected void TransferAttachedOpenings(IfcTransfer ts)
        {
            if (listAttachedOpenings != null)
            {
                // The value returned by SetInTransferOpenings is handed back after the loop, so an
                // outer caller's setting survives this call.
                bool iswritearea = ts.SetInTransferOpenings(true);
                int tsnesting = ts.nesting;
                // Attached entities are transferred with nesting 0 whatever the caller's depth,
                // and the saved depth is restored after the loop. Ids whose database slot is empty
                // are skipped.
                ts.nesting = 0;

                foreach (IfcId ifcid in listAttachedOpenings)
                {
                    IfcEntity ifcentity = ifcDB.GetEntity(ifcid.DbId);
                    if (ifcentity != null)
                    {
                        ifcentity.TransferData(ts);
                    }
                }

                ts.nesting = tsnesting;
                ts.SetInTransferOpenings(iswritearea);
            }
        }

        protected void TransferAttachedFillings(IfcTransfer ts)
        {
            if (listAttachedFillings != null)
            {
                // Same pattern as the openings: the fillings mode is switched on and then restored
                // from the returned value, nesting is zeroed and restored, and empty slots are
                // skipped.
                bool iswritearea = ts.SetInTransferFillings(true);

                int tsnesting = ts.nesting;
                ts.nesting = 0;

                foreach (IfcId ifcid in listAttachedFillings)
                {
                    IfcEntity ifcentity = ifcDB.GetEntity(ifcid.DbId);
                    if (ifcentity != null)
                    {
                        ifcentity.TransferData(ts);
                    }
                }

                ts.nesting = tsnesting;
                ts.SetInTransferFillings(iswritearea);
            }
        }
        /// <summary>
        /// Transfers all PropertySetDefinitions
        /// </summary>
        /// <param name="ts"></param>
        protected void TransferAttachedPropertySetDefinitions(IfcTransfer ts)
        {
            if (listAttachedPropertySetDefinitions != null)
            {
                // Unlike nesting, nestingPropertyDefinition is not saved. It is 0 while the
                // property sets transfer and always -1 afterwards, whatever it was before.
                ts.nestingPropertyDefinition = 0;

                int tsnesting = ts.nesting;
                ts.nesting = 0;

                foreach (IfcId ifcid in listAttachedPropertySetDefinitions)
                {
                    IfcEntity ifcentity = ifcDB.GetEntity(ifcid.DbId);
                    if (ifcentity != null)
                    {
                        ifcentity.TransferData(ts);
                    }
                }

                ts.nesting = tsnesting;
                ts.nestingPropertyDefinition = -1;
            }
        }

        // -----------------------------------------------------------------------------
        //   Private Data (weil im Base-Objekt die Referenz auf DataBase ist -> inneliegend)
        //   und Private Variables
        // -----------------------------------------------------------------------------
        protected IfcDataBase ifcDB;
        /// <summary>
        /// Instance number from the source file, as opposed to the DbId used inside the database.
        /// </summary>
        private long fileId;
        /// <summary>
        /// Each of these lists stays null until its AddToAttached method first runs.
        /// </summary>
        private ListOfIfcIds listAttachedPropertySetDefinitions;
        private ListOfIfcIds listAttachedOpenings;
        private ListOfIfcIds listAttachedFillings;
    }
}
