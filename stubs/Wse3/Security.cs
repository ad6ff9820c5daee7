// Minimal replacement for the WSE 3.0 types the files under src/Microsoft/Web/Services3 use, since no package serves WSE 3.0.
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Web.Services.Protocols;
using System.Xml;
using Microsoft.Web.Services3.Security.Cryptography;
using Microsoft.Web.Services3.Security.Tokens;

namespace Microsoft.Web.Services3.Security
{
    // The wsse:Security header of a message.
    internal class Security
    {
        private readonly SecurityTokenCollection tokens = new SecurityTokenCollection();
        public SecurityTokenCollection Tokens { get { return tokens; } }
    }

    internal class SecurityFault : SoapHeaderException
    {
        private const string Wsse = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd";
        public static readonly XmlQualifiedName InvalidSecurityCode = new XmlQualifiedName("InvalidSecurity", Wsse);
        public static readonly XmlQualifiedName SecurityTokenUnavailableCode = new XmlQualifiedName("SecurityTokenUnavailable", Wsse);
        public static readonly XmlQualifiedName UnsupportedAlgorithmCode = new XmlQualifiedName("UnsupportedAlgorithm", Wsse);

        public SecurityFault(string message, XmlQualifiedName code) : base(message, code) { }
        public SecurityFault(string message, XmlQualifiedName code, Exception innerException) : base(message, code, innerException) { }
    }

    internal class SecurityFormatException : FormatException
    {
        public const string InvalidSecurityTokenReferenceInTransform = "InvalidSecurityTokenReferenceInTransform";
    }

    internal class TrustFormatException : FormatException
    {
        public TrustFormatException(string message) : base(message) { }
    }

    // wst:BinarySecret: key material in base64.
    internal class BinarySecret
    {
        private const string Wst = "http://schemas.xmlsoap.org/ws/2005/02/trust";

        public BinarySecret(byte[] value) { Value = value; }
        public BinarySecret(XmlElement element) { Value = Convert.FromBase64String(Microsoft.Web.Services3.Utility.GetNodeText(element, true)); }

        public byte[] Value { get; private set; }

        public XmlElement GetXml(XmlDocument document)
        {
            XmlElement element = document.CreateElement("wst", "BinarySecret", Wst);
            element.InnerText = Convert.ToBase64String(Value);
            return element;
        }
    }

    // xenc:CipherData with its xenc:CipherValue.
    internal class CipherData
    {
        public CipherData() { }

        public CipherData(XmlElement element)
        {
            foreach (XmlNode n in element.ChildNodes)
                if (n.LocalName == "CipherValue" && n.NamespaceURI == EncryptedXml.XmlEncNamespaceUrl)
                    CipherValue = Convert.FromBase64String(Microsoft.Web.Services3.Utility.GetNodeText((XmlElement)n, true));
        }

        public byte[] CipherValue { get; set; }

        public XmlElement GetXml(XmlDocument document)
        {
            XmlElement element = document.CreateElement("xenc", "CipherData", EncryptedXml.XmlEncNamespaceUrl);
            element.AppendChild(document.CreateElement("xenc", "CipherValue", EncryptedXml.XmlEncNamespaceUrl)).InnerText = Convert.ToBase64String(CipherValue);
            return element;
        }
    }

    // xenc:ReferenceList: the URIs of its xenc:DataReference children.
    internal class ReferenceList : List<string>
    {
        public ReferenceList() { }

        public ReferenceList(XmlElement element)
        {
            foreach (XmlNode n in element.ChildNodes)
                if (n.LocalName == "DataReference" && n.NamespaceURI == EncryptedXml.XmlEncNamespaceUrl)
                    Add(((XmlElement)n).GetAttribute("URI"));
        }

        public XmlElement GetXml(XmlDocument document)
        {
            XmlElement element = document.CreateElement("xenc", "ReferenceList", EncryptedXml.XmlEncNamespaceUrl);
            foreach (string uri in this)
                ((XmlElement)element.AppendChild(document.CreateElement("xenc", "DataReference", EncryptedXml.XmlEncNamespaceUrl))).SetAttribute("URI", uri);
            return element;
        }
    }

    internal static class MessageSignature
    {
        // Exclusive canonicalization uses the transform of Security.Xml; other algorithms come from CryptoConfig.
        public static Transform CreateTransform(string algorithm, string prefixList)
        {
            if (algorithm == SignedXml.XmlDsigExcC14NTransformUrl)
                return new Xml.XmlDsigExcC14NTransform(prefixList);
            if (algorithm == SignedXml.XmlDsigExcC14NWithCommentsTransformUrl)
                return new Xml.XmlDsigExcC14NWithCommentsTransform(prefixList);
            return CryptoConfig.CreateFromName(algorithm) as Transform;
        }
    }

    // wsse:SecurityTokenReference with a wsse:Reference to a token by id.
    internal class SecurityTokenReference : KeyInfoClause
    {
        private const string Wsse = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd";

        public SecurityTokenReference() { }
        public SecurityTokenReference(XmlElement element) { LoadXml(element); }

        public string Reference { get; set; }
        public string ValueType { get; set; }

        public override XmlElement GetXml() { return GetXml(new XmlDocument()); }

        public XmlElement GetXml(XmlDocument document)
        {
            XmlElement element = document.CreateElement("wsse", "SecurityTokenReference", Wsse);
            if (Reference != null)
            {
                XmlElement reference = (XmlElement)element.AppendChild(document.CreateElement("wsse", "Reference", Wsse));
                reference.SetAttribute("URI", Reference.StartsWith("#", StringComparison.Ordinal) ? Reference : "#" + Reference);
                if (ValueType != null)
                    reference.SetAttribute("ValueType", ValueType);
            }
            return element;
        }

        public override void LoadXml(XmlElement element)
        {
            Reference = null;
            ValueType = null;
            foreach (XmlNode n in element.ChildNodes)
                if (n.LocalName == "Reference" && n.NamespaceURI == Wsse)
                {
                    XmlElement reference = (XmlElement)n;
                    Reference = reference.GetAttribute("URI").TrimStart('#');
                    if (reference.HasAttribute("ValueType"))
                        ValueType = reference.GetAttribute("ValueType");
                }
        }
    }
}

namespace Microsoft.Web.Services3.Security.Utility
{
    // A wsu date-time element; times are kept local and written in UTC.
    internal abstract class UtilityTime
    {
        private const string Wsu = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-utility-1.0.xsd";

        protected UtilityTime(DateTime value) { Value = value; }
        protected UtilityTime(XmlElement element) { Value = XmlConvert.ToDateTime(Microsoft.Web.Services3.Utility.GetNodeText(element, true), XmlDateTimeSerializationMode.Local); }

        public DateTime Value { get; private set; }

        public XmlElement GetXml(XmlDocument document)
        {
            XmlElement element = document.CreateElement("wsu", GetType().Name, Wsu);
            element.InnerText = XmlConvert.ToString(Value.ToUniversalTime(), "yyyy-MM-ddTHH:mm:ssZ");
            return element;
        }
    }

    internal class Created : UtilityTime
    {
        public Created(DateTime value) : base(value) { }
        public Created(XmlElement element) : base(element) { }
        public bool IsPostDated() { return Value > DateTime.Now; }
    }

    internal class Expires : UtilityTime
    {
        public Expires(DateTime created, long ttlInSeconds) : base(created.AddSeconds(ttlInSeconds)) { }
        public Expires(DateTime value) : base(value) { }
        public Expires(XmlElement element) : base(element) { }
        public bool IsExpired() { return DateTime.Now > Value; }
    }
}

namespace Microsoft.Web.Services3.Security.Tokens
{
    internal abstract class SecurityToken
    {
        private readonly string id = "SecurityToken-" + Guid.NewGuid().ToString();

        public string Id { get { return id; } }
        public abstract bool IsCurrent { get; }
        public abstract KeyAlgorithm Key { get; }
        public abstract KeyInfo AttachedReference { get; }
        public abstract KeyInfo UnattachedReference { get; }
    }

    internal interface IMutableSecurityToken
    {
        void Mutate();
    }

    // A token carried as wsse:BinarySecurityToken, referenced by its id.
    internal abstract class BinarySecurityToken : SecurityToken
    {
        private readonly string valueType;
        private readonly byte[] rawData;

        protected BinarySecurityToken(string valueType, byte[] rawData)
        {
            this.valueType = valueType;
            this.rawData = rawData;
        }

        public override KeyInfo AttachedReference
        {
            get
            {
                KeyInfo keyInfo = new KeyInfo();
                keyInfo.AddClause(new SecurityTokenReference { Reference = Id, ValueType = valueType });
                return keyInfo;
            }
        }

        // The token as the STR-Transform puts it in place of a reference to it.
        public XmlElement GetSTRTransformXml(XmlDocument document, string prefix, string ns)
        {
            XmlElement element = document.CreateElement(prefix, "BinarySecurityToken", ns);
            element.SetAttribute("ValueType", valueType);
            element.SetAttribute("EncodingType", "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-soap-message-security-1.0#Base64Binary");
            element.InnerText = Convert.ToBase64String(rawData);
            return element;
        }
    }

    internal class X509SecurityToken : BinarySecurityToken
    {
        private readonly X509Certificate2 certificate;
        private KeyAlgorithm key, publicKey;

        public X509SecurityToken(X509Certificate2 certificate)
            : base("http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-x509-token-profile-1.0#X509v3", certificate.RawData)
        {
            this.certificate = certificate;
        }

        public X509Certificate2 Certificate { get { return certificate; } }
        public override bool IsCurrent { get { return DateTime.Now >= certificate.NotBefore && DateTime.Now <= certificate.NotAfter; } }
        public override KeyAlgorithm Key { get { return key ?? (key = certificate.HasPrivateKey ? new KeyAlgorithm(certificate.PrivateKey) : PublicKey); } }
        public KeyAlgorithm PublicKey { get { return publicKey ?? (publicKey = new KeyAlgorithm(certificate.PublicKey.Key)); } }

        public override KeyInfo UnattachedReference
        {
            get
            {
                KeyInfo keyInfo = new KeyInfo();
                keyInfo.AddClause(new KeyInfoX509Data(certificate));
                return keyInfo;
            }
        }
    }

    internal class SecurityTokenCollection : List<SecurityToken> { }

    internal static class SecurityTokenManager
    {
        // A reference by id or a certificate is looked up among the tokens of the current message;
        // a certificate not found there becomes a token of its own.
        public static SecurityToken GetTokenFromKeyInfo(KeyInfo keyInfo)
        {
            SoapContext context = SoapContext.Current;
            foreach (KeyInfoClause clause in keyInfo)
            {
                SecurityTokenReference str = clause as SecurityTokenReference;
                KeyInfoX509Data data = clause as KeyInfoX509Data;
                if (context != null)
                    foreach (SecurityToken token in context.Security.Tokens)
                    {
                        if (str != null && str.Reference != null && str.Reference.TrimStart('#') == token.Id)
                            return token;
                        if (data != null && data.Certificates != null && token is X509SecurityToken && data.Certificates.Contains(((X509SecurityToken)token).Certificate))
                            return token;
                    }
                if (data != null && data.Certificates != null && data.Certificates.Count > 0)
                    return new X509SecurityToken(new X509Certificate2((X509Certificate)data.Certificates[0]));
            }
            return null;
        }
    }
}

namespace Microsoft.Web.Services3.Security.Cryptography
{
    internal class KeyAlgorithm
    {
        public KeyAlgorithm(AsymmetricAlgorithm key) { KeyExchangeFormatter = new KeyExchangeFormatter((RSA)key); }
        public KeyExchangeFormatter KeyExchangeFormatter { get; private set; }
    }

    // RSA-OAEP key transport.
    internal class KeyExchangeFormatter
    {
        private readonly RSA rsa;

        public KeyExchangeFormatter(RSA rsa) { this.rsa = rsa; }

        public string AlgorithmURI { get { return EncryptedXml.XmlEncRSAOAEPUrl; } }
        public string Parameters { get; set; }
        public byte[] EncryptKey(byte[] key) { return EncryptedXml.EncryptKey(key, rsa, true); }
        public byte[] DecryptKey(byte[] cipher) { return EncryptedXml.DecryptKey(cipher, rsa, true); }
    }

    internal static class RandomKeyGenerator
    {
        public static byte[] GetBytes(int size)
        {
            byte[] bytes = new byte[size];
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
                rng.GetBytes(bytes);
            return bytes;
        }
    }
}

namespace Microsoft.Web.Services3.Security.Xml
{
    internal class CanonicalXmlNodeList : XmlNodeList
    {
        private readonly List<XmlNode> nodes = new List<XmlNode>();

        public void Add(XmlNode node) { nodes.Add(node); }
        public override int Count { get { return nodes.Count; } }
        public override XmlNode Item(int index) { return nodes[index]; }
        public override System.Collections.IEnumerator GetEnumerator() { return nodes.GetEnumerator(); }
    }

    // ds:CanonicalizationMethod with an optional ec:InclusiveNamespaces prefix list.
    internal class CanonicalizationMethod
    {
        public CanonicalizationMethod(string algorithm, string prefixList)
        {
            Algorithm = algorithm;
            PrefixList = prefixList;
        }

        public CanonicalizationMethod(XmlElement element)
        {
            Algorithm = element.GetAttribute("Algorithm");
            foreach (XmlNode n in element.ChildNodes)
                if (n.LocalName == "InclusiveNamespaces" && n.NamespaceURI == SignedXml.XmlDsigExcC14NTransformUrl)
                    PrefixList = ((XmlElement)n).GetAttribute("PrefixList");
        }

        public string Algorithm { get; private set; }
        public string PrefixList { get; private set; }

        public XmlElement GetXml(XmlDocument document)
        {
            XmlElement element = document.CreateElement("ds", "CanonicalizationMethod", SignedXml.XmlDsigNamespaceUrl);
            element.SetAttribute("Algorithm", Algorithm);
            if (!string.IsNullOrEmpty(PrefixList))
                ((XmlElement)element.AppendChild(document.CreateElement("ec", "InclusiveNamespaces", SignedXml.XmlDsigExcC14NTransformUrl))).SetAttribute("PrefixList", PrefixList);
            return element;
        }
    }

    // Feeds canonical bytes into a hash; with finalBlock the hash is completed.
    internal class CanonicalHashEncoder
    {
        private readonly HashAlgorithm hash;
        private readonly bool finalBlock;

        public CanonicalHashEncoder(HashAlgorithm hash, bool finalBlock)
        {
            this.hash = hash;
            this.finalBlock = finalBlock;
        }

        public void Write(byte[] data)
        {
            if (finalBlock)
                hash.TransformFinalBlock(data, 0, data.Length);
            else
                hash.TransformBlock(data, 0, data.Length, null, 0);
        }
    }

    // Exclusive canonicalization, handed on to System.Security.Cryptography.Xml.XmlDsigExcC14NTransform.
    internal class CanonicalizationDriver
    {
        private Transform transform;

        public bool IncludeComments { get; set; }
        public string InclusiveNamespacesPrefixList { get; set; }

        // A reader is loaded into a document; an element is copied into a document of its own with
        // the namespace declarations in scope.
        public void SetInput(object input)
        {
            transform = new System.Security.Cryptography.Xml.XmlDsigExcC14NTransform(IncludeComments, InclusiveNamespacesPrefixList);
            XmlReader reader = input as XmlReader;
            XmlElement element = input as XmlElement;
            if (reader != null || element != null)
            {
                XmlDocument document = new XmlDocument();
                document.PreserveWhitespace = true;
                if (reader != null)
                    document.Load(reader);
                else
                {
                    XmlElement copy = (XmlElement)document.AppendChild(document.ImportNode(element, true));
                    for (XmlNode p = element.ParentNode; p is XmlElement; p = p.ParentNode)
                        foreach (XmlAttribute a in p.Attributes)
                            if (a.NamespaceURI == "http://www.w3.org/2000/xmlns/" && !copy.HasAttribute(a.Name))
                                copy.SetAttributeNode((XmlAttribute)document.ImportNode(a, true));
                }
                input = document;
            }
            transform.LoadInput(input);
        }

        public MemoryStream GetMemoryStream()
        {
            MemoryStream output = new MemoryStream();
            ((Stream)transform.GetOutput(typeof(Stream))).CopyTo(output);
            output.Position = 0;
            return output;
        }

        public void WriteTo(CanonicalHashEncoder encoder)
        {
            encoder.Write(GetMemoryStream().ToArray());
        }
    }
}
