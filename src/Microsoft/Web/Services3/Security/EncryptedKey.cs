/*
 * Wraps an XML Encryption EncryptedKey element, tying a symmetric key to the security token that
 * protects it, and works in two directions. For sending, the first constructor keeps the token and
 * the plain key bytes. KeyCipher encrypts them on first read with the token's key exchange
 * formatter, using the public key for X.509 tokens. GetXml then writes EncryptionMethod, KeyInfo,
 * CipherData, an optional ReferenceList and CarriedKeyName. For receiving, LoadXml parses the
 * children in any order, finds the token from KeyInfo, checks the algorithm against configuration
 * and the token's formatter, and stores the cipher; KeyBytes decrypts it on first read with the
 * token's own key.
 */
using System;
using System.Xml;
using System.Security;
using System.Security.Cryptography;
using System.Security.Cryptography.Xml;
using System.Security.Principal;

using Microsoft.Web.Services3;
using Microsoft.Web.Services3.Xml;
using Microsoft.Web.Services3.Configuration;
using Microsoft.Web.Services3.Security.Tokens;
using Microsoft.Web.Services3.Security.Cryptography;


namespace Microsoft.Web.Services3.Security {
    /// <summary>
    ///     Class representing an EncryptedKey element as defined in
    ///         http://www.w3.org/2001/04/xmlenc#
    /// </summary>
    internal class EncryptedKey : IXmlElement
    {
        //
        // Private fields
        //
        private SecurityToken       _token;


        private EncryptionMethod    _encryptionMethod;
        /// <summary>
        /// Starts as an empty list so GetXml can test Count without a null check; LoadXml replaces
        /// it when the element has a ReferenceList child.
        /// </summary>
        private ReferenceList       _referenceList      = new ReferenceList();
        private KeyInfo             _keyInfo;

        /// <summary>
        /// The two forms of the same key: whichever is null is filled from the other by Encrypt or
        /// Decrypt, and a filled field is never recomputed.
        /// </summary>
        private byte[]              _keyCipher;
        private byte[]              _keyBytes;

        /// <summary>
        /// Security header whose token collection GetXml checks first, to choose between an
        /// attached and an unattached token reference.
        /// </summary>
        private Security            _container;
        private string              _carriedKeyName;
        private string              _id;


        //
        // publics 
        //

        /// <summary>
        ///     Constructor used to encrypt a key with a token.
        /// </summary>
        /// <param name="token">
        ///     The token used to encrypt the key.
        /// </param>
        /// <param name="keyData">
        ///     The key material to encrypt.
        /// </param>
        public EncryptedKey(SecurityToken token, byte [] keyData)
        {
            if (token == null)
                throw new ArgumentNullException("token");

            // A token that is not current is rejected before anything is stored; Encrypt checks
            // IsCurrent again at the moment the key is wrapped.
            if (!token.IsCurrent)
                throw new ArgumentException(SR.GetString("WSE511", token.Id));

            if (keyData == null)
                throw new ArgumentNullException("keyData");

            _token = token;

            // Reads the key that depends on the token just assigned, so _token must be set before
            // this check.
            if (EncryptionKey == null)
                throw new ArgumentNullException("token");

            _keyBytes = keyData;
        }


        /// <summary>
        ///     This constructor will load an EncryptedKey element from the XML passed
        /// </summary>
        /// <param name="element">
        ///     The XML representation of the EncryptedKey element
        /// </param>
        public EncryptedKey(XmlElement element)
        {
            LoadXml(element);
        }
        
        public string CarriedKeyName
        {
            get
            {
                return _carriedKeyName;
            }

            set
            {
                _carriedKeyName = value;
            }
        }

        public Security Container
        {
            get
            {
                return _container;
            }

            set
            {
                _container = value;
            }
        }

        /// <summary>
        /// Does nothing when the plain key is already known, as with the sending constructor;
        /// otherwise unwraps _keyCipher, which LoadXml must have filled.
        /// </summary>
        public void Decrypt()
        {
            if (_keyBytes == null)
            {
                try
                {
                    _keyBytes = DecryptionKey.KeyExchangeFormatter.DecryptKey(_keyCipher);
                }
                catch (CryptographicException e)
                {
                    // For an X.509 token the failure is rethrown with the current Windows account
                    // name and the certificate subject and thumbprint, naming the account and the
                    // certificate whose key was used; the original exception becomes the inner
                    // exception.
                    X509SecurityToken x509Token = _token as X509SecurityToken;

                    if (x509Token != null)
                    {
                        throw new CryptographicException(
                            SR.GetString("WSE600",
                                WindowsIdentity.GetCurrent().Name,
                                x509Token.Certificate.Subject,
                                x509Token.Certificate.Thumbprint),
                            e);
                    }
                    else
                    {
                        // Other token types rethrow the original exception unchanged.
                        throw;
                    }
                }

                // A null or empty result becomes a generic security fault instead of being
                // returned as a key.
                if (_keyBytes == null || _keyBytes.Length == 0)
                    throw new SecurityFault("An error was discovered processing the <Security> header", SecurityFault.InvalidSecurityCode);
            }
        }

        /// <summary>
        /// Decryption always uses the token's own Key, unlike EncryptionKey, which prefers the
        /// public key of an X.509 token.
        /// </summary>
        private KeyAlgorithm DecryptionKey
        {
            get
            {
                return _token.Key;
            }
        }

        /// <summary>
        /// Runs only while no cipher exists, so a cipher loaded by LoadXml or computed earlier is
        /// reused as is.
        /// </summary>
        public void Encrypt()
        {
            if (_keyCipher == null)
            {
                if (_keyBytes == null)
                    throw new InvalidOperationException("No Key Material specified");

                if (!_token.IsCurrent)
                    throw new InvalidOperationException(SR.GetString("WSE511", _token.Id));

                _keyCipher = EncryptionKey.KeyExchangeFormatter.EncryptKey(_keyBytes);
            }
        }

        public EncryptionMethod EncryptionMethod
        {
            get
            {
                // When no method was loaded, one is built from the encrypting key's formatter,
                // copying its algorithm URI and parameters, and cached; a method parsed by LoadXml
                // is returned unchanged.
                if (_encryptionMethod == null)
                {
                    KeyExchangeFormatter format = EncryptionKey.KeyExchangeFormatter;

                    _encryptionMethod = new EncryptionMethod(format.AlgorithmURI);
                    _encryptionMethod.Parameters = format.Parameters;
                }

                return _encryptionMethod;
            }
        }

        private KeyAlgorithm EncryptionKey
        {
            get
            {
                // An X.509 token encrypts with its public key, so wrapping a key needs only the
                // certificate.
                if (_token is X509SecurityToken)
                    return ((X509SecurityToken) _token).PublicKey;

                return _token.Key;
            }
        }

        /// <summary>
        ///     This method will retreive an XmlElement representing the EncryptedKey element
        /// </summary>
        /// <returns>
        ///     An XmlElement that represents this EncryptedKey element
        /// </returns>
        public XmlElement GetXml(XmlDocument document)
        {
            //
            // create the encrypted key element
            //
            if (document == null) throw new ArgumentNullException("document");

            XmlElement element = document.CreateElement(
                                        "xenc",
                                        "EncryptedKey",
                                        "http://www.w3.org/2001/04/xmlenc#");
            XmlAttribute idAttribute;
            // The Id attribute is written only when the Id is non-null and non-empty.
            if (Id != null && Id.Length != 0)
            {
                idAttribute = document.CreateAttribute("Id");
                idAttribute.InnerText = Id;
                element.Attributes.Append(idAttribute);
            }

            element.AppendChild(EncryptionMethod.GetXml(document));

            // KeyInfo is worked out once and cached in _keyInfo; a KeyInfo set through the
            // property or loaded from XML is used as is.
            if (_keyInfo == null)
            {
                // Tokens come from the explicit container first, then from the Security header of
                // the current SOAP context; with neither, the token counts as not carried in the
                // message.
                SecurityTokenCollection tokens = null;
                if (_container != null)
                    tokens = _container.Tokens;
                else if (SoapContext.Current != null)
                    tokens = SoapContext.Current.Security.Tokens;

                // A token carried in the same message is referenced through its attached
                // reference.
                if ((tokens != null) && tokens.Contains(_token))
                {
                    _keyInfo = _token.AttachedReference;
                }
                else
                {
                    if (_token != null)
                    {
                        if (_token is IMutableSecurityToken)
                            throw new InvalidOperationException("Mutable Security Token has to be added into the tokens collection");

                        _keyInfo = _token.UnattachedReference;
                    }

                    // A token outside the message must yield a non-empty unattached reference, or
                    // the element would give the receiver no way to find the key.
                    if ((_keyInfo == null) || (_keyInfo.Count == 0))
                        throw new InvalidOperationException("Key info is required to reference a token which is not in the message");
                }
            }

            element.AppendChild(KeyInfoHelper.GetXmlKeyInfo(document, KeyInfo));

            CipherData data = new CipherData();
            // Reading KeyCipher calls Encrypt if no cipher exists yet, so the key is wrapped here
            // at the latest.
            data.CipherValue = KeyCipher;
            element.AppendChild(data.GetXml(document));

            // ReferenceList is emitted only when at least one reference was added.
            if (_referenceList.Count > 0)
            {
                element.AppendChild(_referenceList.GetXml(document));
            }

            if (_carriedKeyName != null && _carriedKeyName.Length > 0)
            {
                XmlElement tmpelement = document.CreateElement(
                                        "xenc",
                                        "CarriedKeyName",
                                        "http://www.w3.org/2001/04/xmlenc#");
                tmpelement.InnerText = _carriedKeyName;

                element.AppendChild(tmpelement);
            }

            return element;
        }

        internal string Id
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
            }
        }

        /// <summary>
        ///     Property to get the ky info for this key.
        /// </summary>
        public KeyInfo KeyInfo
        {
            get
            {
                return _keyInfo;
            }
            set
            {
                _keyInfo = value;
            }
        }


        /// <summary>
        ///     This method will populate this object with the values contained in the passed element.
        /// </summary>
        /// <param name="element">
        ///     Xml representation for an EncryptedKey element.
        /// </param>
        public void LoadXml(XmlElement element)
        {
            //
            // sanity check
            //
            if (element == null) throw new ArgumentNullException("element");
            if (element.LocalName != "EncryptedKey" || element.NamespaceURI != "http://www.w3.org/2001/04/xmlenc#")
                throw new ArgumentException(SR.GetString("WSE002", "EncryptedKey", element.LocalName, element.NamespaceURI));

            // Clears the previous state so that KeyBytes decrypts the newly loaded cipher and does
            // not return key bytes from an earlier load or constructor.
            _token  = null;
            _encryptionMethod = null;
            _keyCipher = null;
            _keyBytes = null;
            _keyInfo = null;
            _id = null;

            if (element.HasAttribute("Id")) 
                Id = element.GetAttribute("Id");

            CipherData data = null;

            //
            // the children can be in any order, so go through and handle each accordingly
            //
            foreach (XmlNode node in element.ChildNodes)
            {
                // Non-element children such as whitespace or comments are skipped, and unknown
                // element names in either namespace are ignored.
                if (node is XmlElement)
                {
                    XmlElement child = node as XmlElement;

                    switch (child.NamespaceURI)
                    {
                        case "http://www.w3.org/2001/04/xmlenc#":
                            switch(child.LocalName)
                            {
                                case "CipherData":
                                    data = new CipherData(child);
                                    break;
                                case "EncryptionMethod":
                                    _encryptionMethod = new EncryptionMethod(child);
                                    break;
                                case "ReferenceList":
                                    _referenceList = new ReferenceList(child);
                                    break;
                                case "CarriedKeyName":
                                    _carriedKeyName = Microsoft.Web.Services3.Utility.GetNodeText(child, true);
                                    break;
                            }
                            break;

                        case "http://www.w3.org/2000/09/xmldsig#":
                            switch(child.LocalName)
                            {
                                case "KeyInfo":
                                    _keyInfo = KeyInfoHelper.LoadXmlKeyInfo(child);
                                    break;
                            }
                            break;
                    }
                }
            }

            // KeyInfo is mandatory because it is the only route to the token that can decrypt the
            // key.
            if (_keyInfo == null || _keyInfo.Count == 0)
                throw new SecurityFault("An error was discovered processing the <Security> header", SecurityFault.InvalidSecurityCode);

            _token = SecurityTokenManager.GetTokenFromKeyInfo(_keyInfo);

            // The fault's inner exception carries the serialized KeyInfo, showing which reference
            // could not be resolved.
            if (_token == null)
            {
                throw new SecurityFault(
                    "Referenced security token could not be retrieved",
                    SecurityFault.SecurityTokenUnavailableCode,
                    new Exception(
                        SR.GetString("WSE590",
                            KeyInfoHelper.GetXmlKeyInfo(element.OwnerDocument, _keyInfo).OuterXml)));
            }

            if (DecryptionKey == null)
                throw new SecurityFault("An error was discovered processing the <Security> header",
                        SecurityFault.InvalidSecurityCode);

            // The formatter comes from the resolved token; the algorithm named in EncryptionMethod
            // must match it exactly.
            KeyExchangeFormatter format = DecryptionKey.KeyExchangeFormatter;


            // The algorithm must be present, non-empty and registered among the configured key
            // exchange formatters before it is compared with the token's formatter.
            if (( _encryptionMethod == null) || 
                ( _encryptionMethod.Algorithm == null) || 
                ( _encryptionMethod.Algorithm.Length == 0) ||
                ( !Microsoft.Web.Services3.Configuration.WebServicesConfiguration.SecurityConfiguration.Cryptography.KeyExchangeFormatters.Contains(_encryptionMethod.Algorithm)))    
            {
                throw new SecurityFault("An unsupported signature or encryption algorithm was used",
                    SecurityFault.UnsupportedAlgorithmCode);
            }

            if (_encryptionMethod.Algorithm != format.AlgorithmURI)
            {
                throw new SecurityFault("An unsupported signature or encryption algorithm was used",
                    SecurityFault.UnsupportedAlgorithmCode, 
                    new Exception(
                        SR.GetString("WSE3002", format.AlgorithmURI, _encryptionMethod.Algorithm)));
            }

            // Non-empty parameters from the message are assigned to the formatter; empty ones
            // leave the formatter's settings alone.
            if (_encryptionMethod.Parameters != null && _encryptionMethod.Parameters.Length != 0)
                format.Parameters = _encryptionMethod.Parameters;

            // Missing CipherData or CipherValue is a fault; the cipher is only stored here and is
            // decrypted later by Decrypt or KeyBytes.
            if (data == null || data.CipherValue == null || data.CipherValue == null)
                throw new SecurityFault("An error was discovered processing the <Security> header", SecurityFault.InvalidSecurityCode);

            _keyCipher = data.CipherValue;
        }

        public ReferenceList ReferenceList
        {
            get
            {
                return _referenceList;
            }
        }

        public SecurityToken SecurityToken
        {
            get
            {
                return _token;
            }
        }

        public byte [] KeyBytes
        {
            get
            {
                // The first read decrypts, and any exception from Decrypt reaches the caller of
                // this getter.
                if (_keyBytes == null)
                    Decrypt();

                return _keyBytes;
            }
        }

        public byte [] KeyCipher
        {
            get
            {
                // The first read encrypts, so reading this on a sending instance with a token that
                // is no longer current throws.
                if (_keyCipher == null)
                    Encrypt();

                return _keyCipher;
            }
        }
    }
}
