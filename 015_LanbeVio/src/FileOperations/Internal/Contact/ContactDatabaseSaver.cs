/*
 * Serializes the contact database into one XML document: a root element holding a Gewerke block,
 * then a Kontakte block. Each block uses the collections given to the constructor, or the
 * ContactManager's own collections when none were given. A block is left out entirely when its
 * collection is empty. Element writing comes from the ContactSaver and XmlSaver bases. Run opens
 * and closes the document around both blocks.
 */
using LanbeVio.DataTypes.Contact;
using LanbeVio.Logics;

namespace LanbeVio.FileOperations.Internal.Contact;

/// <summary>
/// Schreibt die Kontaktdatenbank mit Gewerken und Kontakten.
/// </summary>
public class ContactDatabaseSaver : ContactSaver
{
    private ContactInfoDbCollection? _contacts;
    private GewerkeCollection? _gewerke;
    private readonly ContactManager _contactMgr;

    /// <summary>
    /// Null collections are kept as null, so each write method falls back to the manager's current
    /// data at write time. The base receives no writer.
    /// </summary>
    public ContactDatabaseSaver(ContactManager contactMgr, string path, ContactInfoDbCollection? contacts, GewerkeCollection? gewerke)
        : base(path, null)
    {
        _contacts = contacts;
        _gewerke = gewerke;
        _contactMgr = contactMgr;
    }

    public ContactDatabaseSaver(ContactManager contactMgr, string path)
        : this(contactMgr, path, null, null)
    {
    }

    public void Run()
    {
        WriteStartDocument();
        WriteStartElement("SYDANIX-AVA-ContactDatabase", "Version", "1.0");
        {
            WriteGewerke();
            WriteContactItems();
        }
        WriteEndElement();
        WriteEndDocument();
    }

    public void WriteGewerke()
    {
        var gewerke = _gewerke ?? _contactMgr.Gewerke;
        if (gewerke.Count <= 0)
            return;

        WriteStartElement("Gewerke");
        {
            // Entries without an Id are skipped. The Count check covers the whole collection, so
            // if no entry has an Id an empty Gewerke element is still written.
            foreach (var gewerk in gewerke.Where(g => !string.IsNullOrEmpty(g.Id)))
            {
                WriteStartElement("Gewerk");
                {
                    this.WriteString("Id", gewerk.Id, false);
                    this.WriteString("Bezeichnung", gewerk.Bezeichnung, false);
                }
                WriteEndElement();
            }
        }
        WriteEndElement();
    }

    public void WriteContactItems()
    {
        var contacts = _contacts ?? _contactMgr.Contacts;
        if (contacts.Count <= 0)
            return;

        WriteStartElement("Kontakte");
        {
            foreach (ContactInfoDb contact in contacts)
            {
                WriteStartElement("Kontakt");
                {
                    WriteFirma(contact, "DatenbankFirma");
                    foreach (ContactInfoPersonDb person in contact.Personen)
                    {
                        WritePerson(person, "DatenbankPerson");
                    }

                    // A contact's trades are stored only as Id children of one GewerkId element,
                    // using the same Id values written in the Gewerke block.
                    if (contact.Gewerke.Count > 0)
                    {
                        WriteStartElement("GewerkId");
                        {
                            foreach (Gewerk gewerk in contact.Gewerke)
                            {
                                this.WriteString("Id", gewerk.Id, false);
                            }
                        }
                        WriteEndElement();
                    }
                }
                WriteEndElement();
            }
        }
        WriteEndElement();
    }
}
