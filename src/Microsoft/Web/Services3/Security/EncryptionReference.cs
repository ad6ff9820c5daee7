/*
 * Describes one item to be encrypted: the reference string plus the XML Encryption type URI, which
 * selects whether the element's content or the whole element is encrypted. The type defaults to
 * Content, and both the constructor and the setter accept only the Content or Element URI. Each
 * instance gets its own identifier of the form Enc- followed by a new GUID, fixed for its
 * lifetime.
 */
using System;
using System.Security.Cryptography.Xml;
using Microsoft.Web.Services3;

namespace Microsoft.Web.Services3.Security
{
    internal class EncryptionReference
    {
        /// <summary>
        ///     Private fields
        /// </summary>
        private string _reference;
        private string _type = "http://www.w3.org/2001/04/xmlenc#Content";
        /// <summary>
        /// A new GUID per instance keeps identifiers of different references distinct.
        /// </summary>
        private string _id = "Enc-" + Guid.NewGuid().ToString();

        public EncryptionReference(string reference)
        {
            if (reference == null)
                throw new ArgumentNullException("reference");

            _reference = reference;
        }

        public EncryptionReference(string reference, string type)
        {
            if (reference == null)
                throw new ArgumentNullException("reference");

            if (type == null || type.Length == 0)
                throw new ArgumentNullException("type");

            // Any other URI, even a valid XML Encryption one, is rejected.
            if (type != "http://www.w3.org/2001/04/xmlenc#Content" && type != "http://www.w3.org/2001/04/xmlenc#Element")
                throw new ArgumentException(SR.GetString("WSE540", "http://www.w3.org/2001/04/xmlenc#Content", "http://www.w3.org/2001/04/xmlenc#Element"));

            _reference = reference;
            _type = type;
        }

        internal string Id
        {
            get
            {
                return _id;
            }
        }

        public string Reference
        {
            get
            {
                return _reference;
            }
        }

        public string Type
        {
            get
            {
                // Falls back to Content if the field is ever null.
                if (_type == null)
                    _type = "http://www.w3.org/2001/04/xmlenc#Content";

                return _type;
            }

            set
            {
                if (value == null)
                    throw new ArgumentNullException("Type");

                if (value != "http://www.w3.org/2001/04/xmlenc#Content" && value != "http://www.w3.org/2001/04/xmlenc#Element")
                    throw new ArgumentException(SR.GetString("WSE540", "http://www.w3.org/2001/04/xmlenc#Content", "http://www.w3.org/2001/04/xmlenc#Element"));
                
                _type = value;
            }
        }
     }
}
