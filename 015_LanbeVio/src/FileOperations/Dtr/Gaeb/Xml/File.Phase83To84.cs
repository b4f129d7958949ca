using System;
using System.Collections.Generic;

using LanbeVio.FileOperations.Dtr.Gaeb.Def;
using LanbeVio.FileOperations.Dtr.Gaeb.Xml;


using DevExpress.Utils;
using DevExpress.XtraSpellChecker;

namespace LanbeVio.FileOperations.Dtr.Gaeb.Xml
{
    internal partial class File : IDisposable
      {     
        //-----------------------------------------------------------------------
        // B O Q  C T G Y
        //-----------------------------------------------------------------------
        //<xs:complexType name = "IBoQCtgy" >
        //  <xs:sequence>
        //    <xs:element name = "LblTx" type="MLText" minOccurs="0"/>
        //    <xs:element name = "CPVCode" type="CPVCode" minOccurs="0" maxOccurs="unbounded"/>
        //    <xs:element name = "CONo" type="xs:unsignedInt" minOccurs="0"/>
        //    <xs:element name = "COStatus" type="COStatus" minOccurs="0"/>
        //    <xs:element name = "ALNBGroupNo" type="xs:unsignedInt" minOccurs="0"/>
        //    <xs:element name = "ALNBSerNo" type="xs:unsignedInt" minOccurs="0"/>
        //    <xs:element name = "NotApplBoQ" type="YesNo" minOccurs="0"/>
        //    <xs:element name = "CtlgAssign" type="CtlgAssign" minOccurs="0" maxOccurs="unbounded"/>
        //    <xs:element name = "BoQBody" type="BoQBody" minOccurs="0"/>
        //   </ xs:sequence >
        // </ xs:complexType >
        protected void tgBoQCtgy_83(ref BoQCtgy b)
          {
            Xsd.Element(GAEBTag.LblTx, tgMLText, ref b.lbltx, true);
            Xsd.ElementListe(GAEBTag.CPVCode, tgCPVCode, ref b.listCPVcode);
            // COStatus is only processed when CONo was present, and then it is mandatory; a
            // COStatus without a preceding CONo is not consumed here.
            if (Xsd.Element(GAEBTag.CONo, tgCONo, ref b.cono))
              Xsd.Element(GAEBTag.COStatus, tgCOStatus, ref b.costatus, true);

            // ALNBSerNo is tied to ALNBGroupNo the same way: required once the group number
            // exists, skipped otherwise.
            if (Xsd.Element(GAEBTag.ALNBGroupNo, tgALNGroupNo, ref b.alnbgroupno))
              Xsd.Element(GAEBTag.ALNBSerNo, tgALNSerNo, ref b.alnbserno, true);

            Xsd.Element(GAEBTag.NotApplBoQ, tgNotAppl, ref b.notapplboq);
            Xsd.ElementListe(GAEBTag.CtlgAssign, tgCtlgAssign, ref b.listCtlgassign);
            // BoQBody is the last element of the sequence and holds nested categories and items;
            // it must stay after CtlgAssign because the calls follow schema order.
            Xsd.Element(GAEBTag.BoQBody, tgBoQBody, ref b.boqbody);                       
          }
        //-----------------------------------------------------------------------
        
        //-----------------------------------------------------------------------
        // B O Q  I N F O
        //-----------------------------------------------------------------------   
        //<xs:complexType name = "IBoQInfo" >
        //    <xs:sequence>
        //      <xs:element name = "Name" type="ML.NormalizedString20" minOccurs="0"/>
        //      <xs:element name = "LblBoQ" type="ML.NormalizedString60" minOccurs="0"/>
        //      <xs:element name = "CPVCode" type="CPVCode" minOccurs="0" maxOccurs="unbounded"/>
        //      <xs:element name = "CONo" type="xs:unsignedInt" minOccurs="0"/>
        //      <xs:element name = "COStatus" type="COStatus" minOccurs="0"/>
        //      <xs:element name = "Date" type="Date" minOccurs="0"/>
        //      <xs:element name = "OutlCompl" type="OutlCompl" minOccurs="0"/>
        //      <xs:element name = "BoQBkdn" type="BoQBkdn" minOccurs="0" maxOccurs="unbounded"/>
        //      <xs:element name = "QtyDetermInfo" type="QtyDetermInfo" minOccurs="0"/>

        //      <xs:element name = "NoUPComps" type="xs:unsignedInt" minOccurs="0"/>
        //      <xs:element name = "LblUPComp1" type="LblUPComp" minOccurs="0"/>
        //      <xs:element name = "LblUPComp2" type="LblUPComp" minOccurs="0"/>
        //      <xs:element name = "LblUPComp3" type="LblUPComp" minOccurs="0"/>
        //      <xs:element name = "LblUPComp4" type="LblUPComp" minOccurs="0"/>
        //      <xs:element name = "LblUPComp5" type="LblUPComp" minOccurs="0"/>
        //      <xs:element name = "LblUPComp6" type="LblUPComp" minOccurs="0"/>

        //      <xs:element name = "LblTime" type="ML.NormalizedString20" minOccurs="0"/>
        //      <xs:element name = "CtlgAssign" type="CtlgAssign" minOccurs="0" maxOccurs="unbounded"/>
        //      <xs:element name = "Ctlg" type="Ctlg" minOccurs="0" maxOccurs="unbounded"/>       
        //    </ xs:sequence >
        // </ xs:complexType >
        protected void tgBoQInfo_83(ref BoQInfo b)
          {
            Xsd.Element(GAEBTag.Name, tgNormalizedString20, ref b.name, true);
            Xsd.Element(GAEBTag.LblBoQ, tgNormalizedString60, ref b.lblboq, true);
            Xsd.ElementListe(GAEBTag.CPVCode, tgCPVCode, ref b.listCPVcode);

            if (Xsd.Element(GAEBTag.CONo, tgCONo, ref b.cono))
              Xsd.Element(GAEBTag.COStatus, tgCOStatus, ref b.costatus, true);

            Xsd.Element(GAEBTag.Date, tgDate, ref b.date);
            Xsd.Element(GAEBTag.OutlCompl, tgOutlCompl, ref b.outlcompl, true);
            Xsd.ElementListe(GAEBTag.BoQBkdn, tgBoQBkdn, ref b.boqbkdn);
            // The six unit-price component labels are only handled when NoUPComps was present.
            // They map to lblupcomp[0] through [5], so the array needs at least six slots or these
            // refs fail.
            if (Xsd.Element(GAEBTag.NoUPComps, tgNoUPComps, ref b.noupcomps))
              {
                Xsd.Element(GAEBTag.LblUPComp1, tgLblUpComp, ref b.lblupcomp[0]);
                Xsd.Element(GAEBTag.LblUPComp2, tgLblUpComp, ref b.lblupcomp[1]);
                Xsd.Element(GAEBTag.LblUPComp3, tgLblUpComp, ref b.lblupcomp[2]);
                Xsd.Element(GAEBTag.LblUPComp4, tgLblUpComp, ref b.lblupcomp[3]);
                Xsd.Element(GAEBTag.LblUPComp5, tgLblUpComp, ref b.lblupcomp[4]);
                Xsd.Element(GAEBTag.LblUPComp6, tgLblUpComp, ref b.lblupcomp[5]);
              }
            // From here on the call order differs from the schema comment above: QtyDetermInfo is
            // handled last instead of after BoQBkdn. Reordering these calls changes the element
            // order written and expected.
            Xsd.Element(GAEBTag.LblTime, tgNormalizedString20, ref b.lbltime);
            Xsd.ElementListe(GAEBTag.CtlgAssign, tgCtlgAssign, ref b.listCtlgassign);
            Xsd.ElementListe(GAEBTag.Ctlg, tgCtlg, ref b.listCtlg);
            // QtyDetermInfo is optional; here it follows Ctlg.
            Xsd.Element(GAEBTag.QtyDetermInfo, tgQtyDetermInfo, ref b.qtydeterminfo);
          }
        //-----------------------------------------------------------------------
        //-----------------------------------------------------------------------
        // D E S C R I P T I O N
        //-----------------------------------------------------------------------
        //<xs:complexType name="Description">
        //  <xs:sequence>
        //    <xs:choice>
        //      <xs:element name="STLBBau" type="STLBBau"/>
        //      <xs:element name="StLNo" type="StLNo" minOccurs="0"/>
        //    </ xs:choice>
        //    <xs:element name = "WICNo" type="ML.NormalizedString40" minOccurs="0"/>
        //    <xs:choice minOccurs = "0" >
        //      <xs:element name = "CompleteText" type="CompleteText" />
        //      <xs:element name = "OutlineText" type="CompleteText" />
        //    </ xs:choice>
        //  </ xs:sequence>
        //</ xs:complexType >       
        protected void tgDescription_83(ref Description desc)
          {
            // InitChoice(false) marks the STLBBau/StLNo choice as not required, matching StLNo's
            // minOccurs 0, so neither being present is accepted.
            Xsd.DoChoice
              (
               Xsd.InitChoice(false)
                 .Option(GAEBTag.STLBBau, tgSTLBBau, ref desc.stlbbau)
                 .Option(GAEBTag.StLNo, tgStLNo, ref desc.stlno)
              );
            Xsd.Element(GAEBTag.WICNo, tgNormalizedString40, ref desc.wicno);

            // Reading accepts either CompleteText or OutlineText, both landing in
            // desc.completetext; the outline variant goes through tgCompleteText_NurOutline. The
            // choice is optional, so a description without text reads as empty rather than
            // failing.
            if (Xsd.IsReader())
              Xsd.DoChoice
                (
                Xsd.InitChoice(false)
                  .Option(GAEBTag.CompleteText, tgCompleteText, ref desc.completetext)
                  .Option(GAEBTag.OutlineText, tgCompleteText_NurOutline, ref desc.completetext)
                );

            else
              switch (inputOutlCompl)
              {
                default:
                  break;
                case OutlCompl.AllTxt:
                  Xsd.Element(GAEBTag.CompleteText, tgCompleteText, ref desc.completetext, true);
                  break;
                case OutlCompl.DetailTxt:
                  Xsd.Element(GAEBTag.CompleteText, tgCompleteText, ref desc.completetext, true);
                  break;
                case OutlCompl.OutTxt:
                  Xsd.Element(GAEBTag.OutlineText, tgCompleteText_NurOutline, ref desc.completetext, true);
                  break;
              }

          }
        //-----------------------------------------------------------------------
        
        //-----------------------------------------------------------------------
        // G A E B
        //-----------------------------------------------------------------------       
        protected void tgGAEB_83(ref GAEB gaeb)
          {
            // Version 8.3 uses the same root layout as 8.0, so the whole document is delegated to
            // the 8.0 handler.
            tgGAEB_80(ref gaeb);
          }
        //-----------------------------------------------------------------------
        
        //-----------------------------------------------------------------------
        // I T E M
        //-----------------------------------------------------------------------
        //<xs:complexType name="IItem">
        //    <xs:sequence>
        //      <xs:element name="ALNGroupNo" type="xs:unsignedInt" minOccurs="0"/>
        //      <xs:element name="ALNSerNo" type="xs:unsignedInt" minOccurs="0"/>
        //      <xs:element name="Provis" type="Provis" minOccurs="0"/>
        //      <xs:element name="LumpSumItem" type="YesNo" minOccurs="0"/>
        //      <xs:element name="HourIt" type="HourIt" minOccurs="0"/>
        //      <xs:element name="KeyIt" type="KeyIt" minOccurs="0"/>
        //      <xs:element name="UPBkdn" type="YesNo" minOccurs="0"/>
        //      <xs:element name="MarkupIt" type="YesNo" minOccurs="0"/>
        //      <xs:element name="CONo" type="xs:unsignedInt" minOccurs="0"/>
        //      <xs:element name="COStatus" type="COStatus" minOccurs="0"/>
        //      <xs:element name="RefDescr" type="RefItem" minOccurs="0"/>
        //      <xs:choice minOccurs="0">
        //        <xs:element name="RefRNo" type="RefItem"/>
        //        <xs:element name="RefPerfNo" type="RefItem"/>
        //      </xs:choice>
        //      <xs:element name="HoldOutType" type="HoldOutType" minOccurs="0"/>
        //      <xs:element name="UseDur" type="Decimal_13_2" minOccurs="0"/>
        //      <xs:element name="UseDurLblTime" type="UseDurLblTime" minOccurs="0"/>
        //      <xs:element name="RefBaseItem" type="RefItem" minOccurs="0" maxOccurs="unbounded"/>
        //      <xs:element name="QtyTBD" type="Yes" minOccurs="0"/>
        //      <xs:element name="Qty" type="Decimal_11_3" minOccurs="0"/>
        //      <xs:element name="QtySplit" type="QtySplit" minOccurs="0" maxOccurs="unbounded"/>
        //      <xs:element name="QU" type="ML.NormalizedString4"/>
        //      <xs:element name="CtlgAssign" type="CtlgAssign" minOccurs="0" maxOccurs="unbounded"/>
        //      <xs:element name="VAT" type="Decimal_5_2" minOccurs="0"/>
        //      <xs:element name="Description" type="Description"/>
        //      <xs:element name="SumDescr" type="Yes" minOccurs="0"/>
        //      <xs:element name="SubDescr" type="SubDescr" maxOccurs="unbounded" minOccurs="0"/>
        //      <xs:element name="Product" type="Product" minOccurs="0"/>
        //      <xs:element name="QtyDeterm" type="QtyDeterm" minOccurs="0"/>
        //    </xs:sequence>
        //  </xs:complexType>
        protected void tgItem_83(ref Item item)
          {
            // Serial number is required only when a group number was found; both are absent for
            // items outside alternative groups.
            if (Xsd.Element(GAEBTag.ALNGroupNo, tgALNGroupNo, ref item.alngroupno))
              Xsd.Element(GAEBTag.ALNSerNo, tgALNSerNo, ref item.alnserno, true);

            Xsd.Element(GAEBTag.Provis, tgProvis, ref item.provis);
            Xsd.Element(GAEBTag.LumpSumItem, tgYesNo, ref item.lumpsumitem);
            Xsd.Element(GAEBTag.HourIt, tgHourIt, ref item.hourit);
            Xsd.Element(GAEBTag.KeyIt, tgKeyIt, ref item.keyit);
            Xsd.Element(GAEBTag.UPBkdn, tgYesNo, ref item.upbkdn);
            Xsd.Element(GAEBTag.MarkupIt, tgYesNo, ref item.markupit);
            if (Xsd.Element(GAEBTag.CONo, tgCONo, ref item.cono))
              Xsd.Element(GAEBTag.COStatus, tgCOStatus, ref item.costatus, true);
            Xsd.Element(GAEBTag.RefDescr, tgRefDescr, ref item.refdescr);

            // RefRNo and RefPerfNo are mutually exclusive and the choice is optional, so an item
            // may reference neither.
            Xsd.DoChoice(
                    Xsd.InitChoice(false)
                      .Option(GAEBTag.RefRNo, tgRefItem, ref item.refrno)
                      .Option(GAEBTag.RefPerfNo, tgRefItem, ref item.refperfno)
                  );
            
            // UseDur and UseDurLblTime are mandatory once HoldOutType is present, and RefBaseItem
            // is only looked at then; without HoldOutType all three are skipped even if present in
            // the data.
            if (Xsd.Element(GAEBTag.HoldOutType, tgHoldOutType, ref item.holdouttype))
              {
                Xsd.Element(GAEBTag.UseDur, tgDecimal_13_2, ref item.usedur, true);
                Xsd.Element(GAEBTag.UseDurLblTime, tgUseDurLblTime, ref item.usedurlbltime, true);
                Xsd.ElementListe(GAEBTag.RefBaseItem, tgRefItem, ref item.listRefBaseItem);
              }

            Xsd.Element(GAEBTag.QtyTBD, tgYes, ref item.qtytbd);
            Xsd.Element(GAEBTag.Qty, tgDecimal_11_3, ref item.qty);
            Xsd.ElementListe(GAEBTag.QtySplit, tgQtySplit, ref item.qtysplit);
            // QU is the only mandatory element among the item fields; a missing unit fails the
            // item.
            Xsd.Element(GAEBTag.QU, tgNormalizedString4, ref item.qu, true);
            Xsd.ElementListe(GAEBTag.CtlgAssign, tgCtlgAssign, ref item.listCtlgassign);
            Xsd.Element(GAEBTag.VAT, tgDecimal_5_2, ref item.vat);
            Xsd.Element(GAEBTag.Description, tgDescription, ref item.description);
            // SubDescr entries are only processed when SumDescr is set; an item with sub
            // descriptions but no SumDescr flag drops them.
            if (Xsd.Element(GAEBTag.SumDescr, tgYes, ref item.sumdescr))
              Xsd.ElementListe(GAEBTag.SubDescr, tgSubDescr, ref item.listSubdescr);
            Xsd.Element(GAEBTag.Product, tgProduct, ref item.product);
            Xsd.Element(GAEBTag.QtyDeterm, tgQtyDeterm, ref item.qtydeterm);
          }
        //-----------------------------------------------------------------------
        
        //-----------------------------------------------------------------------
        // I T E M L I S T
        //-----------------------------------------------------------------------
        protected void tgItemlist_83(ref List<object> list)
          {
            // The item list layout is unchanged from 8.0, so it is delegated.
            tgItemlist_80(ref list);
          }
        //-----------------------------------------------------------------------
        
        //-----------------------------------------------------------------------
        // L O T G R P
        //-----------------------------------------------------------------------
        //<xs:complexType name="LotGrp">
        //  < xs:sequence >                  
        //    < xs:element name="LotGrNo" type="ML.NormalizedString" />
        //    < xs:element name="RefLotNo" type="RefBoQCtgy" maxOccurs="unbounded" />
        //    < xs:element name="CtlgAssign" type="CtlgAssign" minOccurs="0" maxOccurs="unbounded" />
        //  </xs:sequence >
        //</xs:complexType >
        protected void tgLotGrp_83(ref LotGrp l)
          {
            Xsd.Element(GAEBTag.LotGrNo, tgNormalizedString, ref l.lotgrno, true);
            // At least one RefLotNo is required per lot group.
            Xsd.ElementListe(GAEBTag.RefLotNo, tgRefBoQCtgy, ref l.listReflotno, true);
            // CtlgAssign exists only from schema E3_3 on; for older versions it is neither read
            // nor written, so catalogue assignments are lost when exporting to them.
            if (schemaVersion >= GAEB.Schema.Version.E3_3)
              Xsd.ElementListe(GAEBTag.CtlgAssign, tgCtlgAssign, ref l.listCtlgassign);
          }
        //-----------------------------------------------------------------------
        
        //-----------------------------------------------------------------------
        // M A R K U P  I T E M
        //-----------------------------------------------------------------------
        //<xs:complexType name="MarkupItem">
        //    <xs:sequence>
        //      <xs:element name="ALNGroupNo" type="xs:unsignedInt" minOccurs="0"/>
        //      <xs:element name="ALNSerNo" type="xs:unsignedInt" minOccurs="0"/>
        //      <xs:element name="Provis" type="Provis" minOccurs="0"/>
        //      <xs:element name="HourIt" type="HourIt" minOccurs="0"/>
        //      <xs:element name="KeyIt" type="KeyIt" minOccurs="0"/>
        //      <xs:element name="CONo" type="xs:unsignedInt" minOccurs="0"/>
        //      <xs:element name="COStatus" type="COStatus" minOccurs="0"/>
        //      <xs:element name="RefDescr" type="RefItem" minOccurs="0"/>
        //      <xs:choice minOccurs="0">
        //        <xs:element name="RefRNo" type="RefItem"/>
        //        <xs:element name="RefPerfNo" type="RefItem"/>
        //      </xs:choice>
        //      <xs:element name="MarkupType" type="MarkupType"/>
        //      <xs:element name="Description" type="Description"/>
        //      <xs:element name="CtlgAssign" type="CtlgAssign" minOccurs="0" maxOccurs="unbounded"/>
        //    </xs:sequence>
        //  </xs:complexType>
        protected void tgMarkupItem_83(ref MarkupItem m)
          {
            // Same group/serial pairing as in items: ALNSerNo only after ALNGroupNo.
            if (Xsd.Element(GAEBTag.ALNGroupNo, tgALNGroupNo, ref m.alngroupno))
              Xsd.Element(GAEBTag.ALNSerNo, tgALNSerNo, ref m.alnserno, true);

            Xsd.Element(GAEBTag.Provis, tgProvis, ref m.provis);
            Xsd.Element(GAEBTag.HourIt, tgHourIt, ref m.hourit);
            Xsd.Element(GAEBTag.KeyIt, tgKeyIt, ref m.keyit);
            if (Xsd.Element(GAEBTag.CONo, tgCONo, ref m.cono))
              Xsd.Element(GAEBTag.COStatus, tgCOStatus, ref m.costatus, true);
            Xsd.Element(GAEBTag.RefDescr, tgRefDescr, ref m.refdescr);

            Xsd.DoChoice(
                    Xsd.InitChoice(false)
                      .Option(GAEBTag.RefRNo, tgRefItem, ref m.refrno)
                      .Option(GAEBTag.RefPerfNo, tgRefItem, ref m.refperfno)
                  );

            // MarkupType and Description are both required for a markup item.
            Xsd.Element(GAEBTag.MarkupType, tgMarkupType, ref m.markuptype, true);
            Xsd.Element(GAEBTag.Description, tgDescription, ref m.description, true);
            Xsd.ElementListe(GAEBTag.CtlgAssign, tgCtlgAssign, ref m.listCtlgassign);
          }
        //-----------------------------------------------------------------------
        
        //-----------------------------------------------------------------------
        // P E R F   D E S C R
        //-----------------------------------------------------------------------
        //<xs:complexType name="PerfDescr">
        //  < xs:sequence >
        //    < xs:element name="PerfNo" type="ML.NormalizedString15" />
        //    < xs:element name="PerfLbl" type="ML.NormalizedString55" />
        //    < xs:element name="Description" type="PerfDescription" maxOccurs="unbounded" />
        //    < xs:element name="CONo" type="xs:unsignedInt" minOccurs="0" />
        //    < xs:element name="CtlgAssign" type="CtlgAssign" minOccurs="0" maxOccurs="unbounded" />
        //  </xs:sequence>
        //</xs:complexType >
        protected void tgPerfDescr_83(ref PerfDescr pd)
          {
            Xsd.Element(GAEBTag.PerfNo, tgPerfNo, ref pd.perfno, true);
            Xsd.Element(GAEBTag.PerfLbl, tgNormalizedString55, ref pd.perflbl, true);
            // At least one PerfDescription entry must be present.
            Xsd.ElementListe(GAEBTag.Description, tgPerfDescription, ref pd.listDescription, true);
            Xsd.Element(GAEBTag.CONo, tgCONo, ref pd.cono);
            // Catalogue assignments on performance descriptions are only exchanged from E3_3 on.
            if (schemaVersion >= GAEB.Schema.Version.E3_3)
              Xsd.ElementListe(GAEBTag.CtlgAssign, tgCtlgAssign, ref pd.listCtlgassign);
          }
        //-----------------------------------------------------------------------
        
        //-----------------------------------------------------------------------
        // R E M A R K  
        //-----------------------------------------------------------------------    
        //<xs:complexType name="Remark">
        //  < xs:sequence >
        //    < xs:element name="Description" type="Description" />
        //    < xs:element name="CONo" type="xs:unsignedInt" minOccurs="0" />
        //    < xs:element name="CtlgAssign" type="CtlgAssign" minOccurs="0" maxOccurs="unbounded" />
        //  </xs:sequence>
        //</xs:complexType >
        protected void tgRemark_83(ref Remark r)
          {
            Xsd.Element(GAEBTag.Description, tgDescription, ref r.description, true);
            Xsd.Element(GAEBTag.CONo, tgCONo, ref r.cono);
            // Catalogue assignments on remarks are only exchanged from E3_3 on.
            if (schemaVersion >= GAEB.Schema.Version.E3_3)
              Xsd.ElementListe(GAEBTag.CtlgAssign, tgCtlgAssign, ref r.listCtlgassign);
          }
        //-----------------------------------------------------------------------
        
        //-----------------------------------------------------------------------
        // S U B   D E S C R  
        //-----------------------------------------------------------------------       
        //<xs:complexType name="SubDescr">
        //    <xs:sequence>
        //      <xs:element name="SubDNo" type="xs:unsignedInt"/>
        //      <xs:element name="Description" type="Description"/>
        //      <xs:element name="QtySpec" type="Yes" minOccurs="0"/>
        //      <xs:element name="QtyTBD" type="Yes" minOccurs="0"/>
        //      <xs:element name="Qty" type="Decimal_11_3" minOccurs="0"/>
        //      <xs:element name="QU" type="ML.NormalizedString4" minOccurs="0"/>
        //      <xs:element name="UPSpec" type="YesNo" minOccurs="0"/>
        //      <xs:element name="UPBkdn" type="YesNo" minOccurs="0"/>
        //      <xs:element name="CtlgAssign" type="CtlgAssign" minOccurs="0" maxOccurs="unbounded"/>
        //    </xs:sequence>
        //  </xs:complexType>
        protected void tgSubDescr_83(ref SubDescr s)
          {
            Xsd.Element(GAEBTag.SubDNo, tgSubDNo, ref s.subdno, true);
            Xsd.Element(GAEBTag.Description, tgDescription, ref s.description, true);
            // QtyTBD is only handled after QtySpec was found; without QtySpec it is skipped.
            if (Xsd.Element(GAEBTag.QtySpec, tgYes, ref s.qtyspec))
              Xsd.Element(GAEBTag.QtyTBD, tgYes, ref s.qtytbd);
            // QU is only handled when a quantity is present, so a unit without a quantity is not
            // exchanged.
            if (Xsd.Element(GAEBTag.Qty, tgDecimal_11_3, ref s.qty))
              Xsd.Element(GAEBTag.QU, tgNormalizedString4, ref s.qu);
            Xsd.Element(GAEBTag.UPSpec, tgYesNo, ref s.upspec);
            Xsd.Element(GAEBTag.UPBkdn, tgYesNo, ref s.upbkdn);
            // Catalogue assignments on sub descriptions are only exchanged from E3_3 on.
            if (schemaVersion >= GAEB.Schema.Version.E3_3)
              Xsd.ElementListe(GAEBTag.CtlgAssign, tgCtlgAssign, ref s.listCtlgassign);
          }
        //-----------------------------------------------------------------------
        
        //-----------------------------------------------------------------------
        // T E X T   C O M P L E M E N T 
        //-----------------------------------------------------------------------
        //<xs:attributeGroup name="TextComplement.Attribs">
        //    <xs:attribute name="Type" type="TextComplementType" use="required"/>
        //    <xs:attribute name="Font" type="xs:string" use="optional"/>
        //    <xs:attribute name="Size" type="xs:int" use="optional"/>
        //    <xs:attribute name="Style" type="FontStyle" use="optional"/>
        // </xs:attributeGroup>
        protected void tgTextComplement_83_Attribs(ref TextComplement tc)
        {
          // Text complement attributes are unchanged from 8.0 and delegated.
          tgTextComplement_80_Attribs(ref tc);
        }
        //-----------------------------------------------------------------------
        //-----------------------------------------------------------------------
        // A W A R D
        //-----------------------------------------------------------------------
        //<xs:complexType name="Award" >
        //  <xs:sequence>
        //    <xs:element name="DP" type="DP" />
        //    <xs:element name="AwardInfo" type="AwardInfo" />
        //    <xs:element name="CTR" type="CTR" minOccurs="0" />
        //    <xs:element name="BoQ" type="BoQ" />
        //    <xs:element name="WgChange" type="WgChange" minOccurs="0" />
        //   </xs:sequence>
        //</xs:complexType>
        protected void tgAward_84(ref Award award)
          {
            // DP, BoQ are mandatory; AwardInfo is passed without the required flag even though the
            // schema lists it as required.
            Xsd.Element(GAEBTag.DP, tgDP, ref award.dp, true);
            Xsd.Element(GAEBTag.AwardInfo, tgAwardInfo, ref award.awardinfo);
            // CTR is mandatory only when writing and not in 3.1 mode (Is31); a reader always
            // treats it as optional so files lacking it still load. Flipping Is31 changes whether
            // a missing contract block fails the write.
            Xsd.Element(GAEBTag.CTR, tgCTR, ref award.ctr, !Is31 && !Xsd.IsReader());
            Xsd.Element(GAEBTag.BoQ, tgBoQ, ref award.boq, true);
            Xsd.Element(GAEBTag.WgChange, tgWgChange, ref award.wgchange);
          }
        //-----------------------------------------------------------------------
        
        //-----------------------------------------------------------------------
        // A W A R DI N F O
        //-----------------------------------------------------------------------
        //<xs:complexType name="AwardInfo">
        //    <xs:sequence>
        //      <xs:element name="BoQID" type="GUID" minOccurs="0"/>
        //      <xs:element name="Cur" type="Cur" minOccurs="0"/>
        //      <xs:element name="CurLbl" type="CurLbl" minOccurs="0"/>
        //      <xs:element name="BidDate" type="Date" minOccurs="0"/>
        //      <xs:element name="CashDiscount" type="CashDiscounts" minOccurs="0"/>
        //    </xs:sequence>
        //  </xs:complexType>
        protected void tgAwardInfo_84(ref AwardInfo ai)
          {
            Xsd.Element(GAEBTag.BoQID, tgGUID, ref ai.ptboqid);

            // CurLbl is only handled when a currency code was present.
            if (Xsd.Element(GAEBTag.Cur, tgCur, ref ai.cur))
              Xsd.Element(GAEBTag.CurLbl, tgCurLbl, ref ai.curlbl);
            Xsd.Element(GAEBTag.BidDate, tgDate, ref ai.biddate);
            // Cash discounts are handled by a shared helper that receives the tag name instead of
            // going through Xsd.Element.
            tgCashDiscounts(ref ai.cashdiscount, GAEBTag.CashDiscount);
          }
        //-----------------------------------------------------------------------
        //-----------------------------------------------------------------------
        // B O Q C G T Y  
        //-----------------------------------------------------------------------
        //<xs:complexType name = "ResBoQCtgy">
        //    <xs:complexContent>
        //      <xs:extension base="BoQCtgy">
        //        <xs:sequence>
        //          <xs:element name="BoQBody" type="BoQBody"/>
        //          <xs:element name="Totals" type="Totals"/>
        //        </xs:sequence>
        //      </xs:extension>
        //    </xs:complexContent>
        //  </xs:complexType>       
        protected void tgBoQCtgy_84(ref BoQCtgy b)
          {
            // This extension only adds BoQBody and Totals; the base category fields are expected
            // to be handled by the caller before this runs. Neither call is marked required here
            // although the schema lists both as mandatory.
            Xsd.Element(GAEBTag.BoQBody, tgBoQBody, ref b.boqbody);
            Xsd.Element(GAEBTag.Totals, tgTotals, ref b.totals);
          }
        //-----------------------------------------------------------------------
    }
}
