/*
 * Writes a BmData as XML through a shared XmlWriter, using the element names BmLoader reads back.
 * WriteBmDataDocument wraps the content in a SYDANIX-AVA-BM root with version 1.1. WriteBmData
 * first writes any referenced K2, K3, K4 and K6 collections through their own savers on the same
 * writer, then the four Betriebsmittel lists. Each entry goes through WriteBetriebsmittel for the
 * shared fields before its subtype-specific elements.
 */
using System.Xml;
using LanbeVio.DataTypes.Kalkulation;

namespace LanbeVio.FileOperations.Internal.Kalkulation
{
	public class BmSaver : XmlSaver
	{
		public BmSaver(string path, XmlWriter writer) : base(path, writer)
		{
		}

		public void WriteBmDataDocument(BmData data,
			K2LineCol referencedK2, K3DataCol referencedK3, 
			K4LineCol referencedK4, K6LineCol referencedK6)
		{
			this.WriteStartDocument();

			this.WriteStartElementWithProgramVersion("SYDANIX-AVA-BM", "Version", "1.1");
			this.WriteBmData(data, referencedK2, referencedK3, referencedK4, referencedK6);
			this.WriteEndElement();

			this.WriteEndDocument();
		}

		/// <summary>
		/// Reference collections may be null or empty and are then omitted, which the null defaults
		/// allow. Writing them ahead of the lists lets BmLoader merge them into the calculation
		/// data before it reads entries that point at them.
		/// </summary>
		public void WriteBmData(BmData data,
			K2LineCol referencedK2 = null, K3DataCol referencedK3 = null, 
			K4LineCol referencedK4 = null, K6LineCol referencedK6 = null)
		{
			if (referencedK2 is {Count: > 0})
			{
				// Write Informational Segments first
				K2Saver k2s = new("", this.GetWriter());
				k2s.WriteK2Lines(referencedK2);
			}

			if (referencedK3 is { Count: > 0 })
			{
				K3Saver k3s = new("",this.GetWriter());
				foreach (K3Data k3 in referencedK3)
				{
					k3s.WriteK3Elements(k3);
				}
			}
			
			if (referencedK4 is {Count: > 0})
			{
				K4Saver k4s = new("", this.GetWriter());
				k4s.WriteK4Lines(referencedK4);
			}

			if (referencedK6 is {Count: > 0})
			{
				K6Saver k6s = new("", this.GetWriter());
				k6s.WriteK6Lines(referencedK6);
			}

			// An empty list writes no wrapper element at all, so BmLoader leaves that BmData list
			// as BmData's constructor set it.
			if (data.LohnList.Count > 0)
				this.WriteLohnElements(data.LohnList);
			if (data.MaterialList.Count > 0)
				this.WriteMaterialElements(data.MaterialList);
			if (data.GeraetList.Count > 0)
				this.WriteGeraetElements(data.GeraetList);
			if (data.NachunternehmerList.Count > 0)
				this.WriteNachunternehemerElements(data.NachunternehmerList);
		}

		private void WriteLohnElements(BmCol lohnList)
		{
			WriteStartElement("LohnGehalt");
			foreach (Bm bm in lohnList)
			{
				// BmCol holds base Bm items; anything that is not a BmLohn is skipped without a
				// message.
				if (bm is not BmLohn lohn) continue;
				WriteStartElement("LohnEntity");
				this.WriteLohn(lohn);
				WriteEndElement();
			}
			WriteEndElement();
		}

		private void WriteMaterialElements(BmCol materialList)
		{
			WriteStartElement("Material");
			foreach (Bm bm in materialList)
			{
				if (bm is not BmMaterial mat) continue;
				WriteStartElement("MaterialEntity");
				this.WriteMaterial(mat);
				WriteEndElement();
			}
			WriteEndElement();
		}

		private void WriteGeraetElements(BmCol geraetList)
		{
			WriteStartElement("Geraet");
			foreach (Bm bm in geraetList)
			{
				if (bm is not BmGeraet mat) continue;
				WriteStartElement("GeraetEntity");
				this.WriteGeraet(mat);
				WriteEndElement();
			}
			WriteEndElement();
		}

		private void WriteNachunternehemerElements(BmCol nachunternehmerList)
		{
			WriteStartElement("Nachunternehmer");
			foreach (Bm bm in nachunternehmerList)
			{
				if (bm is not BmNachunternehmer nach) continue;
				WriteStartElement("NachunternehmerEntity");
				this.WriteNachunternehmer(nach);
				WriteEndElement();
			}
			WriteEndElement();
		}

		private void WriteLohn(BmLohn lohn)
		{
			this.WriteBetriebsmittel(lohn);
			// References are saved as the target's Index, the text BmLoader later hands to
			// RestoreKRef; a null reference writes no element.
			if (lohn.K3Ref != null)
				this.WriteString("K3Ref", lohn.K3Ref.Index);
		}

		private void WriteMaterial(BmMaterial mat)
		{
			this.WriteBetriebsmittel(mat);
			if (mat.K4Ref != null)
				this.WriteString("K4Ref", mat.K4Ref.Index);
			this.WriteString("EurobauNr", mat.EurobauNr);
		}

		private void WriteGeraet(BmGeraet geraet)
		{
			this.WriteBetriebsmittel(geraet);
			if (geraet.K6Ref != null)
				this.WriteString("K6Ref", geraet.K6Ref.Index);
		}

		private void WriteNachunternehmer(BmNachunternehmer nach)
		{
			this.WriteBetriebsmittel(nach);
			this.WriteEnum("NuType", nach.NuType);
			// The third argument is the number of decimal places, the slot WriteParameterEntries
			// fills with DecimalDigits; every amount in this saver uses 3.
			this.WriteDecimal("AnteilLohn", nach.AnteilLohn, 3);
			this.WriteDecimal("AnteilSonstiges", nach.AnteilSonstiges, 3);
			this.WriteDecimal("Summe", nach.Summe, 3);
		}

		/// <summary>
		/// Writes only the names ZuschlagLohn and K2RefLohn, never the aliases Zuschlag and K2Ref
		/// that BmLoader also accepts.
		/// </summary>
		private void WriteBetriebsmittel(Bm bm)
		{
			this.WriteString("Name", bm.Name);
			this.WriteString("Bezeichnung", bm.Bezeichnung);
			this.WriteString("Einheit", bm.Einheit);
			this.WriteString("Anmerkung", bm.Anmerkung);
			this.WriteDecimal("Lohn", bm.KostenLohn, 3);
			this.WriteDecimal("Sonstiges", bm.KostenSonstiges, 3);
			this.WriteDecimal("ZuschlagLohn", bm.ZuschlagLohn, 3);
			this.WriteDecimal("ZuschlagSonstiges", bm.ZuschlagSonstiges, 3);
			if (bm.K2RefLohn != null)
				this.WriteString("K2RefLohn", bm.K2RefLohn.Index);
			if (bm.K2RefSonstiges != null)
				this.WriteString("K2RefSonstiges", bm.K2RefSonstiges.Index);
		}
	}
}
