/*
 * Calls ClientMessageInspector.BeforeSendRequest on a bare SOAP 1.1 message, serializes the result
 * and checks the WS-Security header it added. The signature's token reference must point by wsu:Id
 * to a BinarySecurityToken holding the certificate with serial SerialeClient. That certificate
 * must verify the signature, whose first reference is the Timestamp.
 */
using System;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel.Channels;
using System.Text;
using System.Xml;
using SelroRio;
using Xunit;

namespace WSLib.Tests
{
    public class SecurityTests
    {
        private const string Wsse = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd";
        private const string Wsu = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-utility-1.0.xsd";

        [Fact]
        public void InspectorSignsTheTimestampWithTheClientCertificate()
        {
            var inspector = new ClientMessageInspector { _certificate_sn = Job.SerialeClient };
            Message request = Message.CreateMessage(MessageVersion.Soap11, "urn:azione", "corpo");

            inspector.BeforeSendRequest(ref request, null);

            var sent = new StringBuilder();
            // The message is written out and parsed again so that the checks see the XML as sent.
            using (XmlWriter writer = XmlWriter.Create(sent)) request.WriteMessage(writer);
            // PreserveWhitespace keeps the signed content byte for byte, which signature
            // verification needs.
            var doc = new XmlDocument { PreserveWhitespace = true };
            doc.LoadXml(sent.ToString());
            var security = (XmlElement)doc.GetElementsByTagName("Security", Wsse)[0];
            var signature = (XmlElement)security.GetElementsByTagName("Signature", "http://www.w3.org/2000/09/xmldsig#")[0];
            var tokenReference = (XmlElement)signature.GetElementsByTagName("Reference", Wsse)[0];
            // Single fails the test unless exactly one token carries the Id that the reference's
            // URI names after its '#'.
            var token = security.GetElementsByTagName("BinarySecurityToken", Wsse).Cast<XmlElement>()
                .Single(t => "#" + t.GetAttribute("Id", Wsu) == tokenReference.GetAttribute("URI"));
            var certificate = new X509Certificate2(Convert.FromBase64String(token.InnerText));
            Assert.Equal(Job.SerialeClient, certificate.SerialNumber);

            // Verified where it stands: in the Security header, with the namespaces in scope there.
            var signed = new SignedXmlWithId(security, "wsu");
            signed.LoadXml(signature);
            Assert.True(signed.CheckSignature(certificate, true));
            var timestamp = (XmlElement)security.GetElementsByTagName("Timestamp", Wsu)[0];
            Assert.Equal("#" + timestamp.GetAttribute("Id", Wsu), ((System.Security.Cryptography.Xml.Reference)signed.SignedInfo.References[0]).Uri);
            // VerifyNCName throws, and so fails the test, if the Timestamp Id is not a valid
            // NCName.
            XmlConvert.VerifyNCName(timestamp.GetAttribute("Id", Wsu));
        }
    }
}
