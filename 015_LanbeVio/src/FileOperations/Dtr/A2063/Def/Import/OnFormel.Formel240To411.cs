/*
 * Reads formula elements 240 to 411 from an XML import into Formel subclass objects, with one
 * reader method per formula kind. Each reader creates its object and opens the element's children
 * with Xsd.ComplexType_Begin. It then pulls the children in a fixed order through Xsd.Element and
 * closes with Xsd.ComplexType_End before returning the object typed as the base Formel. The last
 * argument of Xsd.Element is true where the schema comment lists an element without minOccurs and
 * false where it says minOccurs="0". An absent optional value comes back null and is replaced at
 * once with an empty DecimalMb or WinkelMb. The GroupFormelNNN helpers read the fields that a base
 * formula shares with its H-prefixed variant, and Formel390 and Formel404 also read counted lists
 * into arrays.
 */
using LanbeVio.DataTypes.Mb;
using LanbeVio.FileOperations.Dtr;
using LanbeVio.FileOperations.Dtr.A2063;
using LanbeVio.FileOperations.Dtr.A2063.Def;

namespace LanbeVio.FileOperations.Dtr.A2063.Def.Import
{
    public partial class OnFormel
    {
        // ================
        // Formelaustausch
        // ================

        protected void GroupFormel240(Formel240 formel)
        {
            // Reads the shared Phi and r pair and nothing else. Callers run it after any H read
            // and before Multi, so it must be called exactly where the schema expects Phi.
            Xsd.Element(A2063.Phi , winkelwert_type, out  formel.Phi, true);
            Xsd.Element(A2063.r , formelwert_type, out  formel.r, true);
        }

        // <enthaelt_Alpha_Elem>
        // _000020_ <xsd:element name="Phi" type="winkelwert_type"/>
        // _000030_ <xsd:element name="r" type="formelwert_type"/>
        // _000040_ <xsd:element name="Multi" type="formelwert_type" minOccurs="0">
        // _000120_ </xsd:element>
        // </enthaelt_Alpha_Elem>
        protected Formel Formel240()
        {
            // The concrete Formel240 is filled field by field and returned as the base Formel.
            // Callers therefore need only the base type, while the fields stay on the subtype.
            var formel = new Formel240();
            // Every child read of this formula sits between this Begin and the ComplexType_End
            // below. Each reader keeps one Begin matched by one End before its single return.
            Xsd.ComplexType_Begin();

            GroupFormel240(formel);
            // Multi is optional, so it is passed false and read last, after the required Phi and r
            // from the group.
            Xsd.Element(A2063.Multi, formelwert_type, out   formel.Multiplikator, false);
            // An absent Multi leaves the field null. An empty DecimalMb takes its place, so the
            // returned object never holds null for it.
            if (formel.Multiplikator == null) { formel.Multiplikator = new DecimalMb(); }
            Xsd.ComplexType_End();
            return formel;
        }

        // <enthaelt_Alpha_Elem>
        // _000020_ <xsd:element name="H" type="formelwert_type"/>
        // _000030_ <xsd:element name="Phi" type="winkelwert_type"/>
        // _000040_ <xsd:element name="r" type="formelwert_type"/>
        // _000050_ <xsd:element name="Multi" type="formelwert_type" minOccurs="0">
        // _000130_ </xsd:element>
        // </enthaelt_Alpha_Elem>
        protected Formel Formel241()
        {
            Formel241 formel = new Formel241();
            Xsd.ComplexType_Begin();
            // H is read before the Phi/r group, matching the schema order H, Phi, r, Multi.
            // Swapping the two calls would ask for Phi at the point where H stands.
            Xsd.Element(A2063.H , formelwert_type, out   formel.H, true);
            // GroupFormel240 accepts a Formel241, so Formel241 is a Formel240 subtype and reuses
            // that reader for Phi and r.
            GroupFormel240(formel);
            Xsd.Element(A2063.Multi, formelwert_type, out   formel.Multiplikator, false);
            if (formel.Multiplikator == null) { formel.Multiplikator = new DecimalMb(); }
            Xsd.ComplexType_End();
            return formel;
        }

        // <enthaelt_Alpha_Elem>
        // _000020_ <xsd:element name="H" type="formelwert_type"/>
        // _000030_ <xsd:element name="Phi" type="winkelwert_type" minOccurs="0">
        // _000100_ </xsd:element>
        // _000110_ <xsd:element name="r" type="formelwert_type"/>
        // _000120_ <xsd:element name="Multi" type="formelwert_type" minOccurs="0">
        // _000200_ </xsd:element>
        // </enthaelt_Alpha_Elem>
        protected Formel Formel246()
        {
            Formel246 formel = new Formel246();
            Xsd.ComplexType_Begin();
            Xsd.Element(A2063.H , formelwert_type, out   formel.H, true);
            // Phi is read inline here instead of through GroupFormel240 because in this formula it
            // is optional (false) and sits between the required H and r.
            Xsd.Element(A2063.Phi , winkelwert_type, out   formel.Phi, false);
            // An absent Phi becomes an empty WinkelMb, which is the angle counterpart of the
            // DecimalMb default used for Multi.
            if (formel.Phi == null) { formel.Phi = new WinkelMb(); }
            // r stays required even though the Phi before it may be missing.
            Xsd.Element(A2063.r , formelwert_type, out   formel.r, true);
            Xsd.Element(A2063.Multi, formelwert_type, out   formel.Multiplikator, false);
            if (formel.Multiplikator == null) { formel.Multiplikator = new DecimalMb(); }
            Xsd.ComplexType_End();
            return formel;
        }

        // <enthaelt_Alpha_Elem>
        // _000020_ <xsd:element name="a" type="formelwert_type"/>
        // _000030_ <xsd:element name="f" type="formelwert_type"/>
        // _000040_ <xsd:element name="Multi" type="formelwert_type" minOccurs="0">
        // _000120_ </xsd:element>
        // </enthaelt_Alpha_Elem>
        protected void GroupFormel250(Formel250 formel)
        {
            // Reads only a and f. The Multi line in the schema comment above is not read here;
            // Formel250 and Formel251 read it after this call returns.
            Xsd.Element(A2063.a , formelwert_type, out   formel.a, true);
            Xsd.Element(A2063.f , formelwert_type, out   formel.f, true);
        }
        /// <summary>
        /// Base variant without H: the a/f group, then the optional Multi with its empty default.
        /// </summary>
        protected Formel Formel250()
        {
            Formel250 formel = new Formel250();
            Xsd.ComplexType_Begin();
            GroupFormel250(formel);
            Xsd.Element(A2063.Multi, formelwert_type, out   formel.Multiplikator, false);
            if (formel.Multiplikator == null) { formel.Multiplikator = new DecimalMb(); }
            Xsd.ComplexType_End();
            return formel;
        }

        // <enthaelt_Alpha_Elem>
        // _000020_ <xsd:element name="H" type="formelwert_type"/>
        // _000030_ <xsd:element name="a" type="formelwert_type"/>
        // _000040_ <xsd:element name="f" type="formelwert_type"/>
        // _000050_ <xsd:element name="Multi" type="formelwert_type" minOccurs="0">
        // _000130_ </xsd:element>
        // </enthaelt_Alpha_Elem>
        protected Formel Formel251()
        {
            Formel251 formel = new Formel251();
            Xsd.ComplexType_Begin();
            // In Formel251, H comes before the a/f group, so this read must stay ahead of
            // GroupFormel250.
            Xsd.Element(A2063.H , formelwert_type, out   formel.H, true);
            // Formel251 is passed as a Formel250, which makes it a subtype sharing the a and f
            // fields.
            GroupFormel250(formel);
            Xsd.Element(A2063.Multi, formelwert_type, out   formel.Multiplikator, false);
            if (formel.Multiplikator == null) { formel.Multiplikator = new DecimalMb(); }
            Xsd.ComplexType_End();
            return formel;
        }

        // <enthaelt_Alpha_Elem>
        // _000020_ <xsd:element name="Phi" type="winkelwert_type"/>
        // _000030_ <xsd:element name="r" type="formelwert_type"/>
        // _000040_ <xsd:element name="Multi" type="formelwert_type" minOccurs="0">
        // _000120_ </xsd:element>
        // </enthaelt_Alpha_Elem>
        protected void GroupFormel260(Formel260 formel)
        {
            // Reads Phi then r, both required. The schema's Multi is left to the two callers.
            Xsd.Element(A2063.Phi , winkelwert_type, out   formel.Phi, true);
            Xsd.Element(A2063.r , formelwert_type, out   formel.r, true);
        }
        /// <summary>
        /// Base variant without H: Phi and r through the group, then the optional Multi.
        /// </summary>
        protected Formel Formel260()
        {
            Formel260 formel = new Formel260();
            Xsd.ComplexType_Begin();
            GroupFormel260(formel);
            Xsd.Element(A2063.Multi, formelwert_type, out   formel.Multiplikator, false);
            if (formel.Multiplikator == null) { formel.Multiplikator = new DecimalMb(); }
            Xsd.ComplexType_End();
            return formel;
        }


        // <enthaelt_Alpha_Elem>
        // _000020_ <xsd:element name="H" type="formelwert_type"/>
        // _000030_ <xsd:element name="Phi" type="winkelwert_type"/>
        // _000040_ <xsd:element name="r" type="formelwert_type"/>
        // _000050_ <xsd:element name="Multi" type="formelwert_type" minOccurs="0">
        // _000130_ </xsd:element>
        // </enthaelt_Alpha_Elem>
        protected Formel Formel261()
        {
            Formel261 formel = new Formel261();
            Xsd.ComplexType_Begin();
            // H is read first, then the same Phi/r group that Formel260 uses.
            Xsd.Element(A2063.H , formelwert_type, out   formel.H, true);
            GroupFormel260(formel);
            Xsd.Element(A2063.Multi, formelwert_type, out   formel.Multiplikator, false);
            if (formel.Multiplikator == null) { formel.Multiplikator = new DecimalMb(); }
            Xsd.ComplexType_End();
            return formel;
        }

        // <enthaelt_Alpha_Elem>
        // _000020_ <xsd:element name="a" type="formelwert_type"/>
        // _000030_ <xsd:element name="b" type="formelwert_type"/>
        // _000040_ <xsd:element name="Multi" type="formelwert_type" minOccurs="0">
        // _000120_ </xsd:element>
        // </enthaelt_Alpha_Elem>
        protected void GroupFormel270(Formel270 formel)
        {
            // Reads the required pair a then b. Multi from the schema comment is read by Formel270
            // and Formel271 afterwards.
            Xsd.Element(A2063.a , formelwert_type, out   formel.a, true);
            Xsd.Element(A2063.b , formelwert_type, out   formel.b, true);
        }
        /// <summary>
        /// Base variant without H: the a/b group followed by the optional Multi.
        /// </summary>
        protected Formel Formel270()
        {
            Formel270 formel = new Formel270();
            Xsd.ComplexType_Begin();
            GroupFormel270(formel);
            Xsd.Element(A2063.Multi, formelwert_type, out   formel.Multiplikator, false);
            if (formel.Multiplikator == null) { formel.Multiplikator = new DecimalMb(); }
            Xsd.ComplexType_End();
            return formel;
        }

        // <enthaelt_Alpha_Elem>
        // _000020_ <xsd:element name="H" type="formelwert_type"/>
        // _000030_ <xsd:element name="a" type="formelwert_type"/>
        // _000040_ <xsd:element name="b" type="formelwert_type"/>
        // _000050_ <xsd:element name="Multi" type="formelwert_type" minOccurs="0">
        // _000130_ </xsd:element>
        // </enthaelt_Alpha_Elem>
        protected Formel Formel271()
        {
            Formel271 formel = new Formel271();
            Xsd.ComplexType_Begin();
            // H precedes the a/b group here, matching the schema comment's H, a, b, Multi order.
            Xsd.Element(A2063.H , formelwert_type, out   formel.H, true);
            GroupFormel270(formel);

            Xsd.Element(A2063.Multi, formelwert_type, out   formel.Multiplikator, false);
            if (formel.Multiplikator == null) { formel.Multiplikator = new DecimalMb(); }
            Xsd.ComplexType_End();
            return formel;
        }

        // <enthaelt_Alpha_Elem>
        // _000020_ <xsd:element name="Phi" type="winkelwert_type"/>
        // _000030_ <xsd:element name="r" type="formelwert_type"/>
        // _000040_ <xsd:element name="Multi" type="formelwert_type" minOccurs="0">
        // _000120_ </xsd:element>
        // </enthaelt_Alpha_Elem>
        protected void GroupFormel280(Formel280 formel)
        {
            // Reads Phi then r, both required. Multi is read by the callers.
            Xsd.Element(A2063.Phi , winkelwert_type, out   formel.Phi, true);
            Xsd.Element(A2063.r , formelwert_type, out   formel.r, true);
        }
        /// <summary>
        /// Base variant without H: the Phi/r group, then Multi defaulting to an empty DecimalMb.
        /// </summary>
        protected Formel Formel280()
        {
            Formel280 formel = new Formel280();
            Xsd.ComplexType_Begin();
            GroupFormel280(formel);
            Xsd.Element(A2063.Multi, formelwert_type, out   formel.Multiplikator, false);
            if (formel.Multiplikator == null) { formel.Multiplikator = new DecimalMb(); }
            Xsd.ComplexType_End();
            return formel;
        }

        // <enthaelt_Alpha_Elem>
        // _000020_ <xsd:element name="H" type="formelwert_type"/>
        // _000030_ <xsd:element name="Phi" type="winkelwert_type"/>
        // _000040_ <xsd:element name="r" type="formelwert_type"/>
        // _000050_ <xsd:element name="Multi" type="formelwert_type" minOccurs="0">
        // _000130_ </xsd:element>
        // </enthaelt_Alpha_Elem>
        protected Formel Formel281()
        {
            Formel281 formel = new Formel281();
            Xsd.ComplexType_Begin();
            // H is read first, then the shared Phi/r group of Formel280.
            Xsd.Element(A2063.H , formelwert_type, out   formel.H, true);
            GroupFormel280(formel);
            Xsd.Element(A2063.Multi, formelwert_type, out   formel.Multiplikator, false);
            if (formel.Multiplikator == null) { formel.Multiplikator = new DecimalMb(); }
            Xsd.ComplexType_End();
            return formel;
        }

        // <enthaelt_Alpha_Elem>
        // _000020_ <xsd:element name="a" type="formelwert_type"/>
        // _000030_ <xsd:element name="b" type="formelwert_type"/>
        // _000040_ <xsd:element name="Multi" type="formelwert_type" minOccurs="0">
        // _000120_ </xsd:element>
        // </enthaelt_Alpha_Elem>
        protected void GroupFormel290(Formel290 formel)
        {
            // Reads the required pair a then b for Formel290 and its H variant.
            Xsd.Element(A2063.a , formelwert_type, out   formel.a, true);
            Xsd.Element(A2063.b , formelwert_type, out   formel.b, true);
        }
        /// <summary>
        /// Base variant without H: the a/b group followed by the optional Multi.
        /// </summary>
        protected Formel Formel290()
        {
            Formel290 formel = new Formel290();
            Xsd.ComplexType_Begin();
            GroupFormel290(formel);
            Xsd.Element(A2063.Multi, formelwert_type, out   formel.Multiplikator, false);
            if (formel.Multiplikator == null) { formel.Multiplikator = new DecimalMb(); }
            Xsd.ComplexType_End();
            return formel;
        }

        // <enthaelt_Alpha_Elem>
        // _000020_ <xsd:element name="H" type="formelwert_type"/>
        // _000030_ <xsd:element name="a" type="formelwert_type"/>
        // _000040_ <xsd:element name="b" type="formelwert_type"/>
        // _000050_ <xsd:element name="Multi" type="formelwert_type" minOccurs="0">
        // _000130_ </xsd:element>
        // </enthaelt_Alpha_Elem>
        protected Formel Formel291()
        {
            Formel291 formel = new Formel291();
            Xsd.ComplexType_Begin();
            // H is read ahead of the shared a/b group, as the schema comment lists it.
            Xsd.Element(A2063.H , formelwert_type, out   formel.H, true);
            GroupFormel290(formel);
            Xsd.Element(A2063.Multi, formelwert_type, out   formel.Multiplikator, false);
            if (formel.Multiplikator == null) { formel.Multiplikator = new DecimalMb(); }
            Xsd.ComplexType_End();
            return formel;
        }

        // <enthaelt_Alpha_Elem>
        // _000020_ <xsd:element name="H" type="formelwert_type"/>
        // _000030_ <xsd:element name="a" type="formelwert_type"/>
        // _000040_ <xsd:element name="b" type="formelwert_type"/>
        // _000050_ <xsd:element name="a2" type="formelwert_type"/>
        // _000060_ <xsd:element name="b2" type="formelwert_type"/>
        // </enthaelt_Alpha_Elem>
        protected Formel Formel293()
        {
            Formel293 formel = new Formel293();
            Xsd.ComplexType_Begin();
            // Every element of Formel293 is required and there is no Multi, so this reader sets no
            // null defaults. a2 and b2 follow a and b directly.
            Xsd.Element(A2063.H , formelwert_type, out   formel.H, true);
            Xsd.Element(A2063.a , formelwert_type, out   formel.a, true);
            Xsd.Element(A2063.b , formelwert_type, out   formel.b, true);
            Xsd.Element(A2063.a2 , formelwert_type, out   formel.a2, true);
            Xsd.Element(A2063.b2 , formelwert_type, out   formel.b2, true);
            Xsd.ComplexType_End();
            return formel;
        }

        // <enthaelt_Alpha_Elem>
        // _000020_ <xsd:element name="a" type="formelwert_type"/>
        // _000030_ <xsd:element name="b" type="formelwert_type"/>
        // _000040_ <xsd:element name="N" type="formelwert_type" minOccurs="0">
        // _000120_ </xsd:element>
        // </enthaelt_Alpha_Elem>
        protected void GroupFormel300(Formel300 formel)
        {
            Xsd.Element(A2063.a , formelwert_type, out   formel.a, true);
            Xsd.Element(A2063.b , formelwert_type, out   formel.b, true);
            // Unlike the earlier groups, this one has its own optional element, N. A missing N is
            // replaced with an empty DecimalMb inside the group, so Formel300 and Formel301 both
            // get that default.
            Xsd.Element(A2063.N, formelwert_type, out   formel.N, false);
            if (formel.N == null) { formel.N = new DecimalMb(); }
        }
        protected Formel Formel300()
        {
            Formel300 formel = new Formel300();
            Xsd.ComplexType_Begin();
            GroupFormel300(formel);
            // Multi is read after the whole group, including the optional N, and also falls back
            // to an empty DecimalMb.
            Xsd.Element(A2063.Multi, formelwert_type, out   formel.Multiplikator, false);
            if (formel.Multiplikator == null) { formel.Multiplikator = new DecimalMb(); }
            Xsd.ComplexType_End();
            return formel;
        }

        // <enthaelt_Alpha_Elem>
        // _000020_ <xsd:element name="H" type="formelwert_type"/>
        // _000030_ <xsd:element name="a" type="formelwert_type"/>
        // _000040_ <xsd:element name="b" type="formelwert_type"/>
        // _000050_ <xsd:element name="N" type="formelwert_type" minOccurs="0">
        // _000130_ </xsd:element>
        // </enthaelt_Alpha_Elem>
        protected Formel Formel301()
        {
            Formel301 formel = new Formel301();
            Xsd.ComplexType_Begin();
            // H comes before the a, b, N group, so this read must precede GroupFormel300.
            Xsd.Element(A2063.H , formelwert_type, out   formel.H, true);
            GroupFormel300(formel);
            Xsd.Element(A2063.Multi, formelwert_type, out   formel.Multiplikator, false);
            if (formel.Multiplikator == null) { formel.Multiplikator = new DecimalMb(); }
            Xsd.ComplexType_End();
            return formel;
        }

        // <enthaelt_Alpha_Elem>
        // _000020_ <xsd:element name="a" type="formelwert_type"/>
        // _000030_ <xsd:element name="b" type="formelwert_type"/>
        // _000040_ <xsd:element name="N" type="formelwert_type" minOccurs="0">
        // _000120_ </xsd:element>
        // </enthaelt_Alpha_Elem>
        protected void GroupFormel310(Formel310 formel)
        {
            Xsd.Element(A2063.a , formelwert_type, out   formel.a, true);
            Xsd.Element(A2063.b , formelwert_type, out   formel.b, true);
            // As in GroupFormel300, N is optional and defaults to an empty DecimalMb. a and b
            // before it are required.
            Xsd.Element(A2063.N, formelwert_type, out   formel.N, false);
            if (formel.N == null) { formel.N = new DecimalMb(); }
        }
        /// <summary>
        /// Base variant without H: a, b and optional N through the group, then the optional Multi.
        /// </summary>
        protected Formel Formel310()
        {
            Formel310 formel = new Formel310();
            Xsd.ComplexType_Begin();
            GroupFormel310(formel);
            Xsd.Element(A2063.Multi, formelwert_type, out   formel.Multiplikator, false);
            if (formel.Multiplikator == null) { formel.Multiplikator = new DecimalMb(); }
            Xsd.ComplexType_End();
            return formel;
        }

        // <enthaelt_Alpha_Elem>
        // _000020_ <xsd:element name="H" type="formelwert_type"/>
        // _000030_ <xsd:element name="a" type="formelwert_type"/>
        // _000040_ <xsd:element name="b" type="formelwert_type"/>
        // _000050_ <xsd:element name="N" type="formelwert_type" minOccurs="0">
        // _000130_ </xsd:element>
        // </enthaelt_Alpha_Elem>
        protected Formel Formel311()
        {
            Formel311 formel = new Formel311();
            Xsd.ComplexType_Begin();
            // H is read first, then the a, b, N group shared with Formel310.
            Xsd.Element(A2063.H , formelwert_type, out   formel.H, true);
            GroupFormel310(formel);

            Xsd.Element(A2063.Multi, formelwert_type, out   formel.Multiplikator, false);
            if (formel.Multiplikator == null) { formel.Multiplikator = new DecimalMb(); }
            Xsd.ComplexType_End();
            return formel;
        }

        // <enthaelt_Alpha_Elem>
        // _000019_ <xsd:element name="n" type="formelint_type"/>
        // _000020_ <xsd:element name="k" type="formelint_type"/>
        // _000030_ <xsd:element name="Typ">
        // _000070_ </xsd:element>
        // _000080_ <xsd:element name="Nr" type="formelint_type"/>
        // _000090_ <xsd:element name="r" type="formelwert_type"/>
        // _000100_ <xsd:element name="Azimut" type="winkelwert_type"/>
        // _000110_ <xsd:element name="Neigung">
        // _000150_ </xsd:element>
        // _000160_ <xsd:element name="Alpha" type="winkelwert_type" minOccurs="0">
        // _000240_ </xsd:element>
        // _000250_ <xsd:element name="Zenit" type="winkelwert_type" minOccurs="0">
        // _000330_ </xsd:element>
        // _000340_ <xsd:element name="Multi" type="formelwert_type" minOccurs="0">
        // _000420_ </xsd:element>
        // </enthaelt_Alpha_Elem>
        protected Formel Formel390()
        {
            Formel390 formel = new Formel390();
            Xsd.ComplexType_Begin();

            // n and k are two integer counts read with formelwert_type_int. Their sum later sizes
            // the per-entry arrays.
            Xsd.Element(A2063.n, formelwert_type_int, out  formel.n, true);
            Xsd.Element(A2063.k, formelwert_type_int, out  formel.k, true);
            // Neigung is an enumerated element. EnumToChar turns the tag A2063.A into 'A' and
            // A2063.P into 'P', and the result is stored as a char.
            Xsd.Element_Begin(A2063.Neigung, true);
            formel.Neigung = Xsd.EnumToChar(true
                , A2063.A, 'A'
                , A2063.P, 'P');
            Xsd.Element_End();
            // Alpha is optional and is replaced with an empty WinkelMb when absent.
            Xsd.Element(A2063.Alpha, winkelwert_type, out  formel.Alpha, false);
            if (formel.Alpha == null) { formel.Alpha = new WinkelMb(); }
            // Multi is optional and is replaced with an empty DecimalMb when absent. Both defaults
            // are set before the counted entries are read.
            Xsd.Element(A2063.Multi, formelwert_type, out  formel.Multiplikator, false);
            if (formel.Multiplikator == null) { formel.Multiplikator = new DecimalMb(); }

            // Anzahl der Elemente ist n + k
            int n = formel.n.CValue;
            // The read count is saved in the local n, and formel.n then temporarily holds n + k.
            // This lets InitArray and the loop below cover both groups of entries. For example, n
            // = 3 and k = 2 give arrays sized from 5 and five loop passes.
            formel.n.Value += formel.k.Value;

            // Elemente initialisieren
            formel.Typ = InitArray<CharMb>(formel.n);
            // All five arrays are sized from the same formel.n, so one index i lines up the Nr,
            // Typ, r, Azimut and Zenit of a single entry.
            formel.Nr = InitArray<IntMb>(formel.n);
            formel.r = InitArray<DecimalMb>(formel.n);
            formel.Azimut = InitArray<WinkelMb>(formel.n);
            formel.Zenit = InitArray<WinkelMb>(formel.n);

            // Each pass reads one entry in the order Nr, Typ, r, Azimut, Zenit. Nr, Typ, r and
            // Azimut are required, and Zenit is optional.
            for (int i = 0; i < formel.n.Value; i++)
            {
                Xsd.Element(A2063.Nr, formelwert_type_int, out formel.Nr[i], true);
                Xsd.Element_Begin(A2063.Typ, true);
                // The only mapping given for Typ is the tag A2063.H to 'H'.
                formel.Typ[i] = Xsd.EnumToChar(true, A2063.H, 'H');
                Xsd.Element_End();
                Xsd.Element(A2063.r, formelwert_type, out formel.r[i], true);
                Xsd.Element(A2063.Azimut, winkelwert_type, out formel.Azimut[i], true);
                // Zenit may be missing in any single entry. Each missing one is replaced with its
                // own empty WinkelMb, so no array slot stays null.
                Xsd.Element(A2063.Zenit, winkelwert_type, out formel.Zenit[i], false);
                if (formel.Zenit[i] == null) { formel.Zenit[i] = new WinkelMb(); }
            }
            // formel.n is set back to the saved count. The returned object keeps n and k apart
            // while its arrays hold n + k entries; with n = 3 and k = 2 it ends with n = 3 and
            // five entries.
            formel.n.Value = n;

            // Closes the Formel390 element only after the loop has consumed every entry.
            Xsd.ComplexType_End();
            return formel;
        }

        // <enthaelt_Alpha_Elem>
        // _000020_ <xsd:element name="r" type="formelwert_type"/>
        // _000030_ <xsd:element name="h" type="formelwert_type"/>
        // _000040_ <xsd:element name="a" type="formelwert_type"/>
        // _000050_ <xsd:element name="b" type="formelwert_type"/>
        // _000060_ <xsd:element name="Phi" type="winkelwert_type" minOccurs="0">
        // _000140_ </xsd:element>
        // </enthaelt_Alpha_Elem>
        protected Formel Formel401()
        {
            Formel401 formel = new Formel401();
            Xsd.ComplexType_Begin();
            // r, h, a and b are all required and read in that order. Phi is the only optional
            // element.
            Xsd.Element(A2063.r , formelwert_type, out   formel.r, true);
            Xsd.Element(A2063.h , formelwert_type, out   formel.h, true);
            Xsd.Element(A2063.a , formelwert_type, out   formel.a, true);
            Xsd.Element(A2063.b , formelwert_type, out   formel.b, true);
            Xsd.Element(A2063.Phi , winkelwert_type, out   formel.Phi, false);
            // An absent Phi becomes an empty WinkelMb.
            if (formel.Phi == null) { formel.Phi = new WinkelMb(); }
            Xsd.ComplexType_End();
            return formel;
        }

        // <enthaelt_Alpha_Elem>
        // _000020_ <xsd:element name="r" type="formelwert_type"/>
        // _000030_ <xsd:element name="h" type="formelwert_type"/>
        // _000040_ <xsd:element name="a" type="formelwert_type"/>
        // _000050_ <xsd:element name="Phi" type="winkelwert_type" minOccurs="0">
        // _000130_ </xsd:element>
        // </enthaelt_Alpha_Elem>
        protected Formel Formel402()
        {
            Formel402 formel = new Formel402();
            Xsd.ComplexType_Begin();
            // Same shape as Formel401 without b: required r, h and a, then the optional Phi.
            Xsd.Element(A2063.r , formelwert_type, out   formel.r, true);
            Xsd.Element(A2063.h , formelwert_type, out   formel.h, true);
            Xsd.Element(A2063.a , formelwert_type, out   formel.a, true);
            Xsd.Element(A2063.Phi , winkelwert_type, out   formel.Phi, false);
            if (formel.Phi == null) { formel.Phi = new WinkelMb(); }
            Xsd.ComplexType_End();
            return formel;
        }

        // <enthaelt_Alpha_Elem>
        // _000020_ <xsd:element name="r" type="formelwert_type"/>
        // _000030_ <xsd:element name="h" type="formelwert_type"/>
        // _000040_ <xsd:element name="b" type="formelwert_type"/>
        // _000050_ <xsd:element name="Phi" type="winkelwert_type" minOccurs="0">
        // _000130_ </xsd:element>
        // </enthaelt_Alpha_Elem>
        protected Formel Formel403()
        {
            Formel403 formel = new Formel403();
            Xsd.ComplexType_Begin();
            // Same shape as Formel401 without a: required r, h and b, then the optional Phi.
            Xsd.Element(A2063.r , formelwert_type, out   formel.r, true);
            Xsd.Element(A2063.h , formelwert_type, out   formel.h, true);
            Xsd.Element(A2063.b , formelwert_type, out   formel.b, true);
            Xsd.Element(A2063.Phi , winkelwert_type, out   formel.Phi, false);
            if (formel.Phi == null) { formel.Phi = new WinkelMb(); }
            Xsd.ComplexType_End();
            return formel;
        }

        // <enthaelt_Alpha_Elem>
        // _000021_ <xsd:choice>
        // _000022_ <xsd:element name="xa" type="formelwert_type"/>
        // _000030_ <xsd:element name="ya" type="formelwert_type"/>
        // _000040_ </xsd:choice>
        // _000050_ <xsd:element name="Phi" type="winkelwert_type" minOccurs="0">
        // _000130_ </xsd:element>
        // _000140_ <xsd:element name="Punkte">
        // _000180_ </xsd:element>
        // </enthaelt_Alpha_Elem>
        protected Formel Formel404()
        {
            Formel404 formel = new Formel404();
            Xsd.ComplexType_Begin();

            // xa and ya form an xsd:choice. TestElement checks which one comes next, and only that
            // one is read. If neither is found, neither field is assigned and reading goes on with
            // Phi.
            if (Xsd.TestElement(A2063.xa))
            {
                Xsd.Element(A2063.xa, formelwert_type, out formel.xa, true);
            }
            else if (Xsd.TestElement(A2063.ya))
            {
                Xsd.Element(A2063.ya, formelwert_type, out formel.ya, true);
            }

            // Phi is optional and falls back to an empty WinkelMb before the point list is read.
            Xsd.Element(A2063.Phi, winkelwert_type, out formel.Phi, false);
            if (formel.Phi == null) { formel.Phi = new WinkelMb(); }
            // Punkte is a required element with its own complex type. Element_Begin and
            // ComplexType_Begin open it, and ComplexType_End and Element_End close it in reverse
            // order before the outer ComplexType_End.
            Xsd.Element_Begin(A2063.Punkte, true);
            Xsd.ComplexType_Begin();
            // n counts the points, and the x and y arrays are sized from it before the loop.
            Xsd.Element(A2063.n, formelwert_type_int, out formel.n, true);
            formel.x = InitArray<DecimalMb>(formel.n);
            formel.y = InitArray<DecimalMb>(formel.n);
            // Each point is an x, y pair read in that order. For example, n = 2 reads x, y, x, y
            // into indexes 0 and 1 of the two arrays.
            for (int i = 0; i < formel.n.Value; i++)
            {
                Xsd.Element(A2063.x, formelwert_type, out formel.x[i], true);
                Xsd.Element(A2063.y, formelwert_type, out formel.y[i], true);
            }
            Xsd.ComplexType_End();
            Xsd.Element_End();
            Xsd.ComplexType_End();
            return formel;
        }

        // <enthaelt_Alpha_Elem>
        // _000020_ <xsd:element name="r" type="formelwert_type"/>
        // _000030_ <xsd:element name="rm" type="formelwert_type"/>
        // _000040_ <xsd:element name="Phi" type="winkelwert_type" minOccurs="0">
        // _000120_ </xsd:element>
        // </enthaelt_Alpha_Elem>
        protected Formel Formel405()
        {
            Formel405 formel = new Formel405();
            Xsd.ComplexType_Begin();
            // rm and r are both required. Only Phi is optional and defaults to an empty WinkelMb.
            Xsd.Element(A2063.rm , formelwert_type, out   formel.rm, true);
            Xsd.Element(A2063.r , formelwert_type, out   formel.r, true);
            Xsd.Element(A2063.Phi , winkelwert_type, out   formel.Phi, false);
            if (formel.Phi == null) { formel.Phi = new WinkelMb(); }
            Xsd.ComplexType_End();
            return formel;
        }

        // <enthaelt_Alpha_Elem>
        // _000020_ <xsd:element name="r" type="formelwert_type"/>
        // _000030_ <xsd:element name="Multi" type="formelwert_type" minOccurs="0">
        // _000110_ </xsd:element>
        // </enthaelt_Alpha_Elem>
        protected Formel Formel411()
        {
            Formel411 formel = new Formel411();
            Xsd.ComplexType_Begin();
            // r is the single required value. Multi is optional and falls back to an empty
            // DecimalMb.
            Xsd.Element(A2063.r , formelwert_type, out   formel.r, true);
            Xsd.Element(A2063.Multi, formelwert_type, out   formel.Multiplikator, false);
            if (formel.Multiplikator == null) { formel.Multiplikator = new DecimalMb(); }
            Xsd.ComplexType_End();
            return formel;
        }
    }
}
