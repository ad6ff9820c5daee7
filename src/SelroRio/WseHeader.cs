using System.Linq;
using System.ServiceModel.Channels;
using System.Xml;
using System.Xml.Linq;

namespace SelroRio
{
    /// <summary>
    /// wsse:Security header holding the timestamp, the binary token and the signature built by
    /// ClientMessageInspector, written as they are so that the signature still verifies.
    /// </summary>
    public class WseHeader : MessageHeader
    {
        private const string WsseNamespace = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd";

        private readonly XElement timestamp;
        private readonly XElement binarytoken;
        private readonly XmlElement signature;

        public WseHeader(XElement timestamp, XElement binarytoken, XmlElement signature)
        {
            this.timestamp = timestamp;
            this.binarytoken = binarytoken;
            this.signature = signature;
        }

        public override string Name { get { return "Security"; } }

        public override string Namespace { get { return WsseNamespace; } }

        protected override void OnWriteStartHeader(XmlDictionaryWriter writer, MessageVersion messageVersion)
        {
            writer.WriteStartElement("wsse", Name, Namespace);
            // The signature was computed with the timestamp's namespaces in scope, and its
            // canonicalization keeps the prefixes it lists: the header puts them in scope for the
            // signature as well, so that it verifies where it is.
            foreach (XAttribute ns in timestamp.Attributes().Where(a => a.IsNamespaceDeclaration && a.Name.LocalName != "wsse"))
                writer.WriteAttributeString("xmlns", ns.Name.LocalName, null, ns.Value);
        }

        protected override void OnWriteHeaderContents(XmlDictionaryWriter writer, MessageVersion messageVersion)
        {
            timestamp.WriteTo(writer);
            binarytoken.WriteTo(writer);
            signature.WriteTo(writer);
        }
    }
}
