/*
 * Reads formula records from an XML-schema-driven import, with each FormelNNN method creating one
 * concrete Formel object and filling its fields from child elements in a fixed sequence. The
 * GroupFormelNNN helpers read the body that a base formula shares with its H variant. Each variant
 * reads H first, then the group, then the optional Multi. Each method wraps its reads in
 * ComplexType_Begin/End pairs, and container groups add Element_Begin/End pairs. These pairs must
 * stay balanced and in schema order, because every Xsd call consumes the next expected element. If
 * Multi comes back null, it is replaced by a fresh DecimalMb.
 */
using LanbeVio.DataTypes.Mb;

namespace LanbeVio.FileOperations.Dtr.A2063.Def.Import {
	public partial class OnFormel {
		#region Formel150

		/// <summary>
		/// Reads a, then the Rechtecke container. Inside it, the integer count n comes first and
		/// then n values of b, so the count must be read before b can be sized.
		/// </summary>
		protected void GroupFormel150(Formel150 formel) {
			Xsd.Element(A2063.a, formelwert_type, out formel.a);
			Xsd.Element_Begin(A2063.Rechtecke, true);
			Xsd.ComplexType_Begin();
			Xsd.Element(A2063.n, formelwert_type_int, out formel.n);
			// b is sized from n before the loop fills it. For example, n = 3 reads three b
			// elements into b[0], b[1] and b[2].
			formel.b = InitArray<DecimalMb>(formel.n);
			for (int i = 0; i < formel.n.Value; i++) {
				Xsd.Element(A2063.b, formelwert_type, out formel.b[i]);
			}
			Xsd.ComplexType_End();
			Xsd.Element_End(A2063.unknown);
		}

		/// <summary>
		/// Reads the shared group, then Multi. Multi is optional, and a null result is replaced
		/// with a new DecimalMb so later code need not check for null.
		/// </summary>
		protected Formel Formel150() {
			Formel150 formel = new();

			Xsd.ComplexType_Begin();
			GroupFormel150(formel);
			Xsd.Element(A2063.Multi, formelwert_type, out formel.Multiplikator, OPTIONAL);
			if (formel.Multiplikator == null)
				formel.Multiplikator = new DecimalMb();
			Xsd.ComplexType_End();

			return formel;
		}

		/// <summary>
		/// H is read before the group because the reads are sequential. Reading it after the group
		/// would consume the wrong element.
		/// </summary>
		protected Formel Formel151() {
			Formel151 formel = new();
			
			Xsd.ComplexType_Begin();
			Xsd.Element(A2063.H, formelwert_type, out formel.H);
			GroupFormel150(formel);
			Xsd.Element(A2063.Multi, formelwert_type, out formel.Multiplikator, OPTIONAL);
			if (formel.Multiplikator == null)
				formel.Multiplikator = new DecimalMb();
			Xsd.ComplexType_End();
			
			return formel;
		}

		#endregion

		#region Formel160

		/// <summary>
		/// Same shape as GroupFormel150, but the repeated b values sit inside a Breiten container
		/// instead of Rechtecke.
		/// </summary>
		protected void GroupFormel160(Formel160 formel) {
			Xsd.Element(A2063.a, formelwert_type, out formel.a);
			Xsd.Element_Begin(A2063.Breiten, true);
			Xsd.ComplexType_Begin();
			Xsd.Element(A2063.n, formelwert_type_int, out formel.n);
			formel.b = InitArray<DecimalMb>(formel.n);
			for (int i = 0; i < formel.n.Value; i++) {
				Xsd.Element(A2063.b, formelwert_type, out formel.b[i]);
			}
			Xsd.ComplexType_End();
			Xsd.Element_End(A2063.unknown);
		}

		/// <summary>
		/// Reads the shared group and then the optional Multi, in the same way as Formel150.
		/// </summary>
		protected Formel Formel160() {
			Formel160 formel = new();

			Xsd.ComplexType_Begin();
			GroupFormel160(formel);
			Xsd.Element(A2063.Multi, formelwert_type, out formel.Multiplikator, OPTIONAL);
			if (formel.Multiplikator == null)
				formel.Multiplikator = new DecimalMb();
			Xsd.ComplexType_End();
			
			return formel;
		}

		/// <summary>
		/// Reads the leading H and then delegates to the same group as Formel160.
		/// </summary>
		protected Formel Formel161() {
			Formel161 formel = new();
			
			Xsd.ComplexType_Begin();
			Xsd.Element(A2063.H, formelwert_type, out formel.H);
			GroupFormel160(formel);
			Xsd.Element(A2063.Multi, formelwert_type, out formel.Multiplikator, OPTIONAL);
			if (formel.Multiplikator == null)
				formel.Multiplikator = new DecimalMb();
			Xsd.ComplexType_End();
			
			return formel;
		}

		#endregion

		#region Formel170

		/// <summary>
		/// Breiten holds n widths with n-1 gaps between them, interleaved as b, a, b, a, ... and
		/// ending with a final width bn. The count is temporarily lowered to the number of gaps so
		/// that a and the loop use n-1, then restored. For example, n = 3 sizes b to 3, lowers n to
		/// 2, sizes a to 2, reads b0 a0 b1 a1, stores bn in b[2], and sets n back to 3.
		/// </summary>
		protected void GroupFormel170(Formel170 formel) {
			Xsd.Element_Begin(A2063.Breiten, true);
			Xsd.ComplexType_Begin();
			Xsd.Element(A2063.n, formelwert_type_int, out formel.n);
			// b is allocated before the decrement so it keeps room for every width, including the
			// trailing bn.
			formel.b = InitArray<DecimalMb>(formel.n);
			
			if (formel.n.Value > 0)
				formel.n.Value--; // Anzahl der Lücken ist um 1 kleiner als die Anzahl der Breiten
			
			formel.a = InitArray<DecimalMb>(formel.n);
			for (int i = 0; i < formel.n.Value; i++) {
				Xsd.Element(A2063.b, formelwert_type, out formel.b[i]);
				Xsd.Element(A2063.a, formelwert_type, out formel.a[i]);
			}
			Xsd.Element(A2063.bn, formelwert_type, out formel.bn);
			// The final width lands in the slot indexed by the lowered count, which is the last
			// element of b. The separate bn field still holds the value as read.
			formel.b[formel.n.CValue] = new DecimalMb(formel.bn);
			
			// Restores n to the number of widths so that it matches b's length for later users.
			formel.n.Value++;
			Xsd.ComplexType_End();
			Xsd.Element_End(A2063.unknown);
		}

		/// <summary>
		/// Reads the Breiten group followed by the optional Multi.
		/// </summary>
		protected Formel Formel170() {
			Formel170 formel = new();

			Xsd.ComplexType_Begin();
			GroupFormel170(formel);
			Xsd.Element(A2063.Multi, formelwert_type, out formel.Multiplikator, OPTIONAL);
			if (formel.Multiplikator == null)
				formel.Multiplikator = new DecimalMb();
			Xsd.ComplexType_End();
			
			return formel;
		}

		protected Formel Formel171() {
			Formel171 formel = new();
			
			Xsd.ComplexType_Begin();
			Xsd.Element(A2063.H, formelwert_type, out formel.H);
			GroupFormel170(formel);
			Xsd.Element(A2063.Multi, formelwert_type, out formel.Multiplikator, OPTIONAL);
			if (formel.Multiplikator == null)
				formel.Multiplikator = new DecimalMb();
			Xsd.ComplexType_End();
			
			return formel;
		}

		#endregion

		#region Formel172

		/// <summary>
		/// Stationen holds n and then n interleaved pairs of b and s. Both arrays are sized from n
		/// before the loop, and each iteration reads one b followed by one s.
		/// </summary>
		protected void GroupFormel172(Formel172 formel) {
			Xsd.Element_Begin(A2063.Stationen, true);
			Xsd.ComplexType_Begin();
			Xsd.Element(A2063.n, formelwert_type_int, out formel.n);
			formel.b = InitArray<DecimalMb>(formel.n);
			formel.s = InitArray<DecimalMb>(formel.n);
			for (int i = 0; i < formel.n.Value; i++) {
				Xsd.Element(A2063.b, formelwert_type, out formel.b[i]);
				Xsd.Element(A2063.s, formelwert_type, out formel.s[i]);
			}
			Xsd.ComplexType_End();
			Xsd.Element_End(A2063.unknown);
		}

		/// <summary>
		/// Reads the Stationen group followed by the optional Multi.
		/// </summary>
		protected Formel Formel172() {
			Formel172 formel = new();

			Xsd.ComplexType_Begin();
			GroupFormel172(formel);
			Xsd.Element(A2063.Multi, formelwert_type, out formel.Multiplikator, OPTIONAL);
			if (formel.Multiplikator == null)
				formel.Multiplikator = new DecimalMb();
			Xsd.ComplexType_End();
			
			return formel;
		}

		/// <summary>
		/// Reads H once for the whole formula before the station pairs.
		/// </summary>
		protected Formel Formel173() {
			Formel173 formel = new();
			
			Xsd.ComplexType_Begin();
			Xsd.Element(A2063.H, formelwert_type, out formel.H);
			GroupFormel172(formel);
			Xsd.Element(A2063.Multi, formelwert_type, out formel.Multiplikator, OPTIONAL);
			if (formel.Multiplikator == null)
				formel.Multiplikator = new DecimalMb();
			Xsd.ComplexType_End();
			
			return formel;
		}

		/// <summary>
		/// Formel174 reads its Stationen inline instead of using GroupFormel172, because each
		/// station carries its own H. Here H is an array of n values read as a b, s, H triple per
		/// iteration, unlike the single H of Formel173.
		/// </summary>
		protected Formel Formel174() {
			Formel174 formel = new();

			Xsd.ComplexType_Begin();
			Xsd.Element_Begin(A2063.Stationen, true);
			Xsd.ComplexType_Begin();
			Xsd.Element(A2063.n, formelwert_type_int, out formel.n);
			formel.b = InitArray<DecimalMb>(formel.n);
			formel.s = InitArray<DecimalMb>(formel.n);
			formel.H = InitArray<DecimalMb>(formel.n);
			for (int i = 0; i < formel.n.Value; i++) {
				Xsd.Element(A2063.b, formelwert_type, out formel.b[i]);
				Xsd.Element(A2063.s, formelwert_type, out formel.s[i]);
				Xsd.Element(A2063.H, formelwert_type, out formel.H[i]);
			}
			Xsd.ComplexType_End();
			Xsd.Element_End(A2063.unknown);
			Xsd.Element(A2063.Multi, formelwert_type, out formel.Multiplikator, OPTIONAL);
			if (formel.Multiplikator == null)
				formel.Multiplikator = new DecimalMb();
			Xsd.ComplexType_End();
			
			return formel;
		}

		#endregion

		#region Formel180

		/// <summary>
		/// Same shape as GroupFormel160: a, then a Breiten container with n followed by n values of
		/// b.
		/// </summary>
		protected void GroupFormel180(Formel180 formel) {
			Xsd.Element(A2063.a, formelwert_type, out formel.a);
			Xsd.Element_Begin(A2063.Breiten, true);
			Xsd.ComplexType_Begin();
			Xsd.Element(A2063.n, formelwert_type_int, out formel.n);
			formel.b = InitArray<DecimalMb>(formel.n);
			for (int i = 0; i < formel.n.Value; i++) {
				Xsd.Element(A2063.b, formelwert_type, out formel.b[i]);
			}
			Xsd.ComplexType_End();
			Xsd.Element_End(A2063.unknown);
		}

		/// <summary>
		/// Reads the group, then Multi, which is defaulted if null.
		/// </summary>
		protected Formel Formel180() {
			Formel180 formel = new();

			Xsd.ComplexType_Begin();
			GroupFormel180(formel);
			Xsd.Element(A2063.Multi, formelwert_type, out formel.Multiplikator, OPTIONAL);
			if (formel.Multiplikator == null)
				formel.Multiplikator = new DecimalMb();
			Xsd.ComplexType_End();
			
			return formel;
		}

		protected Formel Formel181() {
			Formel181 formel = new();
			
			Xsd.ComplexType_Begin();
			Xsd.Element(A2063.H, formelwert_type, out formel.H);
			GroupFormel180(formel);
			Xsd.Element(A2063.Multi, formelwert_type, out formel.Multiplikator, OPTIONAL);
			if (formel.Multiplikator == null)
				formel.Multiplikator = new DecimalMb();
			Xsd.ComplexType_End();
			
			return formel;
		}

		#endregion

		#region Formel190

		/// <summary>
		/// Reads a single angle Alpha as winkelwert_type, then an Abstaende container with n
		/// followed by n distances r.
		/// </summary>
		protected void GroupFormel190(Formel190 formel) {
			Xsd.Element(A2063.Alpha, winkelwert_type, out formel.Alpha);
			Xsd.Element_Begin(A2063.Abstaende, true);
			Xsd.ComplexType_Begin();
			Xsd.Element(A2063.n, formelwert_type_int, out formel.n);
			formel.r = InitArray<DecimalMb>(formel.n);
			for (int i = 0; i < formel.n.Value; i++) {
				Xsd.Element(A2063.r, formelwert_type, out formel.r[i]);
			}
			Xsd.ComplexType_End();
			Xsd.Element_End(A2063.unknown);
		}

		/// <summary>
		/// Reads the angle and distance group, then the optional Multi.
		/// </summary>
		protected Formel Formel190() {
			Formel190 formel = new();

			Xsd.ComplexType_Begin();
			GroupFormel190(formel);
			Xsd.Element(A2063.Multi, formelwert_type, out formel.Multiplikator, OPTIONAL);
			if (formel.Multiplikator == null)
				formel.Multiplikator = new DecimalMb();
			Xsd.ComplexType_End();
			
			return formel;
		}

		protected Formel Formel191() {
			Formel191 formel = new();
			
			Xsd.ComplexType_Begin();
			Xsd.Element(A2063.H, formelwert_type, out formel.H);
			GroupFormel190(formel);
			Xsd.Element(A2063.Multi, formelwert_type, out formel.Multiplikator, OPTIONAL);
			if (formel.Multiplikator == null)
				formel.Multiplikator = new DecimalMb();
			Xsd.ComplexType_End();
			
			return formel;
		}

		#endregion

		#region Formel200

		/// <summary>
		/// Abstaende holds n distances and n-1 angles, interleaved as r, Alpha, r, Alpha, ... and
		/// ending with a final distance rn. Unlike GroupFormel170, the last value stays only in rn
		/// and is not copied into the array.
		/// </summary>
		protected void GroupFormel200(Formel200 formel) {
			Xsd.Element_Begin(A2063.Abstaende, true);
			Xsd.ComplexType_Begin();
			Xsd.Element(A2063.n, formelwert_type_int, out formel.n);
			
			if (formel.n.Value > 0)
				formel.n.Value--; // Anzahl der Lücken ist um 1 kleiner als die Anzahl der Abstände
			
			// r and Alpha are sized after the decrement, so both hold n-1 entries. For example, n
			// = 4 gives r and Alpha three entries each, reads r0 Alpha0 r1 Alpha1 r2 Alpha2 and
			// then rn, and restores n to 4.
			formel.r = InitArray<DecimalMb>(formel.n);
			formel.Alpha = InitArray<WinkelMb>(formel.n);
			for (int i = 0; i < formel.n.Value; i++) {
				Xsd.Element(A2063.r, formelwert_type, out formel.r[i]);
				Xsd.Element(A2063.Alpha, winkelwert_type, out formel.Alpha[i]);
			}
			Xsd.Element(A2063.rn, formelwert_type, out formel.rn);
			
			// After this step n counts all distances again, which is one more than the length of
			// r.
			formel.n.Value++;
			Xsd.ComplexType_End();
			Xsd.Element_End(A2063.unknown);
		}

		/// <summary>
		/// Reads the Abstaende group, then the optional Multi.
		/// </summary>
		protected Formel Formel200() {
			Formel200 formel = new();

			Xsd.ComplexType_Begin();
			GroupFormel200(formel);
			Xsd.Element(A2063.Multi, formelwert_type, out formel.Multiplikator, OPTIONAL);
			if (formel.Multiplikator == null)
				formel.Multiplikator = new DecimalMb();
			Xsd.ComplexType_End();
			
			return formel;
		}

		protected Formel Formel201() {
			Formel201 formel = new();
			
			Xsd.ComplexType_Begin();
			Xsd.Element(A2063.H, formelwert_type, out formel.H);
			GroupFormel200(formel);
			Xsd.Element(A2063.Multi, formelwert_type, out formel.Multiplikator, OPTIONAL);
			if (formel.Multiplikator == null)
				formel.Multiplikator = new DecimalMb();
			Xsd.ComplexType_End();
			
			return formel;
		}

		#endregion

		#region Formel210

		/// <summary>
		/// Reads a single distance r with no surrounding container.
		/// </summary>
		protected void GroupFormel210(Formel210 formel) {
			Xsd.Element(A2063.r, formelwert_type, out formel.r);
		}

		/// <summary>
		/// Reads r and then the optional Multi.
		/// </summary>
		protected Formel Formel210() {
			Formel210 formel = new();

			Xsd.ComplexType_Begin();
			GroupFormel210(formel);
			Xsd.Element(A2063.Multi, formelwert_type, out formel.Multiplikator, OPTIONAL);
			if (formel.Multiplikator == null)
				formel.Multiplikator = new DecimalMb();
			Xsd.ComplexType_End();
			
			return formel;
		}

		/// <summary>
		/// Reads H, then r, then Multi.
		/// </summary>
		protected Formel Formel211() {
			Formel211 formel = new();
			
			Xsd.ComplexType_Begin();
			Xsd.Element(A2063.H, formelwert_type, out formel.H);
			GroupFormel210(formel);
			Xsd.Element(A2063.Multi, formelwert_type, out formel.Multiplikator, OPTIONAL);
			if (formel.Multiplikator == null)
				formel.Multiplikator = new DecimalMb();
			Xsd.ComplexType_End();
			
			return formel;
		}

		/// <summary>
		/// Reads exactly the same element sequence as Formel211 and differs only in the Formel type
		/// it creates.
		/// </summary>
		protected Formel Formel212() {
			Formel212 formel = new();
			
			Xsd.ComplexType_Begin();
			Xsd.Element(A2063.H, formelwert_type, out formel.H);
			GroupFormel210(formel);
			Xsd.Element(A2063.Multi, formelwert_type, out formel.Multiplikator, OPTIONAL);
			if (formel.Multiplikator == null)
				formel.Multiplikator = new DecimalMb();
			Xsd.ComplexType_End();
			
			return formel;
		}

		/// <summary>
		/// Reads a second distance r2 after the shared r and before Multi.
		/// </summary>
		protected Formel Formel213() {
			Formel213 formel = new();
			
			Xsd.ComplexType_Begin();
			Xsd.Element(A2063.H, formelwert_type, out formel.H);
			GroupFormel210(formel);
			Xsd.Element(A2063.r2, formelwert_type, out formel.r2);
			Xsd.Element(A2063.Multi, formelwert_type, out formel.Multiplikator, OPTIONAL);
			if (formel.Multiplikator == null)
				formel.Multiplikator = new DecimalMb();
			Xsd.ComplexType_End();
			
			return formel;
		}

		#endregion

		#region Formel220

		/// <summary>
		/// Reads the angle Phi first, then the distance r, as a fixed pair.
		/// </summary>
		protected void GroupFormel220(Formel220 formel) {
			Xsd.Element(A2063.Phi, winkelwert_type, out formel.Phi);
			Xsd.Element(A2063.r, formelwert_type, out formel.r);
		}

		/// <summary>
		/// Reads the Phi and r pair, then the optional Multi.
		/// </summary>
		protected Formel Formel220() {
			Formel220 formel = new();

			Xsd.ComplexType_Begin();
			GroupFormel220(formel);
			Xsd.Element(A2063.Multi, formelwert_type, out formel.Multiplikator, OPTIONAL);
			if (formel.Multiplikator == null)
				formel.Multiplikator = new DecimalMb();
			Xsd.ComplexType_End();
			
			return formel;
		}

		/// <summary>
		/// Reads H ahead of the Phi and r pair.
		/// </summary>
		protected Formel Formel221() {
			Formel221 formel = new();
			
			Xsd.ComplexType_Begin();
			Xsd.Element(A2063.H, formelwert_type, out formel.H);
			GroupFormel220(formel);
			Xsd.Element(A2063.Multi, formelwert_type, out formel.Multiplikator, OPTIONAL);
			if (formel.Multiplikator == null)
				formel.Multiplikator = new DecimalMb();
			Xsd.ComplexType_End();
			
			return formel;
		}

		#endregion

		#region Formel230

		/// <summary>
		/// Phi is optional here. A null Phi becomes a fresh WinkelMb, while r1 and r2 that follow
		/// it are both required.
		/// </summary>
		protected void GroupFormel230(Formel230 formel) {
			Xsd.Element(A2063.Phi, winkelwert_type, out formel.Phi, OPTIONAL);
			if (formel.Phi == null)
				formel.Phi = new WinkelMb();
			Xsd.Element(A2063.r1, formelwert_type, out formel.r1);
			Xsd.Element(A2063.r2, formelwert_type, out formel.r2);
		}

		/// <summary>
		/// Reads the optional Phi, then r1 and r2, then the optional Multi.
		/// </summary>
		protected Formel Formel230() {
			Formel230 formel = new();

			Xsd.ComplexType_Begin();
			GroupFormel230(formel);
			Xsd.Element(A2063.Multi, formelwert_type, out formel.Multiplikator, OPTIONAL);
			if (formel.Multiplikator == null)
				formel.Multiplikator = new DecimalMb();
			Xsd.ComplexType_End();
			
			return formel;
		}

		/// <summary>
		/// Reads H first, then the same Phi, r1 and r2 group as Formel230, then Multi.
		/// </summary>
		protected Formel Formel231() {
			Formel231 formel = new();
			
			Xsd.ComplexType_Begin();
			Xsd.Element(A2063.H, formelwert_type, out formel.H);
			GroupFormel230(formel);
			Xsd.Element(A2063.Multi, formelwert_type, out formel.Multiplikator, OPTIONAL);
			if (formel.Multiplikator == null)
				formel.Multiplikator = new DecimalMb();
			Xsd.ComplexType_End();
			
			return formel;
		}

		#endregion
	}
}
