/*
 * Provides the Ifc4 id type, the id-reading helpers that entity classes share, and a
 * positive-integer row list. Both helpers read a file id from the STEP reader and pair it with the
 * database id that MapOrCreateDbId returns for the read struct's db and idmapping.
 */
using DalneTra.Core;
using DalneTra.Step;
using System.Collections;
using System.Collections.Generic;

namespace DalneTra.Ifc4
{
    public class IfcId : Core.IfcId { public IfcId(long fileid, int dbid) : base(fileid, dbid) {} }
    
    public class IfcEntity : Core.IfcEntity 
    {
        /// <summary>
        /// On failure it returns false and, because ifcid is ref, leaves the caller's value
        /// unchanged.
        /// </summary>
        static public bool ReadNextIfcId(IfcReadStruct rs, RStepOccurrence occur, RStepDelimiter delim, ref IfcId ifcid)
        {
            if (rs.reader.ReadNextFileId(occur, delim, out long fileid))
            {
                int dbid = MapOrCreateDbId(fileid, rs.db, rs.idmapping);
                ifcid = new(fileid, dbid);
                return true;
            }
            return false;
        }
                
        /// <summary>
        /// Used in list loops: ReadFileId sets bfoundend at the list end. On failure ifcid is null,
        /// so callers add it only when the result is true.
        /// </summary>
        static public bool ReadIfcId(IfcReadStruct rs, RStepOccurrence occur, RStepDelimiter delim, out IfcId ifcid, ref bool bfoundend)
        {
            if (rs.reader.ReadFileId(occur, delim, out long fileid, ref bfoundend))
            {
                int dbid = MapOrCreateDbId(fileid, rs.db, rs.idmapping);
                ifcid = new(fileid, dbid);
                return true;
            }
            ifcid = null;
            return false;
        }
    }
    
    /// <summary>
    /// Row type for ListOf_ListOf_IfcPositiveInteger_1_n_3_3; Add does not enforce a count.
    /// </summary>
    public class ListOf_IfcPositiveInteger_3_3 : ListOfIfcBase, IEnumerable<IfcPositiveInteger>
    {
        readonly List<IfcPositiveInteger> liste = new();
        public void Add(IfcPositiveInteger ifctype) { liste.Add(ifctype); }

        IEnumerator<IfcPositiveInteger> IEnumerable<IfcPositiveInteger>.GetEnumerator() { return liste.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return liste.GetEnumerator(); }
    }

}
