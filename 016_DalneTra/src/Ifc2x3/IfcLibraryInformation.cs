/*
 * Holds one library information record: two labels, two optional references to other entities kept
 * as ids, and an optional set of library reference ids. ReadStep fills the fields in attribute
 * order, and DoDebug prints them in that same order. GetPublisher and GetVersionDate turn the
 * stored ids into typed entities through ifcDB.
 */
using System;

namespace DalneTra.Ifc2x3
{
	public class IfcLibraryInformation : IfcEntity
	{
		private IfcLabel name;
		private IfcLabel version;
		private IfcId publisher;
		private IfcId versionDate;
		private SetOf_IfcLibraryReference_1_n libraryReference;
		/// <summary>
		/// The base attributes are printed with nesting raised, so the base does not close the
		/// record. This class then adds its own attributes and writes the closing parenthesis only
		/// when it is the outermost call, with nesting back at zero.
		/// </summary>
		public override void DoDebug(ref DalneTra.Core.IfcEntity.DebugStruct ds)
		{
			// Increase nesting
			ds.nesting++;
			base.DoDebug(ref ds);
			// Decrease nesting
			ds.nesting--;

			DalneTra.Core.IfcType.DebugType ( name, ref ds.firstAttrib);
			DalneTra.Core.IfcType.DebugType ( version, ref ds.firstAttrib);
			DebugIfcId( publisher, ref ds.firstAttrib);
			DebugIfcId( versionDate, ref ds.firstAttrib);
			// List elements use their own first flag, which starts true, so their state is tracked
			// apart from ds.firstAttrib.
			bool first = true;
			if ( DalneTra.Core.IfcEntity.DebugListOpen( LibraryReference, ref ds.firstAttrib))
			{
				foreach( IfcId ifcid in LibraryReference)
				{
					DebugIfcId( ifcid, ref first);
				}
				Console.Write( ")");
			}
			if (ds.nesting == 0) { Console.WriteLine( ")");}
		}

		public override string TypeString()
		{
			return "IFCLIBRARYINFORMATION";
		}

		// IfcLabel
		public IfcLabel Name
		{
			get { return name; }
		}

		// IfcLabel
		public IfcLabel Version
		{
			get { return version; }
		}

		// IfcOrganization
		public IfcId Publisher
		{
			get { return publisher; }
		}
		public IfcOrganization GetPublisher()
		{
			// The as cast yields null when the stored entity is not an IfcOrganization; with no
			// publisher id the method also returns null.
			if (publisher != null) { return ifcDB.GetEntity(publisher.DbId) as IfcOrganization;}
			return null;
		}

		// IfcCalendarDate
		public IfcId VersionDate
		{
			get { return versionDate; }
		}
		public IfcCalendarDate GetVersionDate()
		{
			if (versionDate != null) { return ifcDB.GetEntity(versionDate.DbId) as IfcCalendarDate;}
			return null;
		}

		// IfcLibraryReference
		public SetOf_IfcLibraryReference_1_n LibraryReference
		{
			get { return libraryReference; }
		}

		public override void ReadStep(DalneTra.Core.IfcReadStruct rs)
		{
			// Every attribute except the last is read with the plain Komma delimiter; only the
			// final list may switch to KommaParen.
			DalneTra.Step.RStepDelimiter delimiter = DalneTra.Step.RStepDelimiter.Komma;
			string attrib;
			if (rs.reader.ReadNextAttrib( DalneTra.Step.RStepOccurrence.Required, delimiter, out attrib))
			{
				name = new IfcLabel(attrib);
			}
			if (rs.reader.ReadNextAttrib( DalneTra.Step.RStepOccurrence.Optional, delimiter, out attrib))
			{
				version = new IfcLabel(attrib);
			}
			ReadNextIfcId( rs, DalneTra.Step.RStepOccurrence.Optional, delimiter, ref publisher);
			ReadNextIfcId( rs, DalneTra.Step.RStepOccurrence.Optional, delimiter, ref versionDate);
			// Nesting zero means no derived class has more attributes to read, so the final list
			// must also take the record's closing parenthesis.
			if (rs.reader.nesting == 0) { delimiter = DalneTra.Step.RStepDelimiter.KommaParen;}
			// When the optional list is absent, libraryReference is not created here and stays as
			// it was.
			if (rs.reader.ReadListBegin(DalneTra.Step.RStepOccurrence.Optional, delimiter))
			{
				libraryReference = new SetOf_IfcLibraryReference_1_n();
				bool listEnd = false;
				while ( !listEnd)
				{
					// Each element is read with KommaParen, and the loop stops only when the
					// reader sets listEnd. An element that does not read is skipped rather than
					// added.
					if (ReadIfcId(rs, DalneTra.Step.RStepOccurrence.Optional, DalneTra.Step.RStepDelimiter.KommaParen, out IfcId ifc, ref listEnd))
					{
						libraryReference.Add( ifc);
					}
				}
				rs.reader.ReadListEnd( delimiter);
			}
		}
	}
}
