/*
 * Maps the header of an HL7 CDA clinical document onto classes that XmlSerializer reads and writes
 * in the urn:hl7-org:v3 namespace, with POCD_MT000040ClinicalDocument as the ClinicalDocument root
 * element. Each class stands for one element. Plain fields become child elements named after the
 * field, and [XmlAttribute] fields become attributes. [XmlElement] on an array writes one element
 * per item, repeated with no wrapper. A null field or array is left out of the output, so only
 * what the caller fills in is written. The body hangs off component, which leads to the structured
 * body and its sections.
 */
using System;
using System.Xml.Serialization;

[Serializable]
[XmlType(TypeName = "POCD_MT000040.ClinicalDocument", Namespace = "urn:hl7-org:v3")]
[XmlRoot("ClinicalDocument", Namespace = "urn:hl7-org:v3", IsNullable = false)]
public partial class POCD_MT000040ClinicalDocument
{
    /// <summary>
    /// Items are written as repeated realmCode elements in array order, and an empty or null array
    /// writes none.
    /// </summary>
    [XmlElement("realmCode")] public CS[] realmCode;
    /// <summary>
    /// This is its own class deriving from II, so it carries root and extension but has a schema
    /// type name of its own.
    /// </summary>
    public POCD_MT000040InfrastructureRoottypeId typeId;
    [XmlElement("templateId")] public II[] templateId;
    /// <summary>
    /// Child elements come out in the order the fields are declared here, so moving a field changes
    /// where its element appears in the document.
    /// </summary>
    public II id;
    public CE code;
    public TS effectiveTime;
    public CE confidentialityCode;
    public CS languageCode;
    public II setId;
    /// <summary>
    /// INT keeps its value as a string, so the version number is written exactly as given, with no
    /// numeric check.
    /// </summary>
    public INT versionNumber;
    [XmlElement("recordTarget")] public POCD_MT000040RecordTarget[] recordTarget;
    [XmlElement("author")] public POCD_MT000040Author[] author;
    public POCD_MT000040Custodian custodian;
    public POCD_MT000040LegalAuthenticator legalAuthenticator;
    [XmlElement("participant")] public POCD_MT000040Participant1[] participant;
    [XmlElement("inFulfillmentOf")] public POCD_MT000040InFulfillmentOf[] inFulfillmentOf;
    public POCD_MT000040Component1 componentOf;
    public POCD_MT000040Component2 component;
    /// <summary>
    /// moodCode is written on the root only when it is not null.
    /// </summary>
    [XmlAttribute] public string moodCode;
}

[Serializable]
[XmlType(TypeName = "POCD_MT000040.InfrastructureRoot.typeId", Namespace = "urn:hl7-org:v3")]
public partial class POCD_MT000040InfrastructureRoottypeId : II { }

[Serializable]
[XmlType(TypeName = "POCD_MT000040.RecordTarget", Namespace = "urn:hl7-org:v3")]
public partial class POCD_MT000040RecordTarget
{
    public POCD_MT000040PatientRole patientRole;
    /// <summary>
    /// String attributes like these are written only when set, and nothing limits which values they
    /// take.
    /// </summary>
    [XmlAttribute] public string typeCode;
    [XmlAttribute] public string contextControlCode;
}

[Serializable]
[XmlType(TypeName = "POCD_MT000040.PatientRole", Namespace = "urn:hl7-org:v3")]
public partial class POCD_MT000040PatientRole
{
    [XmlElement("id")] public II[] id;
    [XmlElement("addr")] public AD[] addr;
    public POCD_MT000040Patient patient;
    [XmlAttribute] public string classCode;
}

[Serializable]
[XmlType(TypeName = "POCD_MT000040.Patient", Namespace = "urn:hl7-org:v3")]
public partial class POCD_MT000040Patient
{
    [XmlElement("name")] public PN[] name;
    public CE administrativeGenderCode;
    public TS birthTime;
    [XmlAttribute] public string classCode;
    [XmlAttribute] public string determinerCode;
}

[Serializable]
[XmlType(TypeName = "POCD_MT000040.Author", Namespace = "urn:hl7-org:v3")]
public partial class POCD_MT000040Author
{
    public TS time;
    public POCD_MT000040AssignedAuthor assignedAuthor;
    [XmlAttribute] public string typeCode;
    [XmlAttribute] public string contextControlCode;
}

[Serializable]
[XmlType(TypeName = "POCD_MT000040.AssignedAuthor", Namespace = "urn:hl7-org:v3")]
public partial class POCD_MT000040AssignedAuthor
{
    [XmlElement("id")] public II[] id;
    /// <summary>
    /// Item is typed object, but assignedPerson is the only element declared for it, so it must
    /// hold a POCD_MT000040Person. Any other type makes XmlSerializer throw
    /// InvalidOperationException.
    /// </summary>
    [XmlElement("assignedPerson", typeof(POCD_MT000040Person))] public object Item;
    public POCD_MT000040Organization representedOrganization;
    [XmlAttribute] public string classCode;
}

[Serializable]
[XmlType(TypeName = "POCD_MT000040.Person", Namespace = "urn:hl7-org:v3")]
public partial class POCD_MT000040Person
{
    [XmlElement("name")] public PN[] name;
    [XmlAttribute] public string classCode;
    [XmlAttribute] public string determinerCode;
}

[Serializable]
[XmlType(TypeName = "POCD_MT000040.Organization", Namespace = "urn:hl7-org:v3")]
public partial class POCD_MT000040Organization
{
    [XmlElement("id")] public II[] id;
    [XmlElement("name")] public ON[] name;
    /// <summary>
    /// This nests the id of a parent organization. Author, legal authenticator and participant
    /// scoping all share POCD_MT000040Organization.
    /// </summary>
    public POCD_MT000040OrganizationPartOf asOrganizationPartOf;
    [XmlAttribute] public string classCode;
    [XmlAttribute] public string determinerCode;
}

[Serializable]
[XmlType(TypeName = "POCD_MT000040.OrganizationPartOf", Namespace = "urn:hl7-org:v3")]
public partial class POCD_MT000040OrganizationPartOf
{
    [XmlElement("id")] public II[] id;
    [XmlAttribute] public string classCode;
}

[Serializable]
[XmlType(TypeName = "POCD_MT000040.Custodian", Namespace = "urn:hl7-org:v3")]
public partial class POCD_MT000040Custodian
{
    public POCD_MT000040AssignedCustodian assignedCustodian;
    [XmlAttribute] public string typeCode;
}

[Serializable]
[XmlType(TypeName = "POCD_MT000040.AssignedCustodian", Namespace = "urn:hl7-org:v3")]
public partial class POCD_MT000040AssignedCustodian
{
    public POCD_MT000040CustodianOrganization representedCustodianOrganization;
    [XmlAttribute] public string classCode;
}

[Serializable]
[XmlType(TypeName = "POCD_MT000040.CustodianOrganization", Namespace = "urn:hl7-org:v3")]
public partial class POCD_MT000040CustodianOrganization
{
    [XmlElement("id")] public II[] id;
    [XmlAttribute] public string classCode;
    [XmlAttribute] public string determinerCode;
}

[Serializable]
[XmlType(TypeName = "POCD_MT000040.LegalAuthenticator", Namespace = "urn:hl7-org:v3")]
public partial class POCD_MT000040LegalAuthenticator
{
    public TS time;
    public CS signatureCode;
    /// <summary>
    /// POCD_MT000040AssignedEntity is also reused by POCD_MT000040Performer2 inside observations.
    /// </summary>
    public POCD_MT000040AssignedEntity assignedEntity;
    [XmlAttribute] public string typeCode;
    [XmlAttribute] public string contextControlCode;
}

[Serializable]
[XmlType(TypeName = "POCD_MT000040.AssignedEntity", Namespace = "urn:hl7-org:v3")]
public partial class POCD_MT000040AssignedEntity
{
    [XmlElement("id")] public II[] id;
    public POCD_MT000040Person assignedPerson;
    public POCD_MT000040Organization representedOrganization;
    [XmlAttribute] public string classCode;
}

[Serializable]
[XmlType(TypeName = "POCD_MT000040.Participant1", Namespace = "urn:hl7-org:v3")]
public partial class POCD_MT000040Participant1
{
    /// <summary>
    /// IVL_TS lets the participant time carry low and high bounds rather than a single instant.
    /// </summary>
    public IVL_TS time;
    public POCD_MT000040AssociatedEntity associatedEntity;
    [XmlAttribute] public string typeCode;
    [XmlAttribute] public string contextControlCode;
}

[Serializable]
[XmlType(TypeName = "POCD_MT000040.AssociatedEntity", Namespace = "urn:hl7-org:v3")]
public partial class POCD_MT000040AssociatedEntity
{
    public CE code;
    public POCD_MT000040Organization scopingOrganization;
    [XmlAttribute] public string classCode;
}

[Serializable]
[XmlType(TypeName = "POCD_MT000040.InFulfillmentOf", Namespace = "urn:hl7-org:v3")]
public partial class POCD_MT000040InFulfillmentOf
{
    public POCD_MT000040Order order;
}

[Serializable]
[XmlType(TypeName = "POCD_MT000040.Order", Namespace = "urn:hl7-org:v3")]
public partial class POCD_MT000040Order
{
    [XmlElement("id")] public II[] id;
    [XmlAttribute] public string classCode;
    [XmlAttribute] public string moodCode;
}

[Serializable]
[XmlType(TypeName = "POCD_MT000040.Component1", Namespace = "urn:hl7-org:v3")]
public partial class POCD_MT000040Component1
{
    public POCD_MT000040EncompassingEncounter encompassingEncounter;
    /// <summary>
    /// The enum has only COMP and no Specified flag, so typeCode="COMP" is always written, even
    /// when it is never set.
    /// </summary>
    [XmlAttribute] public ActRelationshipHasComponent typeCode;
}

[Serializable]
[XmlType(TypeName = "POCD_MT000040.EncompassingEncounter", Namespace = "urn:hl7-org:v3")]
public partial class POCD_MT000040EncompassingEncounter
{
    public CE code;
    public IVL_TS effectiveTime;
    [XmlAttribute] public string classCode;
    [XmlAttribute] public string moodCode;
}

[Serializable]
[XmlType(TypeName = "POCD_MT000040.Component2", Namespace = "urn:hl7-org:v3")]
public partial class POCD_MT000040Component2
{
    /// <summary>
    /// Item must hold a POCD_MT000040StructuredBody, which is written as structuredBody; any other
    /// type makes serialization fail.
    /// </summary>
    [XmlElement("structuredBody", typeof(POCD_MT000040StructuredBody))] public object Item;
}
