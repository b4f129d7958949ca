/*
 * Structural connection condition holding six optional force limits: tension and compression along
 * X, Y and Z. ReadStep reads them in that fixed order after the inherited attributes, and DoDebug
 * prints them in the same order, so the two methods must change together. Each value is built as
 * an IfcForceMeasure from the attribute text.
 */
using System;
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc2x3 
{
	public class IfcFailureConnectionCondition : IfcStructuralConnectionCondition			// entity definition
	{
		/// <summary>
		/// A force field keeps its default value when its attribute was absent, because ReadStep
		/// assigns it only on a successful read.
		/// </summary>
		private IfcForceMeasure tensionFailureX;										// attribute 'TensionFailureX'
		private IfcForceMeasure tensionFailureY;										// attribute 'TensionFailureY'
		private IfcForceMeasure tensionFailureZ;										// attribute 'TensionFailureZ'
		private IfcForceMeasure compressionFailureX;									// attribute 'CompressionFailureX'
		private IfcForceMeasure compressionFailureY;									// attribute 'CompressionFailureY'
		private IfcForceMeasure compressionFailureZ;									// attribute 'CompressionFailureZ'

		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug (ref ds);
			ds.nesting--;
			// firstAttrib is passed by ref, so separator handling carries on from the base's
			// attributes.
			IfcType.DebugType(tensionFailureX, ref ds.firstAttrib);
			IfcType.DebugType(tensionFailureY, ref ds.firstAttrib);
			IfcType.DebugType(tensionFailureZ, ref ds.firstAttrib);
			IfcType.DebugType(compressionFailureX, ref ds.firstAttrib);
			IfcType.DebugType(compressionFailureY, ref ds.firstAttrib);
			IfcType.DebugType(compressionFailureZ, ref ds.firstAttrib);
			if(ds.nesting == 0) Console.WriteLine(")");
		}

		public override string TypeString()
		{
			return ("IFCFAILURECONNECTIONCONDITION");
		}

		public IfcForceMeasure TensionFailureX { get { return tensionFailureX; } }

		public IfcForceMeasure TensionFailureY { get { return tensionFailureY; } }

		public IfcForceMeasure TensionFailureZ { get { return tensionFailureZ; } }

		public IfcForceMeasure CompressionFailureX { get { return compressionFailureX; } }

		public IfcForceMeasure CompressionFailureY { get { return compressionFailureY; } }

		public IfcForceMeasure CompressionFailureZ { get { return compressionFailureZ; } }

		public override void ReadStep(IfcReadStruct rs)
		{
			// Nesting is raised around the base call so the inherited attributes end with Komma,
			// since the six forces still follow.
			rs.reader.nesting++;
			base.ReadStep (rs);
			rs.reader.nesting--;
			RStepDelimiter delim = RStepDelimiter.Komma;
		string item;
			if(rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out item)) tensionFailureX = new IfcForceMeasure(item);
			if(rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out item)) tensionFailureY = new IfcForceMeasure(item);
			if(rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out item)) tensionFailureZ = new IfcForceMeasure(item);
			if(rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out item)) compressionFailureX = new IfcForceMeasure(item);
			if(rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out item)) compressionFailureY = new IfcForceMeasure(item);
			// Only the sixth attribute switches to KommaParen, and only when this is the outermost
			// class being read. A subclass caller leaves Komma in place for its own attributes.
			if(rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
			if(rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out item)) compressionFailureZ = new IfcForceMeasure(item);
		}

	}
}
