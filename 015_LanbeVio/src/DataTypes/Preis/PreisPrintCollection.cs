/*
 * Print lines for prices, each with a prefix, a text, a quantity, a unit price, a total price and
 * flags, kept in a collection. When the collection copies a line, it uses the line's copy
 * constructor, which also copies both prices.
 */
namespace LanbeVio.DataTypes.Preis
{
	public class PreisPrintCollection : AvaCollection<PreisPrintLine>
	{
		protected override AvaCollection<PreisPrintLine> GetCollectionConstructor()
		{
			return new PreisPrintCollection();
		}

		protected override PreisPrintLine Copy(PreisPrintLine item)
		{
			return new PreisPrintLine(item);
		}

		#region Ctor

		public PreisPrintCollection()
			: base(true)
		{
		}


		#endregion
	}

	public partial class PreisPrintLine : IAvaCollectionItem, IAvaSortOrderManagement
	{
		#region Public Members

		public string Prefix;
		public string Text;
		public decimal Menge;
		public PreisClass Price;
		public PreisClass GesamtPrice;
		public bool PrintEinheitspreis;
		public bool IsSumLine;

		#endregion

		

		#region Nf - Implementation of IAvaSortOrder
		
		public int Id { get; set; }

		public int LineExtender { get; set; }

		/// <summary>
		/// The id is padded to three digits: Id 7 gives "007", and ids above 999 keep all their
		/// digits.
		/// </summary>
		public string Index => Id.ToString("000");
		#endregion

		#region Ctor

		public PreisPrintLine()
			: this(0, "", "", 0, new PreisClass(), new PreisClass(), false, false)
		{
		}

		public PreisPrintLine(int id, string prefix, string text, decimal menge, PreisClass price, PreisClass gesamtPrice, bool printEinheitspreis, bool isSumLine)
		{
			Id = id;
			Prefix = prefix;
			Text = text;
			Menge = menge;
			Price = price;
			GesamtPrice = gesamtPrice;
			PrintEinheitspreis = printEinheitspreis;
			IsSumLine = isSumLine;
		}

		/// <summary>
		/// PrintEinheitspreis is not carried over, so a copy always starts with it false.
		/// </summary>
		public PreisPrintLine(PreisPrintLine ppl)
			: this(ppl.Id, ppl.Prefix, ppl.Text, ppl.Menge, new PreisClass(ppl.Price), new PreisClass(ppl.GesamtPrice), false, ppl.IsSumLine)
		{


		}

		#endregion
		#region IAvaCollectionItem Members

		/// <summary>
		/// Id and PrintEinheitspreis are not compared, so lines that differ only in those count as
		/// equal. The prices are compared on their unrounded parts.
		/// </summary>
		public bool IsEqual(IAvaCollectionItem item)
		{
			if (!(item is PreisPrintLine ppl))
				return false;

			return ppl.Prefix == Prefix
				&& ppl.Text == Text
				&& ppl.Menge == Menge
				&& ppl.Price.IsEqual(Price)
				&& ppl.GesamtPrice.IsEqual(GesamtPrice)
				&& ppl.IsSumLine == IsSumLine;
		}

		#endregion
	}
}
