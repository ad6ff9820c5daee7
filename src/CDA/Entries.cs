/*
 * Describes the body of a CDA document for XmlSerializer. A structured body holds sections, each
 * section holds narrative text and coded entries, and each entry wraps one clinical statement: an
 * act, observation, encounter, procedure, supply or financial transaction. Statements nest further
 * statements through entryRelationship, so an observation can hold acts that hold observations to
 * any depth. Attributes typed as enums have no Specified flag, so they are always written, and
 * when left unset they take the enum's first member.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;

[Serializable]
[XmlType(TypeName = "POCD_MT000040.StructuredBody", Namespace = "urn:hl7-org:v3")]
public partial class POCD_MT000040StructuredBody
{
    [XmlElement("component")] public POCD_MT000040Component3[] component;
    [XmlAttribute] public string classCode;
    [XmlAttribute] public string moodCode;
}

[Serializable]
[XmlType(TypeName = "POCD_MT000040.Component3", Namespace = "urn:hl7-org:v3")]
public partial class POCD_MT000040Component3
{
    public POCD_MT000040Section section;
    /// <summary>
    /// With only COMP in the enum, every section component writes typeCode="COMP".
    /// </summary>
    [XmlAttribute] public ActRelationshipHasComponent typeCode;
}

[Serializable]
[XmlType(TypeName = "POCD_MT000040.Section", Namespace = "urn:hl7-org:v3")]
public partial class POCD_MT000040Section
{
    public CE code;
    public ST title;
    public StrucDocText text;
    [XmlElement("entry")] public POCD_MT000040Entry[] entry;
    [XmlAttribute] public string ID;
    [XmlAttribute] public string classCode;
    [XmlAttribute] public string moodCode;
}

[Serializable]
[XmlType(TypeName = "POCD_MT000040.Entry", Namespace = "urn:hl7-org:v3")]
public partial class POCD_MT000040Entry
{
    /// <summary>
    /// The element name comes from the runtime type of Item. A POCD_MT000040Observation writes
    /// observation, and the financial transaction writes FinancialTransaction with a capital F. Any
    /// type not listed makes serialization fail.
    /// </summary>
    [XmlElement("FinancialTransaction", typeof(POCD_MT000040FinancialTransaction_ext))]
    [XmlElement("act", typeof(POCD_MT000040Act))]
    [XmlElement("encounter", typeof(POCD_MT000040Encounter))]
    [XmlElement("observation", typeof(POCD_MT000040Observation))]
    [XmlElement("procedure", typeof(POCD_MT000040Procedure))]
    [XmlElement("supply", typeof(POCD_MT000040Supply))]
    public object Item;
    [XmlAttribute] public x_ActRelationshipEntry typeCode;
    [XmlAttribute] public bool contextConductionInd;
    /// <summary>
    /// contextConductionInd is written only when this flag is true.
    /// </summary>
    [XmlIgnore] public bool contextConductionIndSpecified;
}

[Serializable]
[XmlType(TypeName = "POCD_MT000040.EntryRelationship", Namespace = "urn:hl7-org:v3")]
public partial class POCD_MT000040EntryRelationship
{
    /// <summary>
    /// These are the same choices as an entry's, minus procedure and financial transaction, so
    /// those two cannot be nested inside another statement.
    /// </summary>
    [XmlElement("act", typeof(POCD_MT000040Act))]
    [XmlElement("encounter", typeof(POCD_MT000040Encounter))]
    [XmlElement("observation", typeof(POCD_MT000040Observation))]
    [XmlElement("supply", typeof(POCD_MT000040Supply))]
    public object Item;
    /// <summary>
    /// An unset typeCode writes COMP, the first member; RSON, CAUS, REFR, SAS and SUBJ must be set
    /// explicitly.
    /// </summary>
    [XmlAttribute] public x_ActRelationshipEntryRelationship typeCode;
    /// <summary>
    /// A false value is omitted from the output, so inversionInd appears only when it is true.
    /// </summary>
    [XmlAttribute, DefaultValue(false)] public bool inversionInd;
}

[Serializable]
[XmlType(TypeName = "POCD_MT000040.Act", Namespace = "urn:hl7-org:v3")]
public partial class POCD_MT000040Act
{
    public CD code;
    public ED text;
    [XmlElement("entryRelationship")] public POCD_MT000040EntryRelationship[] entryRelationship;
    /// <summary>
    /// An unset classCode writes ACT, and moodCode can only be EVN.
    /// </summary>
    [XmlAttribute] public x_ActClassDocumentEntryAct classCode;
    [XmlAttribute] public x_DocumentActMood moodCode;
}

[Serializable]
[XmlType(TypeName = "POCD_MT000040.Observation", Namespace = "urn:hl7-org:v3")]
public partial class POCD_MT000040Observation
{
    public CD code;
    public ED text;
    public IVL_TS effectiveTime;
    /// <summary>
    /// Each value is written with xsi:type naming its subtype. For example, a PQ gives a value
    /// element with xsi:type PQ plus value and unit attributes. The subtype must be one that ANY
    /// includes.
    /// </summary>
    [XmlElement("value")] public ANY[] value;
    [XmlElement("performer")] public POCD_MT000040Performer2[] performer;
    [XmlElement("entryRelationship")] public POCD_MT000040EntryRelationship[] entryRelationship;
    [XmlAttribute] public string classCode;
    /// <summary>
    /// An unset moodCode writes PRMS, the first member, so an observation of something that
    /// happened needs EVN set.
    /// </summary>
    [XmlAttribute] public x_ActMoodDocumentObservation moodCode;
}

[Serializable]
[XmlType(TypeName = "POCD_MT000040.Procedure", Namespace = "urn:hl7-org:v3")]
public partial class POCD_MT000040Procedure
{
    public CE priorityCode;
    [XmlAttribute] public string classCode;
    /// <summary>
    /// The enum has only PRMS, so every procedure is written with moodCode="PRMS".
    /// </summary>
    [XmlAttribute] public x_DocumentProcedureMood moodCode;
}

[Serializable]
[XmlType(TypeName = "POCD_MT000040.Encounter", Namespace = "urn:hl7-org:v3")]
public partial class POCD_MT000040Encounter
{
    public CD code;
    public IVL_TS effectiveTime;
    public CE priorityCode;
    [XmlAttribute] public string classCode;
    /// <summary>
    /// An unset moodCode writes APT.
    /// </summary>
    [XmlAttribute] public x_DocumentEncounterMood moodCode;
}

[Serializable]
[XmlType(TypeName = "POCD_MT000040.Supply", Namespace = "urn:hl7-org:v3")]
public partial class POCD_MT000040Supply
{
    [XmlElement("id")] public II[] id;
    public CD code;
    /// <summary>
    /// Because IVL_TS derives from SXCM_TS, an item can be an interval, which is written with
    /// xsi:type IVL_TS.
    /// </summary>
    [XmlElement("effectiveTime")] public SXCM_TS[] effectiveTime;
    public BL independentInd;
    public PQ quantity;
    public POCD_MT000040Product product;
    [XmlElement("entryRelationship")] public POCD_MT000040EntryRelationship[] entryRelationship;
    /// <summary>
    /// Unset, these write classCode="SPLY" and moodCode="RQO".
    /// </summary>
    [XmlAttribute] public ActClassSupply classCode;
    [XmlAttribute] public x_DocumentSubstanceMood moodCode;
}

[Serializable]
[XmlType(TypeName = "POCD_MT000040.FinancialTransaction_ext", Namespace = "urn:hl7-org:v3")]
public partial class POCD_MT000040FinancialTransaction_ext
{
    public CD code;
    public TS effectiveTime;
    public MO amt;
    /// <summary>
    /// This uses the same enums as a supply, so an unset transaction also writes SPLY and RQO.
    /// </summary>
    [XmlAttribute] public ActClassSupply classCode;
    [XmlAttribute] public x_DocumentSubstanceMood moodCode;
}

[Serializable]
[XmlType(TypeName = "POCD_MT000040.Performer2", Namespace = "urn:hl7-org:v3")]
public partial class POCD_MT000040Performer2
{
    public POCD_MT000040AssignedEntity assignedEntity;
}

[Serializable]
[XmlType(TypeName = "POCD_MT000040.Product", Namespace = "urn:hl7-org:v3")]
public partial class POCD_MT000040Product
{
    public POCD_MT000040ManufacturedProduct manufacturedProduct;
    [XmlAttribute] public string typeCode;
}

[Serializable]
[XmlType(TypeName = "POCD_MT000040.ManufacturedProduct", Namespace = "urn:hl7-org:v3")]
public partial class POCD_MT000040ManufacturedProduct
{
    [XmlElement("id")] public II[] id;
    /// <summary>
    /// Item must hold a POCD_MT000040LabeledDrug, written as manufacturedLabeledDrug.
    /// </summary>
    [XmlElement("manufacturedLabeledDrug", typeof(POCD_MT000040LabeledDrug))] public object Item;
}

[Serializable]
[XmlType(TypeName = "POCD_MT000040.LabeledDrug", Namespace = "urn:hl7-org:v3")]
public partial class POCD_MT000040LabeledDrug
{
    public CE code;
    [XmlAttribute] public string classCode;
    /// <summary>
    /// The only member is KIND, so every labeled drug writes determinerCode="KIND".
    /// </summary>
    [XmlAttribute] public EntityDeterminerDetermined determinerCode;
}

[Serializable]
[XmlType(Namespace = "urn:hl7-org:v3")]
public enum ActRelationshipHasComponent { COMP }

[Serializable]
[XmlType(Namespace = "urn:hl7-org:v3")]
public enum x_ActRelationshipEntry { COMP }

/// <summary>
/// Member order matters here: COMP comes first, so it is what any unset typeCode of this type
/// writes.
/// </summary>
[Serializable]
[XmlType(Namespace = "urn:hl7-org:v3")]
public enum x_ActRelationshipEntryRelationship { COMP, RSON, CAUS, REFR, SAS, SUBJ }

[Serializable]
[XmlType(Namespace = "urn:hl7-org:v3")]
public enum x_ActClassDocumentEntryAct { ACT, ACCM }

[Serializable]
[XmlType(Namespace = "urn:hl7-org:v3")]
public enum x_DocumentActMood { EVN }

/// <summary>
/// PRMS is first, which makes it the moodCode written by an observation whose moodCode is never
/// set.
/// </summary>
[Serializable]
[XmlType(Namespace = "urn:hl7-org:v3")]
public enum x_ActMoodDocumentObservation { PRMS, RQO, DEF, EVN }

[Serializable]
[XmlType(Namespace = "urn:hl7-org:v3")]
public enum x_DocumentProcedureMood { PRMS }

[Serializable]
[XmlType(Namespace = "urn:hl7-org:v3")]
public enum x_DocumentEncounterMood { APT, EVN }

[Serializable]
[XmlType(Namespace = "urn:hl7-org:v3")]
public enum x_DocumentSubstanceMood { RQO, EVN }

[Serializable]
[XmlType(Namespace = "urn:hl7-org:v3")]
public enum ActClassSupply { SPLY, XACT }

[Serializable]
[XmlType(Namespace = "urn:hl7-org:v3")]
public enum EntityDeterminerDetermined { KIND }
