// Minimal replacement for the WSE 3.0 types the files under src/Microsoft/Web/Services3 use, since no package serves WSE 3.0.
using System;
using System.Collections.Generic;
using System.IO;
using System.Web.Services.Configuration;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml;

namespace Microsoft.Web.Services3
{
    internal static class SR
    {
        // No message texts exist: the key is returned with its arguments.
        public static string GetString(string name, params object[] args)
        {
            return args == null || args.Length == 0 ? name : name + " " + string.Join(", ", args);
        }
    }

    internal class SoapProtocol
    {
        private readonly bool soap12;

        public SoapProtocol(bool soap12)
        {
            this.soap12 = soap12;
            NamespaceURI = soap12 ? "http://www.w3.org/2003/05/soap-envelope" : "http://schemas.xmlsoap.org/soap/envelope/";
            EncodingStyle = soap12 ? "http://www.w3.org/2003/05/soap-encoding" : "http://schemas.xmlsoap.org/soap/encoding/";
            RpcNamespaceURI = soap12 ? "http://www.w3.org/2003/05/soap-rpc" : null;
        }

        public string Prefix { get { return "soap"; } }
        public string NamespaceURI { get; private set; }
        public string EncodingStyle { get; private set; }
        public string RpcNamespaceURI { get; private set; }
        public SoapProtocolVersion SoapVersion { get { return soap12 ? SoapProtocolVersion.Soap12 : SoapProtocolVersion.Soap11; } }

        public bool IsHeaderElement(XmlElement element)
        {
            return element.LocalName == "Header" && element.NamespaceURI == NamespaceURI;
        }

        public XmlElement GetFaultXml(SoapEnvelope envelope, Exception e, string actor)
        {
            SoapException se = e as SoapException;
            XmlQualifiedName code = se != null ? se.Code : SoapException.ServerFaultCode;
            XmlElement fault = envelope.CreateElement(Prefix, "Fault", NamespaceURI);
            if (!soap12)
            {
                Append(fault, "faultcode", null, null).InnerText = QName(fault, code);
                Append(fault, "faultstring", null, null).InnerText = e.Message;
                Append(fault, "faultactor", null, null).InnerText = actor;
                return fault;
            }
            bool own = code.Namespace == NamespaceURI;
            XmlElement c = Append(fault, "Code", Prefix, NamespaceURI);
            Append(c, "Value", Prefix, NamespaceURI).InnerText = Prefix + ":" + (own ? code.Name : SoapException.IsClientFaultCode(code) ? "Sender" : "Receiver");
            if (!own)
                Append(Append(c, "Subcode", Prefix, NamespaceURI), "Value", Prefix, NamespaceURI).InnerText = QName(fault, code);
            XmlElement text = Append(Append(fault, "Reason", Prefix, NamespaceURI), "Text", Prefix, NamespaceURI);
            text.SetAttribute("xml:lang", "en");
            text.InnerText = e.Message;
            Append(fault, "Role", Prefix, NamespaceURI).InnerText = actor;
            return fault;
        }

        private static XmlElement Append(XmlElement parent, string name, string prefix, string ns)
        {
            return (XmlElement)parent.AppendChild(parent.OwnerDocument.CreateElement(prefix, name, ns));
        }

        private static string QName(XmlElement element, XmlQualifiedName name)
        {
            if (string.IsNullOrEmpty(name.Namespace))
                return name.Name;
            element.SetAttribute("xmlns:code", name.Namespace);
            return "code:" + name.Name;
        }
    }

    internal static class SoapHelper
    {
        public static readonly SoapProtocol Soap11 = new SoapProtocol(false);
        public static readonly SoapProtocol Soap12 = new SoapProtocol(true);
    }

    internal class SoapEnvelope : XmlDocument
    {
        public SoapEnvelope(SoapProtocolVersion version)
        {
            CurrentSoap = version == SoapProtocolVersion.Soap12 ? SoapHelper.Soap12 : SoapHelper.Soap11;
            AppendChild(CreateElement(CurrentSoap.Prefix, "Envelope", CurrentSoap.NamespaceURI));
            Context = new SoapContext(this);
        }

        public SoapContext Context { get; private set; }
        public SoapProtocol CurrentSoap { get; private set; }
        public SoapProtocolVersion SoapVersion { get { return CurrentSoap.SoapVersion; } }
        public XmlElement Envelope { get { return DocumentElement; } }
        public XmlElement Body { get { return Child("Body"); } }

        private XmlElement Child(string name)
        {
            foreach (XmlNode n in Envelope.ChildNodes)
                if (n.LocalName == name && n.NamespaceURI == CurrentSoap.NamespaceURI)
                    return (XmlElement)n;
            return null;
        }

        public XmlElement CreateBody()
        {
            if (Body != null)
                Envelope.RemoveChild(Body);
            return (XmlElement)Envelope.AppendChild(CreateElement(CurrentSoap.Prefix, "Body", CurrentSoap.NamespaceURI));
        }

        private static XmlReader Reader(XmlElement element)
        {
            if (element == null)
                return null;
            XmlReader reader = new XmlNodeReader(element);
            reader.MoveToContent();
            return reader;
        }

        public XmlReader GetHeaderReader() { return Reader(Child("Header")); }
        public XmlReader GetBodyReader() { return Reader(Body); }

        // Header elements are written as children of Envelope; SetHeader then makes them the Header.
        public XmlWriter GetHeaderWriter() { return new NodeWriter(Envelope); }
        public XmlWriter GetBodyWriter() { return new NodeWriter(Body ?? CreateBody()); }

        // Appends to a node; serializers may ask for a document start, which has no place there.
        private class NodeWriter : Microsoft.Web.Services3.Xml.XmlWrappingWriter
        {
            public NodeWriter(XmlNode node) { Writer = node.CreateNavigator().AppendChild(); }
            public override void WriteStartDocument() { }
            public override void WriteStartDocument(bool standalone) { }
        }

        public void SetHeader(XmlElement header)
        {
            XmlElement current = Child("Header");
            if (current == null || current == header)
            {
                Envelope.PrependChild(header);
                return;
            }
            while (header.HasChildNodes)
                current.AppendChild(header.FirstChild);
            if (header.ParentNode != null)
                header.ParentNode.RemoveChild(header);
        }
    }

    internal class StateManager : Dictionary<Type, object>
    {
        public T Get<T>() where T : class
        {
            object value;
            TryGetValue(typeof(T), out value);
            return value as T;
        }
    }

    internal class SoapContext
    {
        public static readonly Uri FallbackActor = new Uri("http://schemas.xmlsoap.org/soap/actor/next");

        public SoapContext(SoapEnvelope envelope)
        {
            Envelope = envelope;
            Actor = FallbackActor;
            SessionState = new StateManager();
            OperationState = new StateManager();
            MessageState = new StateManager();
            Addressing = new Microsoft.Web.Services3.Addressing.AddressingHeaders();
            Security = new Microsoft.Web.Services3.Security.Security();
        }

        // The context of the message being built, else of the message being processed.
        public static SoapContext Current { get { return ResponseSoapContext.Current ?? RequestSoapContext.Current; } }

        public SoapEnvelope Envelope { get; private set; }
        public Uri Actor { get; private set; }
        public StateManager SessionState { get; set; }
        public StateManager OperationState { get; set; }
        public StateManager MessageState { get; private set; }
        public Microsoft.Web.Services3.Addressing.AddressingHeaders Addressing { get; private set; }
        public Microsoft.Web.Services3.Security.Security Security { get; private set; }

        public void SetActor(Uri actor) { Actor = actor; }
    }

    internal static class RequestSoapContext
    {
        [ThreadStatic] private static SoapContext current;
        public static SoapContext Current { get { return current; } set { current = value; } }
    }

    internal static class ResponseSoapContext
    {
        [ThreadStatic] private static SoapContext current;
        public static SoapContext Current { get { return current; } set { current = value; } }
    }

    internal class WseSoapHeaderException : SoapHeaderException
    {
        public WseSoapHeaderException(string message, XmlQualifiedName code) : base(message, code) { }
    }

    internal static class Utility
    {
        public static string GetTransportUri(Uri location)
        {
            return location.Scheme == Uri.UriSchemeHttp || location.Scheme == Uri.UriSchemeHttps ? SoapBinding.HttpTransport : location.Scheme;
        }

        public static string GetNodeText(XmlElement element, bool trim)
        {
            return trim ? element.InnerText.Trim() : element.InnerText;
        }

        // Finds the element whose wsu:Id or Id attribute is the given id.
        public static XmlElement GetIdElement(XmlDocument document, string id)
        {
            foreach (XmlElement e in document.GetElementsByTagName("*"))
                if (e.GetAttribute("Id", "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-utility-1.0.xsd") == id || e.GetAttribute("Id") == id)
                    return e;
            return null;
        }
    }
}

namespace Microsoft.Web.Services3.Addressing
{
    internal class To { public Uri Value { get; set; } }
    internal class Action { public string Value { get; set; } }

    internal class AddressingHeaders
    {
        public AddressingHeaders()
        {
            To = new To();
            Action = new Action();
        }

        public To To { get; private set; }
        public Action Action { get; private set; }

        // With no reply address in the request, the reply goes back to the anonymous address.
        public void SetResponseHeaders(AddressingHeaders request)
        {
            To.Value = new Uri("http://schemas.xmlsoap.org/ws/2004/08/addressing/role/anonymous");
        }
    }

    internal class AddressingFault : SoapHeaderException
    {
        public const string ActionNotSupportedMessage = "The [action] cannot be processed at the receiver.";
        public static readonly XmlQualifiedName ActionNotSupportedCode = new XmlQualifiedName("ActionNotSupported", "http://schemas.xmlsoap.org/ws/2004/08/addressing");

        public AddressingFault(string message, XmlQualifiedName code) : base(message, code) { }
    }
}

namespace Microsoft.Web.Services3.Configuration
{
    internal static class WebServicesConfiguration
    {
        public static readonly SecurityConfiguration SecurityConfiguration = new SecurityConfiguration();
    }

    internal class SecurityConfiguration
    {
        /// <summary>
        /// Always 300 here. In WSE 3.0 this value comes from the defaultTtlInSeconds setting of the
        /// security configuration, which is 300 only when left unset.
        /// </summary>
        public int DefaultTtlInSeconds { get { return 300; } }
        public CryptographyConfiguration Cryptography = new CryptographyConfiguration();
    }

    internal class CryptographyConfiguration
    {
        public readonly List<string> KeyExchangeFormatters = new List<string> { System.Security.Cryptography.Xml.EncryptedXml.XmlEncRSAOAEPUrl };
    }

    internal static class SysWebServicesConfiguration
    {
        public static WebServiceProtocols EnabledProtocols
        {
            get
            {
                WebServiceProtocols protocols = WebServiceProtocols.Unknown;
                foreach (ProtocolElement p in WebServicesSection.Current.Protocols)
                    protocols |= p.Name;
                return protocols;
            }
        }
    }
}

namespace Microsoft.Web.Services3.Utilities
{
    internal static class IOHelper
    {
        public static void WriteStreamToStream(Stream source, Stream target, byte[] buffer)
        {
            int read;
            while ((read = source.Read(buffer, 0, buffer.Length)) > 0)
                target.Write(buffer, 0, read);
        }
    }
}
