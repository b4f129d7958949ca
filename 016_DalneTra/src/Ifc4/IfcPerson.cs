/*
 * Stores a person's identification, family and given names, and three optional label lists for
 * middle names and prefix and suffix titles. It also stores optional lists of role and address
 * references. ReadStep reads all of these in that fixed order without calling the base reader, and
 * a list becomes non-null only when its opening is found. DoDebug prints the same attributes in
 * the same order after the base output. The label lists hold values built from the read text,
 * while the role and address lists hold IfcId references.
 */
using DalneTra.Core;
using DalneTra.Step;
namespace DalneTra.Ifc4;
/// <summary>
/// <para>A person is an individual human being, the collection of names associated with that individual, and identifying roles given to that individual.
/// EXAMPLE 1 Roles include employee number, social security number, insurance policy number, and driver license number.
/// EXAMPLE 2 Names may include a family name, given names, additional middle names, and titles including:
/// NamePrefix: Mr, Mrs, Ms, Miss, Sir, Professor, Senior
/// Name Suffix: Jr, Sr, MSc, BSc, CEng
/// NOTE – Inherited from the Resource level entity IfcObjectDefinition, projects may assign properties that provide definition of factory specific personal identifiers.</para>
/// </summary>
public class IfcPerson : IfcEntity
{
	private IfcIdentifier? identification;
	private IfcLabel? familyName;
	private IfcLabel? givenName;
	private ListOf_IfcLabel_1_n? middleNames;
	private ListOf_IfcLabel_1_n? prefixTitles;
	private ListOf_IfcLabel_1_n? suffixTitles;
	private ListOf_IfcActorRole_1_n? roles;
	private ListOf_IfcAddress_1_n? addresses;
	/// <summary>
	/// Called at ds.nesting 0, the base call sees 1 and leaves the final closing parenthesis to
	/// this method.
	/// </summary>
	public override void DoDebug(ref DebugStruct ds)
	{
		ds.nesting++;
		base.DoDebug(ref ds);
		ds.nesting--;
		DebugType(identification, ref ds.firstAttrib);
		DebugType(familyName, ref ds.firstAttrib);
		DebugType(givenName, ref ds.firstAttrib);
		// The flag is reset to true before each list, so every list starts its element separators
		// afresh instead of continuing from the previous list.
		bool firstAttrib = true;
		if(DebugListOpen(MiddleNames, ref ds.firstAttrib))
		{
			foreach(IfcLabel? element in MiddleNames!) { DebugType(element, ref firstAttrib); }
			Console.Write(")");
		}
		firstAttrib = true;
		if(DebugListOpen(PrefixTitles, ref ds.firstAttrib))
		{
			foreach(IfcLabel? element in PrefixTitles!) { DebugType(element, ref firstAttrib); }
			Console.Write(")");
		}
		firstAttrib = true;
		if(DebugListOpen(SuffixTitles, ref ds.firstAttrib))
		{
			foreach(IfcLabel? element in SuffixTitles!) { DebugType(element, ref firstAttrib); }
			Console.Write(")");
		}
		firstAttrib = true;
		if(DebugListOpen(Roles, ref ds.firstAttrib))
		{
			foreach(IfcId? element in Roles!) { DebugIfcId(element, ref firstAttrib); }
			Console.Write(")");
		}
		firstAttrib = true;
		if(DebugListOpen(Addresses, ref ds.firstAttrib))
		{
			foreach(IfcId? element in Addresses!) { DebugIfcId(element, ref firstAttrib); }
			Console.Write(")");
		}
		if(ds.nesting == 0)
		{
			Console.WriteLine(")");
		}
	}
	public override string TypeString()
	{
		return "IFCPERSON";
	}
	public IfcIdentifier? Identification
	{
		get { return identification; }
	}
	public IfcLabel? FamilyName
	{
		get { return familyName; }
	}
	public IfcLabel? GivenName
	{
		get { return givenName; }
	}
	public ListOf_IfcLabel_1_n? MiddleNames
	{
		get { return middleNames; }
	}
	public ListOf_IfcLabel_1_n? PrefixTitles
	{
		get { return prefixTitles; }
	}
	public ListOf_IfcLabel_1_n? SuffixTitles
	{
		get { return suffixTitles; }
	}
	public ListOf_IfcActorRole_1_n? Roles
	{
		get { return roles; }
	}
	public ListOf_IfcAddress_1_n? Addresses
	{
		get { return addresses; }
	}
	/// <summary>
	/// Attributes are consumed one after another from the reader, so the order of these reads must
	/// match the STEP attribute order.
	/// </summary>
	public override void ReadStep(IfcReadStruct rs)
	{
		RStepDelimiter kommaReplacement = RStepDelimiter.Komma;
		if(rs.reader!.ReadNextAttrib(RStepOccurrence.Optional, kommaReplacement, out string strIdentification))
		{
			identification = new(strIdentification);
		}
		if(rs.reader!.ReadNextAttrib(RStepOccurrence.Optional, kommaReplacement, out string strFamilyName))
		{
			familyName = new(strFamilyName);
		}
		if(rs.reader!.ReadNextAttrib(RStepOccurrence.Optional, kommaReplacement, out string strGivenName))
		{
			givenName = new(strGivenName);
		}
		// A list is allocated only if ReadListBegin reports it present; otherwise middleNames
		// stays null rather than empty. Elements use KommaParen because any element may be the
		// last in the list.
		if(rs.reader!.ReadListBegin(RStepOccurrence.Optional, kommaReplacement))
		{
			middleNames = [];
			bool listRunning = false;
			// The loop exits once ReadAttrib sets listRunning to true; only a successful read adds
			// a label.
			while(!listRunning)
			{
				if(rs.reader!.ReadAttrib(RStepOccurrence.Optional, RStepDelimiter.KommaParen, out string listAttribute, ref listRunning))
				{
					middleNames.Add(new(listAttribute));
				}
			}
			rs.reader!.ReadListEnd(kommaReplacement);
		}
		if(rs.reader!.ReadListBegin(RStepOccurrence.Optional, kommaReplacement))
		{
			prefixTitles = [];
			bool listRunning = false;
			while(!listRunning)
			{
				if(rs.reader!.ReadAttrib(RStepOccurrence.Optional, RStepDelimiter.KommaParen, out string listAttribute, ref listRunning))
				{
					prefixTitles.Add(new(listAttribute));
				}
			}
			rs.reader!.ReadListEnd(kommaReplacement);
		}
		if(rs.reader!.ReadListBegin(RStepOccurrence.Optional, kommaReplacement))
		{
			suffixTitles = [];
			bool listRunning = false;
			while(!listRunning)
			{
				if(rs.reader!.ReadAttrib(RStepOccurrence.Optional, RStepDelimiter.KommaParen, out string listAttribute, ref listRunning))
				{
					suffixTitles.Add(new(listAttribute));
				}
			}
			rs.reader!.ReadListEnd(kommaReplacement);
		}
		// Roles and addresses are read as entity references through ReadIfcId instead of as text.
		if(rs.reader!.ReadListBegin(RStepOccurrence.Optional, kommaReplacement))
		{
			roles = [];
			bool listRunning = false;
			while(!listRunning)
			{
				if(ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out IfcId? id, ref listRunning))
				{
					roles.Add(id!);
				}
			}
			rs.reader!.ReadListEnd(kommaReplacement);
		}
		// Addresses is the final attribute, so at nesting 0 its list is opened and closed with
		// KommaParen; the lists before it use Komma.
		if(rs.reader!.nesting == 0)
		{
			kommaReplacement = RStepDelimiter.KommaParen;
		}
		if(rs.reader!.ReadListBegin(RStepOccurrence.Optional, kommaReplacement))
		{
			addresses = [];
			bool listRunning = false;
			while(!listRunning)
			{
				if(ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out IfcId? id, ref listRunning))
				{
					addresses.Add(id!);
				}
			}
			// ReadListEnd runs only after the loop has reached the end of the elements, and it
			// closes the list with the delimiter chosen above.
			rs.reader!.ReadListEnd(kommaReplacement);
		}
	}
}
