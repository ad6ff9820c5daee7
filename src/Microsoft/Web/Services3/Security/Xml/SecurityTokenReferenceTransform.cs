namespace Microsoft.Web.Services3.Security.Xml
{
    using System;
    using System.Linq;
    using System.Xml;
    using System.IO;
    using System.Security.Cryptography;
    using System.Security.Cryptography.Xml;
    using System.Web.Services.Protocols;
    using Microsoft.Web.Services3;    
    using Microsoft.Web.Services3.Security;
    using Microsoft.Web.Services3.Security.Tokens;

    /// <summary>
    /// represents a <see cref="T:System.Security.Cryptography.Xml.Transform"/> that uses
    /// a <see cref="T:Microsoft.Web.Services3.Security.SecurityTokenReference"/> to identify
    /// a <see cref="T:Microsoft.Web.Services3.Security.Tokens.BinarySecurityToken"/> and replace
    /// a security transformation with the referenced token.
    /// </summary>
    internal class SecurityTokenReferenceTransform : Transform
    {

        // constants
        /// <summary>
        /// Holds the url for the <see cref="T:System.Security.Cryptography.Xml.Transform"/> identifier.
        /// </summary>
        public const string SecurityTokenReferenceTransformUrl = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-soap-message-security-1.0#STR-Transform";
        
        /// <summary>
        /// XmlElement is accepted as input but is never produced as output.
        /// </summary>
        private static readonly Type[] _inputTypes = new Type[] { typeof(Stream), typeof(XmlNodeList), typeof(XmlDocument),typeof(XmlElement) };
        private static readonly Type[] _outputTypes = new Type[] { typeof(Stream), typeof(XmlNodeList), typeof(XmlDocument) };

        // These are wrappers for the inner canonicalization
        CanonicalizationMethod              _canonicalizationMethod;
        Transform                           _transform;

        /// <summary>
        /// Initializes a new instance of the <see cref="SecurityTokenReferenceTransform"/> class.
        /// </summary>
        public SecurityTokenReferenceTransform() : this(null)
        {
        }
    
        /// <summary>
        /// Initializes a new instance of the <see cref="SecurityTokenReferenceTransform"/> class.
        /// </summary>
        public SecurityTokenReferenceTransform(string canonicalizationMethod) : this(canonicalizationMethod, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SecurityTokenReferenceTransform"/> class.
        /// </summary>
        public SecurityTokenReferenceTransform(string canonicalizationMethod, string prefixList)
        {
            // A null or empty method falls back to exclusive canonicalization without comments.
            if (canonicalizationMethod == null || canonicalizationMethod.Length == 0)
                canonicalizationMethod = SignedXml.XmlDsigExcC14NTransformUrl;

            Algorithm = SecurityTokenReferenceTransformUrl;
            _canonicalizationMethod = new CanonicalizationMethod(canonicalizationMethod, prefixList);
            // _canonicalizationMethod is what GetInnerXml serializes, and _transform does the
            // actual work. Both are built from the same arguments so the emitted parameters
            // describe the transform that ran.
            _transform = MessageSignature.CreateTransform(canonicalizationMethod, prefixList);
        }
        
        /// <summary>
        /// Gets the input types accepted by this transform.
        /// </summary>
        public override Type[] InputTypes
        {
            get
            {
                return _inputTypes;
            }
        }

        /// <summary>
        /// Gets the output types produced by this transform.
        /// </summary>
        public override Type[] OutputTypes
        {
            get
            {
                return _outputTypes;
            }
        }

        /// <summary>
        /// Loads the inner XML.
        /// </summary>
        /// <param name="nodeList">The node list.</param>
        public override void LoadInnerXml(XmlNodeList nodeList)
        {
            // Both are reset so a constructor default never survives loading. A null list leaves
            // both null, and GetInnerXml then writes no parameters.
            _canonicalizationMethod = null;
            _transform = null;
            if (nodeList == null)
                return;

            // Load extra params. Need to determine the canonicalization method to use
            foreach (XmlNode n in nodeList)
            {
                if (n is XmlElement)
                {
                    // Checked after every element in the list, so the first element must be a wsse
                    // TransformationParameters holding a ds:CanonicalizationMethod with a
                    // non-empty Algorithm; otherwise, or if a different element comes first,
                    // WSE556 is thrown.
                    XmlElement transformationParamsElement = n as XmlElement;

                    // get the TransformationParameters element
                    if (transformationParamsElement.LocalName == "TransformationParameters" &&
                        transformationParamsElement.NamespaceURI == "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd")
                    {
                        // look for the CanonicalizationMethod element
                        foreach (XmlNode childNode in transformationParamsElement.ChildNodes)
                        {
                            if (childNode is XmlElement)
                            {
                                XmlElement childElement = childNode as XmlElement;
                                if (childElement.NamespaceURI == SignedXml.XmlDsigNamespaceUrl &&
                                    childElement.LocalName == "CanonicalizationMethod")
                                {
                                    _canonicalizationMethod = new CanonicalizationMethod(childElement);
                                    // An empty Algorithm leaves _transform unset, which the check
                                    // below turns into WSE556.
                                    if (_canonicalizationMethod.Algorithm != null &&
                                        _canonicalizationMethod.Algorithm.Length > 0)
                                        _transform = MessageSignature.CreateTransform(
                                            _canonicalizationMethod.Algorithm, _canonicalizationMethod.PrefixList);
                                }
                            }
                        }
                    }
                    // check if we actually got a valid canonicalization method
                    if (_transform == null)
                        throw new CryptographicException(SR.GetString("WSE556"));
                }
            }
        }

        // Replace the reference with the actual token if it a token type transform
        // if it is not such a transform, it is the children that are subject to
        //  the transformation, go through the children nodes and replace the
        // token if there is one and return the node
        private XmlNode ReplaceReferencedToken(XmlElement node)
        {
            // Only a wsse SecurityTokenReference is replaced. Any other element has its children
            // processed and is itself returned.
            if (node.LocalName == "SecurityTokenReference" && node.NamespaceURI == "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd")
            {
                // the current version of WSS explains how to reference tokens that do the right thing in all 
                // cases, so just ignore the old implementation
                SecurityTokenReference str = new SecurityTokenReference(node);
                // A non-empty Reference URI is resolved by Id inside the current envelope. Without
                // one, the reference must resolve through the token manager to a
                // BinarySecurityToken.
                if (str.Reference != null && str.Reference.Length > 0)
                {
                    // SoapContext.Current must be set here, because the Id lookup searches its
                    // Envelope.
                    SoapContext context = SoapContext.Current;
                    // scan through the binary security token
                    // add it to the transformation
                    string refvalue = str.Reference.Trim();
                    // Same-document references carry a leading '#', so "#tok1" is looked up as
                    // "tok1". The value is trimmed first, so surrounding spaces never defeat the
                    // check.
                    if (refvalue.Length > 0 && refvalue[0] == '#')
                        refvalue = refvalue.Substring(1);

                    // Get the element
                    return Utility.GetIdElement(context.Envelope, refvalue);
                }
                else
                {
                    // Try using the KeyInfo
                    KeyInfo ki = new KeyInfo();
                    // GetTokenFromKeyInfo takes a KeyInfo, so the reference is wrapped as its only
                    // clause.
                    ki.AddClause(str);

                    SecurityToken token = SecurityTokenManager.GetTokenFromKeyInfo(ki);    
                    // A missing token and a token of another type both yield the same client
                    // fault.
                    if (token == null)
                        throw new SecurityFault(SecurityFormatException.InvalidSecurityTokenReferenceInTransform, SoapException.ClientFaultCode);

                    if (!(token is BinarySecurityToken))
                        throw new SecurityFault(SecurityFormatException.InvalidSecurityTokenReferenceInTransform, SoapException.ClientFaultCode);
                    
                    // Now give it back the STR version of it which is content-less
                    return ((BinarySecurityToken) token).GetSTRTransformXml(node.OwnerDocument, node.Prefix, node.NamespaceURI);
                }
            }
            // A copy of the list is walked, so a replacement does not cut the walk short.
            foreach (XmlNode child in node.ChildNodes.Cast<XmlNode>().ToList())
            {
                // handle elements in-place
                if (child is XmlElement)
                {
                    XmlElement childElement = child as XmlElement;
                    XmlNode replacement = ReplaceReferencedToken(childElement);
                    if (replacement != childElement)
                        node.ReplaceChild(node.OwnerDocument.ImportNode(replacement, true), childElement);
                }
            }
            return node;
        }

        /// <summary>
        /// Loads the input.
        /// </summary>
        /// <param name="obj">The obj.</param>
        public override void LoadInput(Object obj)
        {
            // A raw stream has no nodes to search, so no token replacement happens for this input.
            if (obj is Stream)
            {
                // This cannot be captured through replacement so just hand it to the
                // inner transform.
                _transform.LoadInput(obj);
                return;
            }

            if (obj is XmlElement)
            {
                XmlElement e = ReplaceReferencedToken(obj as XmlElement) as XmlElement;
                _transform.LoadInput(e);
                return;
            }

            if (obj is XmlDocument)
            {
                XmlDocument objectDoc = obj as XmlDocument;
                // This changes a setting on the caller's document, not on a copy.
                objectDoc.PreserveWhitespace = true;
                XmlElement e = ReplaceReferencedToken(objectDoc.DocumentElement) as XmlElement;
                _transform.LoadInput(e);
                return;
            }

            if (obj is XmlNodeList)
            {
                XmlNodeList list = obj as XmlNodeList;
                CanonicalXmlNodeList c = new CanonicalXmlNodeList();
                XmlDocument doc = new XmlDocument();
                doc.PreserveWhitespace = true;

                foreach (XmlNode n in list)
                {
                    // ImportNode deep-copies each element into a private document, so replacing
                    // references never alters the caller's nodes. Non-element nodes are passed
                    // through still owned by their original document.
                    if (n is XmlElement)
                        c.Add(ReplaceReferencedToken(doc.ImportNode(n, true) as XmlElement));
                    else
                        c.Add(n);
                }
                _transform.LoadInput(c);
                return;
            }

            throw new ArgumentException(SR.GetString("WSE2464"));
        }

        /// <summary>
        /// Gets the inner XML.
        /// </summary>
        protected override XmlNodeList GetInnerXml()
        {
            XmlDocument doc = new XmlDocument();
            if (_canonicalizationMethod != null)
            {
                // Serialized under the wsse prefix. When no method is set the returned list is
                // empty.
                XmlElement transformationParamsElement = doc.CreateElement("wsse", "TransformationParameters", "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd");
                transformationParamsElement.AppendChild(_canonicalizationMethod.GetXml(doc));
                doc.AppendChild(transformationParamsElement);
            }
            return doc.ChildNodes;
        }

        /// <summary>
        /// Gets the output.
        /// </summary>
        public override Object GetOutput()
        {
            object obj = null;
            XmlDocument xmlDoc = null;

            // Get the result of the inner transformation. It may be on Stream, XmlDocument or XmlNodeList type
            obj = _transform.GetOutput();

            // According to Canonicalization spec, we have to include the "xmlns" attribute on the
            // owner if it is not there
            if (obj is Stream)
            {
                // The stream output is parsed so the empty xmlns can be added, then re-serialized
                // into a new MemoryStream.
                xmlDoc = new XmlDocument();
                xmlDoc.PreserveWhitespace = true;
                xmlDoc.Load(obj as Stream);

                if (!xmlDoc.DocumentElement.HasAttribute("xmlns"))
                {
                    XmlAttribute xa = xmlDoc.CreateAttribute("xmlns");
                    xa.InnerText = "";
                    xmlDoc.DocumentElement.Attributes.Prepend(xa);
                }
                obj = new MemoryStream();
                xmlDoc.Save(obj as MemoryStream);
                (obj as MemoryStream).Position = 0;
                return obj;
            }
            
            if (obj is XmlDocument)
            {
                xmlDoc = obj as XmlDocument;
                xmlDoc.PreserveWhitespace = true;
                if (!xmlDoc.DocumentElement.HasAttribute("xmlns"))
                {
                    XmlAttribute xa = xmlDoc.CreateAttribute("xmlns");
                    xa.InnerText = "";
                    xmlDoc.DocumentElement.Attributes.Prepend(xa);
                }

                return xmlDoc;
            }

            if (obj is XmlNodeList)
            {
                XmlNodeList nodeList = obj as XmlNodeList;
                // Only top-level elements of the list receive the attribute. Existing xmlns values
                // are left as they are.
                foreach (XmlNode n in nodeList)
                {
                    if (n is XmlElement)
                    {
                        XmlElement xn = n as XmlElement;
                        if (!xn.HasAttribute("xmlns"))
                        {
                            XmlAttribute xa = xn.OwnerDocument.CreateAttribute("xmlns");
                            xa.InnerText = "";
                            xn.Attributes.Prepend(xa);
                        }
                    }
                }
                return nodeList;
            }
            return obj;
        }

        /// <summary>
        /// Gets the output.
        /// </summary>
        /// <param name="type">The type.</param>
        public override Object GetOutput(Type type)
        {
            // Unlike GetOutput(), this returns the inner output unchanged, without the empty xmlns
            // attribute. The accepted types match _outputTypes.
            if ((type != typeof(Stream)) && (type != typeof(XmlDocument)) && (type != typeof(XmlNodeList)))
                throw new ArgumentException(SR.GetString("WSE2463"), "type");
            
            // hand it off to the inner transform
            return _transform.GetOutput(type);
        }
    }
}
