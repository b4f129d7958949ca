namespace LanbeVio.FileOperations.Dtr.A2063.Def.Import;

using LanbeVio.DataTypes.Mb;

/// <summary>
///   Diese Klasse dient zum Auslesen von Formelelementen aus einer A2063 Datei.
/// </summary>
public partial class OnFormel
{
    /// <summary>
    ///   Liest die Beschreibung der Formel aus dem A2063 Stream bzw. File.
    /// <para />
    /// (TYP &quot;formel&quot; und &quot;formel60&quot;).
    /// </summary>
    /// <param name="formel">(Ausgabeargument) Die Formelbeschreibung.</param>
    protected void GroupFormel60(Formel60 formel)
    {
        // The group reads a, b and Gamma in this fixed order. Gamma uses the angle value type and
        // the other two use the formula value type. All three are required. Formel61 to Formel69
        // pass their own objects in here, so those types must be Formel60 objects.
        this.Xsd.Element(A2063.a, this.formelwert_type, out formel.a,     true);
        this.Xsd.Element(A2063.b, this.formelwert_type, out formel.b,     true);
        this.Xsd.Element(A2063.Gamma, this.winkelwert_type, out formel.Gamma, true);
    } // protected void GroupFormel60(Formel60 formel)

    /// <summary>
    ///   Liest die Beschreibung der Formel60 aus dem A2063 Stream bzw. File.
    /// </summary>
    ///  <returns>Die Formelbeschreibung</returns>
    protected Formel Formel60()
    {
        // The object is created before the element is opened, so every field not read below keeps
        // its default value.
        Formel60 formel = new();

        // Every Begin here is paired with an End before return. Element reads between them belong
        // to this one complex element.
        this.Xsd.ComplexType_Begin(false);

        this.GroupFormel60(formel);
        // The multiplier is always the last element, after every geometry value. It has to be read
        // after the group, or the sequential element reads fall out of step.
        this.Xsd.Element(A2063.Multi,         this.formelwert_type, out formel.Multiplikator, false);
        // Multi is read as optional, so it can come back null. Replacing null with an empty
        // DecimalMb means callers never need a null check on Multiplikator. Every formula reader
        // below repeats this step for the same reason.
        if (formel.Multiplikator == null) formel.Multiplikator = new DecimalMb();

        // End closes the element opened above. It has to run after the optional multiplier, so
        // that Multi is still looked for inside this element.
        this.Xsd.ComplexType_End();

        return formel;
    } // protected Formel Formel60()

    /// <summary>
    ///   Liest die Beschreibung der Formel61 aus dem A2063 Stream bzw. File.
    /// </summary>
    ///  <returns>Die Formelbeschreibung</returns>
    protected Formel Formel61()
    {
        Formel61 formel = new();

        this.Xsd.ComplexType_Begin(false);

        // H is read before the shared group in the height-based variants. Moving it after the
        // group would break the element order.
        this.Xsd.Element(A2063.H,   this.formelwert_type, out formel.H,               true);
        this.GroupFormel60(formel);
        this.Xsd.Element(A2063.Multi, this.formelwert_type, out formel.Multiplikator, false);
        if (formel.Multiplikator == null) formel.Multiplikator = new DecimalMb();

        this.Xsd.ComplexType_End();

        return formel;
    } // protected Formel Formel61()

    /// <summary>
    ///   Liest die Beschreibung der Formel62 aus dem A2063 Stream bzw. File.
    /// </summary>
    ///  <returns>Die Formelbeschreibung</returns>
    protected Formel Formel62()
    {
        Formel62 formel = new();

        this.Xsd.ComplexType_Begin(false);

        this.Xsd.Element(A2063.H,   this.formelwert_type, out formel.H,               true);
        this.GroupFormel60(formel);
        this.Xsd.Element(A2063.Multi, this.formelwert_type, out formel.Multiplikator, false);
        if (formel.Multiplikator == null) formel.Multiplikator = new DecimalMb();

        this.Xsd.ComplexType_End();

        return formel;
    } // protected Formel Formel62()

    /// <summary>
    ///   Liest die Beschreibung der Formel63 aus dem A2063 Stream bzw. File.
    /// </summary>
    ///  <returns>Die Formelbeschreibung</returns>
    protected Formel Formel63()
    {
        Formel63 formel = new();

        this.Xsd.ComplexType_Begin(false);

        this.Xsd.Element(A2063.H,   this.formelwert_type, out formel.H,               true);
        this.GroupFormel60(formel);
        // Either a2 or b2 may follow the shared group, never both. a2 is tested first, so when a2
        // is present a following b2 is not read here. When neither is present, both fields keep
        // their initial values and reading goes on with the multiplier.
        if (this.Xsd.TestElement(A2063.a2)) this.Xsd.Element(A2063.a2, this.formelwert_type, out formel.a2, true);
        else if (this.Xsd.TestElement(A2063.b2)) this.Xsd.Element(A2063.b2, this.formelwert_type, out formel.b2, true);
        this.Xsd.Element(A2063.Multi, this.formelwert_type, out formel.Multiplikator, false);
        if (formel.Multiplikator == null) formel.Multiplikator = new DecimalMb();

        this.Xsd.ComplexType_End();

        return formel;
    } // protected Formel Formel63()

    /// <summary>
    ///   Liest die Beschreibung der Formel66 aus dem A2063 Stream bzw. File.
    /// </summary>
    ///  <returns>Die Formelbeschreibung</returns>
    protected Formel Formel66()
    {
        Formel66 formel = new();

        this.Xsd.ComplexType_Begin(false);

        this.GroupFormel60(formel);
        // The x6 sub-formula follows the group and comes before the multiplier. Its result is
        // assigned directly, so whatever SubFormelx6 returns ends up in sx6.
        formel.sx6 = this.SubFormelx6();
        this.Xsd.Element(A2063.Multi, this.formelwert_type, out formel.Multiplikator, false);
        if (formel.Multiplikator == null) formel.Multiplikator = new DecimalMb();

        this.Xsd.ComplexType_End();

        return formel;
    } // protected Formel Formel66()

    /// <summary>
    ///   Liest die Beschreibung der Formel67 aus dem A2063 Stream bzw. File.
    /// </summary>
    ///  <returns>Die Formelbeschreibung</returns>
    protected Formel Formel67()
    {
        Formel67 formel = new();

        this.Xsd.ComplexType_Begin(false);

        // The x7 sub-formula comes before the a, b, Gamma group, while x6, x8 and x9 come after
        // it. Swapping these two calls would misread any file that follows that order.
        formel.sx7 = this.SubFormelx7();
        this.GroupFormel60(formel);
        this.Xsd.Element(A2063.Multi, this.formelwert_type, out formel.Multiplikator, false);
        if (formel.Multiplikator == null) formel.Multiplikator = new DecimalMb();

        this.Xsd.ComplexType_End();

        return formel;
    } // protected Formel Formel67()

    /// <summary>
    ///   Liest die Beschreibung der Formel68 aus dem A2063 Stream bzw. File.
    /// </summary>
    ///  <returns>Die Formelbeschreibung</returns>
    protected Formel Formel68()
    {
        Formel68 formel = new();

        this.Xsd.ComplexType_Begin(false);

        this.GroupFormel60(formel);
        // The x8 sub-formula follows the group, in the same position as x6 in Formel66.
        formel.sx8 = this.SubFormelx8();
        this.Xsd.Element(A2063.Multi, this.formelwert_type, out formel.Multiplikator, false);
        if (formel.Multiplikator == null) formel.Multiplikator = new DecimalMb();

        this.Xsd.ComplexType_End();

        return formel;
    } // protected Formel Formel68()

    /// <summary>
    ///   Liest die Beschreibung der Formel69 aus dem A2063 Stream bzw. File.
    /// </summary>
    ///  <returns>Die Formelbeschreibung</returns>
    protected Formel Formel69()
    {
        Formel69 formel = new();

        this.Xsd.ComplexType_Begin(false);

        this.GroupFormel60(formel);
        // The x9 sub-formula follows the group, in the same position as x6 in Formel66.
        formel.sx9 = this.SubFormelx9();
        this.Xsd.Element(A2063.Multi, this.formelwert_type, out formel.Multiplikator, false);
        if (formel.Multiplikator == null) formel.Multiplikator = new DecimalMb();

        this.Xsd.ComplexType_End();

        return formel;
    } // protected Formel Formel69()

    /// <summary>
    ///   Liest die Beschreibung der Formel70 aus dem A2063 Stream bzw. File.
    /// <para />
    /// (TYP &quot;formel70&quot;).
    /// </summary>
    /// <param name="formel">(Ausgabeargument) Die Formelbeschreibung.</param>
    protected void GroupFormel70(Formel70 formel)
    {
        // Same shape as GroupFormel60, but with Alpha in place of Gamma. The Formel7x readers pass
        // their objects here, so those types must be Formel70 objects.
        this.Xsd.Element(A2063.a, this.formelwert_type, out formel.a,     true);
        this.Xsd.Element(A2063.b, this.formelwert_type, out formel.b,     true);
        this.Xsd.Element(A2063.Alpha, this.winkelwert_type, out formel.Alpha, true);
    } // protected void GroupFormel70(Formel70 formel)

    /// <summary>
    ///   Liest die Beschreibung der Formel70 aus dem A2063 Stream bzw. File.
    /// </summary>
    ///  <returns>Die Formelbeschreibung</returns>
    protected Formel Formel70()
    {
        Formel70 formel = new();

        this.Xsd.ComplexType_Begin(false);

        this.GroupFormel70(formel);
        this.Xsd.Element(A2063.Multi,         this.formelwert_type, out formel.Multiplikator, false);
        if (formel.Multiplikator == null) formel.Multiplikator = new DecimalMb();

        this.Xsd.ComplexType_End();

        return formel;
    } // protected Formel Formel70()

    /// <summary>
    ///   Liest die Beschreibung der Formel71 aus dem A2063 Stream bzw. File.
    /// </summary>
    ///  <returns>Die Formelbeschreibung</returns>
    protected Formel Formel71()
    {
        Formel71 formel = new();

        this.Xsd.ComplexType_Begin(false);

        this.Xsd.Element(A2063.H,   this.formelwert_type, out formel.H,               true);
        this.GroupFormel70(formel);
        this.Xsd.Element(A2063.Multi, this.formelwert_type, out formel.Multiplikator, false);
        if (formel.Multiplikator == null) formel.Multiplikator = new DecimalMb();

        this.Xsd.ComplexType_End();

        return formel;
    } // protected Formel Formel71()

    /// <summary>
    ///   Liest die Beschreibung der Formel72 aus dem A2063 Stream bzw. File.
    /// </summary>
    ///  <returns>Die Formelbeschreibung</returns>
    protected Formel Formel72()
    {
        Formel72 formel = new();

        this.Xsd.ComplexType_Begin(false);

        this.Xsd.Element(A2063.H,   this.formelwert_type, out formel.H, true);
        this.GroupFormel70(formel);
        this.Xsd.Element(A2063.Multi, this.formelwert_type, out formel.Multiplikator, false);
        if (formel.Multiplikator == null) formel.Multiplikator = new DecimalMb();

        this.Xsd.ComplexType_End();

        return formel;
    } // protected Formel Formel72()

    /// <summary>
    ///   Liest die Beschreibung der Formel73 aus dem A2063 Stream bzw. File.
    /// </summary>
    ///  <returns>Die Formelbeschreibung</returns>
    protected Formel Formel73()
    {
        Formel73 formel = new();

        this.Xsd.ComplexType_Begin(false);

        this.Xsd.Element(A2063.H,   this.formelwert_type, out formel.H,               true);
        this.GroupFormel70(formel);
        // As in Formel63, at most one of a2 or b2 is read, and a2 wins when it comes first. A file
        // with neither goes straight on to the multiplier.
        if (this.Xsd.TestElement(A2063.a2)) this.Xsd.Element(A2063.a2, this.formelwert_type, out formel.a2, true);
        else if (this.Xsd.TestElement(A2063.b2)) this.Xsd.Element(A2063.b2, this.formelwert_type, out formel.b2, true);
        this.Xsd.Element(A2063.Multi, this.formelwert_type, out formel.Multiplikator, false);
        if (formel.Multiplikator == null) formel.Multiplikator = new DecimalMb();

        this.Xsd.ComplexType_End();

        return formel;
    } // protected Formel Formel73()

    /// <summary>
    ///   Liest die Beschreibung der Formel76 aus dem A2063 Stream bzw. File.
    /// </summary>
    ///  <returns>Die Formelbeschreibung</returns>
    protected Formel Formel76()
    {
        Formel76 formel = new();

        this.Xsd.ComplexType_Begin(false);

        this.GroupFormel70(formel);
        formel.sx6 = this.SubFormelx6();
        this.Xsd.Element(A2063.Multi, this.formelwert_type, out formel.Multiplikator, false);
        if (formel.Multiplikator == null) formel.Multiplikator = new DecimalMb();

        this.Xsd.ComplexType_End();

        return formel;
    } // protected Formel Formel76()

    /// <summary>
    ///   Liest die Beschreibung der Formel77 aus dem A2063 Stream bzw. File.
    /// </summary>
    ///  <returns>Die Formelbeschreibung</returns>
    protected Formel Formel77()
    {
        Formel77 formel = new();

        this.Xsd.ComplexType_Begin(false);

        // As in Formel67, the x7 sub-formula is read before the group, not after it. This keeps
        // the same element order as the other x7 variants.
        formel.sx7 = this.SubFormelx7();
        this.GroupFormel70(formel);
        this.Xsd.Element(A2063.Multi, this.formelwert_type, out formel.Multiplikator, false);
        if (formel.Multiplikator == null) formel.Multiplikator = new DecimalMb();

        this.Xsd.ComplexType_End();

        return formel;
    } // protected Formel Formel77()

    /// <summary>
    ///   Liest die Beschreibung der Formel78 aus dem A2063 Stream bzw. File.
    /// </summary>
    ///  <returns>Die Formelbeschreibung</returns>
    protected Formel Formel78()
    {
        Formel78 formel = new();

        this.Xsd.ComplexType_Begin(false);

        this.GroupFormel70(formel);
        formel.sx8 = this.SubFormelx8();
        this.Xsd.Element(A2063.Multi, this.formelwert_type, out formel.Multiplikator, false);
        if (formel.Multiplikator == null) formel.Multiplikator = new DecimalMb();

        this.Xsd.ComplexType_End();

        return formel;
    } // protected Formel Formel78()

    /// <summary>
    ///   Liest die Beschreibung der Formel79 aus dem A2063 Stream bzw. File.
    /// </summary>
    ///  <returns>Die Formelbeschreibung</returns>
    protected Formel Formel79()
    {
        Formel79 formel = new();

        this.Xsd.ComplexType_Begin(false);

        this.GroupFormel70(formel);
        formel.sx9 = this.SubFormelx9();
        this.Xsd.Element(A2063.Multi, this.formelwert_type, out formel.Multiplikator, false);
        if (formel.Multiplikator == null) formel.Multiplikator = new DecimalMb();

        this.Xsd.ComplexType_End();

        return formel;
    } // protected Formel Formel79()

    /// <summary>
    ///   Liest die Beschreibung der Formel80 aus dem A2063 Stream bzw. File.
    /// <para />
    /// (TYP &quot;formel80&quot;).
    /// </summary>
    /// <param name="formel">(Ausgabeargument) Die Formelbeschreibung.</param>
    protected void GroupFormel80(Formel80 formel)
    {
        // This group has no a value. It reads b, then Gamma, then Alpha, and the two angles come
        // in that order. The Formel8x readers rely on this group.
        this.Xsd.Element(A2063.b, this.formelwert_type, out formel.b,     true);
        this.Xsd.Element(A2063.Gamma, this.winkelwert_type, out formel.Gamma, true);
        this.Xsd.Element(A2063.Alpha, this.winkelwert_type, out formel.Alpha, true);
    } // protected void GroupFormel80(Formel80 formel)

    /// <summary>
    ///   Liest die Beschreibung der Formel80 aus dem A2063 Stream bzw. File.
    /// </summary>
    ///  <returns>Die Formelbeschreibung</returns>
    protected Formel Formel80()
    {
        Formel80 formel = new();

        this.Xsd.ComplexType_Begin(false);

        this.GroupFormel80(formel);
        this.Xsd.Element(A2063.Multi,         this.formelwert_type, out formel.Multiplikator, false);
        if (formel.Multiplikator == null) formel.Multiplikator = new DecimalMb();

        this.Xsd.ComplexType_End();

        return formel;
    } // protected Formel Formel80()

    /// <summary>
    ///   Liest die Beschreibung der Formel81 aus dem A2063 Stream bzw. File.
    /// </summary>
    ///  <returns>Die Formelbeschreibung</returns>
    protected Formel Formel81()
    {
        Formel81 formel = new();

        this.Xsd.ComplexType_Begin(false);

        this.Xsd.Element(A2063.H,   this.formelwert_type, out formel.H,               true);
        this.GroupFormel80(formel);
        this.Xsd.Element(A2063.Multi, this.formelwert_type, out formel.Multiplikator, false);
        if (formel.Multiplikator == null) formel.Multiplikator = new DecimalMb();

        this.Xsd.ComplexType_End();

        return formel;
    } // protected Formel Formel81()

    /// <summary>
    ///   Liest die Beschreibung der Formel82 aus dem A2063 Stream bzw. File.
    /// </summary>
    ///  <returns>Die Formelbeschreibung</returns>
    protected Formel Formel82()
    {
        Formel82 formel = new();

        this.Xsd.ComplexType_Begin(false);

        this.Xsd.Element(A2063.H,   this.formelwert_type, out formel.H,               true);
        this.GroupFormel80(formel);
        this.Xsd.Element(A2063.Multi, this.formelwert_type, out formel.Multiplikator, false);
        if (formel.Multiplikator == null) formel.Multiplikator = new DecimalMb();

        this.Xsd.ComplexType_End();

        return formel;
    } // protected Formel Formel82()

    /// <summary>
    ///   Liest die Beschreibung der Formel83 aus dem A2063 Stream bzw. File.
    /// </summary>
    ///  <returns>Die Formelbeschreibung</returns>
    protected Formel Formel83()
    {
        Formel83 formel = new();

        this.Xsd.ComplexType_Begin(false);

        this.Xsd.Element(A2063.H,   this.formelwert_type, out formel.H,               true);
        this.GroupFormel80(formel);
        // Unlike Formel63 and Formel73, b2 is read here without a presence test and with the
        // required flag set. A2 is not accepted in its place.
        this.Xsd.Element(A2063.b2, this.formelwert_type, out formel.b2,               true);
        this.Xsd.Element(A2063.Multi, this.formelwert_type, out formel.Multiplikator, false);
        if (formel.Multiplikator == null) formel.Multiplikator = new DecimalMb();

        this.Xsd.ComplexType_End();

        return formel;
    } // protected Formel Formel83()

    /// <summary>
    ///   Liest die Beschreibung der Formel86 aus dem A2063 Stream bzw. File.
    /// </summary>
    ///  <returns>Die Formelbeschreibung</returns>
    protected Formel Formel86()
    {
        Formel86 formel = new();

        this.Xsd.ComplexType_Begin(false);

        this.GroupFormel80(formel);
        formel.sx6 = this.SubFormelx6();
        this.Xsd.Element(A2063.Multi, this.formelwert_type, out formel.Multiplikator, false);
        if (formel.Multiplikator == null) formel.Multiplikator = new DecimalMb();

        this.Xsd.ComplexType_End();

        return formel;
    } // protected Formel Formel86()

    /// <summary>
    ///   Liest die Beschreibung der Formel87 aus dem A2063 Stream bzw. File.
    /// </summary>
    ///  <returns>Die Formelbeschreibung</returns>
    protected Formel Formel87()
    {
        Formel87 formel = new();

        this.Xsd.ComplexType_Begin(false);

        // As in Formel67, the x7 sub-formula precedes the b, Gamma, Alpha group.
        formel.sx7 = this.SubFormelx7();
        this.GroupFormel80(formel);
        this.Xsd.Element(A2063.Multi, this.formelwert_type, out formel.Multiplikator, false);
        if (formel.Multiplikator == null) formel.Multiplikator = new DecimalMb();

        this.Xsd.ComplexType_End();

        return formel;
    } // protected Formel Formel87()

    /// <summary>
    ///   Liest die Beschreibung der Formel88 aus dem A2063 Stream bzw. File.
    /// </summary>
    ///  <returns>Die Formelbeschreibung</returns>
    protected Formel Formel88()
    {
        Formel88 formel = new();

        this.Xsd.ComplexType_Begin(false);

        this.GroupFormel80(formel);
        formel.sx8 = this.SubFormelx8();
        this.Xsd.Element(A2063.Multi, this.formelwert_type, out formel.Multiplikator, false);
        if (formel.Multiplikator == null) formel.Multiplikator = new DecimalMb();

        this.Xsd.ComplexType_End();

        return formel;
    } // protected Formel Formel88()

    /// <summary>
    ///   Liest die Beschreibung der Formel89 aus dem A2063 Stream bzw. File.
    /// </summary>
    ///  <returns>Die Formelbeschreibung</returns>
    protected Formel Formel89()
    {
        Formel89 formel = new();

        this.Xsd.ComplexType_Begin(false);

        this.GroupFormel80(formel);
        formel.sx9 = this.SubFormelx9();
        this.Xsd.Element(A2063.Multi, this.formelwert_type, out formel.Multiplikator, false);
        if (formel.Multiplikator == null) formel.Multiplikator = new DecimalMb();

        this.Xsd.ComplexType_End();

        return formel;
    } // protected Formel Formel89()

    /// <summary>
    ///   Liest die Beschreibung der Formel90 aus dem A2063 Stream bzw. File.
    /// <para />
    /// (TYP &quot;formel90&quot;).
    /// </summary>
    /// <param name="formel">(Ausgabeargument) Die Formelbeschreibung.</param>
    protected void GroupFormel90(Formel90 formel)
    {
        // This group has no b value. It reads a, then Gamma, then Alpha, mirroring GroupFormel80
        // with a in place of b.
        this.Xsd.Element(A2063.a, this.formelwert_type, out formel.a,     true);
        this.Xsd.Element(A2063.Gamma, this.winkelwert_type, out formel.Gamma, true);
        this.Xsd.Element(A2063.Alpha, this.winkelwert_type, out formel.Alpha, true);
    } // protected void GroupFormel90(Formel90 formel)

    /// <summary>
    ///   Liest die Beschreibung der Formel90 aus dem A2063 Stream bzw. File.
    /// </summary>
    ///  <returns>Die Formelbeschreibung</returns>
    protected Formel Formel90()
    {
        Formel90 formel = new();

        this.Xsd.ComplexType_Begin(false);

        this.GroupFormel90(formel);
        this.Xsd.Element(A2063.Multi,         this.formelwert_type, out formel.Multiplikator, false);
        if (formel.Multiplikator == null) formel.Multiplikator = new DecimalMb();

        this.Xsd.ComplexType_End();

        return formel;
    } // protected Formel Formel90()

    /// <summary>
    ///   Liest die Beschreibung der Formel91 aus dem A2063 Stream bzw. File.
    /// </summary>
    ///  <returns>Die Formelbeschreibung</returns>
    protected Formel Formel91()
    {
        Formel91 formel = new();

        this.Xsd.ComplexType_Begin(false);

        this.Xsd.Element(A2063.H,   this.formelwert_type, out formel.H,               true);
        this.GroupFormel90(formel);
        this.Xsd.Element(A2063.Multi, this.formelwert_type, out formel.Multiplikator, false);
        if (formel.Multiplikator == null) formel.Multiplikator = new DecimalMb();

        this.Xsd.ComplexType_End();

        return formel;
    } // protected Formel Formel91()

    /// <summary>
    ///   Liest die Beschreibung der Formel92 aus dem A2063 Stream bzw. File.
    /// </summary>
    ///  <returns>Die Formelbeschreibung</returns>
    protected Formel Formel92()
    {
        Formel92 formel = new();

        this.Xsd.ComplexType_Begin(false);

        this.Xsd.Element(A2063.H,   this.formelwert_type, out formel.H,               true);
        this.GroupFormel90(formel);
        this.Xsd.Element(A2063.Multi, this.formelwert_type, out formel.Multiplikator, false);
        if (formel.Multiplikator == null) formel.Multiplikator = new DecimalMb();

        this.Xsd.ComplexType_End();

        return formel;
    } // protected Formel Formel92()

    /// <summary>
    ///   Liest die Beschreibung der Formel93 aus dem A2063 Stream bzw. File.
    /// </summary>
    ///  <returns>Die Formelbeschreibung</returns>
    protected Formel Formel93()
    {
        Formel93 formel = new();

        this.Xsd.ComplexType_Begin(false);

        this.Xsd.Element(A2063.H, this.formelwert_type, out formel.H, true);
        this.GroupFormel90(formel);
        // Unlike Formel63 and Formel73, a2 is read here without a presence test and with the
        // required flag set. B2 is not accepted in its place.
        this.Xsd.Element(A2063.a2, this.formelwert_type, out formel.a2, true);
        this.Xsd.Element(A2063.Multi, this.formelwert_type, out formel.Multiplikator, false);
        if (formel.Multiplikator == null) formel.Multiplikator = new DecimalMb();

        this.Xsd.ComplexType_End();

        return formel;
    } // protected Formel Formel93()

    /// <summary>
    ///   Liest die Beschreibung der Formel96 aus dem A2063 Stream bzw. File.
    /// </summary>
    ///  <returns>Die Formelbeschreibung</returns>
    protected Formel Formel96()
    {
        Formel96 formel = new();

        this.Xsd.ComplexType_Begin(false);

        this.GroupFormel90(formel);
        formel.sx6 = this.SubFormelx6();
        this.Xsd.Element(A2063.Multi, this.formelwert_type, out formel.Multiplikator, false);
        if (formel.Multiplikator == null) formel.Multiplikator = new DecimalMb();

        this.Xsd.ComplexType_End();

        return formel;
    } // protected Formel Formel96()

    /// <summary>
    ///   Liest die Beschreibung der Formel97 aus dem A2063 Stream bzw. File.
    /// </summary>
    ///  <returns>Die Formelbeschreibung</returns>
    protected Formel Formel97()
    {
        Formel97 formel = new();

        this.Xsd.ComplexType_Begin(false);

        // As in Formel67, the x7 sub-formula precedes the a, Gamma, Alpha group.
        formel.sx7 = this.SubFormelx7();
        this.GroupFormel90(formel);
        this.Xsd.Element(A2063.Multi, this.formelwert_type, out formel.Multiplikator, false);
        if (formel.Multiplikator == null) formel.Multiplikator = new DecimalMb();

        this.Xsd.ComplexType_End();

        return formel;
    } // protected Formel Formel97()

    /// <summary>
    ///   Liest die Beschreibung der Formel98 aus dem A2063 Stream bzw. File.
    /// </summary>
    ///  <returns>Die Formelbeschreibung</returns>
    protected Formel Formel98()
    {
        Formel98 formel = new();

        this.Xsd.ComplexType_Begin(false);

        this.GroupFormel90(formel);
        formel.sx8 = this.SubFormelx8();
        this.Xsd.Element(A2063.Multi, this.formelwert_type, out formel.Multiplikator, false);
        if (formel.Multiplikator == null) formel.Multiplikator = new DecimalMb();

        this.Xsd.ComplexType_End();

        return formel;
    } // protected Formel Formel98()

    /// <summary>
    ///   Liest die Beschreibung der Formel99 aus dem A2063 Stream bzw. File.
    /// </summary>
    ///  <returns>Die Formelbeschreibung</returns>
    protected Formel Formel99()
    {
        Formel99 formel = new();

        this.Xsd.ComplexType_Begin(false);

        this.GroupFormel90(formel);
        formel.sx9 = this.SubFormelx9();
        this.Xsd.Element(A2063.Multi, this.formelwert_type, out formel.Multiplikator, false);
        if (formel.Multiplikator == null) formel.Multiplikator = new DecimalMb();

        this.Xsd.ComplexType_End();

        return formel;
    } // protected Formel Formel99()

    /// <summary>
    ///   Liest die Beschreibung der Formel100 aus dem A2063 Stream bzw. File.
    /// <para />
    /// (TYP &quot;formel100&quot;).
    /// </summary>
    /// <param name="formel">(Ausgabeargument) Die Formelbeschreibung.</param>
    protected void GroupFormel100(Formel100 formel)
    {
        // This group reads r, then Alpha, then n. n uses the formula value type, not an angle
        // type. All three are required.
        this.Xsd.Element(A2063.r, this.formelwert_type, out formel.r,     true);
        this.Xsd.Element(A2063.Alpha, this.winkelwert_type, out formel.Alpha, true);
        this.Xsd.Element(A2063.n, this.formelwert_type, out formel.n,     true);
    } // protected void GroupFormel100(Formel100 formel)

    /// <summary>
    ///   Liest die Beschreibung der Formel100 aus dem A2063 Stream bzw. File.
    /// </summary>
    ///  <returns>Die Formelbeschreibung</returns>
    protected Formel Formel100()
    {
        Formel100 formel = new();

        this.Xsd.ComplexType_Begin(false);

        this.GroupFormel100(formel);
        this.Xsd.Element(A2063.Multi,         this.formelwert_type, out formel.Multiplikator, false);
        if (formel.Multiplikator == null) formel.Multiplikator = new DecimalMb();

        this.Xsd.ComplexType_End();

        return formel;
    } // protected Formel Formel100()

    /// <summary>
    ///   Liest die Beschreibung der Formel101 aus dem A2063 Stream bzw. File.
    /// </summary>
    ///  <returns>Die Formelbeschreibung</returns>
    protected Formel Formel101()
    {
        Formel101 formel = new();

        this.Xsd.ComplexType_Begin(false);

        // As in the other height variants, H comes before the r, Alpha, n group.
        this.Xsd.Element(A2063.H,   this.formelwert_type, out formel.H,               true);
        this.GroupFormel100(formel);
        this.Xsd.Element(A2063.Multi, this.formelwert_type, out formel.Multiplikator, false);
        if (formel.Multiplikator == null) formel.Multiplikator = new DecimalMb();

        this.Xsd.ComplexType_End();

        return formel;
    } // protected Formel Formel101()

    /// <summary>
    ///   Liest die Beschreibung der Formel102 aus dem A2063 Stream bzw. File.
    /// </summary>
    ///  <returns>Die Formelbeschreibung</returns>
    protected Formel Formel102()
    {
        Formel102 formel = new();

        this.Xsd.ComplexType_Begin(false);

        this.Xsd.Element(A2063.H,   this.formelwert_type, out formel.H,               true);
        this.GroupFormel100(formel);
        this.Xsd.Element(A2063.Multi, this.formelwert_type, out formel.Multiplikator, false);
        if (formel.Multiplikator == null) formel.Multiplikator = new DecimalMb();

        this.Xsd.ComplexType_End();

        return formel;
    } // protected Formel Formel102()
} // public partial class OnFormel
