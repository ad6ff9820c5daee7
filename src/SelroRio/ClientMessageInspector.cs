/*
 * Signs each outgoing WCF client request with a WS-Security header. CustomEndpointBehavior builds
 * a ClientMessageInspector, copies its settings into it and registers it with the client runtime.
 * On each send, BeforeSendRequest builds a timestamp, a binary security token carrying the
 * certificate found by serial number, and an XML signature whose single reference points at the
 * timestamp's wsu:Id, then adds all three to the request headers through a WseHeader.
 * SignedXmlWithId lets the signer resolve that namespace-qualified Id, and UpdateXmlSignature
 * breaks the signature value into 76-character lines after signing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using System.Security.Cryptography.X509Certificates;
using System.Xml;
using SelroRio.CVPService;
using System.Net;
using System.Xml.Serialization;
using System.IO;
using System.Security.Cryptography.Xml;
using Microsoft.Web.Services3.Security;

namespace SelroRio
{
/// <summary>
/// Settings are filled in by CustomEndpointBehavior before registration; BeforeSendRequest reads
/// _certificate_sn to pick the signing certificate and DEBUG to decide whether to dump the message.
/// </summary>
public class ClientMessageInspector : IClientMessageInspector
{
    public string _endpoint_to;
    /// <summary>
    /// May contain spaces and letters in either case, since GetCertificateFromStore strips spaces
    /// and upper-cases it before matching.
    /// </summary>
    public string _certificate_sn;
    public string _cfoperatore;
    public bool AmbienteTest;
    /// <summary>
    /// When true, each signed request is written to a fixed file path before it is sent.
    /// </summary>
    public bool DEBUG = false;
    public string INIBasePath;
   

    /// <summary>
    /// The format writes a literal Z with no conversion, so callers must pass UTC times; a time of
    /// 14:05:09.123 renders as ...T14:05:09.123Z.
    /// </summary>
    private static class TimestampConstants
    {
        public const string Prefix = "wsu";
        public static System.Xml.Linq.XNamespace NamespaceUri = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-utility-1.0.xsd";
        public const string Timestamp = "Timestamp";
        public const string IdAttribute = "Id";
        public const string Created = "Created";
        public const string Expires = "Expires";
        public const string DateTimeStringFormat = "yyyy-MM-ddTHH:mm:ss.fffZ";
    }

    /// <summary>
    /// Names and type URIs for the wsse:BinarySecurityToken, which carries the certificate as
    /// Base64 X.509v3 data.
    /// </summary>
    private static class BinaryTokenConstants
    {
        public static System.Xml.Linq.XNamespace NamespaceUri = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd";
        public const string BinarySecurityToken = "BinarySecurityToken";
        public const string EncodingType = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-soap-message-security-1.0#Base64Binary";
        public const string ValueType = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-x509-token-profile-1.0#X509v3";
        public const string EncodingTypeString = "EncodingType";
        public const string ValueTypeString = "ValueType";
        public const string idString = "Id";
       


    }

    /// <summary>
    /// Algorithm URIs for the signature: exclusive canonicalization, SHA-1 digest and RSA-SHA1
    /// signing.
    /// </summary>
    private static class SignatureConstants
    {
        public static System.Xml.Linq.XNamespace NamespaceUri = "http://www.w3.org/2000/09/xmldsig#";
        public const string prefix = "";
        public const string Algorithm = "Algorithm";
        public const string CanonicalAlgorithmValue = "http://www.w3.org/2001/10/xml-exc-c14n#";
        public const string CanonicalizationMethod = "CanonicalizationMethod";
        public const string DigestMethod = "DigestMethod";
        public const string DigestAlgorithmValue = "http://www.w3.org/2000/09/xmldsig#sha1";
        public const string DigestValue = "DigestValue";
        public const string KeyInfo = "KeyInfo";
        public const string Reference = "Reference";
        public const string SignAlgorithmValue = "http://www.w3.org/2000/09/xmldsig#rsa-sha1";
        public const string Signature = "Signature";
        public const string SignedInfo = "SignedInfo";
        public const string SignatureMethod = "SignatureMethod";
        public const string SignatureValue = "SignatureValue";
        public const string Transform = "Transform";
        public const string Transforms = "Transforms";
        public const string URI = "URI";
    }


    /// <summary>
    /// Per-call state that every BeforeSendRequest overwrites; the expiry is always five minutes
    /// after creation.
    /// </summary>
    DateTime _createdDate, _expiresDate;
    System.Xml.Linq.XElement timestamp;
    System.Xml.Linq.XElement binarytoken;
    System.Xml.XmlElement signature;

    /// <summary>
    /// The order of steps matters: the timestamp comes first because the signature digests it and
    /// references its Id, then the token, then the signature, whose KeyInfo points at the token's
    /// Id. Returning null means AfterReceiveReply receives no correlation state.
    /// </summary>
    public object BeforeSendRequest(ref System.ServiceModel.Channels.Message request, System.ServiceModel.IClientChannel channel)
    {
        // UtcNow matches the literal Z in the timestamp format; local time would be labelled as
        // UTC.
        _createdDate = DateTime.UtcNow;
        _expiresDate = _createdDate.AddMinutes(5);


        
        // Fresh GUID-based Ids per request keep each reference target unique; the signature's "#"
        // + TimestampId must equal the wsu:Id written on the timestamp.
        string TimestampId = "TS-" + Guid.NewGuid().ToString();
        string X509Id = "X509-" + Guid.NewGuid().ToString();

        timestamp = CreateTimestampNode(TimestampId, _createdDate, _expiresDate);

        X509Certificate2 certificate = GetCertificateFromStore(_certificate_sn);


        binarytoken = CreateBinaryTokenNode(X509Id, certificate);
        
        signature = CreateSignatureNode(TimestampId, timestamp, certificate, X509Id);


        request.Headers.Add(new WseHeader(timestamp, binarytoken, signature));
      

        if (DEBUG)
        {
            // Message.ToString renders the whole envelope including the header just added, and
            // that text is what gets written out.
            string message = request.ToString();
            File.WriteAllText(@"D:\Temp.xml", message);
        }

        return null;


    }

    /// <summary>
    /// Only certificates valid at the current local time are searched, and the first one matching
    /// the serial, stripped of spaces and upper-cased, is returned.
    /// </summary>
    public X509Certificate2 GetCertificateFromStore(string serialNumber)
    {
        X509Store store = new X509Store(StoreLocation.CurrentUser);

        try
        {
            store.Open(OpenFlags.ReadOnly);
            X509Certificate2Collection certs = store.Certificates;
            // validOnly is false in both Find calls, so trust chains are not checked, only the
            // validity dates and the serial.
            X509Certificate2Collection col = certs.Find(X509FindType.FindByTimeValid, DateTime.Now, false);
            // For example, "0a 1b 2c" becomes "0A1B2C" before the match.
            X509Certificate2Collection col2 = col.Find(X509FindType.FindBySerialNumber, serialNumber.Replace(" ", "").ToUpper(), false);
            if (col2.Count == 0)
                return null;
            return col2[0];
        }
        finally
        {
            // Close runs in finally so the store is released even if a Find call throws.
            store.Close();
        }
    }

    /// <summary>
    /// The element declares its own wsse and wsu prefixes and carries a wsu-qualified Id for the
    /// signature's SecurityTokenReference to point at; its text is the DER bytes of the certificate
    /// in Base64, without the private key.
    /// </summary>
    static System.Xml.Linq.XElement CreateBinaryTokenNode(string id, X509Certificate2 certificate)
    {
        System.Xml.Linq.XNamespace BinaryTokenNamespace = BinaryTokenConstants.NamespaceUri;
        System.Xml.Linq.XElement query = new System.Xml.Linq.XElement(BinaryTokenNamespace + BinaryTokenConstants.BinarySecurityToken,
            new System.Xml.Linq.XAttribute(System.Xml.Linq.XNamespace.Xmlns + "wsse", BinaryTokenNamespace),
            new System.Xml.Linq.XAttribute(System.Xml.Linq.XNamespace.Xmlns + "wsu", TimestampConstants.NamespaceUri),
           new System.Xml.Linq.XAttribute(BinaryTokenConstants.EncodingTypeString, BinaryTokenConstants.EncodingType),
            new System.Xml.Linq.XAttribute(BinaryTokenConstants.ValueTypeString, BinaryTokenConstants.ValueType),
            new System.Xml.Linq.XAttribute(TimestampConstants.NamespaceUri + TimestampConstants.IdAttribute, id),
              // ha il certificato va caricato anche in base64
            Convert.ToBase64String(certificate.RawData));
        return query;



    }

    /// <summary>
    /// Declares the s, scat, wsse and wsu prefixes on the Timestamp itself, so the copy parsed into
    /// its own document in CreateSignatureNode still has the prefixes named in the inclusive lists
    /// there.
    /// </summary>
    static System.Xml.Linq.XElement CreateTimestampNode(string id, DateTime _createdDate, DateTime _expiresDate)
    {
        System.Xml.Linq.XNamespace TimestampNamespace = TimestampConstants.NamespaceUri;
        System.Xml.Linq.XElement query = new System.Xml.Linq.XElement(TimestampNamespace + TimestampConstants.Timestamp,
            new System.Xml.Linq.XAttribute(System.Xml.Linq.XNamespace.Xmlns + "s", "http://schemas.xmlsoap.org/soap/envelope/"),
            new System.Xml.Linq.XAttribute(System.Xml.Linq.XNamespace.Xmlns + "scat", "www.sist.puglia.it/Schemas/PDD_SIST/SCATEL/"),
            new System.Xml.Linq.XAttribute(System.Xml.Linq.XNamespace.Xmlns + "wsse", BinaryTokenConstants.NamespaceUri.NamespaceName),
            new System.Xml.Linq.XAttribute(System.Xml.Linq.XNamespace.Xmlns + TimestampConstants.Prefix, TimestampNamespace),
            new System.Xml.Linq.XAttribute(TimestampNamespace + TimestampConstants.IdAttribute, id),
            new System.Xml.Linq.XElement(TimestampNamespace + TimestampConstants.Created, _createdDate.ToString(TimestampConstants.DateTimeStringFormat)),
            new System.Xml.Linq.XElement(TimestampNamespace + TimestampConstants.Expires, _expiresDate.ToString(TimestampConstants.DateTimeStringFormat)));
        return query;
    }

    /// <summary>
    /// The digest is computed over a standalone copy of the timestamp, so the timestamp sent in the
    /// header must canonicalize to the same bytes for the signature to verify; only the
    /// ds:Signature element is returned.
    /// </summary>
    static System.Xml.XmlElement CreateSignatureNode(string referenceId, System.Xml.Linq.XElement referenceBytes
                    , X509Certificate2 cert, string CertificateGuidString)
    {
        // An empty Id is rejected as well as a null one, both with ArgumentNullException.
        if (string.IsNullOrEmpty(referenceId))
        {
            throw new ArgumentNullException("referenceId");
        }

        if (referenceBytes == null)
        {
            throw new ArgumentNullException("referenceBytes");
        }

        // One GUID gives the Signature and KeyInfo Ids a shared suffix, for example SIG_x and
        // KI_x.
        Guid uuid = Guid.NewGuid();
        string uid = uuid.ToString();

        // SignedXml.SignedXml
        System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
        // Reparsing the XElement text gives SignedXml an XmlDocument whose root is the timestamp,
        // which the reference below then finds by its wsu:Id.
        xmlDoc.LoadXml(referenceBytes.ToString());

        // The default Id lookup in SignedXml matches only unqualified Id attributes, so the prefix
        // tells SignedXmlWithId which namespace to use for its fallback search.
        SignedXmlWithId signedXmlEx = new SignedXmlWithId(xmlDoc, "wsu");

        signedXmlEx.Signature.Id = "SIG_" + uid;
        signedXmlEx.SignedInfo.SignatureMethod = SignatureConstants.SignAlgorithmValue;

        // SignedXml.SignedXml.SignedInfo
        signedXmlEx.SignedInfo.CanonicalizationMethod = SignatureConstants.CanonicalAlgorithmValue;
        // The cast relies on the canonicalization URI set above producing the exclusive C14N
        // transform type.
        XmlDsigExcC14NTransform excCan = (XmlDsigExcC14NTransform)signedXmlEx.SignedInfo.CanonicalizationMethodObject;
        // add the right namespaces
        excCan.InclusiveNamespacesPrefixList = "scat s";

        // create the signature
        signedXmlEx.SigningKey = cert.PrivateKey;

        // SignedXml.SignedXml.SignedInfo.References[0]
        //base -> timestamp
        Reference reference = new Reference("#" + referenceId);

        // This transform canonicalizes the timestamp before digesting; its inclusive list also
        // keeps wsse, unlike the list used for SignedInfo.
        XmlDsigExcC14NTransform inclusiveTr = new XmlDsigExcC14NTransform();
        inclusiveTr.InclusiveNamespacesPrefixList = "wsse scat s";
        inclusiveTr.Algorithm = SignatureConstants.CanonicalAlgorithmValue;

        reference.DigestMethod = SignatureConstants.DigestAlgorithmValue;
        reference.AddTransform(inclusiveTr);
        signedXmlEx.AddReference(reference);

        // SignedXml.SignedXml.KeyInfo
        signedXmlEx.KeyInfo = new KeyInfo();

        // <wsse:SecurityTokenReference>
        SecurityTokenReference wsseSecurityTokenReference = new SecurityTokenReference();
        // Points the key reference at the BinarySecurityToken's Id, which is how a verifier
        // locates the certificate.
        wsseSecurityTokenReference.Reference = CertificateGuidString;
        // ValueType
        wsseSecurityTokenReference.ValueType = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-x509-token-profile-1.0#X509v3";

        // KeyInfoNode
        signedXmlEx.KeyInfo.Id = "KI_" + uid;

        // add the security reference
        signedXmlEx.KeyInfo.AddClause(wsseSecurityTokenReference);


        //compute signature
        signedXmlEx.ComputeSignature();

        // retrive signature as xml tree
        XmlElement xmlDigitalSignature = signedXmlEx.GetXml();

        //update signaturevalue removing \n chars

        xmlDigitalSignature = UpdateXmlSignature(xmlDigitalSignature);

        return xmlDigitalSignature;
    }

    /// <summary>
    /// Splits str into len-sized pieces joined by Environment.NewLine, with no trailing break. For
    /// example, 200 characters with len 76 give lines of 76, 76 and 48. An empty string returns
    /// empty, and a len of zero throws on the division.
    /// </summary>
    public static string chunk_split(string str, int len)//an equivalent of PHP's chunk_split()
    {
        List<string> pieces = new List<string>();
        int fullLines = str.Length / len;//how many full lines
        int remainder = str.Length % len;//how many chars left for the last line

        // A string of exactly len characters comes back unchanged, with no line break added.
        if (fullLines == 1 && remainder == 0)
        {
            return String.Join("", str.Take(len));
        }
        else
        {

            for (int i = 0; i < fullLines; i++)// populate pieces with subsets of lines 76 chars long
            {
                string s = String.Join("", str.Skip(i * len).Take(len));
                if (!String.IsNullOrEmpty(s))
                    pieces.Add(s);


            }

            if (remainder > 0)//add the last line
            {
                string s = String.Join("", str.Skip(fullLines * len).Take(remainder));
                if (!String.IsNullOrEmpty(s))
                    pieces.Add(s);
            }


            return String.Join(Environment.NewLine, pieces.ToArray());
        }
    }

    /// <summary>
    /// Removes every trailing Environment.NewLine, then trailing spaces only. For example, "ab
    /// \r\n" becomes "ab", but "ab\r\n " becomes "ab\r\n" because the spaces are removed after the
    /// newline check.
    /// </summary>
    public static string rtrim(string input)// true rtrim
    {
        while (input.EndsWith(System.Environment.NewLine)) { input = input.Remove(input.Length - Environment.NewLine.Length); }
        return input.TrimEnd(' ');
    }

    /// <summary>
    /// Only direct children whose Name is SignatureValue are rewritten; DigestValue inside
    /// SignedInfo is left as is. Reformatting after ComputeSignature leaves the signed SignedInfo
    /// untouched, and XML Signature Base64 values allow whitespace.
    /// </summary>
    public static XmlElement UpdateXmlSignature(System.Xml.XmlElement xmlelement)
    {

        foreach (XmlNode xmln in xmlelement.ChildNodes)
        {
            if (xmln != null)
            {

                if (xmln.Name.Equals("SignatureValue"))
            {
                // A 344-character value, as from a 2048-bit RSA key, becomes four lines of 76 and
                // one of 40.
                string signvalue = rtrim(chunk_split(xmln.InnerText,76));
                xmln.InnerText = signvalue;
            }
            }

        }

        return xmlelement;
    }



    /// <summary>
    /// Replies pass through unchanged.
    /// </summary>
    public void AfterReceiveReply(ref System.ServiceModel.Channels.Message reply, object correlationState)
    {

    }

}


/// <summary>
/// Each ApplyClientBehavior call creates a fresh inspector from the current field values, so
/// settings changed later do not reach clients that are already built.
/// </summary>
public class CustomEndpointBehavior : IEndpointBehavior
{
    public string _cfoperatore;
    public string _endpoint_to;
    public string _certificate_sn;
    public string _otpcohesion;
    public bool AmbienteTest;
    public bool DEBUG = false;
    public string INIBasePath;

    public void ApplyClientBehavior(System.ServiceModel.Description.ServiceEndpoint endpoint, System.ServiceModel.Dispatcher.ClientRuntime clientRuntime)
    {
        ClientMessageInspector cmi = new ClientMessageInspector();
        cmi._cfoperatore = this._cfoperatore;
        cmi._endpoint_to = this._endpoint_to;
        cmi._certificate_sn = this._certificate_sn;

        cmi.AmbienteTest = this.AmbienteTest;
        cmi.DEBUG = this.DEBUG;
        cmi.INIBasePath = this.INIBasePath;
        clientRuntime.MessageInspectors.Add(cmi);
    }

    public void AddBindingParameters(System.ServiceModel.Description.ServiceEndpoint endpoint, System.ServiceModel.Channels.BindingParameterCollection bindingParameters)
    {
    }


    public void ApplyDispatchBehavior(System.ServiceModel.Description.ServiceEndpoint endpoint, System.ServiceModel.Dispatcher.EndpointDispatcher endpointDispatcher)
    {
    }


    public void Validate(System.ServiceModel.Description.ServiceEndpoint endpoint)
    {
    }

}

/// <summary>
/// A SignedXml whose Reference lookup also finds elements by a prefix-qualified Id attribute.
/// </summary>
public class SignedXmlWithId : SignedXml
{
    string Prefix;
    public SignedXmlWithId(XmlDocument xml, string prefix) : base(xml) { Prefix = prefix; }
    public SignedXmlWithId(XmlElement xmlElement, string prefix) : base(xmlElement) { Prefix = prefix; }

    public override XmlElement GetIdElement(XmlDocument doc, string id)
    {
        XmlElement elem = base.GetIdElement(doc, id);
        if (elem == null)
        {
            XmlNamespaceManager nsManager = new XmlNamespaceManager(doc.NameTable);
            nsManager.AddNamespace(Prefix, "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-utility-1.0.xsd");
            elem = doc.SelectSingleNode("//*[@" + Prefix + ":Id=\"" + id + "\"]", nsManager) as XmlElement;
        }
        return elem;
    }
}
}
