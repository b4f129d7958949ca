/*
 * Extends a task with two spatial-structure references, move-from and move-to, and an optional
 * list of text punch-list items. The references are kept as IfcId values and are resolved through
 * the database only when GetMoveFrom or GetMoveTo is called.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc2x3
{
	public class IfcMove : IfcTask
	{
		IfcId moveFrom;
		IfcId moveTo;
		ListOf_IfcText_1_n punchList;
		
		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			
			DebugIfcId(moveFrom, ref ds.firstAttrib);
			
			DebugIfcId(moveTo, ref ds.firstAttrib);
			
			bool first = true;
			
			// List items use their own first flag, so separator handling restarts inside the list,
			// independent of ds.firstAttrib.
			if (DebugListOpen(this.PunchList, ref ds.firstAttrib))
			{
				foreach (IfcText t in PunchList)
					IfcType.DebugType(t, ref first);
				Console.Write(")");
			}			
			
			
			
			if (ds.nesting == 0) Console.WriteLine(")");
		}
		
		public override string TypeString()
		{
			return "IFCMOVE";
		}

		public IfcId MoveFrom
		{
			get { return moveFrom; }
		}	
		
		public IfcSpatialStructureElement GetMoveFrom()
		{
			// The as cast returns null when the referenced entity is not a spatial structure
			// element.
			if (moveFrom != null) return ifcDB.GetEntity(moveFrom.DbId) as IfcSpatialStructureElement;
			return null;
		}

		public IfcId MoveTo
		{
			get { return moveTo; }
		}	
		
		public IfcSpatialStructureElement GetMoveTo()
		{
			if (moveTo != null) return ifcDB.GetEntity(moveTo.DbId) as IfcSpatialStructureElement;
			return null;
		}

		public ListOf_IfcText_1_n PunchList
		{
			get { return punchList; }
		}
		
		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			
			RStepDelimiter del = RStepDelimiter.Komma;
			ReadNextIfcId(rs,
				RStepOccurrence.Required, 
				del,
				ref moveFrom);
				
			ReadNextIfcId(rs,
				RStepOccurrence.Required, 
				del,
				ref moveTo);
				

			if (rs.reader.nesting == 0) del = RStepDelimiter.KommaParen;
			
			// punchList stays null when the optional list is absent. Otherwise each item is read
			// up to a comma or closing parenthesis until ReadAttrib reports the last one, and only
			// items it returns are added. For example ('a','b') gives two IfcText entries.
			if (rs.reader.ReadListBegin(RStepOccurrence.Optional, del))
			{
				punchList = new ListOf_IfcText_1_n();
				
				string s;
				bool last = false;
				while (!last)
				{
					if ( rs.reader.ReadAttrib(RStepOccurrence.Optional, RStepDelimiter.KommaParen, out s, ref last) )
					{
						punchList.Add(new IfcText(s));
					}
				}

				rs.reader.ReadListEnd(del);
			}
		}

		public override void TransferData(IfcTransfer ts)
		{
			if (ts.nesting == 0) { if (!ts.EntityBegin(TypeString())) return; }
			ts.nesting++;
			base.TransferData(ts);
			ts.nesting--;

			if (ts.nesting == 0)
			{
				this.TransferAttached(ts);
				ts.EntityEnd();
			}
		}
	}
}
