// Minimal replacement for the WSE 3.0 types the files under src/Microsoft/Web/Services3 use, since no package serves WSE 3.0.
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace Microsoft.Web.Services3.Xml
{
    internal interface IXmlElement
    {
        XmlElement GetXml(XmlDocument document);
        void LoadXml(XmlElement element);
    }

    internal interface IStreamXmlWriter
    {
        void WriteStream(Stream stream);
    }

    // An element that keeps the attributes and child elements it does not know (xs:anyAttribute, xs:any).
    internal abstract class OpenElement : IXmlElement
    {
        private readonly List<XmlAttribute> anyAttributes = new List<XmlAttribute>();
        private readonly List<XmlElement> anyElements = new List<XmlElement>();

        public List<XmlAttribute> AnyAttributes { get { return anyAttributes; } }
        public List<XmlElement> AnyElements { get { return anyElements; } }

        public abstract XmlElement GetXml(XmlDocument document);
        public abstract void LoadXml(XmlElement element);

        protected void LoadXmlAttributes(XmlElement element)
        {
            foreach (XmlAttribute a in element.Attributes)
                if (a.NamespaceURI != "http://www.w3.org/2000/xmlns/")
                    anyAttributes.Add(a);
        }

        protected void GetXmlAttributes(XmlDocument document, XmlElement element)
        {
            foreach (XmlAttribute a in anyAttributes)
                element.Attributes.Append((XmlAttribute)document.ImportNode(a, true));
        }

        protected void GetXmlElements(XmlDocument document, XmlElement element)
        {
            foreach (XmlElement e in anyElements)
                element.AppendChild(document.ImportNode(e, true));
        }
    }

    /// <summary>
    /// This stub adds nothing to XmlDocument. WSE's XopDocument also reads and writes MTOM-encoded
    /// messages.
    /// </summary>
    internal class XopDocument : XmlDocument { }

    internal class XopNodeData
    {
        public enum DataType { ByteArray, Stream, DemandLoadedStream }

        public XopNodeData(DataType type) { Type = type; }
        public DataType Type { get; private set; }
    }

    // Binary content of an element; a MemoryStream is kept as a byte array, any other stream as is.
    internal class XopContentsNode : XmlText
    {
        public XopContentsNode(Stream stream, XopDocument document) : base(string.Empty, document)
        {
            MemoryStream memory = stream as MemoryStream;
            if (memory != null)
                BinaryData = memory.ToArray();
            else
                BinaryStream = stream;
            XopNodeData = new XopNodeData(memory != null ? XopNodeData.DataType.ByteArray : XopNodeData.DataType.Stream);
        }

        public XopNodeData XopNodeData { get; private set; }
        public byte[] BinaryData { get; private set; }
        public Stream BinaryStream { get; private set; }
    }

    // An XmlWriter that hands every call on to Writer.
    internal abstract class XmlWrappingWriter : XmlWriter
    {
        protected XmlWriter Writer { get; set; }

        public override WriteState WriteState { get { return Writer.WriteState; } }
        public override void Close() { Writer.Close(); }
        public override void Flush() { Writer.Flush(); }
        public override string LookupPrefix(string ns) { return Writer.LookupPrefix(ns); }
        public override void WriteBase64(byte[] buffer, int index, int count) { Writer.WriteBase64(buffer, index, count); }
        public override void WriteCData(string text) { Writer.WriteCData(text); }
        public override void WriteCharEntity(char ch) { Writer.WriteCharEntity(ch); }
        public override void WriteChars(char[] buffer, int index, int count) { Writer.WriteChars(buffer, index, count); }
        public override void WriteComment(string text) { Writer.WriteComment(text); }
        public override void WriteDocType(string name, string pubid, string sysid, string subset) { Writer.WriteDocType(name, pubid, sysid, subset); }
        public override void WriteEndAttribute() { Writer.WriteEndAttribute(); }
        public override void WriteEndDocument() { Writer.WriteEndDocument(); }
        public override void WriteEndElement() { Writer.WriteEndElement(); }
        public override void WriteEntityRef(string name) { Writer.WriteEntityRef(name); }
        public override void WriteFullEndElement() { Writer.WriteFullEndElement(); }
        public override void WriteProcessingInstruction(string name, string text) { Writer.WriteProcessingInstruction(name, text); }
        public override void WriteRaw(char[] buffer, int index, int count) { Writer.WriteRaw(buffer, index, count); }
        public override void WriteRaw(string data) { Writer.WriteRaw(data); }
        public override void WriteStartAttribute(string prefix, string localName, string ns) { Writer.WriteStartAttribute(prefix, localName, ns); }
        public override void WriteStartDocument() { Writer.WriteStartDocument(); }
        public override void WriteStartDocument(bool standalone) { Writer.WriteStartDocument(standalone); }
        public override void WriteStartElement(string prefix, string localName, string ns) { Writer.WriteStartElement(prefix, localName, ns); }
        public override void WriteString(string text) { Writer.WriteString(text); }
        public override void WriteSurrogateCharEntity(char lowChar, char highChar) { Writer.WriteSurrogateCharEntity(lowChar, highChar); }
        public override void WriteWhitespace(string ws) { Writer.WriteWhitespace(ws); }
    }
}
