/*
 * Holds the human-readable section text as XmlSerializer classes: a text block mixes plain text
 * with content spans and lists, and list items hold further content spans and text.
 */
using System;
using System.Xml.Serialization;

[Serializable]
[XmlType(Namespace = "urn:hl7-org:v3")]
public partial class StrucDocText
{
    /// <summary>
    /// Children are written in array order and the Text strings after them, so text interleaved
    /// with elements loses its original order.
    /// </summary>
    [XmlElement("content", typeof(StrucDocContent))]
    [XmlElement("list", typeof(StrucDocList))]
    public object[] Items;
    [XmlText] public string[] Text;
    [XmlAttribute] public string mediaType;
}

[Serializable]
[XmlType(Namespace = "urn:hl7-org:v3")]
public partial class StrucDocContent
{
    [XmlText] public string[] Text;
    [XmlAttribute] public string ID;
}

[Serializable]
[XmlType(Namespace = "urn:hl7-org:v3")]
public partial class StrucDocList
{
    public StrucDocCaption caption;
    [XmlElement("item")] public StrucDocItem[] item;
    [XmlAttribute] public string ID;
}

[Serializable]
[XmlType(Namespace = "urn:hl7-org:v3")]
public partial class StrucDocCaption
{
    [XmlText] public string[] Text;
}

[Serializable]
[XmlType(Namespace = "urn:hl7-org:v3")]
public partial class StrucDocItem
{
    [XmlElement("content", typeof(StrucDocContent))]
    public object[] Items;
    [XmlText] public string[] Text;
}
