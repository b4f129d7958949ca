/*
 * Adds an optional object-type label to an object definition. The label is read as the last
 * attribute at this level and is contributed to transfers started by subclasses.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc2x3
{
	public class IfcObject : IfcObjectDefinition
	{
		IfcLabel objectType;
		
		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			
			IfcType.DebugType(objectType, ref ds.firstAttrib);
			
			if (ds.nesting == 0) Console.WriteLine(" ... ");
		}
		
		public override string TypeString()
		{
			return "IFCOBJECT";
		}

		public IfcLabel ObjectType
		{
			get { return objectType; }
		}
		
		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			
			RStepDelimiter del = RStepDelimiter.Komma;
			if (rs.reader.nesting == 0) del = RStepDelimiter.KommaParen;
				
			string s;
			if ( rs.reader.ReadNextAttrib(RStepOccurrence.Optional, del, out s))
			{
				objectType = new IfcLabel(s);
			}
		}

		public override void TransferData(IfcTransfer ts)
		{
			// At nesting zero nothing is written: this level never opens an entity record itself.
			// It adds ObjectType only when a subclass's TransferData calls it with nesting raised.
			if (ts.nesting == 0) return;
			base.TransferData(ts);

			this.TypeTransferData(ts,	this.objectType,"ObjectType");
		}
	}
}
