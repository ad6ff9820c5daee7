using System;
using System.IO;
using System.Xml;
using System.Net.Mime;
using System.Text;
using System.Globalization;
using System.Collections.Generic;

using Microsoft.Web.Services3;
using Microsoft.Web.Services3.Design;
using Microsoft.Web.Services3.Xml;
using Microsoft.Web.Services3.Utilities;
using Microsoft.Web.Services3.Configuration;

namespace Microsoft.Web.Services3.Mime
{
        /// <summary>
    /// Implements an XmlWriter class that can extract and store any binary data included in the
    /// Xml write operation and can then serialize the entire thing into an MTOM formatted stream.
    /// </summary>
    internal class XopPackageWriter : XmlWrappingWriter, IStreamXmlWriter
    {
        /// <summary>
        /// Content-Transfer-Encoding value used for the extracted binary MIME parts.
        /// </summary>

        private const string BinaryContentTransferEncoding = "binary";

        /// <summary>
        /// Threshold (in bytes) below which base64 encoded binary data is included inline
        /// within the XML document instead of creating a Binary node and writing it to a 
        /// MIME part.
        /// </summary>
        public const int InlineBinaryContentThreshold = 768;

        /// <summary>
        /// Settings captured by the constructor; _depth counts open elements so the writer knows
        /// when the root element closes and the package can be finished.
        /// </summary>
        Encoding _encoding;
        string _startInfo;
        string _boundary;
        string _rootContentId;
        string _rootPartContentType;
        MimeWriter _mimeWriter;
        int _depth;
        bool _writeXopDecl;
        
        /// <summary>
        /// Binary nodes waiting for the next element boundary. Null means nothing is pending, which
        /// WriteAnyXopInclude uses to skip work.
        /// </summary>
        List<XopContentsNode> _binaryDataQ;
        IList<XopContentsNode> DataQueue
        {
            get
            {
                if (_binaryDataQ == null)
                    _binaryDataQ = new List<XopContentsNode>(1);

                return _binaryDataQ;
            }
        }

        List<MimePart> _mimeParts;
        IList<MimePart> MimeParts
        {
            get
            {
                if (_mimeParts == null)
                    _mimeParts = new List<MimePart>();

                return _mimeParts;
            }
        }

        /// <summary>
        /// The content ID of the root MIME part.
        /// </summary>
        public string RootContentId
        {
            get { return _rootContentId; }
        }

        /// <summary>
        /// The Content-Type of the root MIME part.
        /// </summary>
        public string RootContentType
        {
            get { return _rootPartContentType; }
        }
        
        /// <summary>
        /// Get the boundary string used by this MIME package.
        /// </summary>
        public string Boundary
        {
            get { return _boundary; }
        }

        /// <summary>
        /// Set to true to include the xmlns:xop attribute on the element that is highest in the hierarchy.
        /// </summary>
        public bool WriteXopDecl
        {
            get { return _writeXopDecl; }
            set { _writeXopDecl = value; }
        }

        /// <summary>
        /// Owner document for the content nodes created by this writer.
        /// </summary>
        private XopDocument _tempNodeParent = new XopDocument();

        /// <summary>
        /// Initializes a new XopPackageWriter with the specified encoding
        /// information.
        /// </summary>
        /// <param name="s">
        /// Stream to which all member data is written.  Will be encoded in
        /// MIME multipart format as per the XOP spec.
        /// </param>
        /// <param name="encoding">
        /// Encoding to use when writing the XML document part of the MIME
        /// package.
        /// </param>
        /// <param name="startId">
        /// The content-ID of the root MIME part.
        /// </param>
        /// <param name="startInfo">
        /// An optional qualified name string describing the processing media
        /// type of the root MIME part.
        /// </param>
        /// <param name="boundary">
        /// An optional boundary delimiter string used in the MIME package.
        /// </param>
        public XopPackageWriter(Stream s, Encoding encoding, string startId, 
                                string startInfo, string boundary)
        {
            _boundary = boundary;
            _encoding = encoding;
            _startInfo = startInfo;
            _rootContentId = startId;
            // The root part's headers must go out before its content stream is taken, and all XML
            // is then written into that stream.
            _mimeWriter = new MimeWriter(s, boundary);


            HeaderFieldCollection rootPartHeaders = CreateRootPartHeaders();
            _mimeWriter.WriteHeaders(rootPartHeaders);

            _rootContentStream = _mimeWriter.GetContentStream();

            // The inner writer sees only the root part body. Extracted binary parts are appended
            // after the root element closes.
            Writer = CreateContentsXmlWriter(_rootContentStream, _encoding);
        }

        /// <summary>
        /// Creates an XmlWriter that can write XML fragments (asumes no xml declaration) to the specified
        /// stream in the encoding specified.
        /// </summary>
        /// <param name="s">Stream to which XML inforset should be written.</param>
        /// <param name="encoding">Encoding to use when writing the XML inforset.</param>
        /// <returns>A XmlWriter for the specified stream/encoding.</returns>
        private XmlWriter CreateContentsXmlWriter(Stream s, Encoding encoding)
        {
            if (s == null)
                throw new ArgumentNullException("s");

            if (encoding == null)
                throw new ArgumentNullException("encoding");

            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Encoding = encoding;
            settings.Indent = false;
            settings.OmitXmlDeclaration = true;
            settings.NewLineHandling = NewLineHandling.None;

            return XmlWriter.Create(s, settings);
        }

        /// <summary>
        /// Creates the header fields for the root MIME part.
        /// </summary>
        /// <returns></returns>
        private HeaderFieldCollection CreateRootPartHeaders()
        {
            //
            // The start info value is surrounded in quotes 
            // whether or not we need quotes around it.
            //

            string startinfo = _startInfo;

            // The type parameter is always wrapped in quotes below, so embedded quotes are
            // backslash-escaped. For example, a"b becomes a\"b. No start info gives type="".
            if (startinfo != null && startinfo.Contains("\""))
                startinfo = _startInfo.Replace("\"", "\\\"");

            // With UTF-8 and start info text/xml this gives: application/xop+xml; charset=utf-8;
            // type="text/xml".
            _rootPartContentType = string.Format(
                CultureInfo.InvariantCulture,
                "{0}; {1}={2}; {3}=\"{4}\"",
                "application/xop+xml",
                "charset", _encoding.WebName,
                "type", startinfo);

            // The parameterless MimePart also builds a default content id, which is replaced here
            // by the caller's start id.
            MimePart rootMimePart = new MimePart();
            rootMimePart.ContentId = _rootContentId;
            rootMimePart.ContentType = _rootPartContentType;
            HeaderFieldCollection rootHeaders = new HeaderFieldCollection();
            rootMimePart.AddHeadersToCollection(rootHeaders);
            return rootHeaders;
        }

        /// <summary>
        /// Increments the current element depth.  We need to track depth so we
        /// know when we've completed writing the root element.
        /// </summary>
        private void IncrementDepth()
        {
            //
            // When we're writing the root element give an option to add the 
            // xmlns:xop attribute to the element.
            //
            if (_depth == 0 && _writeXopDecl)
                WriteXmlnsAttribute(
                    "xop", 
                    "http://www.w3.org/2004/08/xop/include");
            
            _depth++;
        }

        /// <summary>
        /// Copies binary data queued up for writing as binary nodes and
        /// converts it to InnerText if it's small enough.
        /// </summary>
        /// <returns>
        /// True if all the data was successfully inlined, false otherwise.
        /// </returns>
        private bool TryInlineBinaryData()
        {
            // The threshold applies to the combined size of all queued nodes. Two 500-byte arrays
            // total 1000, which is over 768, so both are extracted. A total of exactly 768 is
            // still inlined.
            long bytes = 0;
            List<byte[]> chunks = new List<byte[]>( 2 );
            
            //
            // Don't try to inline streams that may be unbounded
            //
            foreach (XopContentsNode node in _binaryDataQ)
            {
                // Any stream in the queue forces extraction of the whole queue, even when the
                // byte-array nodes before it are small.
                if (node.XopNodeData.Type == 
                    XopNodeData.DataType.Stream ||
                    node.XopNodeData.Type == 
                    XopNodeData.DataType.DemandLoadedStream)
                {
                    return false;
                }
                
                byte[] chunk = node.BinaryData;
                
                chunks.Add( chunk );
                
                bytes += chunk.Length;
                
                if( bytes > InlineBinaryContentThreshold )
                    return false;
            }

            // Chunks are collected first and written only after every node has passed. A failed
            // attempt therefore writes nothing, and the same queue goes to a MIME part.
            foreach (byte[] chunk in chunks)
                Writer.WriteBase64(chunk, 0, chunk.Length);

            // Clearing the queue marks it as consumed, so the next element boundary does not emit
            // it again.
            _binaryDataQ = null;

            return true;
        }
        MemoryStream _tempStream;

        /// <summary>
        /// Content stream of the root MIME part.
        /// </summary>
        private Stream _rootContentStream;

        /// <summary>
        /// Override of the WriteBase64 method. Binary data written as element content is
        /// buffered so that it can be inlined or extracted into a separate MIME part.
        /// </summary>
        public override void WriteBase64(byte[] buffer, int index, int count)
        {
            // Only element content is buffered. Base64 in attributes or other states, and calls
            // with out-of-range arguments, go straight to the inner writer.
            if (buffer != null && index >= 0 && count >= 0 && index + count <= buffer.Length
                && Writer.WriteState == WriteState.Element)
            {
                // Consecutive WriteBase64 calls append to one buffer, so they become a single node
                // rather than one node per call.
                if (_tempStream == null)
                    _tempStream = new MemoryStream(count);

                _tempStream.Write(buffer, index, count);
            }
            else
            {
                Writer.WriteBase64(buffer, index, count);
            }

        }

        /// <summary>
        /// Writes a XopContentsNode as the next element in the document content. Call this
        /// method when placing Xml nodes in the package that have to be referenced from
        /// within the Xml document part of the package.
        /// </summary>
        /// <param name="node">Binary node to write to the package.</param>
        public void WriteBinaryNode(XopContentsNode node)
        {
            // Queued nodes are resolved at the next start or end element, as inline base64 or as
            // an xop:Include.
            if (Writer.WriteState == WriteState.Element)
            {
                // Queued data is either inlined in the XML if it is small enough
                // or written to an additional mime part referenced by an xop:Include
                DataQueue.Add(node);
            }
            else
            {
                throw new InvalidOperationException("WriteBinaryNode should only be invoked when the writer is writing element contents.");
            }
        }

        /// <summary>
        /// Write a stream as the next part in the package contents.
        /// </summary>
        /// <param name="stream">Stream to write as the content of the package.</param>
        public void WriteStream(Stream stream)
        {
            // Queued data is either inlined in the XML if it is small enough
            // or written to an additional mime part referenced by an xop:Include
            if (Writer.WriteState == WriteState.Element)
            {
                DataQueue.Add(new XopContentsNode(stream, _tempNodeParent));
            }
            else
            {
                throw new InvalidOperationException("WriteStream should only be invoked when the writer is writing element contents.");
            }
        }

        /// <summary>
        /// Override of WriteStartElement to add to the depth count.
        /// </summary>
        /// <param name="prefix"></param>
        /// <param name="localName"></param>
        /// <param name="ns"></param>
        public override void WriteStartElement(string prefix, string localName, string ns)
        {
            // Pending binary data is resolved before the new element opens, so it stays in the
            // parent's content at its original position.
            this.WriteAnyXopInclude();

            base.WriteStartElement(prefix, localName, ns);

            IncrementDepth();
        }

        /// <summary>
        /// Override of the base WriteEndElement to reduce the depth count.
        /// </summary>
        public override void WriteEndElement()
        {
            // This runs before the end tag is written, so the inline text or xop:Include ends up
            // inside the closing element.
            this.WriteAnyXopInclude();

            base.WriteEndElement();

            // Depth 0 means the root element has closed. The XML part is then complete, and the
            // extracted parts and the closing boundary are written.
            if (--_depth == 0)
                WriteAnyExtractedContent();
        }
        /// <summary>
        /// Override of the base WriteFullEndElement to reduce the depth count.
        /// </summary>
        public override void WriteFullEndElement()
        {
            this.WriteAnyXopInclude();

            base.WriteFullEndElement();

            if (--_depth == 0)
                WriteAnyExtractedContent();
        }

        private void WriteAnyXopInclude()
        {

            if (_tempStream != null)
            {
                // Rewind so the buffered bytes are read from the start when the part is written.
                _tempStream.Position = 0;
                // Clearing the buffer makes a later WriteBase64 start a new node instead of
                // appending to one already queued.
                DataQueue.Add(new XopContentsNode(_tempStream, _tempNodeParent));
                _tempStream = null;
            }

            if (_binaryDataQ == null)
                return;   // no binary data this time
            
            if (TryInlineBinaryData())
                return;               // totally inlined
            
            
            // Write a xop:Include element to reference the content
            IList<MimePart> mimeParts = MimeParts;
            
            // Parts are numbered from 1 in the order created. The first extracted part gets the id
            // for 1, the second the id for 2.
            MimePart contentMimePart = new MimePart( MtomHelper.GetContentIdForPart( mimeParts.Count + 1 ),
                                                     _binaryDataQ );
            mimeParts.Add(contentMimePart);
            _binaryDataQ = null;

            // The Include element is written on the inner writer directly, so it bypasses this
            // class's overrides and does not change _depth or re-enter WriteAnyXopInclude.
            Writer.WriteStartElement("Include",
                "http://www.w3.org/2004/08/xop/include");
            Writer.WriteStartAttribute("href");
            Writer.WriteValue(MtomHelper.GetContentId(contentMimePart.ContentId));
            Writer.WriteEndAttribute();
            Writer.WriteEndElement();
        }

        private void WriteAnyExtractedContent()
        {
            // Order matters. The XML must be flushed and the root content stream closed to end the
            // root part before the next part's headers can be written.
            Writer.WriteEndDocument();
            Writer.Flush();
            Writer.Close();

            _rootContentStream.Close();               // Close _stream to finish of the outermost mime content part'


            
            // Write any extracted content
            if (_mimeParts != null)
            {
                // One 4 KB buffer is shared by all parts for copying stream content.
                byte[] writeBuffer = new byte[4 * 1024];
                foreach (MimePart part in _mimeParts)
                    part.WriteTo( _mimeWriter, writeBuffer );
            }

            // Closing the MIME writer comes last, after every part has been written.
            _mimeWriter.Close();
        }
        /// <summary>
        /// Hide the WriteEndDocument call since we need the data to be used in the processing
        /// of the  WriteEndElement call.
        /// </summary>
        public override void WriteEndDocument() 
        { 
        }

        /// <summary>
        /// Helper to write an xmlns prefix->namespace association attribute.
        /// </summary>
        private void WriteXmlnsAttribute(string prefix, string ns)
        {
            // An unprefixed default namespace declaration is skipped when nothing in scope maps to
            // it.
            if (prefix == null && LookupPrefix(ns) == null)
                return; // don't write unused default xmlns

            Writer.WriteAttributeString("xmlns", prefix, null, ns);
        }

        private class MimePart
        {
            public string ContentId;
            /// <summary>
            /// This content type is used for every extracted part, whatever the source of the data.
            /// </summary>
            public string ContentType = "application/octet-stream";
            public string ContentTransferEncoding;
            IList<XopContentsNode> _dataQ;

            public MimePart(string contentId, IList<XopContentsNode> data)
            {
                this.ContentId = contentId;
                this.ContentTransferEncoding = BinaryContentTransferEncoding;
                _dataQ = data;
            }

            public MimePart()
                :
                this( String.Format( CultureInfo.InvariantCulture, 
                                     "cid:{0}@example.org", 
                                     DateTime.Now.Ticks.ToString( CultureInfo.InvariantCulture ) ), 
                      null )
            {
            }

            public void AddHeadersToCollection(HeaderFieldCollection hfc)
            {
                hfc.Add("content-type", ContentType);
                hfc.Add("content-transfer-encoding", ContentTransferEncoding);
                hfc.Add("content-id", ContentId);
            }

            public void WriteTo(MimeWriter writer, byte[] writeBuffer)
            {
                // A part with no data, such as the one built only to produce root headers, writes
                // nothing.
                if (_dataQ != null)
                {
                    HeaderFieldCollection hfc = new HeaderFieldCollection();
                    AddHeadersToCollection(hfc);

                    writer.WriteHeaders(hfc);

                    Stream output = writer.GetContentStream();

                    try
                    {
                        foreach (XopContentsNode contentsNode in _dataQ)
                        {
                            // Byte arrays are written whole; every other node kind is copied from
                            // its stream through the shared buffer.
                            if (contentsNode.XopNodeData.Type == XopNodeData.DataType.ByteArray)
                            {
                                byte[] content = contentsNode.BinaryData;
                                output.Write(content, 0, content.Length);
                            }
                            else
                            {
                                IOHelper.WriteStreamToStream(contentsNode.BinaryStream, output, writeBuffer);
                            }
                        }
                    }
                    
                    finally
                    {
                        // The part's content stream is closed even if copying fails, which ends
                        // the part within the MIME writer.
                        output.Close();
                    }
                }
            }
        }
    }
}
