/*
 * Keeps entities in one list where each entity's index is its dbid. AddEntity appends and hands
 * back that index, and the database attaches itself to each non-null entity it stores. Null
 * entries are allowed and take up an index like any other. GetEntity answers null for an index out
 * of range, while ReplaceEntity indexes the list directly. MoveToFront reorders entries, so any
 * dbid stored before the move can point at a different entity afterwards.
 */
using System.Collections.Generic;

namespace DalneTra.Core
{
    public class IfcDataBase
    {
        private readonly List<IfcEntity> database = new List<IfcEntity>();

        public int Count()
        {
            return database.Count;
        }

        public int AddEntity(IfcEntity e)
        {
            // The list is appended to before the null check, so a null entity still uses up the
            // next dbid.
            database.Add(e);
            if (e != null)
                e.SetIfcDataBase(this);
            // The returned dbid is the index just filled; for example, after three earlier adds
            // this returns 3.
            return database.Count - 1;
        }

        public void ReplaceEntity(int dbid, IfcEntity e)
        {
            // No range check here: an index outside 0..Count-1 makes the List indexer throw
            // ArgumentOutOfRangeException.
            database[dbid] = e;
            if (e != null)
                e.SetIfcDataBase(this);
        }

        public IfcEntity GetEntity(int dbid)
        {
            if (dbid < 0 || dbid >= database.Count)
                return null;
            else
                return database[dbid];
        }

        /*
         * Verschiebt das Element an Stelle dbid an die Position 1, und schiebt alle
         * Einträge dahinter um einen Wert auf.
         */

        public void MoveToFront(int dbid)
        {
            // Indexes out of range are ignored silently; inserting at 1 leaves index 0 where it
            // was.
            if (dbid >= 0 && dbid < database.Count)
            {
                IfcEntity ie = database[dbid];
                database.RemoveAt(dbid);
                // Example: [a, b, c, d] with dbid 3 becomes [a, d, b, c], so b and c each move one
                // index up.
                database.Insert(1, ie);
            }
        }
    }
}
