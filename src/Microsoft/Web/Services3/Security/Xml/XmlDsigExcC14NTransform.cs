namespace Microsoft.Web.Services3.Security.Xml
{
    //
    // This code was taken and lightly refactored from the Canonical XML code in mscorlib.dll.
    //

    using System;
    using System.IO;
    using System.Xml;
    using System.Text;
    using System.Security.Cryptography;
    using System.Security.Cryptography.Xml;

    /// <summary>
    /// represents the implementation of the xml-exc-c14n-20020718 transform that overrides the default
    /// <see cref="T:System.Security.Cryptography.Xml.XmlDsigExcC14NTransform"/> transform in the .NET framework. This part contains
    /// basically a cut and paste of the default implementation with hooks to the new canonicalization driver
    /// and some elided comments and validation.
    /// </summary>
    internal class XmlDsigExcC14NTransform : Transform
    {
        /// <summary>
        /// Fixed at construction, since nothing else assigns it. It decides both the algorithm URI
        /// and whether each driver keeps comments.
        /// </summary>
        private bool includeComments;
        private string inclusiveNamespacesPrefixList;

        private static readonly Type[] inputTypes = new Type[] { typeof(Stream), typeof(XmlDocument), typeof(XmlNodeList), typeof(XmlElement), typeof(XmlReader) };
        /// <summary>
        /// Only stream output is offered. Transforms chained after this one must accept a Stream.
        /// </summary>
        private static readonly Type[] outputTypes = new Type[] { typeof(Stream) };
        
        private CanonicalizationDriver driver;

        /// <summary>
        /// Initializes a new instance of the <see cref="XmlDsigExcC14NTransform"/> class.
        /// </summary>
        public XmlDsigExcC14NTransform()
            : this(false, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="XmlDsigExcC14NTransform"/> class.
        /// </summary>
        /// <param name="includeComments">if set to <see langword="true"/> the output will include comments.</param>
        public XmlDsigExcC14NTransform(bool includeComments)
            : this(includeComments, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="XmlDsigExcC14NTransform"/> class.
        /// </summary>
        /// <param name="inclusiveNamespacesPrefixList">A list of namespace prefixes that should be rendered inclusively.</param>
        public XmlDsigExcC14NTransform(string inclusiveNamespacesPrefixList)
            : this(false, inclusiveNamespacesPrefixList)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="XmlDsigExcC14NTransform"/> class.
        /// </summary>
        /// <param name="includeComments">if set to <see langword="true"/> the output will include comments.</param>
        /// <param name="inclusiveNamespacesPrefixList">A list of namespace prefixes that should be rendered inclusively.</param>
        public XmlDsigExcC14NTransform(bool includeComments, string inclusiveNamespacesPrefixList)
        {
            this.includeComments = includeComments;
            this.inclusiveNamespacesPrefixList = inclusiveNamespacesPrefixList;
            // The algorithm URI follows includeComments, so the with-comments subclass advertises
            // the with-comments URI.
            this.Algorithm = includeComments ? SignedXml.XmlDsigExcC14NWithCommentsTransformUrl : SignedXml.XmlDsigExcC14NTransformUrl;
        }

        /// <summary>
        /// Gets the inclusive namespaces prefix list.
        /// </summary>
        /// <value>The inclusive namespaces prefix list.</value>
        public string InclusiveNamespacesPrefixList
        {
            get { return inclusiveNamespacesPrefixList; }
            set { inclusiveNamespacesPrefixList = value; }
        }

        /// <summary>
        /// Gets the inputs accepted by this transform.
        /// </summary>        
        public override Type[] InputTypes
        {
            get { return inputTypes; }
        }

        /// <summary>
        /// Gets the outputs by the transform.
        /// </summary>
        public override Type[] OutputTypes
        {
            get { return outputTypes; }
        }

        /// <summary>
        /// Loads the inner XML.
        /// </summary>
        /// <param name="nodeList">The node list.</param>
        public override void LoadInnerXml(XmlNodeList nodeList)
        {
            // Loads the transform parameters into prefix list
            if (nodeList != null)
            {
                foreach (XmlNode n in nodeList)
                {
                    if (n is XmlElement)
                    {
                        XmlElement element = n as XmlElement;

                        // Look for the InclusiveNamespaces element
                        if (element.LocalName.Equals("InclusiveNamespaces") &&
                            element.NamespaceURI.Equals(SignedXml.XmlDsigExcC14NTransformUrl) &&
                            element.HasAttribute("PrefixList"))
                        {
                            InclusiveNamespacesPrefixList = element.GetAttribute("PrefixList");
                            // Only the first InclusiveNamespaces element carrying PrefixList is
                            // used. If none is found, the prefix list from the constructor is kept
                            // rather than cleared.
                            return;
                        }
                    }
                }
            }
        }

        // Creates and returns a fully-configured bare canonicalization driver.
        private CanonicalizationDriver GetConfiguredDriver()
        {
            // A fresh driver is built for every input, so prefix-list changes made after
            // construction, through the property or LoadInnerXml, apply from the next LoadInput
            // on. The previous input is dropped.
            CanonicalizationDriver driver = new CanonicalizationDriver();
            driver.IncludeComments = includeComments;
            driver.InclusiveNamespacesPrefixList = inclusiveNamespacesPrefixList;
            return driver;
        }
        /// <summary>
        /// Loads the input.
        /// </summary>
        /// <param name="obj">The obj.</param>
        public override void LoadInput(Object obj)
        {
            if (obj is Stream)
            {
                driver = GetConfiguredDriver();
                driver.SetInput(obj as Stream);
                return;
            }

            if (obj is XmlDocument)
            {
                driver = GetConfiguredDriver();
                driver.SetInput(obj as XmlDocument);
                return;
            }

            if (obj is XmlNodeList)
            {
                driver = GetConfiguredDriver();
                driver.SetInput(obj as XmlNodeList);
                return;
            }

            if (obj is XmlReader)
            {
                driver = GetConfiguredDriver();
                driver.SetInput(obj as XmlReader);
                return;
            }

            if (obj is XmlElement)
            {
                driver = GetConfiguredDriver();
                driver.SetInput((XmlElement) obj);
                return;
            }

            throw new ArgumentException(SR.GetString("WSE2468"));
        }

        /// <summary>
        /// Gets the inner XML.
        /// </summary>
        protected override XmlNodeList GetInnerXml()
        {
            // A null or empty prefix list produces no parameters at all, rather than an empty
            // InclusiveNamespaces element.
            if (inclusiveNamespacesPrefixList != null && InclusiveNamespacesPrefixList.Length != 0)
            {
                XmlDocument doc = new XmlDocument();

                // The document only creates the element, which is never attached to it.
                CanonicalXmlNodeList nodes = new CanonicalXmlNodeList();
                XmlElement prefixListNode = doc.CreateElement("ec", "InclusiveNamespaces", SignedXml.XmlDsigExcC14NTransformUrl);
                prefixListNode.SetAttribute("PrefixList", inclusiveNamespacesPrefixList);
                nodes.Add(prefixListNode);
                return nodes;
            }

            return null;
        }

        /// <summary>
        /// Gets the output.
        /// </summary>
        public override Object GetOutput()
        {
            // LoadInput must have been called first. Each call asks the driver for its output
            // again.
            if (this.driver != null)
                return this.driver.GetMemoryStream();
            else
                throw new InvalidOperationException("Need to provide an input first");
        }

        /// <summary>
        /// Gets the output.
        /// </summary>
        /// <param name="type">The type.</param>
        public override Object GetOutput(Type type)
        {
            // Make sure the return value type is something we can handle
            if (type == null)
                throw new ArgumentNullException("type");
            // A request for Stream or any subclass of it is answered with the same object as
            // GetOutput(). Any other type is rejected.
            if (type != typeof(System.IO.Stream) && !(type.IsSubclassOf(typeof(System.IO.Stream))))
                throw new ArgumentException(SR.GetString("WSE2467"));

            return GetOutput();
        }

        /// <summary>
        /// Gets the hashed output.
        /// </summary>
        /// <param name="hash">The hash.</param>
        public void GetHashedOutput(HashAlgorithm hash)
        {
            // The canonical output is written straight into the hash instead of being returned as
            // a stream. This requires a prior LoadInput.
            CanonicalHashEncoder encoder = new CanonicalHashEncoder(hash, true);
            if (this.driver != null)
                this.driver.WriteTo(encoder);
            else
                throw new InvalidOperationException("");
        }
    }

    /// <summary>
    /// Implements the xml-exc-c14n-20020718 canonicalization with comments based on 
    /// <see cref="T:Microsoft.Web.Services3.Security.Xml.XmlDsigExcC14NTransform"/>.
    /// </summary>
    internal class XmlDsigExcC14NWithCommentsTransform : XmlDsigExcC14NTransform
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="XmlDsigExcC14NWithCommentsTransform"/> class.
        /// </summary>
        public XmlDsigExcC14NWithCommentsTransform() : base(true) 
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="XmlDsigExcC14NWithCommentsTransform"/> class.
        /// </summary>
        /// <param name="inclusiveNamespacesPrefixList">A list of namespace prefixes that should be rendered inclusively.</param>
        public XmlDsigExcC14NWithCommentsTransform(string inclusiveNamespacesPrefixList) : base(true, inclusiveNamespacesPrefixList) 
        {
        }
    }
}
