using System;
using System.Xml;

using Microsoft.Web.Services3;
using Microsoft.Web.Services3.Xml;
using Microsoft.Web.Services3.Security.Tokens;
using Microsoft.Web.Services3.Security.Cryptography;


namespace Microsoft.Web.Services3.Security {
    /// <summary>
    ///     Class fo handling the ws-trust Entropy element.
    /// </summary>
    internal class Entropy : OpenElement 
    {
        /// <summary>
        ///     Maximum supported size for an entropy expressed as an encrypted key.
        /// </summary>
        const int _entropySizeLimit = 1024;


        /// <summary>
        /// At most one of these two is expected to be set after construction. If both are set,
        /// GetXml and KeyBytes use the encrypted key.
        /// </summary>
        private EncryptedKey        _encryptedKey;
        private BinarySecret        _secret;


        /// <summary>
        ///     This constructor will create a blank Entropy element
        /// </summary>
        public Entropy()
        {
            // Empty
        }


        /// <summary>
        ///     This constructor will create a random copy of an Entropy element
        /// </summary>
        /// <param name="sizeInBytes">
        ///     Size of the random key to create, in bytes
        /// </param>
        public Entropy(int sizeInBytes)
        {
            // The size must be between 1 and 1024 bytes. For example, 32 gives a 256-bit random
            // secret, and 1025 throws.
            if (sizeInBytes <= 0)
                throw new ArgumentOutOfRangeException("sizeInBytes");

            if (sizeInBytes > _entropySizeLimit)
                throw new ArgumentOutOfRangeException("sizeInBytes", SR.GetString("WSE514", sizeInBytes, _entropySizeLimit));

            _secret = new BinarySecret(RandomKeyGenerator.GetBytes(sizeInBytes));
        }

        /// <summary>
        ///     This constructor will create a random copy of an Entropy element
        /// </summary>
        /// <param name="sizeInBytes">
        ///     Size of the random key to create, in bytes
        /// </param>
        public Entropy(int sizeInBytes, SecurityToken encryptingToken)
        {
            if (sizeInBytes <= 0)
                throw new ArgumentOutOfRangeException("sizeInBytes");

            if (sizeInBytes > _entropySizeLimit)
                throw new ArgumentOutOfRangeException("sizeInBytes", SR.GetString("WSE514", sizeInBytes, _entropySizeLimit));

            if (encryptingToken == null)
                throw new ArgumentNullException("encryptingToken");

            // The random key is kept in plain form inside EncryptedKey and is encrypted with the
            // token only when the XML is written.
            _encryptedKey = new EncryptedKey(encryptingToken, RandomKeyGenerator.GetBytes(sizeInBytes));
        }

        /// <summary>
        /// The secret travels unencrypted, so it is limited by the same 1024-byte cap as the
        /// generated forms.
        /// </summary>
        public Entropy(byte[] secret)
        {
            if (secret == null || secret.Length == 0)
                throw new ArgumentNullException("secret");
            
            if (secret.Length > _entropySizeLimit)
                throw new ArgumentOutOfRangeException("secret", SR.GetString("WSE514", secret.Length, _entropySizeLimit));

            _secret = new BinarySecret(secret);
        }

        public Entropy(byte[] key, SecurityToken encryptingToken)
        {
            if (key == null || key.Length == 0)
                throw new ArgumentNullException("key");
            
            if (key.Length > _entropySizeLimit)
                throw new ArgumentOutOfRangeException("key", SR.GetString("WSE514", key.Length, _entropySizeLimit));

            if (encryptingToken == null)
                throw new ArgumentNullException("encryptingToken");

            _encryptedKey = new EncryptedKey(encryptingToken, key);
        }


        /// <summary>
        ///     This constructor will load an Entropy element from the XML passed
        /// </summary>
        /// <param name="element">
        ///     The XML representation of the Entropy element
        /// </param>
        public Entropy(XmlElement element)
        {
            LoadXml(element);
        }

        /// <summary>
        ///     Property to get the binary secret for this entropy.
        /// </summary>
        public BinarySecret BinarySecret
        {
            get
            {
                return _secret;
            }
        }


        public EncryptedKey EncryptedKey
        {
            get
            {
                return _encryptedKey;
            }
        }
        
        /// <summary>
        ///     This method will retreive an XmlElement representing the Entropy element
        /// </summary>
        /// <returns>
        ///     An XmlElement that represents this Entropy element
        /// </returns>
        public override XmlElement GetXml(XmlDocument document)
        {
            //
            // Create element
            //
			if (document == null) throw new ArgumentNullException("document");
            XmlElement element = document.CreateElement(
                                                        "wst",
                                                        "Entropy",
                                                        "http://schemas.xmlsoap.org/ws/2005/02/trust");

            //
            // Add child elements
            //
            if (_encryptedKey != null)
            {
                //
                // this had better not be an entropy that was created by a requestor otherwise we are going to fail here
                //
                if (_encryptedKey.SecurityToken is IMutableSecurityToken && _encryptedKey.KeyInfo == null)
                    ((IMutableSecurityToken) _encryptedKey.SecurityToken).Mutate();    // mutate the token

                element.AppendChild(_encryptedKey.GetXml(document));
            }
            else if (_secret != null)
                element.AppendChild(_secret.GetXml(document));

            //
            // Add anyAttributes
            //
            GetXmlAttributes(document, element);

            //
            // Add anyElements
            //
            GetXmlElements(document, element);

            return element;
        }


        /// <summary>
        ///     This method will retreive an byte stream that represents the key material.
        /// </summary>
        /// <remarks>
        ///     This method will decrypt the key, and will return the decrypted key material.
        /// </remarks>
        public byte [] KeyBytes
        {
            get
            {
                // An encrypted key takes priority, and reading its bytes decrypts them. When
                // neither form is present the result is null.
                if (_encryptedKey != null)
                    return _encryptedKey.KeyBytes;

                if (_secret != null)
                    return _secret.Value;

                return null;
            }
        }

        /// <summary>
        ///     This method will populate this object with the values contained in the passed element.
        /// </summary>
        /// <param name="element">
        ///     Xml representation for a Entropy element.
        /// </param>
        public override void LoadXml(XmlElement element)
        {
            //
            // Sanity check
            //
            if (element == null) throw new ArgumentNullException("element");
            if (element.LocalName != "Entropy" || element.NamespaceURI != "http://schemas.xmlsoap.org/ws/2005/02/trust")
                throw new ArgumentException(SR.GetString("WSE002", "Entropy", element.LocalName, element.NamespaceURI));

            // Both forms and the open content are cleared first, so reloading an instance does not
            // mix old and new children.
            _encryptedKey     = null;
            _secret           = null;

            AnyAttributes.Clear();
            AnyElements.Clear();

            //
            // Load attributes
            //
            LoadXmlAttributes(element);

            //
            // Load child elements
            //
            if (element.HasChildNodes)
            {
                foreach (XmlNode node in element.ChildNodes)
                {
                    XmlElement child = node as XmlElement;
                    
                    if (child != null)
                    {
                        if (child.NamespaceURI == "http://www.w3.org/2001/04/xmlenc#")
                        {
                            switch (child.LocalName)
                            {
                            case "EncryptedKey":
                                _encryptedKey = new EncryptedKey(child);
                                // The key is decrypted right away so its size can be checked
                                // against the cap. Because of this, parsing an Entropy needs the
                                // token's private key.
                                _encryptedKey.Decrypt();

                                // A decrypted key larger than 1024 bytes is rejected as a trust
                                // format error, the same limit enforced on construction.
                                if (_encryptedKey.KeyBytes.Length > _entropySizeLimit)
                                    throw new TrustFormatException(SR.GetString("WSE514", _encryptedKey.KeyBytes.Length, _entropySizeLimit));
                                break;

                            default:
                                // Unrecognized children in known namespaces are kept as open
                                // content rather than dropped, so they are written back out by
                                // GetXml.
                                AnyElements.Add(child);
                                break;
                            }
                        }
                        else if (child.NamespaceURI == "http://schemas.xmlsoap.org/ws/2005/02/trust")
                        {
                            switch(child.LocalName)
                            {
                            case "BinarySecret":
                                _secret = new BinarySecret(child);

                                if (_secret.Value.Length > _entropySizeLimit)
                                    throw new TrustFormatException(SR.GetString("WSE514", _secret.Value.Length, _entropySizeLimit));
                                break;

                            default:
                                AnyElements.Add(child);
                                break;
                            }
                        }
                        else
                        {
                            AnyElements.Add(child);
                        }
                    }
                }
            }
        }
    }
}
