/*
 * Keeps entities in a list whose index is the database id. AddEntity appends an entity and returns
 * its index, ReplaceEntity overwrites a slot, and GetEntity returns null for an index outside the
 * list. MoveToFront reinserts an entry at index 1.
 */
using System;
using System.Collections.Generic;

namespace DalneTra.Core {

  public class IfcDataBase {

    private readonly List<IfcEntity> database = new List<IfcEntity>();

    public int Count() { return database.Count; }

    public int AddEntity(IfcEntity e) {
      database.Add(e);
      e?.SetIfcDataBase(this);
      return (database.Count - 1);
    }

    public void ReplaceEntity(int dbid, IfcEntity e) {
      database[dbid] = e;
      e?.SetIfcDataBase(this);
    }

    // achtung dbid muss >= 0 sein, allein die 0 ist reserviert fuer null
    public IfcEntity GetEntity(int dbid) {
      return ((dbid >= 0) && (dbid < database.Count)) ? database[dbid] : null;
    }

    public void MoveToFront(int dbid) {
      if ((dbid >= 0) && (dbid < database.Count)) {
	IfcEntity e = database[dbid];
	database.RemoveAt(dbid);
	// The entries that were at 1 to dbid-1 each move up one index: moving dbid 4 shifts ids 1, 2
	// and 3 to 2, 3 and 4.
	database.Insert(1, e);
      }
    }

  }
}
