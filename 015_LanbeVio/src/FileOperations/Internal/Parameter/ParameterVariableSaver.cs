/*
 * Serializes a ParameterList to XML. Run writes a standalone document with a SYDANIX-AVA-Parameter
 * root at version 1.0, while the static methods write into any open XmlWriter, which lets
 * WriteLocalParameterLists embed several lists in another document. A list's content is its header
 * fields, publisher contact data via ContactSaver, version and status, then pictograms, parameter
 * sets and parameters, with sets and parameters in sort-id order.
 */
using System.Xml;
using LanbeVio.DataTypes.Pos.Text.KennwertParameter;

namespace LanbeVio.FileOperations.Internal.Parameter
{
	public class ParameterVariableSaver : XmlSaver
	{
		private ParameterList bgf;

		/// <summary>
		/// Passes null as the writer to the base class; Run writes through whatever GetWriter
		/// returns.
		/// </summary>
		public ParameterVariableSaver(ParameterList pl) : base(pl.FilePath, null)
		{
			bgf = pl;
		}

		public void Run()
		{
			this.WriteStartDocument();

			this.WriteStartElement("SYDANIX-AVA-Parameter", "Version", "1.0");
			ParameterVariableSaver.WriteParameterListContent(
				this.GetWriter(), this.bgf, this.FilePath);
			this.WriteEndElement();
			this.WriteEndDocument();
		}

		/// <summary>
		/// Writes only the child elements of a list, not its enclosing element, so the caller
		/// chooses the wrapper ("SYDANIX-AVA-Parameter" or "LocalParameterList").
		/// </summary>
		public static void WriteParameterListContent(
			XmlWriter writer, ParameterList pl, string filePath)
		{
			XmlSaver.WriteString(writer, "Kennung", pl.Kennung);
			XmlSaver.WriteString(writer, "Bezeichnung", pl.Bezeichnung);

			// The contact saver shares this writer, so the publisher's company and person elements
			// are nested inside the element currently open.
			Contact.ContactSaver cs = new Contact.ContactSaver(filePath, writer);
			cs.WriteFirma(pl.HerausgeberFirma, "Herausgeber");
			cs.WritePerson(pl.HerausgeberPerson, "HerausgeberPerson");

			XmlSaver.WriteInt(writer, "Version", pl.Version);
			XmlSaver.WriteAvaDateTime(writer, "VersionDatum", pl.VersionsDatum);
			// Status is stored as the enum member's name.
			XmlSaver.WriteString(writer, "Status", pl.Status.ToString());

			XmlSaver.WriteFormattedText(writer, "Beschreibung", pl.Beschreibung);
			XmlSaver.WriteImage(writer, "Grafik", pl.Grafik);
			XmlSaver.WriteString(writer, "Url", pl.Url);

			// ID wird hier nicht gespeichert!

			ParameterVariableSaver.WritePiktogramme(writer, pl.Piktogramme);
			ParameterVariableSaver.WriteParameterSets(writer, pl.ParameterSets);
			ParameterVariableSaver.WriteParameters(writer, pl.Parameters);
		}

		public static void WriteLocalParameterLists(
			XmlWriter writer, ParameterListCol parameterLists, string filePath)
		{
			// Null and empty collections write nothing, not even the LocalParameterLists wrapper.
			if (parameterLists == null || parameterLists.Count == 0)
				return;

			writer.WriteStartElement("LocalParameterLists");
			foreach (ParameterList pl in parameterLists)
			{
				writer.WriteStartElement("LocalParameterList");
				ParameterVariableSaver.WriteParameterListContent(writer, pl, filePath);
				writer.WriteEndElement();
			}
			writer.WriteEndElement();
		}

		public static void WriteParameters(XmlWriter writer, ParameterDefCol kpCol)
		{
			// An empty collection writes no Parameters element; WriteParameterEntries is public so
			// a caller can place the entries under its own wrapper.
			if (kpCol.Count == 0)
				return;

			writer.WriteStartElement("Parameters");
			WriteParameterEntries(writer, kpCol);
			writer.WriteEndElement();
		}

		public static void WriteParameterEntries(XmlWriter writer, ParameterDefCol kpCol)
		{
			foreach (ParameterDef kp in kpCol.GetListBySortId())
			{
				writer.WriteStartElement("Parameter");
				XmlSaver.WriteString(writer, "ListId", kp.ListId);
				XmlSaver.WriteString(writer, "Kennung", kp.Kennung);
				XmlSaver.WriteString(writer, "Bezeichnung", kp.Bezeichnung);
				if (kp.Set != null)
				{
					// The set is referenced by its Bezeichnung, the same text WriteParameterSets
					// writes for each Parameterset, not by an id.
					XmlSaver.WriteString(writer, "Set", kp.Set.Bezeichnung);
				}
				XmlSaver.WriteFormattedText(writer, "Kommentar", kp.Kommentar);
				XmlSaver.WriteString(writer, "Kategorie", kp.Kategorie.Name);

				if (kp.SelRes != null)
				{
					writer.WriteStartElement("Auswahl");
					// The selection entries are fetched with MathRes passed in, which is null for
					// a parameter without MathRes.
					foreach (string s in kp.SelRes.GetEntries(kp.MathRes))
					{
						XmlSaver.WriteString(writer, "Daten", s);
					}
					XmlSaver.WriteBool(writer, "CustomValueAllowed", kp.SelRes.CustomValueAllowed);
					writer.WriteEndElement();
				}

				if (kp.MathRes != null)
				{
					XmlSaver.WriteString(writer, "Einheit", kp.MathRes.Einheit);
					XmlSaver.WriteInt(writer, "Nachkommastellen", kp.MathRes.DecimalDigits, true);
					if (kp.MathRes.MaxValue.HasValue)
					{
						// Max and Min appear only when set and use DecimalDigits as places; with
						// DecimalDigits 2, both bounds are written with two decimals.
						XmlSaver.WriteDecimal(
							writer, "Max", kp.MathRes.MaxValue.Value, kp.MathRes.DecimalDigits);
					}
					if (kp.MathRes.MinValue.HasValue)
					{
						XmlSaver.WriteDecimal(
							writer, "Min", kp.MathRes.MinValue.Value, kp.MathRes.DecimalDigits);
					}
					XmlSaver.WriteBool(writer, "SumUpForEvaluation", kp.MathRes.SumUpForEvaluation);
					XmlSaver.WriteBool(writer, "MengenDepended", kp.MathRes.MengenDepended);
					XmlSaver.WriteFormattedText(writer, "Rechenansatz", kp.MathRes.Rechenansatz);
				}
				if (kp.ExportSortOrder != null)
				{
					XmlSaver.WriteInt(writer, "ExportSortOrder", kp.ExportSortOrder.Value);
				}

				XmlSaver.WriteFormattedText(writer, "PrecedingHeaderText", kp.PrecedingHeaderText);
				XmlSaver.WriteFormattedText(writer, "PrecedingHeaderKommentar", kp.PrecedingHeaderKommentar);

				// A pictogram whose Id is Guid.Empty is treated like no pictogram and not written.
				if (kp.Piktogramm != null && kp.Piktogramm.Id != Guid.Empty)
					WritePiktogramm(writer, kp.Piktogramm);

				if (kp.IfcReferences != null && kp.IfcReferences.Count > 0)
					WriteIfcReferences(writer, kp.IfcReferences);

				writer.WriteEndElement();
			}
		}

		private static void WriteParameterSets(XmlWriter writer, ParameterSetCol psets)
		{
			if (psets.Count == 0)
				return;

			writer.WriteStartElement("Parametersets");
			foreach (ParameterSet pset in psets.GetListBySortId())
			{
				writer.WriteStartElement("Parameterset");
				XmlSaver.WriteString(writer, "Bezeichnung", pset.Bezeichnung);
				XmlSaver.WriteFormattedText(writer, "Kommentar", pset.Kommentar);
				writer.WriteEndElement();
			}
			writer.WriteEndElement();
		}

		private static void WritePiktogramme(XmlWriter writer, PiktogrammCol piktogramme)
		{
			if (piktogramme == null || piktogramme.Count == 0)
				return;

			writer.WriteStartElement("Piktogramme");
			foreach (Piktogramm pikt in piktogramme)
			{
				writer.WriteStartElement("Piktogramm");
				// The Guid is written in its default ToString format, 32 hex digits with hyphens.
				XmlSaver.WriteString(writer, "Id", pikt.Id.ToString());
				XmlSaver.WriteString(writer, "Bezeichnung", pikt.Bezeichnung);
				XmlSaver.WriteFormattedText(writer, "SvgDaten", pikt.SvgDaten);

				writer.WriteEndElement();
			}
			writer.WriteEndElement();
		}

		/// <summary>
		/// Writes the same Piktogramm shape as each entry of WritePiktogramme, here for the single
		/// pictogram of one parameter.
		/// </summary>
		private static void WritePiktogramm(XmlWriter writer, Piktogramm pikt)
		{
			writer.WriteStartElement("Piktogramm");
			XmlSaver.WriteString(writer, "Id", pikt.Id.ToString());
			XmlSaver.WriteString(writer, "Bezeichnung", pikt.Bezeichnung);
			XmlSaver.WriteFormattedText(writer, "SvgDaten", pikt.SvgDaten);

			writer.WriteEndElement();
		}

		/// <summary>
		/// Its only caller, WriteParameterEntries, passes a non-empty list, so no empty
		/// IfcReferences element is produced.
		/// </summary>
		private static void WriteIfcReferences(XmlWriter writer, List<A2063IfcPropertyReference> ifcRefs)
		{
			writer.WriteStartElement("IfcReferences");
			foreach (var r in ifcRefs)
			{
				writer.WriteStartElement("IfcReference");
				XmlSaver.WriteString(writer, "Entity", r.Entity);
				XmlSaver.WriteString(writer, "Set", r.Set);
				XmlSaver.WriteString(writer, "Property", r.Property);
				writer.WriteEndElement();
			}
			writer.WriteEndElement();
		}
	}
}
