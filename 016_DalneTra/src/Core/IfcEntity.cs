using System;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Core
{
	/// <summary>
	/// Main class for building an IFC entity.
	/// </summary>
	/// 
	public class IfcEntity : IfcBase
	{

		/// <summary>
		/// Keeps information about entity hierarchies for debug output.
		/// </summary>
		/// 
		public class DebugStruct
		{
			public int nesting;
			public bool firstAttrib;

			public void SetIfcSchema( string schema )
			{
				ifcschema = schema;
			}

			/// <summary>
			/// The comparison is exact and case-sensitive, so "ifc4" or "IFC4X3" does not match.
			/// </summary>
			public bool IsIfcSchema4x3_2()
			{
				return ifcschema == "IFC4X3_ADD2";
			}

			public bool IsIfcSchema4()
			{
				return ifcschema == "IFC4";
			}

			/// <summary>
			/// Starts empty, so both schema checks return false until SetIfcSchema is called.
			/// </summary>
			public string ifcschema = string.Empty;

		}


		/// <summary>
		/// Recursive debug output for an entity
		/// </summary>
		/// <param name="ds">debug structure</param>
		/// 
		public virtual void DoDebug( ref DebugStruct ds )
		{
			// FileId is padded to five digits, so 42 prints as #00042; larger ids print in full.
			Console.Write( "#{0:D5}: {1}(", FileId, GetType() );
			// At the outermost level only a placeholder is printed and the line is closed;
			// overrides add the attributes when nested.
			if ( ds.nesting == 0 )
			{
				Console.WriteLine( " ... " );
			}
		}

		/// <summary>
		/// Recursive debug output for an entity
		/// </summary>
		/// <param name="ds">debug structure</param>
		/// 
		protected virtual void DoDebug4( ref DebugStruct ds )
		{
			Console.Write( "#{0:D5}: {1}(", FileId, GetType() );
			if ( ds.nesting == 0 )
			{
				Console.WriteLine( " ... " );
			}
		}

		/// <summary>
		/// Adds a Komma before the next entry.
		/// </summary>
		/// <param name="firstattrib">true if 1st entry</param>
		/// 
		protected static void DebugKomma( ref bool firstattrib )
		{
			if ( !firstattrib )
			{
				Console.Write( ", " );
			}
			// Cleared after the check so that only the first attribute of a record goes out
			// without a leading comma.
			firstattrib = false;
		}

		/// <summary>
		/// Debug output for opening a list.
		/// </summary>
		/// <param name="liste">list or null</param>
		/// <param name="firstattrib">true if the first entry</param>
		/// <returns>true if list can be evaluatd</returns>
		/// 
		protected static bool DebugListOpen( ListOfIfcBase liste, ref bool firstattrib )
		{
			if ( !firstattrib )
			{
				Console.Write( ", " );
			}
			firstattrib = false;

			// A null list prints $ and returns false, telling the caller to skip the items and the
			// closing parenthesis.
			if ( liste == null )
			{
				Console.Write( "$" );
				return false;
			}

			Console.Write( "(" );
			return true;
		}

		/// <summary>
		/// Debug output for entity IfcId.
		/// </summary>
		/// <param name="ifcid">entity to debug</param>
		/// <param name="firstattrib">true if first entry</param>
		/// 
		public void DebugIfcId( IfcId ifcid, ref bool firstattrib )
		{
			DebugKomma( ref firstattrib );

			if ( ifcid == null )
			{
				Console.Write( "$" );
				return;
			}

			// The file id printed comes from the entity stored under the db id, not from the IfcId
			// itself; an id with no stored entity prints #0.
			IfcEntity e = ifcDB.GetEntity( ifcid.DbId );
			if ( e != null )
			{
				Console.Write( "#{0}", e.FileId );
			}
			else
			{
				Console.Write( "#0" );
			}
		}

		/// <summary>
		/// Debug output for an enumerator.
		/// </summary>
		/// <param name="enumstring">enumerator as string</param>
		/// <param name="firstattrib">true if first entry</param>
		/// 
		protected static void DebugEnum( string enumstring, ref bool firstattrib )
		{
			DebugKomma( ref firstattrib );

			// The string "not_set" is how an unset enumerator reaches here, and it prints as $ the
			// way an empty STEP attribute does.
			if ( enumstring == "not_set" )
			{
				Console.Write( "$" );
			}
			else
			{
				Console.Write( ".{0}.", enumstring );
			}
		}

		/// <summary>
		/// Debug output for an ifcselect
		/// </summary>
		/// <param name="ifcs">IfcSelect object</param>
		/// <param name="firstattrib">true if first entry</param>
		/// <param name="typestring">string, to override the standart type output</param>
		/// 
		public void DebugSelectString( IfcSelect ifcs, ref bool firstattrib, string typestring )
		{
			DebugKomma( ref firstattrib );

			IfcBase ifcb = null;

			if ( ifcs != null )
			{
				// Only one nested select is unwrapped; a select nested two levels deep is not
				// reached.
				ifcb = ifcs.Ifcb;
				IfcSelect ifcs2 = ifcb as IfcSelect;
				if ( ifcs2 != null )
				{
					ifcb = ifcs2.Ifcb;
				}
			}

			if ( ifcb == null )
			{
				Console.Write( "$" );
				return;
			}

			IfcType ifct = ifcb as IfcType;
			if ( ifct != null )
			{
				if ( typestring == null )
				{
					Console.Write( "{0}(", ifct.TypeString() );
				}
				else
				{
					// A caller-supplied typestring replaces the type's own keyword, for when the
					// printed name has to differ from TypeString.
					Console.Write( "{0}(", typestring );
				}
				ifct.DoDebug();
				Console.Write( ")" );
				return;
			}

			IfcId ifcid = ifcb as IfcId;
			// A fresh flag is used because the comma for this attribute was already written above;
			// reusing firstattrib would write a second comma.
			bool first = true;
			DebugIfcId( ifcid, ref first );
		}

		/// <summary>
		/// Debug output for an ifcselect
		/// </summary>
		/// <param name="ifcs">IfcSelect object</param>
		/// <param name="firstattrib">true if first entry</param>
		/// 
		public void DebugSelect( IfcSelect ifcs, ref bool firstattrib )
		{
			DebugSelectString( ifcs, ref firstattrib, null );
		}

		/// <summary>
		/// Debug output for a type attribute of the entity.
		/// </summary>
		protected static void DebugType( IfcType type, ref bool firstattrib )
		{
			IfcType.DebugType( type, ref firstattrib );
		}


		/// <summary>
		/// id attribute for output
		/// </summary>
		/// 
		public long FileId
		{
			get { return fileId; }
			set { fileId = value; }
		}

		/// <summary>
		/// store reference to IfcDataBase
		/// </summary>
		/// <param name="db">IfcDataBase</param>
		/// 
		public void SetIfcDataBase( IfcDataBase db )
		{
			ifcDB = db;
		}


		/// <summary>
		/// Maps a FileId on the IfcDataBase
		/// </summary>
		/// <param name="fileid">FileId</param>
		/// <param name="db">IfcDataBase</param>
		/// <param name="idmapping">maps FileId on IfcDataBase number</param>
		/// <returns>dbid of existing or created mapping</returns>
		/// Creates new entity in IfcDataBase if not already existing.
		/// 
		public static int MapOrCreateDbId( long fileid, IfcDataBase db, IfcIdMapping idmapping )
		{
			// A result of 0 means the file id is not mapped yet, so 0 must never be returned as a
			// real db id by AddEntity.
			int dbid = idmapping.GetMapping( fileid );

			// A forward reference to an entity later in the file gets an empty slot here, so every
			// reference to the same file id shares one db id.
			if ( dbid == 0 ) // not in database yet
			{
				// create empty entity
				dbid = db.AddEntity( null );
				// add reference in mapping list
				idmapping.AddMapping( fileid, dbid );
			}

			return dbid;
		}


		/// <summary>
		/// Does the preparation stuff for building a project tree
		/// </summary>
		/// <param name="ps"></param>
		/// Store infomation about the relation between the objects in the class
		/// without making things recrsive.
		/// 
		public virtual void Prepare( IfcPrepareStruct ps )
		{
		}

		/// <summary>
		/// saves the relation from whole to part vor optimistaion
		/// </summary>
		/// <param name="relatedElement">part of relation</param>
		/// 
		public virtual void AddToAttachedOpenings( IfcId relatedElement )
		{
			// The lists are created on first use, so an entity with no relations keeps them null
			// and the transfer steps skip it.
			if ( listAttachedOpenings == null )
			{
				listAttachedOpenings = new ListOfIfcIds();
			}
			listAttachedOpenings.Add( relatedElement );
		}

		/// <summary>
		/// saves the relation from whole to part vor optimistaion
		/// </summary>
		/// <param name="relatedElement">part of relation</param>
		/// 
		public virtual void AddToAttachedFillings( IfcId relatedElement )
		{
			if ( listAttachedFillings == null )
			{
				listAttachedFillings = new ListOfIfcIds();
			}
			listAttachedFillings.Add( relatedElement );
		}

		/// <summary>
		/// saves the relation from whole to part vor optimistaion
		/// </summary>
		/// <param name="relatedPropertySetDefinition">part of relation</param>
		/// 
		public virtual void AddToAttachedPropertySetDefinitions( IfcId relatedPropertySetDefinition )
		{
			if ( listAttachedPropertySetDefinitions == null )
			{
				listAttachedPropertySetDefinitions = new ListOfIfcIds();
			}
			listAttachedPropertySetDefinitions.Add( relatedPropertySetDefinition );
		}



		/// <summary>
		/// Reading an attribute as IfcId or specific type.
		/// </summary>
		/// 
		public bool ReadNextIfcIdOrNamedType( IfcReadStruct rs, RStepOccurrence occur, RStepDelimiter delim, out IfcBase ifcb )
		{
			ifcb = null;
			// Any result other than an id or a type name leaves ifcb null, and the method returns
			// false.
			RStepResult rst = rs.reader.ReadNextIdOrTypeName( occur, delim, out string sbuf );
			if ( rst == RStepResult.IsId )
			{
				CreateIfcId( rs, sbuf, ref ifcb );
			}
			else if ( rst == RStepResult.IsTypeName )
			{
				ReadNamedType( rs, sbuf, ref ifcb );
			}

			return ifcb != null;
		}

		/// <summary>
		/// Reads an IfcId item.
		/// </summary>
		/// 
		public bool ReadIfcIdOrNamedType( IfcReadStruct rs, RStepOccurrence occur, RStepDelimiter delim, out IfcBase ifcb, ref bool bfoundend )
		{
			ifcb = null;
			RStepResult rst = rs.reader.ReadIdOrTypeName( occur, delim, out string sbuf, ref bfoundend );
			if ( rst == RStepResult.IsId )
			{
				CreateIfcId( rs, sbuf, ref ifcb );
			}
			else if ( rst == RStepResult.IsTypeName )
			{
				ReadNamedType( rs, sbuf, ref ifcb );
			}

			return ifcb != null;
		}

		/// <summary>
		/// Content of IfcId item.
		/// </summary>
		/// 
		protected static void CreateIfcId( IfcReadStruct rs, string sbuf, ref IfcBase ifcb )
		{
			// Drops the first character, the leading '#' of a STEP reference, so "#123" becomes
			// 123; a text that does not parse as a number leaves ifcb null.
			sbuf = sbuf.Substring( 1 );
			if ( long.TryParse( sbuf, out long id ) )
			{
				int dbid = MapOrCreateDbId( id, rs.db, rs.idmapping );
				ifcb = new IfcId( id, dbid );
			}
		}

		/// <summary>
		/// Reads a specific type.
		/// </summary>
		/// 
		public static void ReadNamedType( IfcReadStruct rs, string sbuf, ref IfcBase ifcb )
		{
			// Without the opening parenthesis after the type name nothing is created and ifcb
			// stays null.
			if ( !rs.reader.ReadListBegin( RStepOccurrence.Required, RStepDelimiter.KommaParen ) )
			{
				return;
			}

			// An empty string is passed as the initial value; ReadStep below fills in the real
			// one.
			ifcb = rs.ifctypefactory.CreateType( sbuf, "" );
			if ( ifcb == null )
			{
				// unknown type
				string sbufsk = rs.reader.SkipInstance();
				// The rest of the instance is skipped before the error is logged, so reading
				// continues at the next attribute.
				rs.reader.AddError( ErrorDescriptor.Severity.Normal, RStepErrNr.AttribUnknown, sbuf, sbufsk );
				return;
			}

			ifcb.ReadStep( rs );

			// Reading the closing parenthesis completes the pattern NAME( value ).
			rs.reader.ReadListEndList( RStepDelimiter.KommaParen );
		}

		#region transfer routines

		/// <summary>
		/// Transfer-Routine for attached parts.
		/// </summary>
		/// 
		protected void TransferAttached( IfcTransfer ts )
		{
			// Property sets go out first, then openings, then fillings; any receiver of the
			// transfer sees them in this order.
			TransferAttachedPropertySetDefinitions( ts );
			TransferAttachedOpenings( ts );
			TransferAttachedFillings( ts );
		} // TransferAttached

		/// <summary>
		/// Transfers attached objects.
		/// </summary>
		/// 
		protected void TransferAttachedOpenings( IfcTransfer ts )
		{
			if ( listAttachedOpenings != null )
			{
				// The previous flag is kept and put back afterwards, so a nested call does not
				// clear a flag that an outer call set.
				bool before = ts.SetInTransferOpenings( true );

				int nest = ts.nesting;
				// Nesting is reset so each attached entity transfers as if it were top level; the
				// caller's depth is restored after the loop.
				ts.nesting = 0;
				foreach ( IfcId ifcid in listAttachedOpenings )
				{
					IfcEntity e = ifcDB.GetEntity( ifcid.DbId );
					// A db id whose slot is still empty, such as a reference that never got
					// defined, is skipped silently.
					e?.TransferData( ts );
				}
				ts.nesting = nest;

				ts.SetInTransferOpenings( before );
			}
		} // TransferAttachedOpenings

		/// <summary>
		/// Transfers attached objects.
		/// </summary>
		/// 
		protected void TransferAttachedFillings( IfcTransfer ts )
		{
			if ( listAttachedFillings != null )
			{
				bool before = ts.SetInTransferFillings( true );

				int nest = ts.nesting;
				ts.nesting = 0;
				foreach ( IfcId ifcid in listAttachedFillings )
				{
					IfcEntity e = ifcDB.GetEntity( ifcid.DbId );
					e?.TransferData( ts );
				}
				ts.nesting = nest;

				ts.SetInTransferFillings( before );
			}
		} // TransferAttachedFillings


		/// <summary>
		/// Transfers the properyDefinitions beloning to this object.
		/// </summary>
		/// 
		protected void TransferAttachedPropertySetDefinitions( IfcTransfer ts )
		{
			if ( listAttachedPropertySetDefinitions != null )
			{
				// Zero marks property-set transfer as active and -1 marks it as finished; unlike
				// the flags above, the earlier value is not saved.
				ts.nestingPropertyDefinition = 0;

				int nest = ts.nesting;
				ts.nesting = 0;
				foreach ( IfcId ifcid in listAttachedPropertySetDefinitions )
				{
					IfcEntity e = ifcDB.GetEntity( ifcid.DbId );
					e?.TransferData( ts );
				}
				ts.nesting = nest;

				ts.nestingPropertyDefinition = -1;
			}
		} // TransferAttachedPropertySetDefinitions

		#endregion // transfer routines

		#region private
		protected IfcDataBase ifcDB;
		private long fileId;

		// attributes to make things more efficient
		private ListOfIfcIds listAttachedPropertySetDefinitions;
		private ListOfIfcIds listAttachedOpenings;
		private ListOfIfcIds listAttachedFillings;
		#endregion // private
	}


	/// <summary>
	/// Main class for data types
	/// </summary>
	/// 
	public class IfcType : IfcBase
	{
		#region static functions
		/// <summary>
		/// Debug output for a type
		/// </summary>
		/// <param name="type">IfcType object</param>
		/// <param name="firstattrib">output of Komma needed</param>
		/// <param name="typestring">overrides type string</param>
		/// 
		public static void DebugTypeString( IfcType type, ref bool firstattrib, string typestring )
		{
			if ( !firstattrib )
			{
				Console.Write( ", " );
			}
			firstattrib = false;

			if ( type == null )
			{
				Console.Write( "$" );
			}
			else
			{
				type.DoDebug();
			}
		}

		/// <summary>
		/// Debug output for a type
		/// </summary>
		/// <param name="type">IfcType object</param>
		/// <param name="firstattrib">output of Komma needed</param>
		/// 
		public static void DebugType( IfcType type, ref bool firstattrib )
		{
			if ( !firstattrib )
			{
				Console.Write( ", " );
			}
			firstattrib = false;

			if ( type == null )
			{
				Console.Write( "$" );
			}
			else
			{
				type.DoDebug();
			}
		}
		#endregion static functions



		public virtual void DoDebug()
		{
			Console.Write( "???" );
		}

		protected virtual void SetVal( string s ) { }

		/// <summary>
		/// The attribute is optional, so $ or an empty value leaves the default from the
		/// constructor in place.
		/// </summary>
		public override void ReadStep( IfcReadStruct rs )
		{
			bool bfoundend = false;
			if ( rs.reader.ReadAttrib( RStepOccurrence.Optional, RStepDelimiter.KommaParen, out string sbuf, ref bfoundend ) )
			{
				if ( !string.IsNullOrEmpty( sbuf ) )
				{
					SetVal( sbuf );
				}
			}
		}

		public virtual void AddData( IfcTransfer ts, string name )
		{
			// The fallback sends a German text meaning "unknown type: " followed by the keyword,
			// for types that do not override this.
			ts.AddTypeString( name, string.Format( "Unbekannter Typ: {0}", TypeString() ), TypeString() );
		}
	} // IfcType


	/// <summary>
	/// Main class for String Types.
	/// </summary>
	/// 
	public class IfcStringType : IfcType
	{
		public override void DoDebug()
		{
			Console.Write( "'{0}'", val );
		}

		public IfcStringType( string s )
		{
			SetVal( s );
		}

		protected override void SetVal( string s )
		{
			if ( string.IsNullOrEmpty( s ) )
			{
				val = null;
			}
			else
			{
				val = s;
			}
		}

		public string Val
		{
			get { if ( val != null ) return val; else return ""; }
		}

		public override void AddData( IfcTransfer ts, string name )
		{
			ts.AddTypeString( name, val, TypeString() );
		}

		#region private
		private string val;
		#endregion  // private
	} // IfcStringType


	/// <summary>
	/// Main class for Integer Types.
	/// </summary>
	/// 
	public class IfcIntType : IfcType
	{
		public override void DoDebug()
		{
			Console.Write( "{0}", val );
		}

		public override string TypeString() { return "INTEGER"; }

		public IfcIntType( string s )
		{
			SetVal( s );
		}

		protected override void SetVal( string s )
		{
			// Failure or overflow sets val to 0, as TryParse does, with no error recorded.
			int.TryParse( s, out val );
		}

		public override void AddData( IfcTransfer ts, string name )
		{
			ts.AddTypeInt( name, val, TypeString() );
		}


		#region private
		private int val;
		#endregion  // private
	} // IfcIntType


	/// <summary>
	/// Main class for a floating-point type.
	/// </summary>
	/// 
	public class IfcRealType : IfcType
	{
		public override void DoDebug()
		{
			// Printed with the invariant culture so the debug output always uses '.' as decimal
			// point, matching STEP.
			Console.Write( "{0}", Convert.ToString( val, System.Globalization.CultureInfo.InvariantCulture ) );
		}

		public override string TypeString() { return "REAL"; }

		public IfcRealType( string s )
		{
			SetVal( s );
		}

		protected override void SetVal( string s )
		{
			// Float already allows a decimal point and an exponent, so "1.5E-3" parses; any
			// failure leaves 0.
			double.TryParse( s
						, System.Globalization.NumberStyles.Float | System.Globalization.NumberStyles.AllowDecimalPoint
						, System.Globalization.CultureInfo.InvariantCulture
						, out val );
		}

		public override void AddData( IfcTransfer ts, string name )
		{
			ts.AddTypeReal( name, val, TypeString() );
		}

		#region private
		private double val;
		#endregion  // private
	} // IfcRealType


	/// <summary>
	/// Main class for a Boolean type.
	/// </summary>
	/// 
	public class IfcBooleanType : IfcType
	{
		public override void DoDebug()
		{
			if ( val == IfcBooleanEnum.TRUE )
			{
				Console.Write( ".T." );
			}
			else if ( val == IfcBooleanEnum.FALSE )
			{
				Console.Write( ".F." );
			}
			else
			{
				Console.Write( "$" );
			}
		}

		public override string TypeString() { return "IFCBOOLEAN"; }

		public IfcBooleanType( string s )
		{
			SetVal( s );
		}

		protected override void SetVal( string s )
		{
			if ( string.IsNullOrEmpty( s ) )
			{
				val = IfcBooleanEnum.not_set;
				return;
			}

			// Dots are removed, so ".T." and "T" both count; a string made only of dots throws
			// IndexOutOfRangeException here.
			char c = char.ToUpper( s.Replace( ".", "" )[0] );
			// Any first letter other than T or F leaves val unchanged, so the constructor's
			// default value is kept.
			if ( c == 'T' )
			{
				val = IfcBooleanEnum.TRUE;
			}
			else if ( c == 'F' )
			{
				val = IfcBooleanEnum.FALSE;
			}
		}

		public override void AddData( IfcTransfer ts, string name )
		{
			if ( val == IfcBooleanEnum.TRUE )
			{
				ts.AddTypeBoolean( name, true, TypeString() );
			}
			else if ( val == IfcBooleanEnum.FALSE )
			{
				ts.AddTypeBoolean( name, false, TypeString() );
			}
			else
			{
				ts.AddTypeNotSet( name );
			}
		}

		#region private
		private IfcBooleanEnum val;
		#endregion  // private
	} // IfcBooleanType


	/// <summary>
	/// Main class for a logical type.
	/// </summary>
	/// 
	public class IfcLogicalType : IfcType
	{
		public override void DoDebug()
		{
			if ( val == IfcLogicalEnum.TRUE )
			{
				Console.Write( ".T." );
			}
			else if ( val == IfcLogicalEnum.FALSE )
			{
				Console.Write( ".F." );
			}
			else if ( val == IfcLogicalEnum.UNKNOWN )
			{
				Console.Write( ".U." );
			}
			else
			{
				Console.Write( "$" );
			}
		}

		public override string TypeString() { return "IFCLOGICAL"; }

		public IfcLogicalType( string s )
		{
			SetVal( s );
		}

		protected override void SetVal( string s )
		{
			if ( string.IsNullOrEmpty( s ) )
			{
				val = IfcLogicalEnum.not_set;
				return;
			}

			// Same rule as IfcBooleanType, with U as a third state; for other letters the value
			// stays as it was.
			char c = char.ToUpper( s.Replace( ".", "" )[0] );
			if ( c == 'T' )
			{
				val = IfcLogicalEnum.TRUE;
			}
			else if ( c == 'F' )
			{
				val = IfcLogicalEnum.FALSE;
			}
			else if ( c == 'U' )
			{
				val = IfcLogicalEnum.UNKNOWN;
			}
		}

		public override void AddData( IfcTransfer ts, string name )
		{
			if ( val == IfcLogicalEnum.TRUE )
			{
				ts.AddTypeLogical( name, IfcTransfer.LogicalEnum.TRUE, TypeString() );
			}
			else if ( val == IfcLogicalEnum.FALSE )
			{
				ts.AddTypeLogical( name, IfcTransfer.LogicalEnum.FALSE, TypeString() );
			}
			else if ( val == IfcLogicalEnum.UNKNOWN )
			{
				ts.AddTypeLogical( name, IfcTransfer.LogicalEnum.UNKNOWN, TypeString() );
			}
			else
			{
				ts.AddTypeNotSet( name );
			}
		}

		#region private
		private IfcLogicalEnum val;
		#endregion  // private
	} // IfcLogicalType

	/// <summary>
	/// Base class for all IFC entities.
	/// </summary>
	/// 
	public class IfcBase
	{

		public virtual string TypeString() { return "UNKNOWNTYPE"; }

		public virtual void ReadStep( IfcReadStruct rs )
		{
			// unknown type
			string sbufsk = rs.reader.SkipInstance();
			// The base reader skips the whole instance and logs it with an empty type name, so
			// unknown attributes do not stop the parse.
			rs.reader.AddError( ErrorDescriptor.Severity.Normal, RStepErrNr.AttribUnknown, string.Empty, sbufsk );
		}

		public virtual void ReadStep4( IfcReadStruct rs )
		{
			// unknown type
			string sbufsk = rs.reader.SkipInstance();
			rs.reader.AddError( ErrorDescriptor.Severity.Normal, RStepErrNr.AttribUnknown, string.Empty, sbufsk );
		}

		public virtual void TransferData( IfcTransfer ts )
		{
		}

		protected virtual void TransferData4( IfcTransfer ts )
		{
		}

		#region special transfer routines
		protected static void TypeTransferData( IfcTransfer ts, IfcType type, string name )
		{
			if ( type == null )
			{
				ts.AddTypeNotSet( name );
			}
			else
			{
				type.AddData( ts, name );
			}
		}

		protected static void SelectTransferData( IfcTransfer ts, IfcSelect ifcs, string name )
		{
			IfcType type = null;
			IfcBase ifcb = null;
			if ( ifcs != null )
			{
				ifcb = ifcs.Ifcb;
				// Only one level of select nesting is resolved, matching DebugSelectString.
				IfcSelect ifcs2 = ifcb as IfcSelect;
				if ( ifcs2 != null )
				{
					ifcb = ifcs2.Ifcb;
				}
			}
			if ( ifcb != null )
			{
				// A reference (IfcId) yields null here, so only inline typed values are
				// transferred through this path.
				type = ifcb as IfcType;
			}
			TypeTransferData( ts, type, name );
		}
		#endregion
	}

	/// <summary>
	/// Baseclass for a binary type.
	/// </summary>
	/// 
	public class IfcBinaryType : IfcStringType
	{
		public IfcBinaryType( string s ) : base( s ) { }
	}
}
