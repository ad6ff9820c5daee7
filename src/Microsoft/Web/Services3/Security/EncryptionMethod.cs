using System;
using System.Xml;
using System.Security.Cryptography.Xml;

using Microsoft.Web.Services3;
using Microsoft.Web.Services3.Xml;
using Microsoft.Web.Services3.Configuration;
using Microsoft.Web.Services3.Security.Cryptography;


namespace Microsoft.Web.Services3.Security {
    /// <summary>
    ///     Class representing an Encryption Method element as defined in
    ///         http://www.w3.org/2001/04/xmlenc#.
    /// </summary>
    internal sealed class EncryptionMethod : IXmlElement
    {
        //
        // Private fields
        //
        private string      _algorithm;
        /// <summary>
        /// Parameters holds the raw inner XML of the EncryptionMethod element, and it is written
        /// back out verbatim as InnerXml.
        /// </summary>
        private string      _parameters;

        //
        // Publics
        //
        public EncryptionMethod(string algorithm)
        {
            // An empty string is rejected in the same way as null, because an EncryptionMethod
            // without an Algorithm attribute would be meaningless.
            if (algorithm == null || algorithm.Length == 0)
                throw new ArgumentNullException("algorithm");

            _algorithm = algorithm;
        }


        /// <summary>
        ///     Creates an algorithm instance
        /// </summary>
        /// <param name="element">
        ///     XML element for the algorithm node
        /// </param>
        public EncryptionMethod(XmlElement element)
        {
            LoadXml(element);
        }


        /// <summary>
        ///     Retrieves the URI for this algorithm
        /// </summary>
        /// <value>
        ///     A string for the URI for the algorithm.
        /// </value>
        public string Algorithm
        {
            get
            {
                return _algorithm;
            }
        }


        /// <summary>
        ///     This gets the XML for the EncryptionMethod node
        /// </summary>
        /// <returns>
        ///     An XmlElement that represents the EncryptionMethod node
        /// </returns>
        public XmlElement GetXml(XmlDocument document)
        {
			if (document == null) throw new ArgumentNullException("document");
            
            XmlElement element = document.CreateElement(
                                                        "xenc",
                                                        "EncryptionMethod",
                                                        "http://www.w3.org/2001/04/xmlenc#");
            
            element.SetAttribute("Algorithm", _algorithm);

            // Parameters are assigned as InnerXml, so the string must be well-formed XML content,
            // or this call throws.
            if (_parameters != null && _parameters.Length != 0)
                element.InnerXml = _parameters;

            return element;
        }


        /// <summary>
        ///     This will populate this object's properties with the values from the XML element
        /// </summary>
        public void LoadXml(XmlElement element)
        {
            if (element == null) throw new ArgumentNullException("element");
            if (element.LocalName != "EncryptionMethod" || element.NamespaceURI != "http://www.w3.org/2001/04/xmlenc#")
                throw new ArgumentException(SR.GetString("WSE002", "EncryptionMethod", element.LocalName, element.NamespaceURI));

            // A missing Algorithm attribute gives an empty string rather than null. Callers such
            // as EncryptedKey.LoadXml check for both.
            _algorithm = element.GetAttribute("Algorithm");

            _parameters = element.InnerXml;
        }

        /// <summary>
        ///     Property to get or otherwise set the parameters for this encryption algorithm.
        /// </summary>
        public string Parameters
        {
            get
            {
                return _parameters;
            }
            set
            {
                _parameters = value;
            }
        }
    }
}
