/*
 * Represents a person contact on top of ContactInfo, keyed by the lower-cased surname and first
 * name, with two display forms and a refresh from a database record. ContactInfoPersonDb adds a
 * database Id and a note. UpdateFromDb resets all content when the record has neither a first nor
 * a last name. Otherwise it copies the names, address, ILN, VAT id and bank accounts, building a
 * new address object and a new account collection from the record's.
 */
using System;
using System.Text;
using LanbeVio.DataTypes.Pos.Text;

namespace LanbeVio.DataTypes.Contact
{
    [Serializable]
    public class ContactInfoPerson : ContactInfo
    {
        public ContactInfoPerson(ContactInfoPerson kp)
          : base(kp)
        {
        }

        public ContactInfoPerson()
        {
        }

        public override string Index
        {
            get
            {
                // The key is the surname, a dot and the first name, trimmed and lower-cased:
                // Nachname "Muster" and Vorname " Max" give "muster.max".
                return (this.Nachname.Trim() + "." + this.Vorname.Trim()).ToLower();
            }
        }

        public string FullName
        {
            get
            {
                // A null or blank first name yields just the surname, with no leading space.
                StringBuilder stringBuilder = new StringBuilder((this.Vorname ?? "").Trim());
                if (stringBuilder.Length > 0)
                    stringBuilder.Append(' ');
                stringBuilder.Append(this.Nachname.Trim());
                return stringBuilder.ToString();
            }
        }

        public void UpdateFromDb(ContactInfoPersonDb person)
        {
            if (person.IsEmpty())
            {
                this.ResetContent();
            }
            else
            {
                this.Vorname = person.Vorname;
                this.Nachname = person.Nachname;
                this.Adressdaten = new(person.Adressdaten);
                this.IlnNummer = person.IlnNummer;
                this.VatId = person.VatId;
                this.BankAccounts = (BankAccountCollection)person.BankAccounts.ItemCopy();
            }
        }

        public bool IsEmpty()
        {
            return string.IsNullOrEmpty(this.Vorname) && string.IsNullOrEmpty(this.Nachname);
        }

        public override string ToString()
        {
            var text = new StringBuilder();
            if (!string.IsNullOrEmpty(this.Vorname))
                text.Append(Vorname);
            if (!string.IsNullOrEmpty(this.Nachname))
            {
                if (text.Length > 0)
                    text.Append(' ');
                text.Append(Nachname);
            }

            return text.ToString();
        }
    }

    [Serializable]
    public class ContactInfoPersonDb : ContactInfoPerson
    {
        /// <summary>
        /// This field is declared with new, so code that reads Id through a ContactInfoPerson-typed
        /// reference does not see it.
        /// </summary>
        public new int Id;
        public LargeString Notiz;

        public ContactInfoPersonDb(ContactInfoPersonDb kp)
          : base(kp)
        {
            this.Notiz = kp.Notiz;
            this.Id = kp.Id;
        }

        /// <summary>
        /// Converting a plain person starts with an empty note and the default Id of 0.
        /// </summary>
        public ContactInfoPersonDb(ContactInfoPerson kp)
          : base(kp)
        {
            this.Notiz = new LargeString("");
        }

        public ContactInfoPersonDb()
        {
            this.Notiz = new LargeString("");
        }

        public override void ResetContent()
        {
            base.ResetContent();
            this.Notiz = new LargeString("");
        }
    }
}
