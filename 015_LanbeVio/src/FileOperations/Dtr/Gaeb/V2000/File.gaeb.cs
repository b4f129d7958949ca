/*
 * Maps the award-information block of a GAEB 2000 document, and the change-order and maintenance
 * blocks nested in it, onto AwardInfo, COInfo and MaintInfo objects through the shared rw
 * ReaderWriter. Each complex block gets its target object from rw.Create, then hands rw.DoInhalt a
 * list of element descriptors. Each descriptor pairs a key constant, a handler method of this
 * class and a reference to one field of that object. Simple handlers call rw.CreateSimple first,
 * then either map fixed tokens to enum members through rw.Enum or reuse doNonNegativeInteger and
 * add an upper-bound check. doVergabeInfo reaches doNaInfo, doInstHaltInfo and doRahmVertrInfo
 * through ObjektListe and Objekt descriptors.
 */
using System;
using LanbeVio.FileOperations.Dtr.Gaeb.Def;
using LanbeVio.DataTypes.Error;

namespace LanbeVio.FileOperations.Dtr.Gaeb.V2000
{
	public partial class File : IDisposable
	{
		/// <summary>
		/// Builds its descriptors over the fields of the object that rw.Create returns. The lambdas
		/// capture the local ai, so each handler works on a field of that instance rather than on
		/// ai_. Two pairs are wrapped in ReaderWriter.Bedingt instead of being listed singly: the
		/// currency code with its label, and the opening date with its time.
		/// </summary>
		protected void doVergabeInfo(ObjectPointer.Ref<AwardInfo> ai_)
		{
			AwardInfo ai = rw.Create(ai_);	// ObjektInitialisierer

			// DoInhalt receives the descriptors in exactly this order. Every descriptor here
			// passes false as its last argument; in this file true is passed only for cono,
			// mainttype and processtype.
			rw.DoInhalt
			(
				ReaderWriter.Element<Cat?>(kArt, doArt, ObjectPointer.Ref.Of(() => ai.cat), false),
				ReaderWriter.Element<SpecialType?>(kSonderArt, doSonderArt, ObjectPointer.Ref.Of(() => ai.specialtype), false),
				ReaderWriter.Bedingt
				(
					ReaderWriter.Element<string>(kWae, doString4, ObjectPointer.Ref.Of(() => ai.cur), false),
					ReaderWriter.Element<string>(kWaeBez, doString50, ObjectPointer.Ref.Of(() => ai.curlbl), false)
				),
				ReaderWriter.Element<Date>(kAngebDatum, doDatum, ObjectPointer.Ref.Of(() => ai.biddate), false),
				ReaderWriter.Bedingt
				(
					ReaderWriter.Element<Date>(kErDatum, doDatum, ObjectPointer.Ref.Of(() => ai.opendate), false),
					ReaderWriter.Element<Time>(kErUhrzeit, doZeit, ObjectPointer.Ref.Of(() => ai.opentime), false)
				),
				ReaderWriter.Element<Date>(kZusEnde, doDatum, ObjectPointer.Ref.Of(() => ai.evalend), false),
				ReaderWriter.Element<string>(kAbgabeOrt, doString60, ObjectPointer.Ref.Of(() => ai.submloc), false),
				ReaderWriter.Element<Date>(kAusfBeginn, doDatum, ObjectPointer.Ref.Of(() => ai.cnststart), false),
				ReaderWriter.Element<Date>(kAusfEnde, doDatum, ObjectPointer.Ref.Of(() => ai.cnstend), false),
				ReaderWriter.Element<string>(kAuftrNr, doString20, ObjectPointer.Ref.Of(() => ai.contrno), false),
				ReaderWriter.Element<Date>(kAuftrDatum, doDatum, ObjectPointer.Ref.Of(() => ai.contrdate), false),
				ReaderWriter.Element<string>(kAbnahmeArt, doString60, ObjectPointer.Ref.Of(() => ai.accepttype), false),
				ReaderWriter.Element<Date>(kAbnahmeDatum, doDatum, ObjectPointer.Ref.Of(() => ai.acceptdate), false),
				ReaderWriter.Element<uint?>(kGwlDauer, doGwlDauer, ObjectPointer.Ref.Of(() => ai.warrdur), false),
				ReaderWriter.Element<WarrUnit?>(kGwlEinheit, doGwlEinheit, ObjectPointer.Ref.Of(() => ai.warrunit), false),
				ReaderWriter.Element<Date>(kGwlEnde, doDatum, ObjectPointer.Ref.Of(() => ai.warrend), false),
				ReaderWriter.Element<decimal?>(kAusfProz, doDecimal_5_2, ObjectPointer.Ref.Of(() => ai.performpcnt), false),
				ReaderWriter.Element<decimal?>(kGwlProz, doDecimal_5_2, ObjectPointer.Ref.Of(() => ai.warrantpcnt), false),

				ReaderWriter.ObjektListe<COInfo>(kNaInfo, doNaInfo, ObjectPointer.Ref.Of(() => ai.listCoinfo), false),
				ReaderWriter.Objekt<MaintInfo>(kInstHaltInfo, doInstHaltInfo, ObjectPointer.Ref.Of(() => ai.maintinfo), false),
				ReaderWriter.Objekt<MastAgrInfo>(kRahmVertrInfo, doRahmVertrInfo, ObjectPointer.Ref.Of(() => ai.mastagrinfo), false)
			);
		}

		protected void doArt(ObjectPointer.Ref<Cat?> c)
		{
			rw.CreateSimple(c);	// kein ObjektInitialisierer

			// Each EnumOption pairs a token with a Cat member, so the token "3" corresponds to
			// Cat.NegProc; the tokens run over the digits 1 to 7.
			rw.Enum<Cat?>(c,
				ReaderWriter.EnumOption("1", Cat.OpenProc),
				ReaderWriter.EnumOption("2", Cat.ClosedProc),
				ReaderWriter.EnumOption("3", Cat.NegProc),
				ReaderWriter.EnumOption("4", Cat.OpenCall),
				ReaderWriter.EnumOption("5", Cat.SelectCall),
				ReaderWriter.EnumOption("6", Cat.NegCont),
				ReaderWriter.EnumOption("7", Cat.IntNATO)
			);
		}

		protected void doSonderArt(ObjectPointer.Ref<SpecialType?> st)
		{
			rw.CreateSimple(st);	// kein ObjektInitialisierer

			// Unlike doArt, the tokens are two-letter codes, for example "RV" for
			// SpecialType.MastAgree.
			rw.Enum<SpecialType?>(st,
				ReaderWriter.EnumOption("IH", SpecialType.Maint),
				ReaderWriter.EnumOption("RV", SpecialType.MastAgree),
				ReaderWriter.EnumOption("RI", SpecialType.MastMaintAgree)
			);
		}

		protected void doGwlDauer(ObjectPointer.Ref<uint?> d)
		{
			rw.CreateSimple(d);	// kein ObjektInitialisierer

			// Leaves the shared non-negative integer handling to doNonNegativeInteger; this method
			// only adds the 0 to 99 range.
			doNonNegativeInteger(d);

			// A null Value makes the lifted comparison false, so no error is reported for it. A
			// value of 99 passes and 100 reports an error, with d supplied as the argument for
			// {0}.
			if (d.Value > 99)
				rw.Error(ErrorType.Error, "Ungültig [0-99] {0}!", d);
		}

		protected void doGwlEinheit(ObjectPointer.Ref<WarrUnit?> wu)
		{
			rw.CreateSimple(wu);	// kein ObjektInitialisierer

			// The tokens are German words rather than codes: "Jahre" maps to Years and "Monate" to
			// Months.
			rw.Enum<WarrUnit?>(wu,
				ReaderWriter.EnumOption("Jahre", WarrUnit.Years),
				ReaderWriter.EnumOption("Monate", WarrUnit.Months)
			);
		}

		protected void doNaInfo(ObjectPointer.Ref<COInfo> coinfo_)
		{
			COInfo coinfo = rw.Create(coinfo_);	// ObjektInitialisierer

			// cono is the only descriptor in this block with true as its last argument. The reason
			// text coreas is an FText handled by doText, not a length-limited string.
			rw.DoInhalt
			(
				ReaderWriter.Element<uint?>(kNachtrNr, doNachtrNr, ObjectPointer.Ref.Of(() => coinfo.cono), true),
				ReaderWriter.Element<COPhase?>(kNachtrPhase, doNachtrPhase, ObjectPointer.Ref.Of(() => coinfo.cophase), false),
				ReaderWriter.Element<COStatus?>(kNachtrStatus, doNachtrStatus, ObjectPointer.Ref.Of(() => coinfo.costatus), false),
				ReaderWriter.Element<COInit?>(kNaErsteller, doNaErsteller, ObjectPointer.Ref.Of(() => coinfo.coinit), false),
				ReaderWriter.Element<FText>(kNaGrund, doText, ObjectPointer.Ref.Of(() => coinfo.coreas), false),
				ReaderWriter.Element<string>(kBezugsLv, doString60, ObjectPointer.Ref.Of(() => coinfo.refboqcoinfo), false),
				ReaderWriter.Element<Date>(kNaDatum, doDatum, ObjectPointer.Ref.Of(() => coinfo.codate), false)
			);
		}

		protected void doNachtrNr(ObjectPointer.Ref<uint?> no)
		{
			rw.CreateSimple(no);	// kein ObjektInitialisierer

			// Uses the same pattern as doGwlDauer, with a wider bound.
			doNonNegativeInteger(no);

			// 999 passes and 1000 reports an error; a null value skips the check.
			if (no.Value > 999)
				rw.Error(ErrorType.Error, "Ungültig [0-999] {0}!", no);
		}

		protected void doNachtrPhase(ObjectPointer.Ref<COPhase?> cp)
		{
			rw.CreateSimple(cp);	// kein ObjektInitialisierer

			// The tokens are single letters: "A", "N" and "V".
			rw.Enum<COPhase?>(cp,
				ReaderWriter.EnumOption("A", COPhase.CallChangOrder),
				ReaderWriter.EnumOption("N", COPhase.SupplBid),
				ReaderWriter.EnumOption("V", COPhase.SupplAgree)
			);
		}

		protected void doNachtrStatus(ObjectPointer.Ref<COStatus?> cs)
		{
			rw.CreateSimple(cs);	// kein ObjektInitialisierer

			// The digits 1 to 8 map in order, so "6" corresponds to COStatus.ObjToRecj.
			rw.Enum<COStatus?>(cs,
				ReaderWriter.EnumOption("1", COStatus.Recog),
				ReaderWriter.EnumOption("2", COStatus.Filed),
				ReaderWriter.EnumOption("3", COStatus.Offered),
				ReaderWriter.EnumOption("4", COStatus.Withdrawn),
				ReaderWriter.EnumOption("5", COStatus.Rejected),
				ReaderWriter.EnumOption("6", COStatus.ObjToRecj),
				ReaderWriter.EnumOption("7", COStatus.FormAckn),
				ReaderWriter.EnumOption("8", COStatus.Approved)
			);
		}

		protected void doNaErsteller(ObjectPointer.Ref<COInit?> ci)
		{
			rw.CreateSimple(ci);	// kein ObjektInitialisierer

			// The tokens come from the kAG and kAN constants instead of inline literals, so their
			// text is defined elsewhere in the class.
			rw.Enum<COInit?>(ci,
				ReaderWriter.EnumOption(kAG, COInit.Owner),
				ReaderWriter.EnumOption(kAN, COInit.Contractor)
			);
		}

		protected void doInstHaltInfo(ObjectPointer.Ref<MaintInfo> maintinfo_)
		{
			MaintInfo maintinfo = rw.Create(maintinfo_);	// ObjektInitialisierer

			// mainttype and processtype both take true as their last argument. The transfer date
			// and time are paired under Bedingt, as the opening date and time are in
			// doVergabeInfo.
			rw.DoInhalt
			(
				ReaderWriter.Element<MaintType?>(kInstHaltArt, doInstHaltArt, ObjectPointer.Ref.Of(() => maintinfo.mainttype), true),
				ReaderWriter.Element<ProcessType?>(kBehandlArt, doBehandlArt, ObjectPointer.Ref.Of(() => maintinfo.processtype), true),
				ReaderWriter.Bedingt
				(
					ReaderWriter.Element<Date>(kAuftrUebDat, doDatum, ObjectPointer.Ref.Of(() => maintinfo.contrtransdate), false),
					ReaderWriter.Element<Time>(kAuftrUebUhr, doZeit, ObjectPointer.Ref.Of(() => maintinfo.contrtranstime), false)
				),
				ReaderWriter.Element<ContrLaw?>(kAuftrRecht, doAuftrRecht, ObjectPointer.Ref.Of(() => maintinfo.contrlaw), false),
				ReaderWriter.Element<Deadline?>(kTerminierung, doTerminierung, ObjectPointer.Ref.Of(() => maintinfo.deadline), false)
			);
		}

		protected void doInstHaltArt(ObjectPointer.Ref<MaintType?> mt)
		{
			rw.CreateSimple(mt);	// kein ObjektInitialisierer

			// Two-letter codes; for example, "GW" maps to MaintType.Warr and "ST" to
			// MaintType.Cancelorder.
			rw.Enum<MaintType?>(mt,
				ReaderWriter.EnumOption("IH", MaintType.Maint),
				ReaderWriter.EnumOption("IS", MaintType.Repair),
				ReaderWriter.EnumOption("MO", MaintType.Modern),
				ReaderWriter.EnumOption("GW", MaintType.Warr),
				ReaderWriter.EnumOption("ST", MaintType.Cancelorder)
			);
		}

		protected void doBehandlArt(ObjectPointer.Ref<ProcessType?> pt)
		{
			rw.CreateSimple(pt);	// kein ObjektInitialisierer

			// Two-letter codes; for example, "VS" maps to ProcessType.InsurClaim and "FR" to
			// ProcessType.ThirdPartyBill.
			rw.Enum<ProcessType?>(pt,
				ReaderWriter.EnumOption("NA", ProcessType.StandCon),
				ReaderWriter.EnumOption("VS", ProcessType.InsurClaim),
				ReaderWriter.EnumOption("AM", ProcessType.InvoicToTen),
				ReaderWriter.EnumOption("WA", ProcessType.FinApartInsp),
				ReaderWriter.EnumOption("FR", ProcessType.ThirdPartyBill)
			);
		}
	}
}
