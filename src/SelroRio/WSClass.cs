/*
 * Wraps calls to the AAA, DRARITO, CVP and CERT SOAP services behind one class whose shared state
 * is the operator data in _dO, the application data in _dA, and the static environment flags demo
 * and pre_coll. setParameter has to run before a call, because it supplies the fiscal code, the
 * role and the client certificate serial. That serial, with the environment, drives the endpoint
 * address and the certificates that WSRecuperaRuolo loads onto a custom WCF binding using mutual
 * X.509 message security over HTTPS. Outcomes go to an INI output file through reportAnomalie,
 * reportNoError, reportBlocco and reportInfo. Other helpers sign files as CAdES p7m and flatten
 * patient data from clinical document record targets into a dictionary.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using SelroRio.CVPService;
using SelroRio.DRARITOService;
using SelroRio.AAAService;
using SelroRio.CERTService;
using System.Net;

using System.Security;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;

using org.w3.www._2005._08.addressing;
using org.oasis_open.docs.wss._2004._01.oasis_200401_wss_wssecurity_secext_1._0;
using org.oasis_open.docs.wss._2004._01.oasis_200401_wss_wssecurity_utility_1._0;

using INI;

using System.Security.Policy;

using Org.BouncyCastle.Security;
using Org.BouncyCastle.X509;

using System.ServiceModel.Configuration;
using System.ServiceModel.Security;

using EU.Europa.EC.Markt.Dss.Signature;
using EU.Europa.EC.Markt.Dss;
using EU.Europa.EC.Markt.Dss.Signature.Cades;
using EU.Europa.EC.Markt.Dss.Signature.Token;
using EU.Europa.EC.Markt.Dss.Signature.Encapsulator;

using SelroRio;

namespace SelroRio
{
    /// <summary>
    /// Classe di gestione della libreria
    /// </summary>
    public partial class WSClass
    {
        /// <summary>
        /// Versione della lib
        /// </summary>
        private const string versione = "4.02";
        /// <summary>
        /// Written by reportInfo as the Versione value of the library information section.
        /// </summary>
        private const string versione_lib = "1.0";

        /// <summary>
        /// Seriale del certificato di firma
        /// </summary>
        private string SerialeFirmaDigitale;

        /// <summary>
        /// Variabile di debug e output
        /// </summary>
        private int AbilitaDebugTemp = 0;

        /// <summary>
        /// OK;
        /// </summary>
        private const string STR_OP_ESE_CORRETTAMENTE = "Operazione eseguita correttamente";

        // The markup the clinical documents embed in their text fields, as the serializer escapes
        // it: the content and reference tags, which are turned back into elements before loading.
        private const string TAG_INCORPORATI = "&lt;(/?(?:content|reference)\\b[^&]*)&gt;";

        /// <summary>
        /// Struct datiOperatore
        /// </summary>
        private _datiOperatore _dO = new _datiOperatore();

        /// <summary>
        /// Application identity used in every datiApplicativo header; its applid is never copied
        /// into a header and only enters the SHA-1 digest that getDatiApplicativo builds.
        /// </summary>
        private _datiApplicativo _dA = new _datiApplicativo();

        /// <summary>
        /// Fixes the operator's name and city and the application identity. The city is what
        /// getEndPointAddress appends to the host path, so every endpoint WSRecuperaRuolo builds
        /// depends on it. Fiscal code and role stay unset until setParameter runs.
        /// </summary>
        public WSClass()
        {
            _dO.NomeOperatore = "Daltelix";
            _dO.CognomeOperatore = "Galtemex";
            _dO.Citta = "ba";

            _dA.nome = "MEDICI CONVENZIONATI";
            _dA.produttore = "SYDAVIO DI LANRIREN NORTAREN";
            _dA.versione = "11.6";
            _dA.applid = "YOUR_APPLICATION_ID";
        }

        /// <summary>
        /// Must run before any service call: it supplies the fiscal code and role that are copied
        /// into operator headers, and the serial that getX509ClientKey hands to the
        /// client-certificate lookup.
        /// </summary>
        public void setParameter(string CFOperatore, int ProdTest, string SerialeFirmaDigitale, string RuoloIstituzionale, int AbilitaDebugTemp)
        {
            _dO.codiceFiscale = CFOperatore;
            _dO.ruoloIstituzionale = RuoloIstituzionale;
            this.SerialeFirmaDigitale = SerialeFirmaDigitale;

            // demo and pre_coll are static, so this choice holds for every instance. Production is
            // chosen only when ProdTest is 1 and pre_coll is off; any other value, e.g. 0 or 2,
            // keeps test. With pre_coll on, demo becomes true, but the address, certificate and
            // reportInfo choices test pre_coll first anyway.
            if (ProdTest == 1 && !WSClass.pre_coll)
                WSClass.demo = false;
            else
                WSClass.demo = true;

            this.AbilitaDebugTemp = AbilitaDebugTemp;
        }

        /// <summary>
        /// Ricava il valore di Indirizzo Endpoint
        /// </summary>
        /// <param name="type">Tipo di Servizio per cui si richiede l'indirizzo endpoint</param>
        /// <param name="city">Citta del Servizio</param>
        /// <returns>Stringa rappresentante l'indirizzo endpoint</returns>
        #region method private ricavo endpoint
        private string getEndPointAddress(string type, string city)
        {
            // An unrecognised type leaves the service name empty, so the address ends in a bare
            // slash after the city.
            string _type = "";
            switch (type)
            {
                case "aaa":
                    _type = "AAAService";
                    break;
                case "drarito":
                    _type = "DRARITOService";
                    break;
                case "cvp":
                    _type = "CVPService";
                    break;
                case "cert":
                    _type = "CERTService";
                    break;
            }

            // pre_coll wins over demo because both the outer and inner tests check it: pre-test
            // when it is set, the test host when only demo is set, production otherwise. The city
            // is placed directly after the asl prefix with no separator.
            if (WSClass.demo || WSClass.pre_coll)
                if (WSClass.pre_coll)
                    return "https://pddasl-coll.rmmg.rsr.rupar.puglia.it:8181/asl" + city + "/" + _type;
                else
                    return "https://wsit-virtasl.rmmg.rsr.rupar.puglia.it:8181/asl" + city + "/" + _type;
            else
                return "https://pdd-virtasl.rmmg.rsr.rupar.puglia.it:8181/asl" + city + "/" + _type;
        }
        #endregion

        #region method private ricavo binding
        private CustomBinding getBinding(string type)
        {
            // An unrecognised type keeps the binding's default name; the elements added below are
            // the same for every type.
            CustomBinding childBinding = new CustomBinding();

            switch (type)
            {
                case "aaa":
                    childBinding.Name = "AAAPortBinding";
                    break;
                case "drarito":
                    childBinding.Name = "DRARITOPortBinding";
                    break;
                case "cvp":
                    childBinding.Name = "CVPPortBinding";
                    break;
                case "cert":
                    childBinding.Name = "CERTPortBinding";
                    break;
            }

            // Mutual certificate security means the client certificate signs requests and the
            // service certificate set on the client credentials must be present, or the channel
            // cannot be built. The element is the one CreateMutualCertificateDuplexBindingElement
            // gives, built with public constructors since Mono does not implement that factory.
            AsymmetricSecurityBindingElement security = new AsymmetricSecurityBindingElement(
                new System.ServiceModel.Security.Tokens.X509SecurityTokenParameters(System.ServiceModel.Security.Tokens.X509KeyIdentifierClauseType.Thumbprint, System.ServiceModel.Security.Tokens.SecurityTokenInclusionMode.AlwaysToInitiator) { RequireDerivedKeys = false },
                new System.ServiceModel.Security.Tokens.X509SecurityTokenParameters(System.ServiceModel.Security.Tokens.X509KeyIdentifierClauseType.Thumbprint, System.ServiceModel.Security.Tokens.SecurityTokenInclusionMode.AlwaysToRecipient) { RequireDerivedKeys = false });
            // Selects WS-Security 1.1 with the February 2005 WS-Trust and SecureConversation
            // drafts and WS-SecurityPolicy 1.1 as the message security dialect.
            security.MessageSecurityVersion = System.ServiceModel.MessageSecurityVersion.WSSecurity11WSTrustFebruary2005WSSecureConversationFebruary2005WSSecurityPolicy11;
            childBinding.Elements.Add(security);

            // SOAP 1.1 text encoding in UTF-8, placed between security and transport, the order
            // WCF expects in a custom binding stack.
            childBinding.Elements.Add(new TextMessageEncodingBindingElement(System.ServiceModel.Channels.MessageVersion.Soap11, Encoding.UTF8));

            // The transport element has to be the last one in a CustomBinding, so nothing may be
            // added after it.
            childBinding.Elements.Add(new HttpsTransportBindingElement());

            return childBinding;
        }
        #endregion

        /// <summary>
        /// Lettura configurazione certificato server
        /// </summary>
        /// <returns>Seriale del certificato trovato</returns>
        #region method private lettura configurazione certificato server
        private string getX509ServiceKey()
        {
            // Returns the serial of the service certificate expected for the active environment,
            // testing pre_coll before demo as getEndPointAddress does. Callers remove the spaces
            // and upper-case it before searching the store.
            if (WSClass.demo || WSClass.pre_coll)
                if (WSClass.pre_coll)
                    return "6e 4a ca 02";
                else
                    return "42 f0 26 f4";
            else
                return "6c 07 f9 90 0b 8a 28 8d";
        }
        #endregion

        /// <summary>
        /// Lettura configurazione certificato client
        /// </summary>
        /// <returns>Seriale del certificato trovato</returns>
        #region method private lettura configurazione certificato client
        private string getX509ClientKey()
        {
            // Returns the serial passed to setParameter unchanged, or null if setParameter has not
            // run. WSRecuperaRuolo normalises it, while CustomEndpointBehavior receives it as
            // given.
            return SerialeFirmaDigitale;
        }
        #endregion

        #region method private lettura certificati dallo store
        /// <summary>
        /// Leggi certificato di firma
        /// </summary>
        /// <param name="serialNumber">Seriale del certificato da leggere</param>
        public X509Certificate2 GetCertificateFromStore(string serialNumber)
        {
            // The single-argument constructor opens the current user's personal (My) store.
            var store = new X509Store(StoreLocation.CurrentUser);
            try
            {
                store.Open(OpenFlags.ReadOnly);
                var certCollection = store.Certificates;
                // Filters first to certificates valid at this moment, so an expired or
                // not-yet-valid certificate with the right serial yields null.
                var currentCerts = certCollection.Find(X509FindType.FindByTimeValid, DateTime.Now, false);
                var signingCert = currentCerts.Find(X509FindType.FindBySerialNumber, serialNumber, false);
                // A missing certificate gives null rather than an exception, so callers must check
                // the result.
                if (signingCert.Count == 0)
                    return null;
                return signingCert[0];
            }
            finally
            {
                // Closing in finally releases the store on both the return and the exception
                // paths.
                store.Close();
            }
        }

        /// <summary>
        /// Unlike GetCertificateFromStore, this applies no validity-time filter and compares the
        /// serial as an exact string against SerialNumber, which is uppercase hex without spaces; a
        /// serial written as 'ab 12' will not match until it becomes 'AB12'.
        /// </summary>
        public static X509Certificate2 GetCertificate(string _certSn)
        {
            X509Store store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
            store.Open(OpenFlags.ReadOnly);
            X509Certificate2Collection certs = store.Certificates;
            // FirstOrDefault gives null when nothing matches; if two certificates share the
            // serial, the first in store order wins.
            X509Certificate2 retCert = certs.Cast<X509Certificate2>().FirstOrDefault(t => t.SerialNumber == _certSn);
            store.Close();

            return retCert;
        }
        #endregion

        #region method private composizione dati operatore
        /// <summary>
        /// Fills the given header object in place and returns that same object. A non-empty
        /// structure code passed in overrides the operator's own; null or empty falls back to
        /// _dO.codStruttura, which neither the constructor nor setParameter sets.
        /// </summary>
        private SelroRio.DRARITOService.datiOperatore getDatiOperatore(SelroRio.DRARITOService.datiOperatore _datioperatore, string codStrutturaErogatrice = null)
        {
            _datioperatore.codiceFiscale = _dO.codiceFiscale;

            if (codStrutturaErogatrice == null || codStrutturaErogatrice.Equals(""))
                _datioperatore.codStruttura = _dO.codStruttura;
            else
                _datioperatore.codStruttura = codStrutturaErogatrice;

            _datioperatore.ruoloIstituzionale = _dO.ruoloIstituzionale;

            return _datioperatore;
        }

        /// <summary>
        /// Same rule as the DRARITO overload; the three overloads differ only in the generated service
        /// type.
        /// </summary>
        private SelroRio.CVPService.datiOperatore getDatiOperatore(SelroRio.CVPService.datiOperatore _datioperatore, string codStrutturaErogatrice = null)
        {
            _datioperatore.codiceFiscale = _dO.codiceFiscale;

            if (codStrutturaErogatrice == null || codStrutturaErogatrice.Equals(""))
                _datioperatore.codStruttura = _dO.codStruttura;
            else
                _datioperatore.codStruttura = codStrutturaErogatrice;

            _datioperatore.ruoloIstituzionale = _dO.ruoloIstituzionale;

            return _datioperatore;
        }

        /// <summary>
        /// Copy of the DRARITO rule for the CERT types; a change to the fallback has to be repeated
        /// in all three overloads.
        /// </summary>
        private SelroRio.CERTService.datiOperatore getDatiOperatore(SelroRio.CERTService.datiOperatore _datioperatore, string codStrutturaErogatrice = null)
        {
            _datioperatore.codiceFiscale = _dO.codiceFiscale;

            if (codStrutturaErogatrice == null || codStrutturaErogatrice.Equals(""))
                _datioperatore.codStruttura = _dO.codStruttura;
            else
                _datioperatore.codStruttura = codStrutturaErogatrice;

            _datioperatore.ruoloIstituzionale = _dO.ruoloIstituzionale;

            return _datioperatore;
        }
        #endregion

        #region method private firma xml in p7m
        /// <summary>
        /// Encodes the UTF-8 bytes of the text, e.g. 'ab' gives 'YWI='. A null argument makes
        /// GetBytes throw.
        /// </summary>
        public static string Base64Encode(string plainText)
        {
            var plainTextBytes = System.Text.Encoding.UTF8.GetBytes(plainText);
            return System.Convert.ToBase64String(plainTextBytes);
        }

        /// <summary>
        /// Writes a CAdES-BES enveloping signature of the file at sourcepath to sourcepath plus
        /// '.p7m', e.g. a.xml becomes a.xml.p7m, with the signed content carried inside the output.
        /// </summary>
        private static void SignP7M(X509Certificate2 card, string sourcepath)
        {
            // Create the CAdES service
            CAdESService service = new CAdESService();

            // Use a MSCAPI token: standard token for Microsoft Windows
            MSCAPISignatureToken token = new MSCAPISignatureToken();
            // The token signs with this certificate's key; Step 2 uses the first key the token
            // reports.
            token.Cert = card;

            // Prepare the Signature parameter
            SignatureParameters parameters = new SignatureParameters();
            parameters.SignatureAlgorithm = EU.Europa.EC.Markt.Dss.SignatureAlgorithm.RSA;
            parameters.SignatureFormat = SignatureFormat.CAdES_BES;
            // The digest follows the certificate's own signature algorithm: sha256 or sha256RSA
            // selects SHA-256, and any other name, such as sha1RSA or sha384RSA, falls back to
            // SHA-1.
            parameters.DigestAlgorithm = (card.SignatureAlgorithm.FriendlyName.Equals("sha256") || card.SignatureAlgorithm.FriendlyName.Equals("sha256RSA")) ? DigestAlgorithm.SHA256 : DigestAlgorithm.SHA1;
            parameters.SignaturePackaging = SignaturePackaging.ENVELOPING;
            // The signing certificate is converted to the BouncyCastle form that the signature
            // parameters hold.
            parameters.SigningCertificate = DotNetUtilities.FromX509Certificate(token.Cert);
            // The signing time is taken in UTC, independent of the local zone.
            parameters.SigningDate = DateTime.UtcNow;

            // Document to be signed
            FileDocument document = new FileDocument(sourcepath);

            // Step 1 : get the data to be signed.
            Stream toBeSigned = service.ToBeSigned(document, parameters);

            // Step 2 : sign the data.
            byte[] signatureValue = token.Sign(toBeSigned, parameters.DigestAlgorithm, token.GetKeys()[0]);

            // Step 3 : create the signed document.
            Document signedDocument = service.SignDocument(document, parameters, signatureValue);

            // Save the signed document next to the source file.
            string pathSaveP7m = sourcepath + ".p7m";
            // File.OpenWrite does not truncate an existing file, so an older, longer p7m would
            // keep trailing bytes after the new signature; deleting it first prevents that.
            if (System.IO.File.Exists(pathSaveP7m))
                System.IO.File.Delete(pathSaveP7m);

            FileStream fs = System.IO.File.OpenWrite(pathSaveP7m);
            // Copies the whole signed document into the output file.
            signedDocument.OpenStream().CopyTo(fs);
            fs.Close();
        }
        #endregion

        #region method private composizione ID univoco
        /// <summary>
        /// Draws one cryptographically random byte per character and maps it onto the 36 uppercase
        /// letters and digits by remainder: byte 40 gives 40 % 36 = 4, the letter E, and byte 200
        /// gives 200 % 36 = 20, the letter U. A length of 0 yields an empty string.
        /// </summary>
        private string RandomString(int length)
        {
            const string chars = "ABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789";
            byte[] randomBytes = new byte[length];
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
            {
                rng.GetBytes(randomBytes);
            }
            return new string(randomBytes.Select(b => chars[b % chars.Length]).ToArray());
        }
        #endregion

        #region method private lettura persona e paziente
        /// <summary>
        /// Gathers given-name and family-name parts across every PN entry into two strings and
        /// returns them as [given, family]. Names with no matching item stay as empty strings,
        /// never null.
        /// </summary>
        private string[] getPersonData(PN[] personname)
        {
            string nome = "";
            string familygiven = "";

            foreach (PN personNamePN in personname)
            {
                // Items is walked by index, and the runtime type name of each item decides whether
                // its text parts go to the given or the family string.
                for (int i = 0; i < personNamePN.Items.Count(); i++)
                {
                    if (personNamePN.Items[i].GetType().ToString() == "engiven")
                    {
                        if (personNamePN.Items[i] != null && personNamePN.Items[i].Text != null)
                        {
                            foreach (string Item in personNamePN.Items[i].Text)
                            {
                                // The separator is added only when the string already holds
                                // something, so text parts 'A' and 'B' give 'A B' with no leading
                                // space.
                                nome = nome + (nome.Equals("") ? "" : " ") + Item;
                            }
                        }
                    }
                    if (personNamePN.Items[i].GetType().ToString() == "enfamily")
                    {
                        if (personNamePN.Items[i] != null && personNamePN.Items[i].Text != null)
                        {
                            foreach (string Item in personNamePN.Items[i].Text)
                            {
                                familygiven = familygiven + (familygiven.Equals("") ? "" : " ") + Item;
                            }
                        }
                    }
                }
            }

            return new string[] { nome, familygiven };
        }
        #endregion

        /// <summary>
        /// Collects identifiers, address, name and birth date from every record target into a flat
        /// string dictionary. Later targets and later ids overwrite earlier identifier values,
        /// while address parts keep accumulating across targets. isStraniero is stored as 'True' or
        /// 'False', and DatiOscurati as '0' or '1'.
        /// </summary>
        private Dictionary<string, string> getAssistitoFromrecordTarget(POCD_MT000040RecordTarget[] init_recordTarget)
        {
            string CodiceAss = "";
            string TesseraSanitaria = "";

            string StatoEstero = "";
            string NumIdentTess = "";
            string NumIdentPers = "";
            string IstituzCompetente = "";

            string indirizzo_comune = "";
            string indirizzo_cap = "";
            string indirizzo_via = "";
            string indirizzo_provincia = "";

            string DataNascita = "";

            // Stays as two nulls when no record target reaches getPersonData, so Nome and Cognome
            // then map to null rather than to empty strings.
            string[] NomeCognomePaziente = new string[2];
            int flaginterno = 0;
            bool isStraniero = false;

            foreach (POCD_MT000040RecordTarget recordTarget in init_recordTarget)
            {
                foreach (II idPaziente in recordTarget.patientRole.id)
                {
                    // Two different roots both fill CodiceAss; when a patient carries both,
                    // whichever comes later in the id list wins.
                    if (idPaziente.root == "2.16.840.1.113883.2.9.4.3.2")
                    {
                        CodiceAss = idPaziente.extension;
                    }
                    if (idPaziente.root == "2.16.840.1.113883.2.9.2.160.4.1")
                    {
                        CodiceAss = idPaziente.extension;
                    }
                    if (idPaziente.root == "2.16.840.1.113883.2.9.4.1.20")
                    {
                        TesseraSanitaria = idPaziente.extension;
                    }
                    if (idPaziente.root == "2.16.840.1.113883.2.9.4.3.1") // STP
                    {
                        // The extension is split on dots, with the first part going to StatoEstero
                        // and the second to the number. For example, 'XX.123' gives 'XX' and
                        // '123', and any further parts are ignored. An extension with no dot makes
                        // the [1] index throw.
                        string[] parsestpcode = idPaziente.extension.Split('.');
                        StatoEstero = parsestpcode[0];
                        NumIdentTess = parsestpcode[1];
                        IstituzCompetente = idPaziente.assigningAuthorityName;
                        isStraniero = true;
                    }
                    // Same split as above, but the second part fills NumIdentPers instead of
                    // NumIdentTess; either root marks the patient as foreign.
                    if (idPaziente.root == "2.16.840.1.113883.2.9.4.3.3") // ENI
                    {
                        string[] parsestpcode = idPaziente.extension.Split('.');
                        StatoEstero = parsestpcode[0];
                        NumIdentPers = parsestpcode[1];
                        IstituzCompetente = idPaziente.assigningAuthorityName;
                        isStraniero = true;
                    }
                }
                // A first name whose nullFlavor is MSK sets DatiOscurati to 1 and skips the
                // address, name and birth date of that record target, leaving those values as
                // collected so far.
                if (recordTarget.patientRole.patient.name != null &&
                    recordTarget.patientRole.patient.name[0] != null &&
                    recordTarget.patientRole.patient.name[0].nullFlavor != null &&
                    recordTarget.patientRole.patient.name[0].nullFlavor.Equals("MSK"))
                    flaginterno = 1;
                else
                {
                    foreach (AD patientAddress in recordTarget.patientRole.addr)
                    {
                        foreach (ADXP adressitem in patientAddress.Items)
                        {
                            // The item's runtime type name chooses the field. Text parts are
                            // concatenated with no separator, so parts 'A' and 'B' give 'AB'.
                            switch (adressitem.GetType().ToString())
                            {
                                case "adxpcity":
                                    if (adressitem != null && adressitem.Text != null)
                                        foreach (string Item in adressitem.Text)
                                        {
                                            indirizzo_comune = indirizzo_comune + Item;
                                        }
                                    break;
                                case "adxppostalCode":
                                    if (adressitem != null && adressitem.Text != null)
                                        foreach (string Item in adressitem.Text)
                                        {
                                            indirizzo_cap = indirizzo_cap + Item;
                                        }
                                    break;
                                case "adxpstreetAddressLine":
                                    if (adressitem != null && adressitem.Text != null)
                                        foreach (string Item in adressitem.Text)
                                        {
                                            indirizzo_via = indirizzo_via + Item;
                                        }
                                    break;
                                case "adxpcounty":
                                    if (adressitem != null && adressitem.Text != null)
                                        foreach (string Item in adressitem.Text)
                                        {
                                            indirizzo_provincia = indirizzo_provincia + Item;
                                        }
                                    break;
                            }
                        }
                    }
                    NomeCognomePaziente = this.getPersonData(recordTarget.patientRole.patient.name);
                    // The birth date is kept as the raw value string of birthTime, without
                    // parsing.
                    if (recordTarget != null && recordTarget.patientRole != null &&
                            recordTarget.patientRole.patient != null && recordTarget.patientRole.patient.birthTime != null)
                        DataNascita = recordTarget.patientRole.patient.birthTime.value;
                }
            }

            // Every key is present even when its value is empty, so readers can index it without a
            // check.
            Dictionary<string, string> retData = new Dictionary<string, string>()
            {
                {"CodiceAss", CodiceAss },
                {"Nome", NomeCognomePaziente[0] },
                {"Cognome", NomeCognomePaziente[1] },
                {"City",indirizzo_comune },
                {"Cap",indirizzo_cap },
                {"Indirizzo",indirizzo_via },
                {"County",indirizzo_provincia },
                {"TesseraSanitaria",TesseraSanitaria },
                {"StatoEstero",StatoEstero },
                {"NumIdentPers",NumIdentPers },
                {"NumIdentTess",NumIdentTess },
                {"IstituzCompetente",IstituzCompetente },
                {"DataNascita",DataNascita },
                {"isStraniero",isStraniero.ToString() },
                {"DatiOscurati",flaginterno.ToString() }
            };

            return retData;
        }

        #region method private composizione datiApplicativo
        /// <summary>
        /// Builds the application header from _dA's name, producer and version, plus a local
        /// creation time with an hour offset, a fresh 20-character nonce, and applDigest =
        /// Base64(SHA-1(UTF-8(nonce + created + applid))). The 20-byte SHA-1 result always encodes
        /// to 28 Base64 characters. Because the nonce and time change on each call, each call
        /// yields a different digest.
        /// </summary>
        private SelroRio.DRARITOService.datiApplicativo getDatiApplicativo(SelroRio.DRARITOService.datiApplicativo _datiapplicativo)
        {
            _datiapplicativo.nome = _dA.nome;
            _datiapplicativo.produttore = _dA.produttore;
            _datiapplicativo.versione = _dA.versione;

            // The offset in force now, daylight saving included; minutes of the offset are
            // dropped.
            TimeSpan tsOffset = TimeZoneInfo.Local.GetUtcOffset(DateTime.Now);

            int hourOffset = tsOffset.Hours;
            // Only positive offsets get an explicit plus; a negative hour formats with its own
            // minus, and zero gets no sign. So +1 h gives '+0100', -5 h gives '-0500', and 0 gives
            // '0000'.
            string signoOffset = hourOffset > 0 ? "+" : "";

            string offset = string.Format("{0}{1}00", signoOffset, hourOffset.ToString("00"));

            // The 's' format gives local time as yyyy-MM-ddTHH:mm:ss with no zone, so the offset
            // is appended directly, e.g. ...T10:15:00+0100.
            string created = DateTime.Now.ToString("s") + offset;
            _datiapplicativo.created = created;

            // The nonce has to be set before the digest line below, which reads it back from the
            // header.
            _datiapplicativo.nonce = RandomString(20);

            // applid is not copied into the header; it reaches the service only through this
            // digest.
            string res = _datiapplicativo.nonce + _datiapplicativo.created + _dA.applid;

            byte[] res_sha1 = System.Text.Encoding.UTF8.GetBytes(res);

            SHA1 sha1 = new SHA1CryptoServiceProvider();

            byte[] cs = sha1.ComputeHash(res_sha1);

            _datiapplicativo.applDigest = Convert.ToBase64String(cs);

            return _datiapplicativo;
        }

        /// <summary>
        /// Same construction as the DRARITO overload; a new nonce and timestamp are produced on every
        /// call.
        /// </summary>
        private SelroRio.CVPService.datiApplicativo getDatiApplicativo(SelroRio.CVPService.datiApplicativo _datiapplicativo)
        {
            _datiapplicativo.nome = _dA.nome;
            _datiapplicativo.produttore = _dA.produttore;
            _datiapplicativo.versione = _dA.versione;

            TimeSpan tsOffset = TimeZoneInfo.Local.GetUtcOffset(DateTime.Now);

            int hourOffset = tsOffset.Hours;
            string signoOffset = hourOffset > 0 ? "+" : "";

            string offset = string.Format("{0}{1}00", signoOffset, hourOffset.ToString("00"));

            string created = DateTime.Now.ToString("s") + offset;
            _datiapplicativo.created = created;

            _datiapplicativo.nonce = RandomString(20);

            string res = _datiapplicativo.nonce + _datiapplicativo.created + _dA.applid;

            byte[] res_sha1 = System.Text.Encoding.UTF8.GetBytes(res);

            SHA1 sha1 = new SHA1CryptoServiceProvider();

            byte[] cs = sha1.ComputeHash(res_sha1);

            _datiapplicativo.applDigest = Convert.ToBase64String(cs);

            return _datiapplicativo;
        }

        /// <summary>
        /// Same construction as the DRARITO overload, for the CERT service types.
        /// </summary>
        private SelroRio.CERTService.datiApplicativo getDatiApplicativo(SelroRio.CERTService.datiApplicativo _datiapplicativo)
        {
            _datiapplicativo.nome = _dA.nome;
            _datiapplicativo.produttore = _dA.produttore;
            _datiapplicativo.versione = _dA.versione;

            TimeSpan tsOffset = TimeZoneInfo.Local.GetUtcOffset(DateTime.Now);

            int hourOffset = tsOffset.Hours;
            string signoOffset = hourOffset > 0 ? "+" : "";

            string offset = string.Format("{0}{1}00", signoOffset, hourOffset.ToString("00"));

            string created = DateTime.Now.ToString("s") + offset;
            _datiapplicativo.created = created;

            _datiapplicativo.nonce = RandomString(20);

            // The digest input order of nonce, created and applid matches the other two overloads
            // and must stay the same in all three.
            string res = _datiapplicativo.nonce + _datiapplicativo.created + _dA.applid;

            byte[] res_sha1 = System.Text.Encoding.UTF8.GetBytes(res);

            SHA1 sha1 = new SHA1CryptoServiceProvider();

            byte[] cs = sha1.ComputeHash(res_sha1);

            _datiapplicativo.applDigest = Convert.ToBase64String(cs);

            return _datiapplicativo;
        }
        #endregion

        #region method private check stringa info address
        private string chkDefault(string chkstring, string defaultvalue)
        {
            // Only null and the empty string count as missing; whitespace such as ' ' is returned
            // unchanged.
            return ((chkstring == null) || (chkstring == "")) ? defaultvalue : chkstring;
        }
        #endregion

        /// <summary>
        /// Inserisce le anomalie restituite dal web service nel file di output specificato
        /// </summary>
        /// <param name="ea">Elenco delle anomalie restituite dal webservice</param>
        /// <param name="outini">File di output</param>
        /// <param name="key">ID del report</param>
        #region method private report anomalie
        private bool reportAnomalie(SelroRio.CVPService.elencoAnomalie ea, INI.IniFile outini, int key)
        {
            // Each anomaly goes to its own ERRORI<i> section with its code, its description on one
            // line, a zero ProgrPrescr and a type. Returns true when there is nothing to report
            // and false once anomalies are written, which matches the flag reportNoError takes for
            // writing the success block.
            bool hasError = false;

            // A null list is handled like an empty one and reports nothing.
            if (ea == null) return true;

            if (ea.Count > 0)
            {
                for (int i = 0; i < ea.Count; i++)
                {
                    outini.IniWriteValue("ERRORI" + i.ToString(), "CodEsito", ea[i].codice);
                    outini.IniWriteValue("ERRORI" + i.ToString(), "Esito", ea[i].descrizione.Replace("\n", " "));
                    outini.IniWriteValue("ERRORI" + i.ToString(), "ProgrPrescr", "0");
                    if (ea[i].codCriticita.Equals("C"))
                        hasError = true;
                    // Criticality 'C' is Bloccante and anything else is Warning; a single 'C'
                    // anywhere in the list makes the overall outcome blocking.
                    outini.IniWriteValue("ERRORI" + i.ToString(), "TipoErrore", ea[i].codCriticita.Equals("C") ? "Bloccante" : "Warning");
                }

                string _keyCodEsito = "CodEsitoVisualizzazione";
                // The operation key picks which outcome key is written in the section named after
                // it: 3, 5 and 11 give CodEsitoInserimento; 4, 6 and annullaPrescrizione give
                // CodEsitoAnnullamento; 7 gives CodEsitoSospensione; 9 gives
                // CodEsitoElencoRicette. Any other key, e.g. 40, keeps CodEsitoVisualizzazione.
                switch (key)
                {
                    case 3:
                    case 5:
                    case 11:
                        _keyCodEsito = "CodEsitoInserimento";
                        break;
                    case 4:
                    case 6:
                    case (int)SoapOperation.annullaPrescrizione:
                        _keyCodEsito = "CodEsitoAnnullamento";
                        break;
                    case 7:
                        _keyCodEsito = "CodEsitoSospensione";
                        break;
                    case 9:
                        _keyCodEsito = "CodEsitoElencoRicette";
                        break;
                }

                // Scelta se inserire anomalie o errore
                if (hasError)
                    outini.IniWriteValue(key.ToString(), _keyCodEsito, "9999");
                else
                    outini.IniWriteValue(key.ToString(), _keyCodEsito, "0001");

                // Reached only after anomalies were written, so false tells the caller not to add
                // the success block.
                return false;
            }
            else
                return true;
        }
        #endregion

        #region method private report senza errore
        /// <summary>
        /// Writes a success outcome only when chkanomalie is true: 0000 under the operation's
        /// outcome key and a single ERRORI0 block with the success text. With false, nothing is
        /// written. The key-to-outcome mapping is a copy of reportAnomalie's and has to change with
        /// it.
        /// </summary>
        private void reportNoError(bool chkanomalie, INI.IniFile outini, int key)
        {
            if (chkanomalie)
            {
                string _keyCodEsito = "CodEsitoVisualizzazione";
                switch (key)
                {
                    case 3:
                    case 5:
                    case 11:
                        _keyCodEsito = "CodEsitoInserimento";
                        break;
                    case 4:
                    case 6:
                    case (int)SoapOperation.annullaPrescrizione:
                        _keyCodEsito = "CodEsitoAnnullamento";
                        break;
                    case 7:
                        _keyCodEsito = "CodEsitoSospensione";
                        break;
                    case 9:
                        _keyCodEsito = "CodEsitoElencoRicette";
                        break;
                }

                outini.IniWriteValue(key.ToString(), _keyCodEsito, "0000");
                outini.IniWriteValue("ERRORI0", "CodEsito", "0000");
                outini.IniWriteValue("ERRORI0", "Esito", STR_OP_ESE_CORRETTAMENTE);
                outini.IniWriteValue("ERRORI0", "ProgrPrescr", "0");
                // A null value is passed for TipoErrore, so what appears in the file depends on
                // how IniFile handles null.
                outini.IniWriteValue("ERRORI0", "TipoErrore", null);
            }
        }
        #endregion

        #region method private report info dll
        public static void reportInfo(INI.IniFile outini)
        {
            // Static so it can be called without an instance; a null outini falls back to
            // WsLibOutput.ini under INIBasePath.
            if (outini == null)
            {
                outini = new INI.IniFile(System.IO.Path.Combine(WSClass.INIBasePath, "WsLibOutput.ini"));
            }

            outini.IniWriteValue("COMUNICAZIONI0", "Codice", "0500");
            outini.IniWriteValue("COMUNICAZIONI0", "Messaggio", "Nessuna comunicazione");

            bool isSpecialistica = true;

            outini.IniWriteValue("Informazioni sulla Libreria WSLib.dll", "Versione", WSClass.versione_lib);
            // pre_coll is tested before demo, the same precedence as the endpoint and certificate
            // choice.
            outini.IniWriteValue("Informazioni sulla Libreria WSLib.dll", "Ambiente", WSClass.pre_coll ? "Precollaudo" : WSClass.demo ? "Test" : "Produzione");
            // isSpecialistica is a local set to true, so Tipologia is always Specialistica.
            outini.IniWriteValue("Informazioni sulla Libreria WSLib.dll", "Tipologia", isSpecialistica ? "Specialistica" : "Farmaceutica");
            outini.IniWriteValue("Informazioni sulla Libreria WSLib.dll", "Autore", "Daltelix Galtemex");
        }
        #endregion

        #region method private report blocco
        public static void reportBlocco(INI.IniFile outini, Exception e)
        {
            if (outini == null)
            {
                outini = new INI.IniFile(System.IO.Path.Combine(WSClass.INIBasePath, "WsLibOutput.ini"));
            }

            // Deleting the file first makes the blocking message replace anything written before;
            // WSRecuperaRuolo then calls reportInfo to add the library section back.
            outini.deleteFile();
            // Prefers the inner exception's message when there is one. \r\n is replaced before \n
            // so a Windows line break becomes a single space instead of leaving a stray \r,
            // keeping the INI value on one line.
            outini.IniWriteValue("BLOCCO", "Messaggio"
                , e.InnerException == null ? e.Message.Replace("\r\n", " ").Replace("\n", " ") : e.InnerException.Message.Replace("\r\n", " ").Replace("\n", " "));

            // The console gets the same message without the line-break flattening.
            Console.WriteLine(@"Errore: " + (e.InnerException == null ? e.Message : e.InnerException.Message));
        }
        #endregion

        /// <summary>
        /// Recupera i ruoli e le strutture dell'operatore
        /// </summary>
        /// <returns>VEDI OUTPUT AAA</returns>
        #region method recupera ruoli
        public void WSRecuperaRuolo()
        {

            // Starts from an empty output file; a null INIBasePath makes Path.Combine yield a bare
            // file name, relative to the current directory.
            INI.IniFile outini = new INI.IniFile(System.IO.Path.Combine(WSClass.INIBasePath ?? "", @"WsLibOutput.ini"));
            outini.deleteFile();

            // Binding and address come from the AAA entries; the address depends on the
            // constructor's city and the environment flags.
            AAAClient c = new AAAClient(getBinding("aaa"),
                    new EndpointAddress(getEndPointAddress("aaa", _dO.Citta)));

            try
            {
                // The serial from setParameter loses its spaces and is upper-cased, e.g. 'ab 12'
                // becomes 'AB12'. SetCertificate throws when the store does not yield exactly one
                // certificate for it, and the catch turns that into a block message.
                c.ClientCredentials.ClientCertificate.SetCertificate(
                        StoreLocation.CurrentUser,
                        StoreName.My,
                        X509FindType.FindBySerialNumber,
                        getX509ClientKey().Replace(" ", "").ToUpper()
                );
            }
            catch
            {
                // The original exception is dropped: the file gets a fixed message and the library
                // section, and the call ends before any request is sent.
                reportBlocco(outini, new System.InvalidOperationException(@"Certificato client non valido. Si prega di controllarlo."));
                reportInfo(outini);
                return;
            }

            try
            {
                // The service certificate is found the same way, using the serial for the active
                // environment from getX509ServiceKey.
                c.ClientCredentials.ServiceCertificate.SetDefaultCertificate(
                        StoreLocation.CurrentUser,
                        StoreName.My,
                        X509FindType.FindBySerialNumber,
                        getX509ServiceKey().Replace(" ", "").ToUpper()
                );
            }
            catch
            {
                reportBlocco(outini, new System.InvalidOperationException(@"Certificato server non valido. Si prega di controllarlo."));
                reportInfo(outini);
                return;
            }

            X509Certificate2 serviceCert = c.ClientCredentials.ServiceCertificate.DefaultCertificate;
            // ServicePointManager is process-wide, so this callback governs every HTTPS connection
            // the process opens afterwards. A server certificate is accepted when it passes normal
            // validation or when its raw bytes equal the service certificate just loaded.
            ServicePointManager.ServerCertificateValidationCallback =
                    new System.Net.Security.RemoteCertificateValidationCallback(
                    (sender, certificate, chain, sslPolicyErrors) =>
                        sslPolicyErrors == System.Net.Security.SslPolicyErrors.None ||
                        (serviceCert != null && certificate != null &&
                         certificate.GetRawCertData().SequenceEqual(serviceCert.RawData)));

            // The behaviour receives the AAA address and the client serial as given, with spaces
            // and case unchanged.
            CustomEndpointBehavior ceb = new CustomEndpointBehavior();
            ceb._endpoint_to = getEndPointAddress("aaa", _dO.Citta);
            ceb._certificate_sn = getX509ClientKey();
            c.ChannelFactory.Endpoint.Behaviors.Add(ceb);

            // A CVP header object is used only to carry the operator's fiscal code out of
            // getDatiOperatore; the request sends just that code.
            SelroRio.CVPService.datiOperatore operatore = new SelroRio.CVPService.datiOperatore();

            try
            {
                ruoliStruttureOperatoreResponse risp = c.getRuoliStruttureOperatore(getDatiOperatore(operatore).codiceFiscale);
                // A null assignment list makes Count() throw, and the catch below reports that as
                // a blocking error.
                bool chkanomalie = risp.elencoIncarichi.Count() > 0;

                if (chkanomalie)
                {
                    // Section 40 first gets the first assignment under plain keys, then every
                    // assignment under keys suffixed with its index starting at 0.
                    outini.IniWriteValue(40.ToString(), "Ruolo", risp.elencoIncarichi[0].codRuoloIstituzionale);
                    outini.IniWriteValue(40.ToString(), "codRegioneAsp", risp.elencoIncarichi[0].codAmministrazione);
                    outini.IniWriteValue(40.ToString(), "codStruttura", risp.elencoIncarichi[0].codStruttura);

                    for (int i = 0; i < risp.elencoIncarichi.Count(); i++)
                    {
                        outini.IniWriteValue(40.ToString(), "codRuoloIstituzionale" + i.ToString(), risp.elencoIncarichi[i].codRuoloIstituzionale);
                        outini.IniWriteValue(40.ToString(), "codAmministrazione" + i.ToString(), risp.elencoIncarichi[i].codAmministrazione);
                        outini.IniWriteValue(40.ToString(), "codStruttura" + i.ToString(), risp.elencoIncarichi[i].codStruttura);
                        outini.IniWriteValue(40.ToString(), "descAmministrazione" + i.ToString(), risp.elencoIncarichi[i].descAmministrazione);
                        outini.IniWriteValue(40.ToString(), "descRuoloIstituzionale" + i.ToString(), risp.elencoIncarichi[i].descRuoloIstituzionale);
                        outini.IniWriteValue(40.ToString(), "descStruttura" + i.ToString(), risp.elencoIncarichi[i].descStruttura);
                    }
                }

                // Success is recorded only when at least one assignment came back; an empty list
                // leaves just the library section.
                this.reportNoError(chkanomalie, outini, 40);

            }
            catch (Exception e)
            {
                // Any failure in the call or while reading the response deletes the output and
                // writes the blocking message in its place.
                reportBlocco(outini, e);
            }

            // Every path, including the two early returns, ends by writing the library section.
            reportInfo(outini);

        }
        #endregion

    }
}
