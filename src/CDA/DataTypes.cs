/*
 * Defines the HL7 v3 data types that the CDA classes use for identifiers, codes, text, times,
 * quantities, addresses and names, all serialized by XmlSerializer in urn:hl7-org:v3. Every type
 * derives from ANY, so each element can carry nullFlavor. The [XmlInclude] list on ANY lets a
 * member declared as ANY hold any listed subtype, which is then written with an xsi:type
 * attribute. Choice arrays for interval bounds, address parts and name parts take each child
 * element's name either from the item's runtime type or from a parallel array of names.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;

[Serializable]
[XmlInclude(typeof(II)), XmlInclude(typeof(CD)), XmlInclude(typeof(CE)), XmlInclude(typeof(CS)), XmlInclude(typeof(CR))]
[XmlInclude(typeof(ED)), XmlInclude(typeof(ST)), XmlInclude(typeof(TEL)), XmlInclude(typeof(BL)), XmlInclude(typeof(INT))]
[XmlInclude(typeof(QTY)), XmlInclude(typeof(TS)), XmlInclude(typeof(SXCM_TS)), XmlInclude(typeof(IVL_TS)), XmlInclude(typeof(IVXB_TS))]
[XmlInclude(typeof(PQ)), XmlInclude(typeof(MO)), XmlInclude(typeof(AD)), XmlInclude(typeof(EN)), XmlInclude(typeof(PN)), XmlInclude(typeof(ON))]
[XmlType(Namespace = "urn:hl7-org:v3")]
public partial class ANY
{
    /// <summary>
    /// nullFlavor is written only when it is not null.
    /// </summary>
    [XmlAttribute] public string nullFlavor;
}

[Serializable]
[XmlType(Namespace = "urn:hl7-org:v3")]
public partial class II : ANY
{
    [XmlAttribute] public string root;
    [XmlAttribute] public string extension;
    [XmlAttribute] public string assigningAuthorityName;
    /// <summary>
    /// XmlSerializer pairs displayable with displayableSpecified, so the attribute is written only
    /// when displayableSpecified is true. Setting displayable alone writes nothing.
    /// </summary>
    [XmlAttribute] public bool displayable;
    [XmlIgnore] public bool displayableSpecified;
}

[Serializable]
[XmlType(Namespace = "urn:hl7-org:v3")]
public partial class CD : ANY
{
    public ED originalText;
    [XmlElement("qualifier")] public CR[] qualifier;
    /// <summary>
    /// translation holds further CD codes, which can nest their own translations in turn.
    /// </summary>
    [XmlElement("translation")] public CD[] translation;
    [XmlAttribute] public string code;
    [XmlAttribute] public string codeSystem;
    [XmlAttribute] public string codeSystemName;
    [XmlAttribute] public string codeSystemVersion;
    [XmlAttribute] public string displayName;
}

[Serializable]
[XmlType(Namespace = "urn:hl7-org:v3")]
public partial class CE : CD { }

[Serializable]
[XmlType(Namespace = "urn:hl7-org:v3")]
public partial class CS : CE { }

[Serializable]
[XmlType(Namespace = "urn:hl7-org:v3")]
public partial class CR : ANY
{
    public CD value;
}

[Serializable]
[XmlType(Namespace = "urn:hl7-org:v3")]
public partial class ED : ANY
{
    public TEL reference;
    /// <summary>
    /// Text holds the element's character content and is written after the reference element.
    /// </summary>
    [XmlText] public string[] Text;
}

[Serializable]
[XmlType(Namespace = "urn:hl7-org:v3")]
public partial class ST : ED { }

[Serializable]
[XmlType(Namespace = "urn:hl7-org:v3")]
public partial class TEL : ANY
{
    [XmlAttribute] public string value;
}

[Serializable]
[XmlType(Namespace = "urn:hl7-org:v3")]
public partial class BL : ANY
{
    /// <summary>
    /// With DefaultValue(false), a false value is left out of the output, and a missing attribute
    /// reads back as false.
    /// </summary>
    [XmlAttribute, DefaultValue(false)] public bool value;
}

[Serializable]
[XmlType(Namespace = "urn:hl7-org:v3")]
public partial class INT : ANY
{
    /// <summary>
    /// The value is a string, so it is written exactly as given, with no check that it is a number.
    /// </summary>
    [XmlAttribute] public string value;
}

[Serializable]
[XmlType(Namespace = "urn:hl7-org:v3")]
public partial class QTY : ANY { }

[Serializable]
[XmlType(Namespace = "urn:hl7-org:v3")]
public partial class TS : QTY
{
    /// <summary>
    /// The timestamp is a plain string, and no format is enforced when it is written or read.
    /// </summary>
    [XmlAttribute] public string value;
}

[Serializable]
[XmlType(Namespace = "urn:hl7-org:v3")]
public partial class SXCM_TS : TS { }

[Serializable]
[XmlType(Namespace = "urn:hl7-org:v3")]
public partial class IVXB_TS : TS { }

[Serializable]
[XmlType(Namespace = "urn:hl7-org:v3")]
public partial class IVL_TS : SXCM_TS
{
    /// <summary>
    /// Both names map to the same type, IVXB_TS, so each element's name comes from ItemsElementName
    /// at the same index. For example, Items {a, b} with ItemsElementName {low, high} writes low
    /// from a, then high from b. The two arrays must have the same length, or serialization fails.
    /// </summary>
    [XmlElement("low", typeof(IVXB_TS))]
    [XmlElement("high", typeof(IVXB_TS))]
    [XmlChoiceIdentifier("ItemsElementName")]
    public QTY[] Items;
    /// <summary>
    /// XmlIgnore keeps this array out of the XML; it only tells the serializer which name to use
    /// for each entry of Items.
    /// </summary>
    [XmlElement("ItemsElementName")] [XmlIgnore] public ItemsChoiceType2[] ItemsElementName;
}

/// <summary>
/// Its two members name the low and high elements, and IncludeInSchema=false keeps the enum out of
/// any generated schema.
/// </summary>
[Serializable]
[XmlType(Namespace = "urn:hl7-org:v3", IncludeInSchema = false)]
public enum ItemsChoiceType2 { low, high }

[Serializable]
[XmlType(Namespace = "urn:hl7-org:v3")]
public partial class PQ : QTY
{
    [XmlAttribute] public string value;
    [XmlAttribute] public string unit;
}

[Serializable]
[XmlType(Namespace = "urn:hl7-org:v3")]
public partial class MO : QTY
{
    [XmlAttribute] public string value;
    [XmlAttribute] public string currency;
}

[Serializable]
[XmlType(Namespace = "urn:hl7-org:v3")]
public partial class AD : ANY
{
    /// <summary>
    /// Each element's name follows the item's runtime subtype; for example, an adxpcity item writes
    /// city. Array order is element order, and a plain ADXP, which is not listed, cannot be
    /// written.
    /// </summary>
    [XmlElement("country", typeof(adxpcountry))]
    [XmlElement("county", typeof(adxpcounty))]
    [XmlElement("city", typeof(adxpcity))]
    [XmlElement("postalCode", typeof(adxppostalCode))]
    [XmlElement("streetAddressLine", typeof(adxpstreetAddressLine))]
    public ADXP[] Items;
}

[Serializable]
[XmlType(Namespace = "urn:hl7-org:v3")]
public partial class ADXP : ST { }

[Serializable]
[XmlType(TypeName = "adxp.country", Namespace = "urn:hl7-org:v3")]
public partial class adxpcountry : ADXP { }

[Serializable]
[XmlType(TypeName = "adxp.county", Namespace = "urn:hl7-org:v3")]
public partial class adxpcounty : ADXP { }

[Serializable]
[XmlType(TypeName = "adxp.city", Namespace = "urn:hl7-org:v3")]
public partial class adxpcity : ADXP { }

[Serializable]
[XmlType(TypeName = "adxp.postalCode", Namespace = "urn:hl7-org:v3")]
public partial class adxppostalCode : ADXP { }

[Serializable]
[XmlType(TypeName = "adxp.streetAddressLine", Namespace = "urn:hl7-org:v3")]
public partial class adxpstreetAddressLine : ADXP { }

[Serializable]
[XmlType(Namespace = "urn:hl7-org:v3")]
public partial class EN : ANY
{
    /// <summary>
    /// given and family are chosen by runtime subtype. The Text strings are written after these
    /// elements, so text mixed in between names is not kept in its original position.
    /// </summary>
    [XmlElement("given", typeof(engiven))]
    [XmlElement("family", typeof(enfamily))]
    public ENXP[] Items;
    [XmlText] public string[] Text;
    [XmlAttribute] public string use;
}

[Serializable]
[XmlType(Namespace = "urn:hl7-org:v3")]
public partial class PN : EN { }

[Serializable]
[XmlType(Namespace = "urn:hl7-org:v3")]
public partial class ON : EN { }

[Serializable]
[XmlType(Namespace = "urn:hl7-org:v3")]
public partial class ENXP : ST { }

[Serializable]
[XmlType(TypeName = "en.given", Namespace = "urn:hl7-org:v3")]
public partial class engiven : ENXP { }

[Serializable]
[XmlType(TypeName = "en.family", Namespace = "urn:hl7-org:v3")]
public partial class enfamily : ENXP { }
