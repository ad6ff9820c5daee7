// Minimal replacement for the WSE 3.0 types the files under src/Microsoft/Web/Services3 use, since no package serves WSE 3.0.
using System;
using System.Collections.Generic;
using System.Xml;

namespace Microsoft.Web.Services3.Design
{
    internal abstract class SoapFilter { }

    internal class FilterCreationContext { }

    internal enum MessageProtectionOrder { SignBeforeEncrypt, EncryptBeforeSign }

    internal static class MessageProtectionOrderHelper
    {
        public static bool IsDefined(MessageProtectionOrder value) { return Enum.IsDefined(typeof(MessageProtectionOrder), value); }
    }

    // Keeps the protection elements it reads and writes them back unchanged.
    internal class EndpointProtectionRequirements
    {
        private string innerXml;

        public void WriteInnerXml(XmlWriter writer)
        {
            if (innerXml != null)
                writer.WriteRaw(innerXml);
        }

        public void ReadInnerXml(XmlReader reader)
        {
            innerXml = null;
            while (reader.MoveToContent() == XmlNodeType.Element)
                innerXml += reader.ReadOuterXml();
        }
    }

    internal class Policy
    {
        public Policy(PolicyAssertion[] assertions) { Assertions = new List<PolicyAssertion>(assertions); }
        public IList<PolicyAssertion> Assertions { get; private set; }
    }

    // Each assertion is written inside an element naming its type, so that reading creates it again.
    internal class Policies : Dictionary<string, Policy>
    {
        public void WriteXml(XmlWriter writer)
        {
            writer.WriteStartElement("policies");
            foreach (KeyValuePair<string, Policy> policy in this)
            {
                writer.WriteStartElement("policy");
                writer.WriteAttributeString("name", policy.Key);
                foreach (PolicyAssertion assertion in policy.Value.Assertions)
                {
                    writer.WriteStartElement("assertion");
                    writer.WriteAttributeString("type", assertion.GetType().AssemblyQualifiedName);
                    assertion.WriteXml(writer);
                    writer.WriteFullEndElement();
                }
                writer.WriteFullEndElement();
            }
            writer.WriteFullEndElement();
        }

        public void ReadXml(XmlReader reader)
        {
            reader.MoveToContent();
            reader.ReadStartElement("policies");
            while (reader.MoveToContent() == XmlNodeType.Element)
            {
                string name = reader.GetAttribute("name");
                List<PolicyAssertion> assertions = new List<PolicyAssertion>();
                reader.ReadStartElement("policy");
                while (reader.MoveToContent() == XmlNodeType.Element)
                {
                    PolicyAssertion assertion = (PolicyAssertion)Activator.CreateInstance(Type.GetType(reader.GetAttribute("type"), true));
                    reader.ReadStartElement("assertion");
                    reader.MoveToContent();
                    assertion.ReadXml(reader, new Dictionary<string, Type>());
                    reader.MoveToContent();
                    reader.ReadEndElement();
                    assertions.Add(assertion);
                }
                reader.ReadEndElement();
                this[name] = new Policy(assertions.ToArray());
            }
            reader.ReadEndElement();
        }
    }
}
