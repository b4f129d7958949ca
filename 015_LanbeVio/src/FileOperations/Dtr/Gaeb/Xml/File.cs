/*
 * Handles GAEB XML simple types and enumerations for both reading and writing through one shared
 * ReaderWriter held in Xsd. Most handlers first call Xsd.Create or Xsd.CreateSimple, then a type
 * handler on Xsd, and branch on Xsd.IsReader() only where reading and writing differ. Values go by
 * ref, so one method fills the value when reading and emits it when writing. Range and pattern
 * checks run after the value is handled and report through Xsd.Error. schemaVersion and Is31
 * choose between version-specific spellings and omissions.
 */
using LanbeVio.FileOperations.Dtr.Gaeb.Def;
using static LanbeVio.FileOperations.Dtr.Gaeb.Def.GAEB.Schema;
using Schema = LanbeVio.FileOperations.Dtr.Gaeb.Def.GAEB.Schema;
using System;
using System.Collections.Generic;

namespace LanbeVio.FileOperations.Dtr.Gaeb.Xml
{
    partial class File : IDisposable
    {
        /// <summary>
        /// Stores the ReaderWriter that every handler goes through, plus the input settings;
        /// schemaVersion is later compared against E3_3 by tgGUID and tgCat.
        /// </summary>
        public File(ReaderWriter rd, DP idp, OutlCompl oc, Schema.Version sh, uint dezPreisanteil)
        {
            Xsd = rd;
            inputDP = idp;
            schemaVersion = sh;
            inputOutlCompl = oc;
            inputDezPreisanteil = dezPreisanteil;
        }

        /// <summary>
        /// Runs the virtual Dispose(bool), then GC.SuppressFinalize so the runtime does not
        /// finalize this object after an explicit Dispose.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// Does nothing in this class; it is virtual so a derived class can release its own
        /// resources when disposing is true.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
        }

        /// <summary>
        /// After the string is handled, XmlConvert.VerifyNCName throws XmlException unless the
        /// value is a valid XML NCName; for example "pos1" passes, while "1pos" (leading digit) and
        /// "a:b" (colon) fail.
        /// </summary>
        protected void xsID(ref string s)
        { Xsd.CreateSimple(ref s);
              tgNormalizedString(ref s);
                  System.Xml.XmlConvert.VerifyNCName(s);
            }
        /// <summary>
        /// An IDREF is checked with exactly the same NCName rule as an ID; nothing here checks that
        /// a matching ID exists.
        /// </summary>
        protected void xsIDREF(ref string s)
        {
            xsID(ref s);
                }

        /// <summary>
        /// Hands the list to Xsd.ElementListe, which uses tgAddText as the handler for each AddText
        /// element, and returns ElementListe's result unchanged.
        /// </summary>
        protected bool AddTextListe(ref List<AddText> list)
        {
            return Xsd.ElementListe<AddText>(GAEBTag.AddText, tgAddText, ref list, false);
}
        /// <summary>
        /// Reads or writes a GUID as a string, because the two directions need different
        /// conversions.
        /// </summary>
        protected void tgGUID(ref Guid? uuid)
        { Xsd.Create(ref uuid);
            if (Xsd.IsReader())
            { String uuidS = null;
                Xsd.StringType(ref uuidS);
                Guid result;
                // Guid.TryParse accepts the usual formats, such as hyphenated, 32 plain hex digits
                // or braced; on failure it leaves result as Guid.Empty.
                if (!Guid.TryParse(uuidS, out result))
                    Xsd.Error("UUID", true, "Wert ungültig {0}!", uuidS);
                                // Runs even after a parse error has been reported, so if Xsd.Error
                                // returns, uuid ends up as Guid.Empty.
                                uuid = result;
                        }
            else
            {
                // Nullable Guid ToString gives the hyphenated "D" format, for example
                // 0f8fad5b-d9cb-469f-a165-70867728950e.
                String s = uuid.ToString();
                // From E3_3 on the hyphens are removed, so the example above is written as
                // 0f8fad5bd9cb469fa16570867728950e; older versions keep the hyphenated form.
                if (schemaVersion >= GAEB.Schema.Version.E3_3)
                {
                    s = s.Replace("-", "");
                }
                Xsd.StringType(ref s);
                    }
                }



        /// <summary>
        /// Each EnumOption pairs an XML tag with an enum value, which Xsd.Enum uses to map in
        /// either direction.
        /// </summary>
        protected void tgCat(ref Cat? ct)
        { Xsd.CreateSimple(ref ct);
            Xsd.Enum(ref ct,
                        ReaderWriter.EnumOption(GAEBTag.OpenProc, Cat.OpenProc),
                                ReaderWriter.EnumOption(GAEBTag.ClosedProc, Cat.ClosedProc),
                                                ReaderWriter.EnumOption(GAEBTag.NegProc, Cat.NegProc),
                                                                ReaderWriter.EnumOption(GAEBTag.OpenCall, Cat.OpenCall),
                                                                                ReaderWriter.EnumOption(GAEBTag.SelectCall, Cat.SelectCall),
                                                                                                ReaderWriter.EnumOption(GAEBTag.NegCont, Cat.NegCont),
                                                                                                                ReaderWriter.EnumOption(GAEBTag.IntNATO, Cat.IntNATO),
                                                                                                                                ReaderWriter.EnumOption(GAEBTag.SelectCallPostOpen, Cat.SelectCallPostOpen),
                                                                                                                                                ReaderWriter.EnumOption(GAEBTag.NegProcOpen, Cat.NegProcOpen),
                                                                                                                                                                ReaderWriter.EnumOption(GAEBTag.CompetDialog, Cat.CompetDialog),
                                                                                                                                                                                 ReaderWriter.EnumOption(GAEBTag.InnovationPartnership, Cat.InnovationPartnership)
                                                                                                                                                                                             );
            // Runs after the mapping in both directions, so InnovationPartnership is rejected when
            // read from, or written to, a schema older than E3_3.
            if (ct == Cat.InnovationPartnership && schemaVersion < GAEB.Schema.Version.E3_3)
            {
                Xsd.Error("tgCat", true, "Wert ungültig {0}!", ct);
                                    }
                            }

        protected void tgSpecialType(ref SpecialType? st)
        { Xsd.CreateSimple(ref st);
                    Xsd.Enum(ref st,
                                ReaderWriter.EnumOption(GAEBTag.Maint, SpecialType.Maint),
                                            ReaderWriter.EnumOption(GAEBTag.MastAgree, SpecialType.MastAgree),
                                                        ReaderWriter.EnumOption(GAEBTag.MastMaintAgree, SpecialType.MastMaintAgree)
                                                                );
                }
        /// <summary>
        /// Accepts 0 to 99; 120 reports an error. A null value passes, because the lifted
        /// comparison null &gt; 99 is false.
        /// </summary>
        protected void tgWarrDur(ref uint? i)
        { Xsd.CreateSimple(ref i);
                  tgNonNegativeInteger(ref i);
            if (i>99)
            {
                Xsd.Error("WarrDur", true, "Wert ungültig [0-99] {0}!", i);
                    }
            }
        protected void tgWarrUnit(ref WarrUnit? wu)
        { Xsd.CreateSimple(ref wu);
                Xsd.Enum(ref wu,
                            ReaderWriter.EnumOption(GAEBTag.Years, WarrUnit.Years),
                                        ReaderWriter.EnumOption(GAEBTag.Months, WarrUnit.Months)
                                                            );
                        }
        protected void tgSectorType(ref SectorType? st)
        { Xsd.CreateSimple(ref st);
            Xsd.Enum(ref st,
                                ReaderWriter.EnumOption(GAEBTag.Crafts, SectorType.Crafts),
                                            ReaderWriter.EnumOption(GAEBTag.Industry, SectorType.Industry),
                                                        ReaderWriter.EnumOption(GAEBTag.Dealer, SectorType.Dealer),
                                                                    ReaderWriter.EnumOption(GAEBTag.UtilityComp, SectorType.UtilityComp),
                                                                                ReaderWriter.EnumOption(GAEBTag.Other, SectorType.Other)
                                                                                        );
                        }
        protected void tgPrefBidType(ref PrefBidType? pt)
        { Xsd.CreateSimple(ref pt);
            Xsd.Enum(ref pt, ReaderWriter.EnumOption(GAEBTag.DisplPers, PrefBidType.DisplPers),
                                ReaderWriter.EnumOption(GAEBTag.Refugee, PrefBidType.Refugee),
                                            ReaderWriter.EnumOption(GAEBTag.Persecutee, PrefBidType.Persecutee),
                                                ReaderWriter.EnumOption(GAEBTag.WrkShopForDis, PrefBidType.WrkShopForDis),
                                                            ReaderWriter.EnumOption(GAEBTag.WrkShopForBli, PrefBidType.WrkShopForBli),
                                                                        ReaderWriter.EnumOption(GAEBTag.Other, PrefBidType.Other)
                                                                                    );
                        }
        protected void tgSCType(ref SCType? sc)
        { Xsd.CreateSimple(ref sc);
                    Xsd.Enum(ref sc,
                                ReaderWriter.EnumOption(GAEBTag.InHouseWrk, SCType.InHouseWrk),
                                ReaderWriter.EnumOption(GAEBTag.DespInHouseCap, SCType.DespInHouseCap),
                                ReaderWriter.EnumOption(GAEBTag.LackOfInHouseCap, SCType.LackOfInHouseCap)

                                );
                    }
        /// <summary>
        /// The integer handlers are thin pass-throughs; the integer range rules live in the
        /// ReaderWriter type handlers they call.
        /// </summary>
        protected void tgInteger(ref int? i)
        { Xsd.IntegerType(ref i);
}
        protected void tgPositiveInteger(ref uint? i)
        { Xsd.PositiveIntegerType(ref i);
                }
        protected void tgNonNegativeInteger(ref uint? i)
        { Xsd.NonNegativeIntegerType(ref i);
                }
        /// <summary>
        /// Date, Time and YearMonth are set up with Create rather than CreateSimple, the same
        /// pattern used for the reference types further down.
        /// </summary>
        protected void tgDate(ref Date d)
        { Xsd.Create(ref d);
                        Xsd.DateType(ref d);
                }
        protected void tgTime(ref Time t)
        { Xsd.Create(ref t);
                        Xsd.TimeType(ref t);
                }
        protected void tgVersDate(ref YearMonth ym)
        { Xsd.Create(ref ym);
                        Xsd.YearMonthType(ref ym);
                }
        /// <summary>
        /// Works like tgVersDate but reports a null result after YearMonthType, in both directions.
        /// </summary>
        protected void tgGAEBVersDate(ref YearMonth ym)
        { Xsd.Create(ref ym);
            Xsd.YearMonthType(ref ym);
            if (ym == null)
            {
                Xsd.Error("tgGAEBVersDate", false, "GAEB-Versionsdatum fehlt oder ist ungültig.");
            }
        }
        /// <summary>
        /// tgString and the tgNormalizedString overload without a length make identical calls; no
        /// separate whitespace normalization happens in this method.
        /// </summary>
        protected void tgString(ref String s)
        { Xsd.CreateSimple(ref s);
                Xsd.StringType(ref s);
            }
        protected void tgNormalizedString(ref String s)
        { Xsd.CreateSimple(ref s);
                Xsd.StringType(ref s);
            }
        /// <summary>
        /// Passes maxlen to Xsd.StringType; the numbered wrappers below only fix that number, for
        /// example tgNormalizedString20 passes 20.
        /// </summary>
        protected void tgNormalizedString(ref String s, int maxlen)
        { Xsd.CreateSimple(ref s);
                    Xsd.StringType(ref s, maxlen);
            }

        protected void tgNormalizedString3(ref String s)
        {
            tgNormalizedString(ref s, 3);
        }
        protected void tgNormalizedString4(ref String s)
        {
            tgNormalizedString(ref s, 4);
        }
        protected void tgNormalizedString5(ref String s)
        {
            tgNormalizedString(ref s, 5);
        }
        protected void tgNormalizedString8(ref String s)
        {
            tgNormalizedString(ref s, 8);
        }
        protected void tgNormalizedString10(ref String s)
        {
            tgNormalizedString(ref s, 10);
        }
        protected void tgNormalizedString12(ref String s)
        {
            tgNormalizedString(ref s, 12);
        }
        protected void tgNormalizedString15(ref String s)
        {
            tgNormalizedString(ref s, 15);
        }
        protected void tgNormalizedString20(ref String s)
        {
            tgNormalizedString(ref s, 20);
        }
        protected void tgNormalizedString30(ref String s)
        {
            tgNormalizedString(ref s, 30);
        }
        protected void tgNormalizedString40(ref String s)
        {
            tgNormalizedString(ref s, 40);
        }
        protected void tgNormalizedString55(ref String s)
        {
            tgNormalizedString(ref s, 55);
        }
        protected void tgNormalizedString60(ref String s)
        {
            tgNormalizedString(ref s, 60);
        }
        protected void tgNormalizedString80(ref String s)
        {
            tgNormalizedString(ref s, 80);
        }
        protected void tgNormalizedString100(ref String s)
        {
            tgNormalizedString(ref s, 100);
        }
        protected void tgNormalizedString120(ref String s)
        {
            tgNormalizedString(ref s, 120);
        }
        protected void tgNormalizedString256(ref String s)
        {
            tgNormalizedString(ref s, 256);
        }
        /// <summary>
        /// Represents a flag that can only be present as "Yes".
        /// </summary>
        protected void tgYes(ref Yes? b)
        { Xsd.CreateSimple(ref b);
                    String yesS = "Yes";
                    if (Xsd.IsReader())
                       { String s = null;
                    Xsd.StringType(ref s);
                    // string.Compare is case-sensitive here, so "yes" or "YES" is reported as
                    // unexpected.
                    if (string.Compare(s, yesS) != 0)
                     {
                                            Xsd.Error("tgYes", true, " {0} unerwartet!", s);
  }
                    // Set even after a mismatch has been reported, so if Xsd.Error returns, the
                    // value still reads as Yes.Yes.
                    b = Yes.Yes;
                }
                    else
                       {
                // On write a null is reported and nothing is emitted; any non-null value writes
                // the literal "Yes".
                if (b == null)
                {
                    Xsd.Error("tgYes", true, "Wert null nicht erlaubt!");
                    return;
                    }
                 Xsd.StringType(ref yesS);
}
}
        /// <summary>
        /// Maps exactly "Yes" to true and "No" to false; any other text is reported and leaves b
        /// unchanged.
        /// </summary>
        protected void tgYesNo(ref bool? b)
        { Xsd.CreateSimple(ref b);
                    String yesS = "Yes";
            String noS = "No";
            if (Xsd.IsReader())
            {
                String s = null;
                Xsd.StringType(ref s);
                if (string.Compare(s, yesS) == 0)
                {
                    b = true;
                }
                else if (string.Compare(s, noS) == 0)
                {
                    b = false;
                }
                else
                {
                    Xsd.Error("tgYesNo", true, "{0} unerwartet!", s);
                    }
            }


            else
        {
                // On write the caller must supply a non-null b, because b.Value throws
                // InvalidOperationException on an empty nullable.
                if (b.Value)
                {
                    Xsd.StringType(ref yesS);
                    }
        else
            {
                            Xsd.StringType(ref noS);
            }
        }
            }

        protected void tgDecimal(ref decimal? d)
        { Xsd.CreateSimple(ref d);
              Xsd.DecimalType(ref d);
                    }
        /// <summary>
        /// Passes the two numbers to Xsd.DecimalType; each tgDecimal_X_Y wrapper below fixes them,
        /// for example tgDecimal_13_3 passes 13 and 3.
        /// </summary>
        protected void tgDecimal(ref decimal? d, int stellen, int nachkomma)
        { Xsd.CreateSimple(ref d);
                    Xsd.DecimalType(ref d, stellen, nachkomma);
                    }
        protected void tgDecimal_5_2(ref decimal? d)
        {
            tgDecimal(ref d, 5, 2);
            }
        protected void tgDecimal_6_4(ref decimal? d)
        {
            tgDecimal(ref d, 6, 4);
            }
        protected void tgDecimal_9_6(ref decimal? d)
        {
            tgDecimal(ref d, 9, 6);
                    }
        protected void tgDecimal_10_2(ref decimal? d)
        {
                  tgDecimal(ref d, 10, 2);
                }
        protected void tgDecimal_11_3(ref decimal? d)
        {
                      tgDecimal(ref d, 11, 3);
                    }
        protected void tgDecimal_13_2(ref decimal? d)
        {
                        tgDecimal(ref d, 13, 2);
                    }
        protected void tgDecimal_13_3(ref decimal? d)
        {
                tgDecimal(ref d, 13, 3);
                    }
        protected void tgDecimal_16_6(ref decimal? d)
        {
                    tgDecimal(ref d, 16, 6);
                    }
        /// <summary>
        /// RefItem, RefBoQCtgy, RefLotGrp and RefBoQ each carry only an IDRef attribute, which is
        /// checked with xsIDREF's NCName rule.
        /// </summary>
        protected void tgRefItem(ref RefItem ri)
        { Xsd.Create(ref ri);
                  Xsd.Attrib(GAEBTag.IDRef, xsIDREF, ref ri.idref);
                    }
        protected void tgRNoPart(ref String s)
        { Xsd.CreateSimple(ref s);
                    // TestedType combines tgNormalizedString with a check lambda, so the pattern
                    // is applied to the handled value s1.
                    Xsd.TestedType(ref s, tgNormalizedString, s1 => {
                    // Requires 1 to 14 characters, each an underscore, digit or ASCII letter: "01"
                    // and "A_7" pass, while "A-1", an empty value or 15 characters fail; null
                    // fails too.
                    if (s1 == null || !System.Text.RegularExpressions.Regex.IsMatch(s1, "^(_|[0-9]|[A-Z]|[a-z]){1,14}$"))
                        {
                                            Xsd.Error("RNoPart", false, "Wert ungültig {0}!", s1);
                    }
                }
                                );

                }
        /// <summary>
        /// Unlike tgRNoPart, it checks s directly after handling, and the pattern allows exactly
        /// one character: "a" passes, while "ab" and null are reported.
        /// </summary>
        protected void tgRNoIndex(ref String s)
        { Xsd.CreateSimple(ref s);
                tgNormalizedString(ref s);
            if (s == null || !System.Text.RegularExpressions.Regex.IsMatch(s, "^(_|[0-9]|[A-Z]|[a-z]){1,1}$"))
            {
                Xsd.Error("RNoIndex", false, "Wert ungültig {0}!", s);
                }
            }
        /// <summary>
        /// Virtual, and it has no Create step: on write the DP is turned into its tag string first,
        /// normalized by GaebXml31Export.NormalizePhase when Is31 holds, and on read the string is
        /// converted back and assigned to dp.
        /// </summary>
        protected virtual void tgDP(ref DP dp)
        { String s = null;
            if (!Xsd.IsReader()) s = GAEBTagNames.DPToString(Is31 ? GaebXml31Export.NormalizePhase(dp) : dp);
            Xsd.StringType(ref s, 0);
            if (Xsd.IsReader())
                dp = GAEBTagNames.StringToDP(s);
        }

        protected void tgUPFracDig(ref uint? i)
        { Xsd.CreateSimple(ref i);
                    tgPositiveInteger(ref i);
            // Only 2 or 3 is accepted. Null is reported too, because null != 2 evaluates to true
            // for a nullable.
            if (i != 2 && i != 3)
            {
                Xsd.Error("UPFracDig", true, "Muss 2 oder 3 sein {0}!", i);
                }
        }
        protected void tgPerfNo(ref uint? i)
        { Xsd.CreateSimple(ref i);
                        tgNonNegativeInteger(ref i);
            // Allows 0 to 9999; a null value passes because null > 9999 is false.
            if (i > 9999)
            {
                Xsd.Error("PerfNo", true, "Wert ungültig {0} [0-9999]!", i);
                    }
            }
        protected void tgSubDNo(ref uint? i)
        { Xsd.CreateSimple(ref i);
                      tgPositiveInteger(ref i);
            // Allows 1 to 99; for a uint, i <= 0 only catches 0, and a null value passes because
            // both lifted comparisons are false.
            if (i <= 0 || i > 99)
            {
                Xsd.Error("SubDNo", true, "Wert ungültig {0} [1-99]!", i);
                    }
            }

        protected void tgOutlCompl(ref OutlCompl? oc)
        { Xsd.CreateSimple(ref oc);
            Xsd.Enum(ref oc, ReaderWriter.EnumOption(GAEBTag.AllTxt, OutlCompl.AllTxt),
                                ReaderWriter.EnumOption(GAEBTag.OutTxt, OutlCompl.OutTxt),
                                        ReaderWriter.EnumOption(GAEBTag.DetailTxt, OutlCompl.DetailTxt)
                                                    );
                        }
        protected void tgUpCompType(ref UpCompType? up)
        { Xsd.CreateSimple(ref up);
                        Xsd.Enum(ref up,
                                ReaderWriter.EnumOption(GAEBTag.Wages, UpCompType.Wages),
                                            ReaderWriter.EnumOption(GAEBTag.Materials, UpCompType.Materials),
                                                        ReaderWriter.EnumOption(GAEBTag.Plant, UpCompType.Plant),
                                                                    ReaderWriter.EnumOption(GAEBTag.Miscellaneous, UpCompType.Miscellaneous),
                                                                                ReaderWriter.EnumOption(GAEBTag.Unknown, UpCompType.Unknown)
                                                                                        );
                    }
        /// <summary>
        /// Handles a price-component label: a type attribute that depends on the version, followed
        /// by a name.
        /// </summary>
        protected void tgLblUpComp(ref LblUPComp l)
        {
            Xsd.Create(ref l);
            // The type attribute is handled when reading any version or writing a non-3.1 file;
            // the last argument, !Is31, differs for 3.1, where the attribute is optional.
            if (!Is31 || Xsd.IsReader())
            {
                // In GAEB 3.1 ist das Attribut „type“ nur optional; im Exporter wird kein Typ im GAEB-XML-Preisanteil geschrieben.
                Xsd.Attrib(GAEBTag.Type, tgUpCompType, ref l.type, !Is31);
            }
            else if (l.type != null && l.type != UpCompType.Unknown)
            {
                // Like the other GAEB 3.1 omissions this is a warning, so the export goes on.
                Xsd.Ae.OnError("LblUPComp", LanbeVio.DataTypes.Error.ErrorType.Warning, "GAEB 3.1: Der Typ des Preisanteils {0} wird nicht ausgegeben; die Bezeichnung bleibt erhalten.", l.name);
            }

            // The name is always handled, limited to 20 characters, whichever type branch ran.
            tgNormalizedString20(ref l.name);
        }
        protected void tgNoUPComps(ref uint? i)
        { Xsd.CreateSimple(ref i);
                  tgNonNegativeInteger(ref i);
            // Allowed values are 0 or 2 to 6, so 1 and 7 are reported. Null is also reported: null
            // != 0 is true, and null >= 2 is false, so the negated range test is true.
            if (i != 0 && !(i >= 2 && i <= 6))
            {
                Xsd.Error("NoUPComps", true, "Wert ungültig {0}!", i);
                    }
            }
        /// <summary>
        /// PriceInfo tags are lower-case (scope, to, approx, lump), like the left/right tags of
        /// tgLeftRight.
        /// </summary>
        protected void tgPriceInfo(ref PriceInfo? pi)
        { Xsd.CreateSimple(ref pi);
            Xsd.Enum(ref pi, ReaderWriter.EnumOption(GAEBTag.scope, PriceInfo.scope),
                                ReaderWriter.EnumOption(GAEBTag.to, PriceInfo.to),
                                        ReaderWriter.EnumOption(GAEBTag.approx, PriceInfo.approx),
                                                    ReaderWriter.EnumOption(GAEBTag.lump, PriceInfo.lump)
                                                            );
                        }
        protected void tgMarkupType(ref MarkupType? mt)
        { Xsd.CreateSimple(ref mt);
                        Xsd.Enum(ref mt, ReaderWriter.EnumOption(GAEBTag.IdentAsMark, MarkupType.IdentAsMark),
                                ReaderWriter.EnumOption(GAEBTag.AllInCat, MarkupType.AllInCat),
                                        ReaderWriter.EnumOption(GAEBTag.ListInSubQty, MarkupType.ListInSubQty)
                                                     );
                        }
        protected void tgLeftRight(ref Alignment? a)
        { Xsd.CreateSimple(ref a);
                    Xsd.Enum(ref a, ReaderWriter.EnumOption(GAEBTag.left, Alignment.left),
                                ReaderWriter.EnumOption(GAEBTag.right, Alignment.right)
                                            );
                        }
        protected void tgRefDescr(ref RefDescr? r)
        { Xsd.CreateSimple(ref r);
                        Xsd.Enum(ref r, ReaderWriter.EnumOption(GAEBTag.Ref, RefDescr.Ref),
                                ReaderWriter.EnumOption(GAEBTag.Rep, RefDescr.Rep)
                                                );
                        }
        protected void tgRefBoQCtgy(ref RefBoQCtgy r)
        { Xsd.Create(ref r);
                        Xsd.Attrib(GAEBTag.IDRef, xsIDREF, ref r.idref);
                    }
        protected void tgRefLotGrp(ref RefLotGrp r)
        { Xsd.Create(ref r);
                        Xsd.Attrib(GAEBTag.IDRef, xsIDREF, ref r.idref);
                    }
        protected void tgRefBoQ(ref RefBoQ r)
        { Xsd.Create(ref r);
                    Xsd.Attrib(GAEBTag.IDRef, xsIDREF, ref r.idref);
            }
        /// <summary>
        /// A catalogue ID is a normalized string of at most 100 characters.
        /// </summary>
        protected void tgCtlgID(ref String s)
        { Xsd.CreateSimple(ref s);
                    tgNormalizedString100(ref s);
        }
        /// <summary>
        /// A catalogue name is a normalized string of at most 80 characters.
        /// </summary>
        protected void tgCtlgName(ref String s)
        { Xsd.CreateSimple(ref s);
                tgNormalizedString80(ref s);
                    }

        /// <summary>
        /// The shared ReaderWriter; its IsReader() result decides whether each handler parses input
        /// or emits output.
        /// </summary>
        public ReaderWriter             Xsd;
        public DP                       inputDP;
        /// <summary>
        /// Compared against Schema.Version values such as E3_3 to select version-specific formats.
        /// </summary>
        public Schema.Version           schemaVersion;
        public OutlCompl                inputOutlCompl;
        /// <summary>
        /// Passed in through the constructor along with inputDP and inputOutlCompl.
        /// </summary>
        public uint                     inputDezPreisanteil;
        bool TextComplementAllowed;
        bool TextComplementOnly;
    }
}
