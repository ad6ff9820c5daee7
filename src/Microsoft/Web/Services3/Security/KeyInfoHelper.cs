/*
 * Converts between a KeyInfo object and the XML Signature KeyInfo element, in both directions,
 * with static methods that share no state. GetXmlKeyInfo writes the Id and then one child per
 * clause into the caller's document. LoadXmlKeyInfo reverses this: each child element is looked up
 * through CryptoConfig by its namespace and name. Unmatched elements become SecurityTokenReference
 * or KeyInfoNode clauses.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Security.Cryptography;
using System.Security.Cryptography.Xml;

namespace Microsoft.Web.Services3.Security {
    // Used to serialize the KeyInfo object used in an XML Signature to and from XML
    internal sealed class KeyInfoHelper {
        /// <summary>
        /// The private constructor blocks instances, since every member is static.
        /// </summary>
        private KeyInfoHelper() {}

        // builds the KeyInfo element in the given document from the KeyInfo object
        public static XmlElement GetXmlKeyInfo(XmlDocument document, KeyInfo keyInfo) {
            if (document == null) 
                throw new ArgumentNullException("document");
            if (keyInfo == null) 
                throw new ArgumentNullException("keyInfo");

            XmlElement keyInfoElement = document.CreateElement("KeyInfo", "http://www.w3.org/2000/09/xmldsig#");
            if (keyInfo.Id != null) keyInfoElement.SetAttribute("Id", keyInfo.Id);

            XmlElement ele = null;
            foreach (KeyInfoClause clause in keyInfo) {
                if (clause is SecurityTokenReference) {
                    // SecurityTokenReference builds its element inside the target document, so it
                    // can be appended without importing.
                    ele = ((SecurityTokenReference) clause).GetXml(document);
                    keyInfoElement.AppendChild(ele);
                } else {
                    ele = clause.GetXml();
                    // Other clauses build their XML in a different document, and AppendChild
                    // rejects nodes that belong to another document, so a deep copy is imported
                    // first.
                    keyInfoElement.AppendChild(document.ImportNode(ele, true));
                }
            }

            return keyInfoElement;
        }

        // reads in the XML of a keyinfo node, used by deserializer
        // helper functions to read a KeyValue XML element into our object model
        public static KeyInfo LoadXmlKeyInfo(XmlElement element) {
            if (element == null) throw new ArgumentNullException("element");

            KeyInfo keyInfo = new KeyInfo();
            XmlElement keyInfoElement = element;
            // Id stays null when the attribute is absent, which GetXmlKeyInfo checks before
            // writing one.
            if (keyInfoElement.HasAttribute("Id"))
                keyInfo.Id = keyInfoElement.GetAttribute("Id");

            // Non-element children such as whitespace or comments are skipped; clauses are added
            // in document order.
            for(int index = 0; index < keyInfoElement.ChildNodes.Count; index++)
                if (keyInfoElement.ChildNodes[index] is XmlElement) {
                    XmlElement clause = (XmlElement) keyInfoElement.ChildNodes[index];
                    string tagName = clause.NamespaceURI + " " + clause.LocalName;

                    if (tagName == "http://www.w3.org/2000/09/xmldsig# KeyValue") {
                        // <KeyValue>
                        //     <RSAKeyValue>
                        for (int i = 0; i < clause.ChildNodes.Count; ++i) {
                            XmlElement tagelem = clause.ChildNodes[i] as XmlElement;
                            if (tagelem != null) {
                                // Only the first element child counts, giving "...#
                                // KeyValue/RSAKeyValue", so CryptoConfig can choose the RSA or DSA
                                // clause.
                                tagName += "/" + tagelem.LocalName;
                                break;
                            }
                        }
                    }

                    KeyInfoClause kic = (KeyInfoClause) CryptoConfig.CreateFromName(tagName);
                    if (kic == null) {
                        // some custom clause or maybe a STR
                        if (clause.NamespaceURI == "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd" && clause.LocalName == "SecurityTokenReference")
                            kic = new SecurityTokenReference(clause);
                        else {
                            // Unrecognised elements are kept as raw XML in a KeyInfoNode, so they
                            // are written back unchanged.
                            kic = new KeyInfoNode();
                            kic.LoadXml(clause);
                        }
                    }
                    else
                        kic.LoadXml(clause);
                    keyInfo.AddClause(kic);
                }

            return keyInfo;
        }

    }
}
