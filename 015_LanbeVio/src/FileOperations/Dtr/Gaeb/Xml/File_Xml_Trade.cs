/*
 * Declares the XML shape of GAEB markup items, quantity-determination info, check notes, payments
 * and invoices for the partial File class. Each tg method gets its target by ref and calls
 * Xsd.Create or Xsd.CreateSimple on it. Complex handlers then declare attributes and, between
 * ComplexType_Begin and ComplexType_End, child elements, passing each field by ref with the tg
 * method for that child's type, so handlers call one another as nested elements. Enum handlers
 * pair each GAEBTag with a member of the matching enum through ReaderWriter.EnumOption. The shared
 * schemaVersion field turns some attributes, children and required flags on or off.
 */
using LanbeVio.FileOperations.Dtr.Gaeb.Def;
using Version = LanbeVio.FileOperations.Dtr.Gaeb.Def.GAEB.Schema.Version;

namespace LanbeVio.FileOperations.Dtr.Gaeb.Xml;

internal partial class File : IDisposable
{

	/// <summary>
	/// Declares a markup item: ID and RNoPart are required attributes and RNoIndex is optional,
	/// followed by optional RefItem and CtlgAssign lists, a Markup decimal and a Description.
	/// </summary>
	protected void tgMarkupItemOWN(ref MarkupItemOWN m)
	{
		// Create must come first, before any Attrib or Element call on the same object.
		Xsd.Create(ref m);
		Xsd.Attrib(GAEBTag.ID, xsID, ref m.id, true);
		Xsd.Attrib(GAEBTag.RNoPart, tgRNoPart, ref m.rnopart, true);
		Xsd.Attrib(GAEBTag.RNoIndex, tgRNoIndex, ref m.rnoindex, false);
		// Attributes are declared before ComplexType_Begin; only child elements go between Begin
		// and End.
		Xsd.ComplexType_Begin();
		Xsd.ElementListe(GAEBTag.RefItem, tgRefItem, ref m.listRefitem, false);
		Xsd.Element(GAEBTag.Markup, tgDecimal_9_6, ref m.markup, false);
		Xsd.Element(GAEBTag.Description, tgDescription, ref m.description, false);
		Xsd.ElementListe(GAEBTag.CtlgAssign, tgCtlgAssign, ref m.listCtlgassign, false);
		Xsd.ComplexType_End();
	}

	/// <summary>
	/// Same layout as tgMarkupItemOWN, field for field, but for the MarkupItemCTR type; a change to
	/// one usually needs the same change in the other.
	/// </summary>
	protected void tgMarkupItemCTR(ref MarkupItemCTR m)
	{
		Xsd.Create(ref m);
		Xsd.Attrib(GAEBTag.ID, xsID, ref m.id, true);
		Xsd.Attrib(GAEBTag.RNoPart, tgRNoPart, ref m.rnopart, true);
		Xsd.Attrib(GAEBTag.RNoIndex, tgRNoIndex, ref m.rnoindex, false);
		Xsd.ComplexType_Begin();
		Xsd.ElementListe(GAEBTag.RefItem, tgRefItem, ref m.listRefitem, false);
		Xsd.Element(GAEBTag.Markup, tgDecimal_9_6, ref m.markup, false);
		Xsd.Element(GAEBTag.Description, tgDescription, ref m.description, false);
		Xsd.ElementListe(GAEBTag.CtlgAssign, tgCtlgAssign, ref m.listCtlgassign, false);
		Xsd.ComplexType_End();
	}

	/// <summary>
	/// Simple enum handler for the Type attribute of a catalogue quantity, with two options,
	/// Absolut and Pct.
	/// </summary>
	private void CtlgQuantityType_Helper(ref CtlgQuantityType cqt)
	{
		Xsd.CreateSimple(ref cqt);
		// Unlike the other enum handlers, this one passes its options as an explicit
		// EnumOptionInfo array rather than as separate arguments.
		Xsd.Enum(ref cqt, new ReaderWriter.EnumOptionInfo[]
			{
				ReaderWriter.EnumOption(GAEBTag.Absolut, CtlgQuantityType.Absolut),
				ReaderWriter.EnumOption(GAEBTag.Pct, CtlgQuantityType.Pct)
			}
		);
	}

	/// <summary>
	/// The quantity has an optional Type attribute and no child elements; its content is the
	/// decimal itself.
	/// </summary>
	protected void tgCtlgAssignQuantity(ref CtlgAssign.Quantity qa)
	{
		Xsd.Create(ref qa);
		Xsd.Attrib(GAEBTag.Type, CtlgQuantityType_Helper, ref qa.type, false);
		// Called directly rather than through Xsd.Element, because the value is the element's own
		// text, not a child element.
		tgDecimal_16_6(ref qa.value);
	}

	/// <summary>
	/// Maps the required MethodDescription element to one of two MethodDescription members; the
	/// target is nullable so it can hold no value.
	/// </summary>
	private void tgMethodDescription(ref MethodDescription? md)
	{
		Xsd.CreateSimple(ref md);
		Xsd.Enum(ref md,
			ReaderWriter.EnumOption(GAEBTag.REB23003_1979, MethodDescription.REB23003_1979),
			ReaderWriter.EnumOption(GAEBTag.REB23003_2009, MethodDescription.REB23003_2009)
			);
	}

	/// <summary>
	/// Quantity-determination info. MethodDescription is its only required child; the other
	/// children are optional.
	/// </summary>
	protected void tgQtyDetermInfo(ref QtyDetermInfo q)
	{
		Xsd.Create(ref q);
		// The ID attribute is declared only from schema E3_3 on; for an older version such as E3_2
		// it is skipped entirely.
		if (schemaVersion >= Version.E3_3)
		{
			Xsd.Attrib(GAEBTag.ID, tgGUID, ref q.id, true);
		}
		Xsd.ComplexType_Begin();
		Xsd.Element(GAEBTag.MethodDescription, tgMethodDescription, ref q.methoddescription, true);
		Xsd.Element(GAEBTag.OrdDescr, tgNormalizedString40, ref q.orddescr, false);
		Xsd.Element(GAEBTag.ProjDescr, tgNormalizedString80, ref q.projdescr, false);
		Xsd.Element(GAEBTag.ServiceProvisionStartDate, tgDate, ref q.serviceprovisionstartdate, false);
		Xsd.Element(GAEBTag.ServiceProvisionEndDate, tgDate, ref q.serviceprovisionenddate, false);
		Xsd.Element(GAEBTag.Creator, tgAddress, ref q.creator, false);
		Xsd.Element(GAEBTag.Profiler, tgAddress, ref q.profiler, false);
		// The CtlgAssign list has the same version gate as the ID attribute above.
		if (schemaVersion >= Version.E3_3)
		{
			Xsd.ElementListe(GAEBTag.CtlgAssign, tgCtlgAssign, ref q.listCtlgassign, false);
		}
		Xsd.ComplexType_End();
	}

	/// <summary>
	/// Enum handler for the hold-out type, with three options: base, extended and rent use item.
	/// </summary>
	protected void tgHoldOutType(ref HoldOutType? ht)
	{
		Xsd.CreateSimple(ref ht);
		Xsd.Enum(ref ht,
			ReaderWriter.EnumOption(GAEBTag.BaseUseItem, HoldOutType.BaseUseItem),
			ReaderWriter.EnumOption(GAEBTag.ExtUseItem, HoldOutType.ExtUseItem),
			ReaderWriter.EnumOption(GAEBTag.RentUseItem, HoldOutType.RentUseItem)
		);
	}

	/// <summary>
	/// Enum handler for a usage-duration time unit, from minute up to month.
	/// </summary>
	protected void tgUseDurLblTime(ref UseDurLblTime? ud)
	{
		Xsd.CreateSimple(ref ud);
		Xsd.Enum(ref ud,
			ReaderWriter.EnumOption(GAEBTag.minute, UseDurLblTime.minute),
			ReaderWriter.EnumOption(GAEBTag.hour, UseDurLblTime.hour),
			ReaderWriter.EnumOption(GAEBTag.day, UseDurLblTime.day),
			ReaderWriter.EnumOption(GAEBTag.week, UseDurLblTime.week),
			ReaderWriter.EnumOption(GAEBTag.month, UseDurLblTime.month)
		);
	}

	/// <summary>
	/// Check note with three required children: state, check date and an annotation.
	/// </summary>
	protected void tgCheckNote(ref CheckNote c)
	{
		Xsd.Create(ref c);
		Xsd.ComplexType_Begin();
		Xsd.Element(GAEBTag.State, tgCheckNoteState, ref c.state, true);
		Xsd.Element(GAEBTag.CheckDate, tgDate, ref c.checkdate, true);
		Xsd.Element(GAEBTag.Annotation, tgNormalizedString256, ref c.annotation, true);
		Xsd.ComplexType_End();
	}

	/// <summary>
	/// Enum handler for a check note's state: approved, partially approved or unapproved.
	/// </summary>
	protected void tgCheckNoteState(ref CheckNoteState? cs)
	{
		Xsd.CreateSimple(ref cs);
		Xsd.Enum(ref cs,
			ReaderWriter.EnumOption(GAEBTag.approved, CheckNoteState.approved),
			ReaderWriter.EnumOption(GAEBTag.partially_approved, CheckNoteState.partially_approved),
			ReaderWriter.EnumOption(GAEBTag.unapproved, CheckNoteState.unapproved)
		);
	}

	/// <summary>
	/// Payment record. TotalVAT, Total, PaymentDate and InvoiceNo are required; the discount
	/// amounts, InvoiceType, PaymentNo and PaymentNote are optional.
	/// </summary>
	protected void tgPaymentMade(ref PaymentMade p)
	{
		Xsd.Create(ref p);
		Xsd.ComplexType_Begin();
		Xsd.Element(GAEBTag.TotalVAT, tgDecimal_13_2, ref p.totalvat, true);
		Xsd.Element(GAEBTag.DiscountAmt, tgDecimal_13_2, ref p.discountamt, false);
		Xsd.Element(GAEBTag.DiscountVATAmt, tgDecimal_13_2, ref p.discountvatamt, false);
		Xsd.Element(GAEBTag.Total, tgDecimal_13_2, ref p.total, true);
		Xsd.Element(GAEBTag.PaymentDate, tgDate, ref p.paymentdate, true);
		Xsd.Element(GAEBTag.InvoiceType, tgInvoiceType, ref p.invoicetype, false);
		Xsd.Element(GAEBTag.InvoiceNo, tgNormalizedString, ref p.invoiceno, true);
		Xsd.Element(GAEBTag.PaymentNo, tgNormalizedString, ref p.paymentno, false);
		Xsd.Element(GAEBTag.PaymentNote, tgNormalizedString, ref p.paymentnote, false);
		Xsd.ComplexType_End();
	}

	/// <summary>
	/// Invoice made out: all five children are required, unlike PaymentMade where InvoiceType is
	/// optional.
	/// </summary>
	protected void tgInvoiceMadeOut(ref InvoiceMadeOut i)
	{
		Xsd.Create(ref i);
		Xsd.ComplexType_Begin();
		Xsd.Element(GAEBTag.TotalVAT, tgDecimal_13_2, ref i.totalvat, true);
		Xsd.Element(GAEBTag.Total, tgDecimal_13_2, ref i.total, true);
		Xsd.Element(GAEBTag.InvoiceDate, tgDate, ref i.invoicedate, true);
		Xsd.Element(GAEBTag.InvoiceType, tgInvoiceType, ref i.invoicetype, true);
		Xsd.Element(GAEBTag.InvoiceNo, tgNormalizedString, ref i.invoiceno, true);
		Xsd.ComplexType_End();
	}


	/// <summary>
	/// Enum handler shared by PaymentMade, InvoiceMadeOut and InvoiceHeader, with seven invoice
	/// kinds.
	/// </summary>
	protected void tgInvoiceType(ref InvoiceType? it)
	{
		Xsd.CreateSimple(ref it);
		Xsd.Enum(ref it,
			ReaderWriter.EnumOption(GAEBTag.deduction, InvoiceType.deduction),
			ReaderWriter.EnumOption(GAEBTag.final_account, InvoiceType.final_account),
			ReaderWriter.EnumOption(GAEBTag.part_final_account, InvoiceType.part_final_account),
			ReaderWriter.EnumOption(GAEBTag.advance_payment, InvoiceType.advance_payment),
			ReaderWriter.EnumOption(GAEBTag.single_invoice, InvoiceType.single_invoice),
			ReaderWriter.EnumOption(GAEBTag.pro_forma_invoice, InvoiceType.pro_forma_invoice),
			ReaderWriter.EnumOption(GAEBTag.reviewed_invoice, InvoiceType.reviewed_invoice)
		);
	}

	/// <summary>
	/// Enum handler for SettlementType, accumulated or periodic.
	/// </summary>
	private void tgSettlementType(ref SettlementType? st)
	{
		Xsd.CreateSimple(ref st);
		Xsd.Enum(ref st,
			ReaderWriter.EnumOption(GAEBTag.accumulated, SettlementType.accumulated),
			ReaderWriter.EnumOption(GAEBTag.periodic, SettlementType.periodic)
		);

	}

	/// <summary>
	/// Invoice header; InvoiceDate and both service-provision dates are required for every schema
	/// version.
	/// </summary>
	protected void tgInvoiceHeader(ref InvoiceHeader i)
	{
		Xsd.Create(ref i);
		Xsd.ComplexType_Begin();
		// For schemas before E3_3, InvoiceNo and InvoiceType are required; from E3_3 on, the same
		// flag becomes false and both are optional.
		var required = schemaVersion < Version.E3_3;
		Xsd.Element(GAEBTag.InvoiceNo, tgNormalizedString80, ref i.invoiceno, required);
		Xsd.Element(GAEBTag.RefInvoiceNo, tgNormalizedString, ref i.refinvoiceno, false);
		Xsd.Element(GAEBTag.InvoiceDate, tgDate, ref i.invoicedate, true);
		Xsd.Element(GAEBTag.InvoiceType, tgInvoiceType, ref i.invoicetype, required);
		Xsd.Element(GAEBTag.CreditNote, tgYes, ref i.creditnote, false);
		Xsd.Element(GAEBTag.SettlementType, tgSettlementType, ref i.settlementtype, false);
		Xsd.Element(GAEBTag.SequentialNo, tgInteger, ref i.sequentialno, false);
		Xsd.Element(GAEBTag.ServiceProvisionStartDate, tgDate, ref i.serviceprovisionstartdate, true);
		Xsd.Element(GAEBTag.ServiceProvisionEndDate, tgDate, ref i.serviceprovisionenddate, true);
		Xsd.ComplexType_End();
	}

	/// <summary>
	/// Invoice creator: both the address and the tax number are required.
	/// </summary>
	protected void tgInvoiceCreator(ref InvoiceCreator i)
	{
		Xsd.Create(ref i);
		Xsd.ComplexType_Begin();
		Xsd.Element(GAEBTag.Address, tgAddress, ref i.address, true);
		Xsd.Element(GAEBTag.TaxNo, tgNormalizedString80, ref i.taxno, true);
		Xsd.ComplexType_End();
	}

	/// <summary>
	/// Invoice recipient: the address is required, but unlike the creator the tax number is
	/// optional.
	/// </summary>
	protected void tgInvoiceRecipient(ref InvoiceRecipient i)
	{
		Xsd.Create(ref i);
		Xsd.ComplexType_Begin();
		Xsd.Element(GAEBTag.Address, tgAddress, ref i.address, true);
		Xsd.Element(GAEBTag.TaxNo, tgNormalizedString80, ref i.taxno, false);
		Xsd.ComplexType_End();
	}

	/// <summary>
	/// Invoice share: type and description are required, followed by an amount and an optional
	/// CounterClaim flag.
	/// </summary>
	protected void tgInvoiceShare(ref InvoiceShare i)
	{
		Xsd.Create(ref i);
		Xsd.ComplexType_Begin();
		Xsd.Element(GAEBTag.InvoiceShareType, tgInvoiceShareType, ref i.invoicesharetype, true);
		Xsd.Element(GAEBTag.Description, tgNormalizedString256, ref i.description, true);
		// Total and Percent are options of one choice, so the share carries either a
		// tgDecimal_13_2 amount or a tgDecimal_9_6 percentage in this position.
		Xsd.DoChoice(Xsd.InitChoice(true)
			.Option(GAEBTag.Total, tgDecimal_13_2, ref i.total)
			.Option(GAEBTag.Percent, tgDecimal_9_6, ref i.percent));
		// CounterClaim comes after the choice; moving it before DoChoice would change the child
		// order declared for this type.
		Xsd.Element(GAEBTag.CounterClaim, tgYes, ref i.counterclaim, false);
		Xsd.ComplexType_End();
	}

	/// <summary>
	/// Enum handler for an invoice share's type, covering twenty members from basic amount to VAT.
	/// </summary>
	protected void tgInvoiceShareType(ref InvoiceShareType? it)
	{
		Xsd.CreateSimple(ref it);
		// Each GAEBTag constant is paired with the InvoiceShareType member of the same name, so a
		// new member needs both a tag and an entry here.
		Xsd.Enum(ref it,
			ReaderWriter.EnumOption(GAEBTag.basic_amount, InvoiceShareType.basic_amount),
			ReaderWriter.EnumOption(GAEBTag.security_deposit_for_fulfillment_of_a_contract, InvoiceShareType.security_deposit_for_fulfillment_of_a_contract),
			ReaderWriter.EnumOption(GAEBTag.security_deposit_for_requirements_off_defects, InvoiceShareType.security_deposit_for_requirements_off_defects),
			ReaderWriter.EnumOption(GAEBTag.security_deposit, InvoiceShareType.security_deposit),
			ReaderWriter.EnumOption(GAEBTag.contract_penalty, InvoiceShareType.contract_penalty),
			ReaderWriter.EnumOption(GAEBTag.construction_sign_building_blackboard, InvoiceShareType.construction_sign_building_blackboard),
			ReaderWriter.EnumOption(GAEBTag.power_consumed_on_site, InvoiceShareType.power_consumed_on_site),
			ReaderWriter.EnumOption(GAEBTag.water, InvoiceShareType.water),
			ReaderWriter.EnumOption(GAEBTag.preparation, InvoiceShareType.preparation),
			ReaderWriter.EnumOption(GAEBTag.insurance_against_builders_risk, InvoiceShareType.insurance_against_builders_risk),
			ReaderWriter.EnumOption(GAEBTag.construction_withholding_tax, InvoiceShareType.construction_withholding_tax),
			ReaderWriter.EnumOption(GAEBTag.other_type_of_discount, InvoiceShareType.other_type_of_discount),
			ReaderWriter.EnumOption(GAEBTag.amount_payments_received, InvoiceShareType.amount_payments_received),
			ReaderWriter.EnumOption(GAEBTag.amount_invoices, InvoiceShareType.amount_invoices),
			ReaderWriter.EnumOption(GAEBTag.outstanding_amount, InvoiceShareType.outstanding_amount),
			ReaderWriter.EnumOption(GAEBTag.subtotal, InvoiceShareType.subtotal),
			ReaderWriter.EnumOption(GAEBTag.small_contract_extra_amount, InvoiceShareType.small_contract_extra_amount),
			ReaderWriter.EnumOption(GAEBTag.percentage_extra_or_deduction_amount, InvoiceShareType.percentage_extra_or_deduction_amount),
			ReaderWriter.EnumOption(GAEBTag.discount, InvoiceShareType.discount),
			ReaderWriter.EnumOption(GAEBTag.VAT, InvoiceShareType.VAT)		
		);
	}
}
