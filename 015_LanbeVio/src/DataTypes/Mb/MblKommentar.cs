/*
 * Represents a comment line that holds either plain text or an image reference, and builds itself
 * from an imported comment. Text returns the comment or the image description depending on KType,
 * and a line counts as empty only when both the text and the image attributes are empty.
 */
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos.Text.Image;
using LanbeVio.FileOperations.Dtr.A2063.Def;
using System.Collections.Generic;
using System.Linq;

namespace LanbeVio.DataTypes.Mb
{
	public class MblKommentar : MbLine
	{
		public enum KommentarType
		{
			Text,
			Image,

			// Names the billing module (010) uses.
			IndividuellerAnhang = Image,
			Voll = Text,
		}

		public string Comment;

		public KommentarType KType;

		public ImageAttributes Ia = new ImageAttributes();

		public MblKommentar()
		{
		}

		/// <summary>
		/// Only LineNumber is taken from the base line; the image attributes are copied into a new
		/// object rather than shared.
		/// </summary>
		public MblKommentar(MblKommentar mk)
		{
			LineNumber = mk.LineNumber;
			Comment = mk.Comment;
			KType = mk.KType;
			Ia = new ImageAttributes(mk.Ia);
		}

		public override void Update(MbLine mbl)
		{
			if (mbl is not MblKommentar mblK)
			{
				return;
			}

			LineNumber = mblK.LineNumber;
			Comment = mblK.Comment;
			KType = mblK.KType;
			Ia = new ImageAttributes(mblK.Ia);
		}

		public override MbLine Copy()
		{
			return new MblKommentar(this);
		}

		public MblKommentar(MbA2063Kommentar mbk, SortedDictionary<string, GrafikElementA2063> grafikDic, List<string> usedGrafiken)
		{
			// An imported comment starting with "Bild: " names an image; the six-character prefix
			// is cut off and the rest is matched against each graphic's Bezeichnung.
			if (mbk.Comment.StartsWith("Bild: ") && grafikDic != null)
			{
				KType = KommentarType.Image;
				KeyValuePair<string, GrafikElementA2063> result = grafikDic.FirstOrDefault((x) => x.Value.Bezeichnung == mbk.Comment[6..]);
				// If no graphic matches, the line stays of type Image but Comment remains unset; a
				// matched graphic's id is recorded only once in usedGrafiken.
				if (result.Value != null)
				{
					Ia.SetFromGrafiklink(result.Value);
					Comment = "";

					if (!usedGrafiken.Contains(result.Value.Id.ToString()))
					{
						usedGrafiken.Add(result.Value.Id.ToString());
					}
				}
			}
			else
			{
				KType = KommentarType.Text;
				Comment = mbk.Comment;
			}
		}

		public override MbLineType LType => MbLineType.Kommentar;

		public override string Text => KType == KommentarType.Text ? Comment : Ia.ToString();

		public override bool IsEqual(IAvaCollectionItem item)
		{
			if (item is not MblKommentar mbl)
			{
				return false;
			}

			return base.IsEqual(item) && Comment == mbl.Comment && KType == mbl.KType && Ia.IsEqual(mbl.Ia);
		}

		public override bool IsEmpty()
		{
			return string.IsNullOrEmpty(Comment) && ImageAttributes.IsEmpty(Ia);
		}
	}
}
