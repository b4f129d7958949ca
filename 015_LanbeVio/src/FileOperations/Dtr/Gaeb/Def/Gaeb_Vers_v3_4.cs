/*
 * Enumerations for GAEB exchange data: bid acceptance, change orders, award procedures, catalogs,
 * invoices, maintenance and bidder categories. Each enum takes implicit values that count up from
 * zero in declaration order, so the first member is also the default of an unassigned field, and
 * inserting a member renumbers every member after it. Names keep spellings such as lowercase words
 * and underscores, which the disabled naming-style rule would otherwise flag.
 */
#pragma warning disable IDE1006 // Naming Styles
using System;

namespace LanbeVio.FileOperations.Dtr.Gaeb.Def
{
	#region Accepted
	/// <summary>
	/// There are only two members: AltAccept is 0 and is also the default, and BasReject is 1.
	/// </summary>
	public enum Accepted
	{
		AltAccept,
		BasReject
	}
	#endregion
	////////////////////////////////////////////////////////////////////////////////
	#region AlterBidStatus
	public enum AlterBidStatus
	{
		Identical,
		/// <summary>
		/// N_A sits between Identical and Modified, so it carries the value 1.
		/// </summary>
		N_A,
		Modified,
		New
	}
	#endregion
	////////////////////////////////////////////////////////////////////////////////
	#region AttKind
	public enum AttKind
	{
		Bidder,
		Owner,
		/// <summary>
		/// Default and post are other names for Bidder, and all three have the value 0; converting
		/// 0 to text may give any of the three names, so compare by value, not by name.
		/// </summary>
		Default = Bidder,
		post = Bidder
	}
	#endregion
	////////////////////////////////////////////////////////////////////////////////
	#region BoQBkdnType
	public enum BoQBkdnType
	{
		Lot,
		BoQLevel,
		Item,
		Index
	}
	#endregion
	////////////////////////////////////////////////////////////////////////////////
	#region For ChngOrder_Defs
	#region COInit
	public enum COInit
	{
		/// <summary>
		/// This Owner is 0 and belongs to a separate type from AttKind.Owner, which is 1.
		/// </summary>
		Owner,
		Contractor
	}
	#endregion
	////////////////////////////////////////////////////////////////////////////////
	#region COPhase
	public enum COPhase
	{
		CallChangOrder,
		SupplBid,
		SupplAgree
	}
	#endregion
	////////////////////////////////////////////////////////////////////////////////
	#region COStatus
	public enum COStatus
	{
		Recog,
		Filed,
		Offered,
		Withdrawn,
		Rejected,
		ObjToRecj,
		FormAckn,
		/// <summary>
		/// Approved is the eighth status, so its value is 7.
		/// </summary>
		Approved,
	}
	#endregion
	#endregion
	////////////////////////////////////////////////////////////////////////////////
	#region Cat
	public enum Cat
	{
		OpenProc,
		ClosedProc,
		NegProc,
		OpenCall, //HAND 2.3: Aufforderung zur Angebotsabgabe
		SelectCall,//HAND 2.3: Begrenzte Beschränkte Ausschreibung
		NegCont,
		IntNATO,
		SelectCallPostOpen,
		NegProcOpen,
		CompetDialog,
		/// <summary>
		/// InnovationPartnership comes last with the value 10; OpenCall and SelectCall are 3 and 4.
		/// </summary>
		InnovationPartnership
	}
	#endregion
	////////////////////////////////////////////////////////////////////////////////
	#region Certific
	public enum Certific
	{
		/// <summary>
		/// With a single member, default(Certific) is already Available, so an unset field cannot
		/// be told apart from an explicit one.
		/// </summary>
		Available
	}
	#endregion
	////////////////////////////////////////////////////////////////////////////////
	#region CheckNoteState
	public enum CheckNoteState
	{
		/// <summary>
		/// approved is 0, so an unset CheckNoteState already reads as approved.
		/// </summary>
		approved,
		partially_approved,
		unapproved
	}
	#endregion
	////////////////////////////////////////////////////////////////////////////////
	#region CntryType
	public enum CntryType
	{
		EEA,
		Other
	}
	#endregion
	////////////////////////////////////////////////////////////////////////////////
	#region ContrLaw
	public enum ContrLaw
	{
		OwnForOwn,
		OwnForThi,
		ThiForThi
	}
	#endregion
	////////////////////////////////////////////////////////////////////////////////
	#region Ctlg stuff
	#region CtlgAssignType
	public enum CtlgAssignType
	{
		Unique,
		Multi,
		Percentaged,
		Absolute,
		PctAbs
	}
	#endregion
	////////////////////////////////////////////////////////////////////////////////
	#region CtlgQuantityType
	public enum CtlgQuantityType
	{
		/// <summary>
		/// Absolut here and Absolute in CtlgAssignType are different spellings in different enums,
		/// so parsing a name must use the matching spelling.
		/// </summary>
		Absolut,
		Pct
	}
	#endregion
	#endregion
	////////////////////////////////////////////////////////////////////////////////
	#region InvoiceShareType
	public enum InvoiceShareType
	{
		basic_amount,
		/// <summary>
		/// These two deposit kinds are 1 and 2, so the general security_deposit after them is 3.
		/// </summary>
		security_deposit_for_fulfillment_of_a_contract,								// V3.4: redundant, aber für GS-Zahlung in Java-GUI nötig
		security_deposit_for_requirements_off_defects,								// V3.4: redundant, aber für GS-Zahlung in Java-GUI nötig
		security_deposit,
		contract_penalty,
		construction_sign_building_blackboard,
		power_consumed_on_site,
		water,
		preparation,
		insurance_against_builders_risk,
		construction_withholding_tax,
		other_type_of_discount,
		amount_payments_received,
		amount_invoices,
		outstanding_amount,
		subtotal,																	// V3.4: redundant, wird im Attribut info genannt
		small_contract_extra_amount,
		percentage_extra_or_deduction_amount,										// V3.4: redundant, wird im Attribut info genannt
		discount,																	// V3.4: redundant, wird im Attribut info genannt
		/// <summary>
		/// VAT is the twentieth member, with the value 19.
		/// </summary>
		VAT,																		// V3.4: redundant, wird im Attribut info genannt
	}
	#endregion
	////////////////////////////////////////////////////////////////////////////////
	#region InvoiceType
	public enum InvoiceType
	{
		deduction,																	// V3.4: redundant, wird im Attribut info genannt
		final_account,																// V3.4: redundant, wird im Attribut info genannt
		part_final_account,															// V3.4: redundant, wird im Attribut info genannt
		advance_payment,															// V3.4: redundant, wird im Attribut info genannt
		single_invoice,																// V3.4: redundant, wird im Attribut info genannt
		pro_forma_invoice,															// V3.4: redundant, wird im Attribut info genannt
		/// <summary>
		/// reviewed_invoice, with the value 6, is the only member here without the redundancy note.
		/// </summary>
		reviewed_invoice
	}
	#endregion
	////////////////////////////////////////////////////////////////////////////////
	#region LvType
	public enum LvType
	{
		/// <summary>
		/// This LvType shares its name with LvType in the B2062 namespace, so code that imports
		/// both namespaces has to qualify the name.
		/// </summary>
		X81Leistungsbeschreibung,                   //--     "xml_lt_bwlb"
		X82Kostenanschlag,                          //--     "xml_lt_bwka"
		X83Angebotsaufforderung,                    //--     "xml_lt_betlb_bwsbt_betka_ag"
		/// <summary>
		/// X86Auftragserteilung has the value 3, not 86; the number in the name is not the enum
		/// value.
		/// </summary>
		X86Auftragserteilung,
	}
	#endregion
	////////////////////////////////////////////////////////////////////////////////
	#region MaintType
	public enum MaintType
	{
		Maint,
		Repair,
		Modern,
		Warr,
		Cancelorder
	}
	#endregion
	////////////////////////////////////////////////////////////////////////////////
	#region MarkupType
	public enum MarkupType
	{
		IdentAsMark,
		AllInCat,
		ListInSubQty
	}
	#endregion
	////////////////////////////////////////////////////////////////////////////////
	#region MethodDescription
	public enum MethodDescription
	{
		REB23003_1979,
		REB23003_2009,
	}
	#endregion
	////////////////////////////////////////////////////////////////////////////////
	#region OutlCompl
	public enum OutlCompl
	{
		/// <summary>
		/// None is 0, so an unset outline-completion field reads as None.
		/// </summary>
		None,
		AllTxt,
		OutTxt,
		DetailTxt
	}
	#endregion
	////////////////////////////////////////////////////////////////////////////////
	#region PrefBidType
	public enum PrefBidType
	{
		DisplPers,
		Refugee,
		Persecutee,
		WrkShopForDis,
		WrkShopForBli,
		/// <summary>
		/// Other is 5 here but 4 in SectorType, so the two cannot be converted into each other by
		/// number.
		/// </summary>
		Other
	}
	#endregion
	////////////////////////////////////////////////////////////////////////////////
	#region ProcessType
	public enum ProcessType
	{
		StandCon,               // Bundeseinheitlicher Bauabrechnungstext
		InsurClaim,
		InvoicToTen,
		FinApartInsp,
		ThirdPartyBill
	}
	#endregion
	////////////////////////////////////////////////////////////////////////////////
	#region Provis
	public enum Provis
	{
		/// <summary>
		/// WithoutTotal is 0 and is therefore the default.
		/// </summary>
		WithoutTotal,
		WithTotal
	}
	#endregion
	////////////////////////////////////////////////////////////////////////////////
	#region SectorType
	public enum SectorType
	{
		Crafts,
		Industry,
		Dealer,
		UtilityComp,
		Other
	}
	#endregion
	////////////////////////////////////////////////////////////////////////////////
	#region SpecialType
	public enum SpecialType
	{
		/// <summary>
		/// Maint is also a member name of MaintType; the two are distinct types, and Maint equals 0
		/// in both.
		/// </summary>
		Maint,
		MastAgree,
		MastMaintAgree
	}
	#endregion
	////////////////////////////////////////////////////////////////////////////////
}
