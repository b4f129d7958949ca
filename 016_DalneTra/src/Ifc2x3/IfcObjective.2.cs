/*
 * Extends a constraint with optional benchmark and result references to IfcMetric entities, a
 * required objective-qualifier enum and an optional user-defined qualifier label. ReadStep reads
 * them in that order after the constraint attributes, and the Get methods resolve the stored ids
 * through the database.
 */
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc2x3
{
	public class IfcObjective : IfcConstraint
	{
		IfcId benchmarkValues;
		IfcId resultValues;
		IfcObjectiveEnum objectiveQualifier;
		IfcLabel userDefinedQualifier;
		
		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			
			DebugIfcId(benchmarkValues, ref ds.firstAttrib);
			
			DebugIfcId(resultValues, ref ds.firstAttrib);
			
			DebugEnum(objectiveQualifier.ToString("G"), ref ds.firstAttrib);
			
			IfcType.DebugType(userDefinedQualifier, ref ds.firstAttrib);
			
			if (ds.nesting == 0) Console.WriteLine(")");
		}
		
		public override string TypeString()
		{
			return "IFCOBJECTIVE";
		}

		public IfcId BenchmarkValues
		{
			get { return benchmarkValues; }
		}	
		
		public IfcMetric GetBenchmarkValues()
		{
			// Returns null when benchmarkValues was omitted or the id resolves to something other
			// than an IfcMetric.
			if (benchmarkValues != null) return ifcDB.GetEntity(benchmarkValues.DbId) as IfcMetric;
			return null;
		}

		public IfcId ResultValues
		{
			get { return resultValues; }
		}	
		
		public IfcMetric GetResultValues()
		{
			if (resultValues != null) return ifcDB.GetEntity(resultValues.DbId) as IfcMetric;
			return null;
		}

		public IfcObjectiveEnum ObjectiveQualifier
		{
			get { return objectiveQualifier; }
		}

		public IfcLabel UserDefinedQualifier
		{
			get { return userDefinedQualifier; }
		}
		
		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			
			RStepDelimiter del = RStepDelimiter.Komma;
			ReadNextIfcId(rs,
				RStepOccurrence.Optional, 
				del,
				ref benchmarkValues);
				
			ReadNextIfcId(rs,
				RStepOccurrence.Optional, 
				del,
				ref resultValues);
				
			string s;
			// The qualifier sits mid-entity, so it is read with the plain comma delimiter. A value
			// that does not parse leaves objectiveQualifier at the enum's zero value.
			if ( rs.reader.ReadNextEnum(RStepOccurrence.Required, del, out s))
			{
				Enum.TryParse<IfcObjectiveEnum>(s, out objectiveQualifier);
			}

			// The label is the entity's final attribute, so at top level its read must also accept
			// the closing parenthesis.
			if (rs.reader.nesting == 0) del = RStepDelimiter.KommaParen;
				
			if ( rs.reader.ReadNextAttrib(RStepOccurrence.Optional, del, out s))
			{
				userDefinedQualifier = new IfcLabel(s);
			}
		}
	}
}
