using System;
using System.Xml;
using Microsoft.Web.Services3.Xml;
using Microsoft.Web.Services3.Security.Utility;

namespace Microsoft.Web.Services3.Security
{
    /// <summary>
    /// Liftime Element
    /// </summary>
    internal class LifeTime : IXmlElement
    {
        private Created _created;
        private Expires _expires;

        /// <summary>
        /// LifeTime
        /// </summary>
        /// <param name="ttlInSeconds">specifies the number of seconds until the created element expires (or -1, meaning never)</param>
        public LifeTime(long ttlInSeconds)
        {
            // Only -1 is accepted as a negative value; it means the lifetime has no expiry.
            if (ttlInSeconds < 0 && ttlInSeconds != -1)
                throw new ArgumentException(SR.GetString("WSE060"), "TtlInSeconds");

            // No Created is recorded here, so Created reads as DateTime.MinValue and GetXml writes
            // only Expires.
            if (-1 != ttlInSeconds) _expires = new Expires(DateTime.Now, ttlInSeconds);
        }

        /// <summary>
        /// LifeTime
        /// </summary>
        /// <param name="created">specifies the time the element was created</param>
        /// <param name="ttlInSeconds">specifies the number of seconds until the element expires (or -1, meaning never)</param>
        public LifeTime(DateTime created, long ttlInSeconds)
        {
            if (ttlInSeconds < 0 && ttlInSeconds != -1)
                throw new ArgumentException(SR.GetString("WSE060"), "TtlInSeconds");

            _created = new Created(created);
            // With -1, _expires stays null and Expires reads as DateTime.MaxValue.
            if (ttlInSeconds != -1) _expires = new Expires(created, ttlInSeconds);
        }

        /// <summary>
        /// LifeTime
        /// </summary>
        /// <param name="expires">specifies the time the element will expire (or DateTime.MaxValue, meaning never)</param>
        public LifeTime(DateTime expires)
        {
            // An expiry already in the past is rejected, except MaxValue which means never. The
            // check uses local DateTime.Now.
            if (expires != DateTime.MaxValue)
                if (DateTime.Now.CompareTo(expires) > 0)
                    throw new ArgumentException(SR.GetString("WSE2248"), "expires");

            // Even MaxValue is stored; GetXml omits it, so it is never written out.
            _expires = new Expires(expires);
        }

        /// <summary>
        /// LifeTime
        /// </summary>
        /// <param name="created">specifies the time the element was created</param>
        /// <param name="expires">specifies the time the element will expire (or DateTime.MaxValue, meaning never)</param>
        public LifeTime(DateTime created, DateTime expires)
        {
            if (expires != DateTime.MaxValue)
                if (DateTime.Now.CompareTo(expires) > 0)
                    throw new ArgumentException(SR.GetString("WSE2248"), "expires");

            // Created must not be later than expires; equal values are accepted.
            if (created.CompareTo(expires) > 0)
                throw new ArgumentException(SR.GetString("WSE2249"), "expires");

            _created = new Created(created);
            _expires = new Expires(expires);
        }

        /// <summary>
        /// LifeTime
        /// </summary>
        /// <param name="element"></param>
        public LifeTime(XmlElement element)
        {
            LoadXml(element);
        }

        /// <summary>
        /// Returns the time when the LifeTime was created (or DateTime.MinValue, if never).
        /// </summary>
        public DateTime Created
        {
            get
            {
                return _created != null ? _created.Value : DateTime.MinValue;
            }
        }

        /// <summary>
        /// Returns the time when the LifeTime expires, or DateTime.MaxValue if it
        /// never expires.
        /// </summary>
        public DateTime Expires
        {
            get
            {
                return _expires != null ? _expires.Value : DateTime.MaxValue;
            }
        }

        /// <summary>
        /// Indicates whether the lifetime is valid now.  Returns true if it hasn't expired
        /// and if the created date is before the current time.
        /// </summary>
        public bool IsCurrent
        {
            get
            {
                // A missing element counts as passing, so a lifetime with neither element is
                // always current.
                return ((_created == null || !_created.IsPostDated()) &&
                        (_expires == null || !_expires.IsExpired()));
            }
        }

        /// <summary>
        /// Indicates whether the lifetime has expired.  An element that has an expiration
        /// time in the past is expired.
        /// </summary>
        public bool IsExpired
        {
            get
            {
                // With no Expires element the lifetime never expires.
                return _expires != null ? _expires.IsExpired() : false;
            }
        }

        public XmlElement GetXml(XmlDocument document)
        {
            if (document == null)
                throw new ArgumentNullException("document");

            XmlElement lifeTimeNode = null;


            lifeTimeNode = document.CreateElement("wst", "Lifetime", "http://schemas.xmlsoap.org/ws/2005/02/trust");

            // Default values mean "absent" and are left out, so a lifetime with neither element
            // serializes as an empty Lifetime.
            if (_created != null && _created.Value != DateTime.MinValue)
            {
                lifeTimeNode.AppendChild(_created.GetXml(document));
            }

            if (_expires != null && _expires.Value != DateTime.MaxValue)
            {
                lifeTimeNode.AppendChild(_expires.GetXml(document));
            }

            return lifeTimeNode;
        }

        public void LoadXml(XmlElement element)
        {
            if (element == null)
                throw new ArgumentNullException("element");

            if (element.LocalName != "Lifetime" || element.NamespaceURI != "http://schemas.xmlsoap.org/ws/2005/02/trust")
            {
                throw new ArgumentException(SR.GetString("WSE002",
                                                            "Lifetime",
                                                            element.LocalName, element.NamespaceURI));
            }

            // Reset first so that reloading replaces earlier values and the duplicate checks below
            // start clean.
            _created = null;
            _expires = null;

            if (element.HasChildNodes)
            {
                foreach (XmlNode childNode in element.ChildNodes)
                {
                    XmlElement child = childNode as XmlElement;
                    // Text, whitespace and comment nodes are ignored; any other element, whether
                    // in the utility namespace or not, is rejected.
                    if (childNode is XmlElement)
                    {
                        if (child.NamespaceURI == "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-utility-1.0.xsd")
                        {
                            switch (child.LocalName)
                            {
                                case "Created":
                                    // A second Created or Expires throws InvalidOperationException
                                    // rather than overwriting the first one.
                                    if (_created != null)
                                        throw new InvalidOperationException(SR.GetString("WSE001", "Lifetime", "Created"));

                                    _created = new Created(child);
                                    break;

                                case "Expires":
                                    if (_expires != null)
                                        throw new InvalidOperationException(SR.GetString("WSE001", "Lifetime", "Expires"));

                                    _expires = new Expires(child);
                                    break;

                                default:
                                    throw new ArgumentException(SR.GetString("WSE705", child.LocalName));
                            }

                        }
                        else
                        {
                            throw new ArgumentException(SR.GetString("WSE705", child.LocalName));
                        }
                    }
                }
            }

            // Same ordering rule as the constructors, applied only when both are present. Unlike
            // the constructors, an expiry in the past is accepted here, so parsed lifetimes can be
            // expired.
            if (_created != null && _expires != null)
                if (_created.Value.CompareTo(_expires.Value) > 0)
                    throw new ArgumentException(SR.GetString("WSE2251") + XmlConvert.ToString(Created.ToUniversalTime(), "yyyy-MM-ddTHH:mm:ssZ") + ". Expires: " + XmlConvert.ToString(Expires.ToUniversalTime(), "yyyy-MM-ddTHH:mm:ssZ"));
        }
    }
}
