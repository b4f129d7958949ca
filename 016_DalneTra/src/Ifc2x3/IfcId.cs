/*
 * Schema-level id pairing a file id with a database id through Core.IfcId.
 */
using DalneTra.Core;

namespace DalneTra.Ifc2x3
{
    public class IfcId : Core.IfcId
    {
        public IfcId(long fileid, int dbid) : base(fileid, dbid)
        {
        }
    }
}
