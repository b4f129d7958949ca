/*
 * Reads an entity reference through the STEP reader held in rs. The file id it yields is paired
 * with a database id that MapOrCreateDbId gets from rs.db and rs.idmapping.
 */
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
    public class IfcEntity : Core.IfcEntity
    {
        /// <summary>
        /// On a miss this returns false and leaves ifcid as the caller passed it.
        /// </summary>
        public static bool ReadNextIfcId(IfcReadStruct rs, RStepOccurrence occur, RStepDelimiter delim, ref IfcId ifcid)
        {
            if (rs.reader.ReadNextFileId(occur, delim, out var fileidold))
            {
                int dbid = MapOrCreateDbId(fileidold, rs.db, rs.idmapping);
                ifcid = new IfcId(fileidold, dbid);
                return true;
            }
            return false;
        }
        /// <summary>
        /// Unlike ReadNextIfcId, a miss sets ifcid to null. bfoundend is handed through to the
        /// reader so list loops can stop.
        /// </summary>
        public static bool ReadIfcId(IfcReadStruct rs, RStepOccurrence occur, RStepDelimiter delim, out IfcId ifcid, ref bool bfoundend)
        {
            if (rs.reader.ReadFileId(occur, delim, out var fileidold, ref bfoundend))
            {
                int dbid = MapOrCreateDbId(fileidold, rs.db, rs.idmapping);
                ifcid = new IfcId(fileidold, dbid);
                return true;
            }
            ifcid = null;
            return false;
        }
    }
}
