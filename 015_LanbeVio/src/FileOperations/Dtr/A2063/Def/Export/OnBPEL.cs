/*
 * Writes one onbpel document through the shared Writer, with the schema version set in the
 * constructor. onbpel opens the document and the root element, then writes the metadata, the
 * header, the used AEKs and, if a list is given, each element instance, before closing the root
 * and the document. The inherited *_type and *_group helpers write the sub-parts. Every
 * BeginElement must be matched by an EndElement in reverse order, so any new part must be added
 * between the right pair.
 */
namespace LanbeVio.FileOperations.Dtr.A2063.Def.Export
{
   class OnBPEL : OnTypDef
   {
      public OnBPEL(A2063Writer wrt, Schema.Version sversion)
      {
         Writer = wrt;
         Schemaversion = sversion;
      }

      /// <summary>
      /// Writes the header parts in a fixed sequence. Only kenndatenpreise is checked here and is
      /// left out when it is null; every other part goes straight to its helper.
      /// </summary>
      protected void onbpel_header_group(BPEL_Header hd)
      {
         bpel_kenndaten_type(A2063.kenndaten, hd.kenndaten);
         pel_ifcdateien_group(hd.ifcdateien);

         bpek_kenndaten_type(A2063.kenndatenbpek, hd.kenndatenbpek);

         if (hd.kenndatenpreise != null) { ek_kenndaten_preise_type(A2063.kenndatenpreise, hd.kenndatenpreise); }

         ek_gliederungssysteme_group(hd.gliederungssysteme);

         pl_parameterlisten_group(hd.parameterlisten);

         kw_kennwerte_group(hd.parameterwerte);

         ek_verwendetelbs_group(hd.verwendetelbs);
      }

      void WriteElementInstanz(ElementInstanz elem)
      {
         Writer.BeginElementAttribs(A2063.elementinstanz);
         ek_elementinstanznummer_type(A2063.elementinstanznummer, elem.elementinstanznummer);
         // The instance number is the only attribute, so the attribute list is closed here, before
         // any child element is written.
         Writer.EndAttribs(false);

         aek_kennung_type(A2063.aekkennung, elem.aekkennung);
         ek_idnrinklmfv_type(A2063.idnr, elem.idnr);

         ifc_instanzlink_group(elem.ifc_instanzlinks);

         ek_gliederungssystemzuordnungen_group(elem.gldzuordnungen);

         if (!string.IsNullOrEmpty(elem.bpelreferenz)) { pel_code_type(A2063.bpelreferenz, elem.bpelreferenz); }

         // The optional flag is written only when it is true, so a false value produces no
         // element.
         if (elem.optional) { Writer.XsBoolean(A2063.optional, elem.optional); }

         if (!DatumA2063.IsEmpty(elem.terminvon)) { datum_type(A2063.terminvon, elem.terminvon); }

         if (!DatumA2063.IsEmpty(elem.terminbis)) { datum_type(A2063.terminbis, elem.terminbis); }

         // The abrechnung wrapper is written only when a status or a non-empty performance period
         // exists, so an instance with neither gets no empty wrapper.
         if (elem.status.HasValue || !LeistungszeitraumA2063.IsEmpty(elem.lz))
         {
            Writer.BeginElement(A2063.abrechnung);

            if (elem.status.HasValue) { ek_abrechnungsstatus_type(A2063.status, elem.status.Value); }

            if (!LeistungszeitraumA2063.IsEmpty(elem.lz)) { lz_type(A2063.lz, elem.lz); }

            Writer.EndElement(A2063.abrechnung);
         }

         // Unlike abrechnung, einheitswerte and elementwerte are always written, even when their
         // contents are empty.
         Writer.BeginElement(A2063.einheitswerte);

         kw_kennwerte_group(elem.ehparameterwerte);

         if (elem.ehpreis != null) { betragmitpreisanteilen_type(A2063.ehpreis, elem.ehpreis); }

         Writer.EndElement(A2063.einheitswerte);

         ek_berechnungsansatz_type(A2063.mengenberechnung, elem.mengenberechnung);
         berechnetemenge_type(A2063.menge, elem.menge);

         Writer.BeginElement(A2063.elementwerte);

         kw_kennwerte_group(elem.parameterwerte);

         if (elem.elementpreis != null) { betragmitpreisanteilen_type(A2063.elementpreis, elem.elementpreis); }

         Writer.EndElement(A2063.elementwerte);

         Writer.EndElement(A2063.elementinstanz);
      }

      public void onbpel(MetadatenA2063 md, BPEL_Header hd, 
         System.Collections.Generic.List<BPEK_AekVerwendet> aeks, System.Collections.Generic.List<ElementInstanz> instanzen)
      {
         Writer.StartDocument();
         // The namespace URI is the fixed prefix followed by the short display of the schema
         // version, so each schema version yields its own namespace.
         string ns = @"http://www.oenorm.at/schema/A2063/" + Schemaversion.ShortDisplay;
         Writer.BeginElement(A2063.onbpel, ns);
            metadaten_group(md);
            onbpel_header_group(hd);
            bpek_verwendeteaeks_group(aeks);
            // A null list leaves out the elementinstanzen wrapper entirely, while an empty list
            // still writes an empty wrapper.
            if(instanzen != null)
            {
               Writer.BeginElement(A2063.elementinstanzen);
               foreach(ElementInstanz elem in instanzen)
               {
                  WriteElementInstanz(elem);
               }
               Writer.EndElement(A2063.elementinstanzen);
            }
         Writer.EndElement(A2063.onbpel);
         Writer.EndDocument();
      }
   }
}
