/*
 * Converts GAEB XML header data in both directions: document root, GAEBInfo, PrjInfo, catalogs,
 * cash discounts, award info and change-order info. One code path serves reading and writing,
 * because every tg method goes through Xsd, which is a Reader or a Writer, and branches on
 * Xsd.IsReader() only where the two directions differ. tgGAEB is the entry point: it fixes
 * schemaVersion, from gaebinfo on write or from the root namespace on read, and then passes each
 * section to the method for its data phase. Two fields are shared between methods: schemaVersion
 * controls which elements and values are allowed, and inputDezPreisanteil, which tgPrjInfo sets on
 * read, decides how tgPreisanteil formats price shares later. The order of the Xsd.Element calls
 * inside each method is the element order in the document.
 */
using LanbeVio.DataTypes;
using LanbeVio.FileOperations.Dtr.Gaeb.Def;
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace LanbeVio.FileOperations.Dtr.Gaeb.Xml
{
	internal partial class File : IDisposable
	{
		/// <summary>
		/// On read, reads one normalized string; if it does not match a known tag, the catalog type
		/// becomes usertype and the raw text is kept. On write, the type is mapped back to its tag
		/// text, or ct.usertype is written for types with no mapping. For schemas before 3.3,
		/// usertype, the 2018-12 DIN 276 cost group and BIM are reported as invalid values.
		/// </summary>
		protected void tgCtlgType(ref CtlgType ct)
		{
			Xsd.Create<CtlgType>(ref ct);
			if (Xsd.IsReader())
			{
				string s = null;
				tgNormalizedString(ref s);
				// The cast to Reader is only valid here, inside the IsReader branch.
				GAEBTag e = (GAEBTag)((Reader)Xsd).xsrd.Tt.FromString(s);
				if (e == GAEBTag.unknown)
				{
					// user
					ct.type = CtlgType.Type.usertype;
					ct.usertype = s;
				}
				else
				{
					ct.type = e switch
					{
						GAEBTag.cost_group_DIN_276_81 => CtlgType.Type.cost_group_DIN_276_81,
						GAEBTag.cost_group_DIN_276_93 => CtlgType.Type.cost_group_DIN_276_93,
						GAEBTag.cost_group_DIN_276_06 => CtlgType.Type.cost_group_DIN_276_06,
						GAEBTag.cost_group_DIN_276_1_2008_12 => CtlgType.Type.cost_group_DIN_276_1_2008_12,
						GAEBTag.cost_group_DIN_276_2018_12 => CtlgType.Type.cost_group_DIN_276_2018_12,
						GAEBTag.locality => CtlgType.Type.locality,
						GAEBTag.work_category => CtlgType.Type.work_category,
						GAEBTag.cost_unit => CtlgType.Type.cost_unit,
						GAEBTag.BIM => CtlgType.Type.BIM,
						GAEBTag.miscellaneous => CtlgType.Type.miscellaneous,
						_ => ct.type,
					};
				}
			}
			else
			{
				var e = ct.type switch
				{
					CtlgType.Type.cost_group_DIN_276_81 => GAEBTag.cost_group_DIN_276_81,
					CtlgType.Type.cost_group_DIN_276_93 => GAEBTag.cost_group_DIN_276_93,
					CtlgType.Type.cost_group_DIN_276_06 => GAEBTag.cost_group_DIN_276_06,
					CtlgType.Type.cost_group_DIN_276_1_2008_12 => GAEBTag.cost_group_DIN_276_1_2008_12,
					CtlgType.Type.cost_group_DIN_276_2018_12 => GAEBTag.cost_group_DIN_276_2018_12,
					CtlgType.Type.locality => GAEBTag.locality,
					CtlgType.Type.work_category => GAEBTag.work_category,
					CtlgType.Type.cost_unit => GAEBTag.cost_unit,
					CtlgType.Type.BIM => GAEBTag.BIM,
					CtlgType.Type.miscellaneous => GAEBTag.miscellaneous,
					_ => GAEBTag.unknown
				};
				// Example: locality maps to GAEBTag.locality and its tag text is written; usertype
				// falls through to unknown, so ct.usertype is written verbatim.
				var s = e == GAEBTag.unknown ? ct.usertype : ((Writer)Xsd).xswr.Tt.ToString((Enum)e);
				tgNormalizedString(ref s);
			}
			// Runs after both branches, so the version check applies to reading and to writing
			// alike.
			if (schemaVersion < GAEB.Schema.Version.E3_3)
			{
				bool iserror = false;
				string ddd = null;
				switch (ct.type)
				{
					case CtlgType.Type.usertype:
						iserror = true;
						ddd = ct.usertype;
						break;

					case CtlgType.Type.cost_group_DIN_276_2018_12:
					case CtlgType.Type.BIM:
						iserror = true;
						ddd = ct.type.ToString();
						break;
				}
				if (iserror)
				{
					Xsd.Error("tgCtlgType", true, "Wert ungültig {0}!", ddd);
				}
			}
		}

		private void CtlgAssignType_Helper(ref CtlgAssignType? cat)
		{
			Xsd.CreateSimple<CtlgAssignType?>(ref cat);
			Xsd.Enum<CtlgAssignType?>(
				ref cat, 
				ReaderWriter.EnumOption(GAEBTag.Unique, CtlgAssignType.Unique), 
				ReaderWriter.EnumOption(GAEBTag.Multi, CtlgAssignType.Multi), 
				ReaderWriter.EnumOption(GAEBTag.Percentaged, CtlgAssignType.Percentaged), 
				ReaderWriter.EnumOption(GAEBTag.Absolute, CtlgAssignType.Absolute), 
				ReaderWriter.EnumOption(GAEBTag.PctAbs, CtlgAssignType.PctAbs));
		}

		protected void tgCtlg(ref Ctlg c)
		{
			Xsd.Create<Ctlg>(ref c);
			Xsd.ComplexType_Begin();
			Xsd.Element<string>(GAEBTag.CtlgID, tgCtlgID, ref c.ctlgid);
			Xsd.Element<CtlgType>(GAEBTag.CtlgType, tgCtlgType, ref c.ctlgtype);
			Xsd.Element<string>(GAEBTag.CtlgName, tgCtlgName, ref c.ctlgname);
			// CtlgAssignType is only written or read for schema 3.3 and later, and it is optional
			// there.
			if (schemaVersion >= GAEB.Schema.Version.E3_3)
			{
				Xsd.Element<CtlgAssignType?>(GAEBTag.CtlgAssignType, CtlgAssignType_Helper, ref c.ctlgassigntype, false);
			}
			Xsd.ComplexType_End();
		}

		protected void tgTypeOfDays(ref TypeOfDays? t)
		{
			Xsd.Enum<TypeOfDays?>(ref t,
				ReaderWriter.EnumOption(GAEBTag.work_days, TypeOfDays.work_days), 
				ReaderWriter.EnumOption(GAEBTag.week_days, TypeOfDays.week_days), 
				ReaderWriter.EnumOption(GAEBTag.calendar_days, TypeOfDays.calendar_days));
		}

		protected void tgCashDiscDays(ref CashDiscDays cdd)
		{
			Xsd.Create<CashDiscDays>(ref cdd);
			Xsd.Attrib<TypeOfDays?>(GAEBTag.TypeOfDays, tgTypeOfDays, ref cdd.type, false);
			Xsd.Attrib<uint?>(GAEBTag.Days, tgPositiveInteger, ref cdd.days, false);
		}

		/// <summary>
		/// On read, allocates exactly three slots and stops at the first CashDiscount element that
		/// is missing. With one discount present, the array still has length 3 and slots 1 and 2
		/// stay null. On write, a null array writes nothing, and the loop keeps going past any
		/// element call that returns false.
		/// </summary>
		protected void tgCashDiscounts(ref CashDiscount[] discounts, GAEBTag tag = GAEBTag.CashDiscount)
		{
			if (Xsd.IsReader())
			{
				discounts = new CashDiscount[3]; // max 3
			}
			if (discounts == null) return;
			for (int i = 0; i < discounts.Length; i++)
			{
				if (!Xsd.Element<CashDiscount>(tag, tgCashDiscount, ref discounts[i], false) && Xsd.IsReader())
				{
					break;
				}
			}
		}

		protected void tgCashDiscount(ref CashDiscount cd)
		{
			Xsd.Create<CashDiscount>(ref cd);
			Xsd.ComplexType_Begin();
			// The discount term is either a number of days or a fixed date, given as an XML
			// choice, and it is followed by the required percentage.
			Xsd.DoChoice(
				Xsd.InitChoice(true).Option<CashDiscDays>(GAEBTag.CashDiscDays, tgCashDiscDays, ref cd.cashdiscdays).
				Option<Date>(GAEBTag.CashDiscDate, tgDate, ref cd.cashdiscdate));
			Xsd.Element<decimal?>(GAEBTag.DiscountPcnt, tgDecimal_9_6, ref cd.discountpcnt);
			Xsd.ComplexType_End();
		}

		/// <summary>
		/// On read, the length text is parsed with AvaText.FormatLength.FromString. On write, the
		/// value's ToString text is written.
		/// </summary>
		protected void tgAvaTextLength(ref AvaText.FormatLength? len)
		{
			Xsd.Create<AvaText.FormatLength?>(ref len);
			if (Xsd.IsReader())
			{
				string s = null;
				Xsd.StringType(ref s, 0);
				len = AvaText.FormatLength.FromString(s);
			}
			else
			{
				var s = len.ToString();
				Xsd.StringType(ref s, 0);
			}
		}

		/// <summary>
		/// Schema 3.1 uses one fixed namespace. Later versions build it from the data phase and
		/// schemaVersion's short display. The Z variants share the namespace of their base phase,
		/// so D86ZR and D86ZE both produce the D86 namespace.
		/// </summary>
		private string GetNameSpace()
		{
			if (Is31)
			{
				return "http://www.gaeb.de/GAEB_DA_XML/200407";
			}
			var dp = inputDP switch
			{
				DP.D83Z => DP.D83,
				DP.D84Z => DP.D84,
				DP.D86ZR or DP.D86ZE => DP.D86,
				_ => inputDP
			};
			return $"http://www.gaeb.de/GAEB_DA_XML/DA{GAEBTagNames.DPToString(dp)}/{schemaVersion.ShortDisplay}";
		}

		public void tgGAEB(ref GAEB gaeb)
		{
			string ns = null;
			Xsd.Create<GAEB>(ref gaeb);
			if (!Xsd.IsReader())
			{
				// Reset to false on every write.
				gaeb.rnoPartIstOZ = false;
				if (gaeb.gaebinfo != null)
				{
					// Parses the version text from gaebinfo, passing E3_2 to InitFromShortDisplay.
					// Without gaebinfo, schemaVersion keeps its previous value.
					schemaVersion = (GAEB.Schema.Version)AvaEnumType.InitFromShortDisplay(GAEB.Schema.Version.E3_2, gaeb.gaebinfo.version, out _);
				}
				// Must come after schemaVersion is set, because the namespace ends with
				// schemaVersion.ShortDisplay.
				ns = GetNameSpace();
			}
			// If StartDocument fails, nothing more is processed. On read, it also fills ns with
			// the document's namespace.
			if (!Xsd.StartDocument(GAEBTag.GAEB, ref ns)) return;
			if (Xsd.IsReader())
			{
				// On read, the schema version comes from the namespace, and tgVersion later checks
				// the GAEBInfo version text against it.
				schemaVersion = GAEB.Schema.Version.FromNamespace(ns);
			}
			Xsd.ComplexType_Begin();
			Xsd.Element<GAEBInfo>(GAEBTag.GAEBInfo, tgGAEBInfo, ref gaeb.gaebinfo);
			// PrjInfo is required, except in 3.1 documents, which go straight to Award.
			Xsd.Element<PrjInfo>(GAEBTag.PrjInfo, tgPrjInfo, ref gaeb.prjinfo, !Is31);
			if (Is31)
			{
				Xsd.Element<Award>(GAEBTag.Award, tgAward, ref gaeb.award);
			}
			else if (SchemaDataPhase == DP.D80)
			{
				tgGAEB_80(ref gaeb);
			}
			else if (SchemaDataPhase == DP.D81)
			{
				tgGAEB_81(ref gaeb);
			}
			else if (SchemaDataPhase == DP.D82)
			{
				tgGAEB_82(ref gaeb);
			}
			else if (SchemaDataPhase == DP.D83 || SchemaDataPhase == DP.D83Z)
			{
				tgGAEB_83(ref gaeb);
			}
			else if (SchemaDataPhase == DP.D84 || SchemaDataPhase == DP.D84Z)
			{
				tgGAEB_84(ref gaeb);
			}
			else if (SchemaDataPhase == DP.D85)
			{
				tgGAEB_85(ref gaeb);
			}
			else if (SchemaDataPhase == DP.D86 || SchemaDataPhase == DP.D86ZR || SchemaDataPhase == DP.D86ZE)
			{
				tgGAEB_86(ref gaeb);
			}
			else if (SchemaDataPhase == DP.D87)
			{
				tgGAEB_87(ref gaeb);
			}
			else if (SchemaDataPhase == DP.D89)
			{
				tgGAEB_89(ref gaeb);
			}
			else if (SchemaDataPhase == DP.D89B)
			{
				tgGAEB_89B(ref gaeb);
			}
			else
			{
				tgGAEB_Lib(ref gaeb);
			}
			// After the phase content come the AddText list and the legacy Signature element. The
			// signature is skipped with the note that it was not verified.
			AddTextListe(ref gaeb.listAddtext);
			SkipLegacyElement("Signature", "Digitale Signatur wurde nicht geprüft.");
			Xsd.ComplexType_End();
			Xsd.EndDocument(GAEBTag.GAEB);
		}

		protected void tgGAEBInfo(ref GAEBInfo gaebinfo)
		{
			Xsd.Create<GAEBInfo>(ref gaebinfo);
			Xsd.ComplexType_Begin();
			Xsd.Element<string>(GAEBTag.Version, tgVersion, ref gaebinfo.version);
			Xsd.Element<YearMonth>(GAEBTag.VersDate, tgGAEBVersDate, ref gaebinfo.versdate);
			Xsd.Element<Date>(GAEBTag.Date, tgDate, ref gaebinfo.date);
			Xsd.Element<Time>(GAEBTag.Time, tgTime, ref gaebinfo.time, false);
			Xsd.Element<string>(GAEBTag.ProgSystem, tgNormalizedString60, ref gaebinfo.progsystem, false);
			Xsd.Element<string>(GAEBTag.ProgName, tgNormalizedString60, ref gaebinfo.progname, false);
			Xsd.Element<Certific?>(GAEBTag.Certific, tgCertific, ref gaebinfo.certific, false);
			Xsd.ComplexType_End();
		}

		/// <summary>
		/// The version text is reported as an error if it differs from the short display of the
		/// active schemaVersion, for example when the namespace says one version and the Version
		/// element says another.
		/// </summary>
		protected void tgVersion(ref string s)
		{
			Xsd.CreateSimple<string>(ref s);
			tgNormalizedString10(ref s);
			if (s != schemaVersion.ShortDisplay)
			{
				Xsd.Error("tgVersion", false, "Falsche GAEB-Version {0}! Unterstützt werden Version 3.1, 3.2 und 3.3", s);
			}
		}

		/// <summary>
		/// Certific has only one value. On read, any other text is reported, but c is still set to
		/// Available. On write, a null value is reported and nothing is written.
		/// </summary>
		protected void tgCertific(ref Certific? c)
		{
			Xsd.CreateSimple<Certific?>(ref c);
			const string value = "Available";
			if (Xsd.IsReader())
			{
				string s = null;
				Xsd.StringType(ref s, 0);
				if (string.Compare(s, value) != 0)
				{
					Xsd.Error("tgCertific", true, "Wert {0} unerwartet!", s);
				}
				c = Certific.Available;
			}
			else
			{
				if (!c.HasValue)
				{
					Xsd.Error("tgCertific", true, "Wert null nicht erlaubt!");
					return;
				}
				var s = value;
				Xsd.StringType(ref s, 0);
			}
		}

		/// <summary>
		/// A value of 2 selects two decimal places; every other value of inputDezPreisanteil
		/// selects three.
		/// </summary>
		protected void tgPreisanteil(ref decimal? value)
		{
			if (inputDezPreisanteil == 2)
			{
				tgDecimal_13_2(ref value);
			}
			else
			{
				tgDecimal_13_3(ref value);
			}
		}

		protected void tgPrjInfo(ref PrjInfo prjinfo)
		{
			Xsd.Create<PrjInfo>(ref prjinfo);
			// On write, upfracdig is set to 2 only when inputDezPreisanteil is 2; otherwise the
			// existing upfracdig is left as it is.
			if (!Xsd.IsReader())
			{
				if (inputDezPreisanteil == 2)
				{
					prjinfo.upfracdig = inputDezPreisanteil;
				}
			}
			Xsd.ComplexType_Begin();
			if (SchemaDataPhase == DP.D84 || SchemaDataPhase == DP.D84Z)
			{
				tgPrjInfo_84(ref prjinfo);
			}
			else if (SchemaDataPhase == DP.D85)
			{
				tgPrjInfo_85(ref prjinfo);
			}
			else if (SchemaDataPhase == DP.D89)
			{
				tgPrjInfo_89(ref prjinfo);
			}
			else if (SchemaDataPhase == DP.D89B)
			{
				tgPrjInfo_89B(ref prjinfo);
			}
			else
			{
				tgPrjInfo_Lib(ref prjinfo);
			}
			// Runs after the phase content so that upfracdig has already been read. A missing
			// upfracdig, or any value other than 2, gives 3. The result controls how tgPreisanteil
			// handles price shares later in the document.
			if (Xsd.IsReader())
			{
				inputDezPreisanteil = 3;
				if (prjinfo.upfracdig.HasValue && prjinfo.upfracdig.Value == 2)
				{
					inputDezPreisanteil = 2;
				}
			}
			Xsd.ComplexType_End();
		}

		protected void tgCur(ref string s)
		{
			Xsd.CreateSimple<string>(ref s);
			// A currency is a normalized string of at most four characters.
			tgNormalizedString4(ref s);
		}

		protected void tgCurLbl(ref string s)
		{
			Xsd.CreateSimple<string>(ref s);
			tgNormalizedString(ref s, 50);
		}

		/// <summary>
		/// NotifSite is only attempted after a CnstSite was found. The return value tells the
		/// caller whether any site content was there.
		/// </summary>
		protected bool tgSite(ref Site site)
		{
			Xsd.Create<Site>(ref site);
			if (Xsd.Element<CnstSite>(GAEBTag.CnstSite, tgCnstSite, ref site.cnstsite, false))
			{
				Xsd.Element<NotifSite>(GAEBTag.NotifSite, tgNotifSite, ref site.notifsite, false);
				return true;
			}
			return false;
		}

		/// <summary>
		/// Data phases not listed here, such as D81, D82 and D89, use the library layout inside the
		/// complex type.
		/// </summary>
		protected void tgAward(ref Award award)
		{
			Xsd.Create<Award>(ref award);
			Xsd.ComplexType_Begin();
			if (SchemaDataPhase == DP.D80)
			{
				tgAward_80(ref award);
			}
			else if (SchemaDataPhase == DP.D83 || SchemaDataPhase == DP.D83Z)
			{
				tgAward_83(ref award);
			}
			else if (SchemaDataPhase == DP.D84 || SchemaDataPhase == DP.D84Z)
			{
				tgAward_84(ref award);
			}
			else if (SchemaDataPhase == DP.D85)
			{
				tgAward_85(ref award);
			}
			else if (SchemaDataPhase == DP.D86 || SchemaDataPhase == DP.D86ZR || SchemaDataPhase == DP.D86ZE)
			{
				tgAward_86(ref award);
			}
			else if (SchemaDataPhase == DP.D87)
			{
				tgAward_87(ref award);
			}
			else
			{
				tgAward_Lib(ref award);
			}
			Xsd.ComplexType_End();
		}

		/// <summary>
		/// Uses the same phase selection as tgAward, so an award and its info always follow the
		/// same layout.
		/// </summary>
		protected void tgAwardInfo(ref AwardInfo ai)
		{
			Xsd.Create<AwardInfo>(ref ai);
			Xsd.ComplexType_Begin();
			if (SchemaDataPhase == DP.D80)
			{
				tgAwardInfo_80(ref ai);
			}
			else if (SchemaDataPhase == DP.D83 || SchemaDataPhase == DP.D83Z)
			{
				tgAwardInfo_83(ref ai);
			}
			else if (SchemaDataPhase == DP.D84 || SchemaDataPhase == DP.D84Z)
			{
				tgAwardInfo_84(ref ai);
			}
			else if (SchemaDataPhase == DP.D85)
			{
				tgAwardInfo_85(ref ai);
			}
			else if (SchemaDataPhase == DP.D86 || SchemaDataPhase == DP.D86ZR || SchemaDataPhase == DP.D86ZE)
			{
				tgAwardInfo_86(ref ai);
			}
			else if (SchemaDataPhase == DP.D87)
			{
				tgAwardInfo_87(ref ai);
			}
			else
			{
				tgAwardInfo_Lib(ref ai);
			}
			Xsd.ComplexType_End();
		}

		protected void tgCOInit(ref COInit? ci)
		{
			Xsd.CreateSimple<COInit?>(ref ci);
			Xsd.Enum<COInit?>(
				ref ci, 
				ReaderWriter.EnumOption(GAEBTag.Owner, COInit.Owner), 
				ReaderWriter.EnumOption(GAEBTag.Contractor, COInit.Contractor));
		}

		/// <summary>
		/// Only the change-order number is required; all the other elements are optional and follow
		/// in this fixed order.
		/// </summary>
		protected void tgCOInfo(ref COInfo coinfo)
		{
			Xsd.Create<COInfo>(ref coinfo);
			Xsd.ComplexType_Begin();
			Xsd.Element<uint?>(GAEBTag.CONo, tgCONo, ref coinfo.cono);
			Xsd.Element<COPhase?>(GAEBTag.COPhase, tgCOPhase, ref coinfo.cophase, false);
			Xsd.Element<COStatus?>(GAEBTag.COStatus, tgCOStatus, ref coinfo.costatus, false);
			Xsd.Element<COInit?>(GAEBTag.COInit, tgCOInit, ref coinfo.coinit, false);
			Xsd.Element<FText>(GAEBTag.COReas, tgFText, ref coinfo.coreas, false);
			Xsd.Element<string>(GAEBTag.RefBoQCOInfo, tgNormalizedString60, ref coinfo.refboqcoinfo, false);
			Xsd.Element<Date>(GAEBTag.CODate, tgDate, ref coinfo.codate, false);
			Xsd.ComplexType_End();
		}

		/// <summary>
		/// Limits the number to 0–999 on top of the non-negative check. For example, 1000 is
		/// reported, while a null value fails the comparison and passes.
		/// </summary>
		protected void tgCONo(ref uint? i)
		{
			Xsd.CreateSimple<uint?>(ref i);
			tgNonNegativeInteger(ref i);
			if (i > 999)
			{
				Xsd.Error("tgCONo", true, "Wert ungültig [0-999] {0}!", i);
			}
		}

		protected void tgCOPhase(ref COPhase? co)
		{
			Xsd.CreateSimple<COPhase?>(ref co);
			Xsd.Enum<COPhase?>(ref co,
				ReaderWriter.EnumOption(GAEBTag.CallChangOrder, COPhase.CallChangOrder),
				ReaderWriter.EnumOption(GAEBTag.SupplBid, COPhase.SupplBid),
				ReaderWriter.EnumOption(GAEBTag.SupplAgree, COPhase.SupplAgree));
		}
	}
}
