/*
 * Builds an erogation record for a prescription, signs it, sends it through the CVP client and
 * writes the outcome to WsLibOutput.ini. WSInviaErogato loads two certificates from the current
 * user's store and reads single and repeated keys from WsLibInput.ini. When OnerePrestazione is
 * "11" it only queries the identified prescription; otherwise it builds a CDA document object
 * graph. That graph is serialized with XmlSerializer, saved as Temp.xml, signed by SignP7M into
 * Temp.xml.p7m, base64-encoded and passed to setRegistraErogazioneSpec. The fields _dO,
 * INIBasePath, versione and versione_lib feed both the client and the document, and every path
 * that returns ends with reportInfo.
 */
using System;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Xml;
using System.Xml.Serialization;
using INI;
using System.Security.Cryptography.Pkcs;
using System.Security.Cryptography;
using System.Globalization;
using System.Text.RegularExpressions;


namespace SelroRio {
    public partial class WSClass {


        /// <summary>
        /// When idTicket is given, the output section changes from 3 to 5 and the ticket id is
        /// passed to setRegistraErogazioneSpec; an empty string counts as absent and is sent as
        /// null. isDiff adds a prescrizioneDiff, built from the input keys, to the same call.
        /// Failures inside the guarded steps are not thrown to the caller: they go to reportBlocco
        /// and reportInfo, and the method returns. Some steps run outside those guards: creating
        /// the output file and the client, and parsing the amount keys. Their exceptions reach the
        /// caller.
        /// </summary>
        public void WSInviaErogato(string idTicket = null, Boolean isDiff = false)
        {
            // flusso is the output section number: 3 for a plain send and 5 when a ticket id is
            // supplied. It goes to reportAnomalie and reportNoError. It also names the section
            // that holds Nre, DataRicezione and CodAutenticazione, so anything reading the output
            // file has to look under the matching number for the kind of call made.
            int flusso = String.IsNullOrEmpty(idTicket) ? 3 : 5;
            // The output INI sits under INIBasePath, or under a relative path when that field is
            // null, like every other file path in this method. It is opened before any check, so
            // even a certificate failure below has a file to report into.
            IniFile ini = new IniFile(Path.Combine(INIBasePath ?? "", "WsLibOutput.ini"));
            // dO starts empty and is passed to getDatiOperatore together with the provider
            // structure code on each service call. The operator identity written into the document
            // itself comes from the _dO field, not from this object.
            SelroRio.CVPService.datiOperatore dO = new SelroRio.CVPService.datiOperatore();
            //Certificati
            ServicePointManager.ServerCertificateValidationCallback = delegate (Object obj, X509Certificate certificate, X509Chain chain, SslPolicyErrors errors) { return errors == SslPolicyErrors.None; };

      
            // The binding and the endpoint are both looked up under the "cvp" key. The endpoint
            // also depends on _dO.Citta, so _dO has to be set before this method runs; the same
            // address is given to the custom behavior below.
            CVPService.CVPClient client = new SelroRio.CVPService.CVPClient(getBinding("cvp"), new EndpointAddress(getEndPointAddress("cvp", _dO.Citta)));

            try
            {
                // The client certificate is found by serial number. The configured key first has
                // its spaces removed and is upper-cased, so "0a 1b 2c" is searched as "0A1B2C". If
                // no certificate matches or the lookup throws, the catch reports a blocking error
                // and the method returns before any request is made.
                client.ClientCredentials.ClientCertificate.SetCertificate(StoreLocation.CurrentUser, StoreName.My, X509FindType.FindBySerialNumber, getX509ClientKey().Replace(" ", "").ToUpper());
            }
            catch
            {
                // On each early exit in this method, reportBlocco records the error and reportInfo
                // follows it. The output therefore ends the same way whichever step failed.
                reportBlocco(ini, new InvalidOperationException("Certificato client non valido. Si prega di controllarlo."));
                reportInfo(ini);
                return;
            }

            try
            {
                // The service certificate is located the same way, by the normalized service key,
                // and set as the client's default service certificate. A failure here has its own
                // blocking message, different from the client-certificate one, so the output shows
                // which of the two lookups stopped the run.
                client.ClientCredentials.ServiceCertificate.SetDefaultCertificate(StoreLocation.CurrentUser, StoreName.My, X509FindType.FindBySerialNumber, getX509ServiceKey().Replace(" ", "").ToUpper());
            }
            catch
            {
                reportBlocco(ini, new InvalidOperationException("Certificato server non valido. Si prega di controllarlo."));
                reportInfo(ini);
                return;
            }

            // The behavior receives the same endpoint address used to build the client and the
            // client key string exactly as getX509ClientKey returns it. It is added to the channel
            // factory before the first request opens a channel, and both service calls below come
            // after this point.
            CustomEndpointBehavior ceb = new CustomEndpointBehavior();
            ceb._endpoint_to = getEndPointAddress("cvp", _dO.Citta);
            ceb._certificate_sn = getX509ClientKey();
            client.ChannelFactory.Endpoint.Behaviors.Add(ceb);

            SelroRio.CVPService.datiApplicativo dA = new SelroRio.CVPService.datiApplicativo();
            IniFile iniFileInput;
            // Only the opening of the input reader is guarded. If it fails, the run is reported as
            // blocked and ends. The key reads that follow run outside any try, and so do the
            // amount parsing steps.
            try{iniFileInput = new IniFile(Path.Combine(INIBasePath ?? "", "WsLibInput.ini"));}
            catch 
            {
                reportBlocco(ini, new InvalidOperationException("Errore nel file di input. Si prega di controllare."));
                reportInfo(ini);
                return;
            }

            // Single-valued keys are read without a section name. Several of them are later
            // checked for null or empty before use and given defaults, for example
            // CodRegionaleAssistito, SalvaNelFascicolo, MaggioreTutela and Oscurato. Others are
            // written into the document as read.
            string CodiceRegioneErogatore = iniFileInput.IniReadWithoutSections("CodiceRegioneErogatore");
            string CodiceAslErogatore = iniFileInput.IniReadWithoutSections("CodiceAslErogatore");
            string CodiceSsaErogatore = iniFileInput.IniReadWithoutSections("CodiceSsaErogatore");
            // Storing the provider structure code in _dO here is what later fills the author's
            // second id. This assignment therefore has to stay ahead of the document building.
            _dO.codStruttura = CodiceSsaErogatore;
            string Nre = iniFileInput.IniReadWithoutSections("Nre");
            string CfAssistito = iniFileInput.IniReadWithoutSections("CfAssistito");
            string TipoOperazione = iniFileInput.IniReadWithoutSections("TipoOperazione");
            string CodEsenzione = iniFileInput.IniReadWithoutSections("CodEsenzione");
            string NonEsente = iniFileInput.IniReadWithoutSections("NonEsente");
            string DescEsenzione = iniFileInput.IniReadWithoutSections("DescEsenzione");
            string TipoErogazioneSpec = iniFileInput.IniReadWithoutSections("TipoErogazioneSpec");
            string PrescrizioneFruita = iniFileInput.IniReadWithoutSections("PrescrizioneFruita");
            string MaggioreTutela = iniFileInput.IniReadWithoutSections("MaggioreTutela");

            // Amounts are normalised to two decimals with a dot. A missing key reads as "0" and
            // becomes "0.00". "12.5" becomes "12,5", parses to 12.5 with the comma-decimal Italian
            // culture whatever the current one, and prints "12.50". Text that is not a number
            // throws before the try block.
            CultureInfo italiano = CultureInfo.GetCultureInfo("it-IT");
            String Ticket = (Double.Parse(iniFileInput.IniReadWithoutSections("Ticket", "0").Replace(".", ","), italiano)).ToString("0.00").Replace(",", ".");
            String QuotaFissa = (Double.Parse(iniFileInput.IniReadWithoutSections("QuotaFissa", "0").Replace(".", ","), italiano)).ToString("0.00").Replace(",", ".");
            String Franchigia = (Double.Parse(iniFileInput.IniReadWithoutSections("Franchigia", "0").Replace(".", ","), italiano)).ToString("0.00").Replace(",", ".");
            String GalDirChiamAltro = (Double.Parse(iniFileInput.IniReadWithoutSections("GalDirChiamAltro", "0").Replace(".", ","), italiano)).ToString("0.00").Replace(",", ".");
            // Reddito goes through the same formatting, so its later comparisons are against the
            // formatted "1.00", not the raw input.
            String Reddito = (Double.Parse(iniFileInput.IniReadWithoutSections("Reddito", "0").Replace(".", ","), italiano)).ToString("0.00").Replace(",", ".");

            string DataSpedizione = iniFileInput.IniReadWithoutSections("DataSpedizione");
            string StatoEstero = iniFileInput.IniReadWithoutSections("StatoEstero");
            string NumIdentTess = iniFileInput.IniReadWithoutSections("NumIdentTess");
            string NumIdentPers = iniFileInput.IniReadWithoutSections("NumIdentPers");
            string NumTessSasn = iniFileInput.IniReadWithoutSections("NumTessSasn");
            string CodiceAss = iniFileInput.IniReadWithoutSections("CodiceAss");
            string tipoRic = iniFileInput.IniReadWithoutSections("tipoRic");
            string OnerePrestazione = iniFileInput.IniReadWithoutSections("OnerePrestazione");
            string CodRegionaleAssistito = iniFileInput.IniReadWithoutSections("CodRegionaleAssistito");
            string OscuramDati = iniFileInput.IniReadWithoutSections("OscuramDati");
            string SalvaNelFascicolo = iniFileInput.IniReadWithoutSections("SalvaNelFascicolo");
            string Oscurato = iniFileInput.IniReadWithoutSections("Oscurato");
            string CfMedico1 = iniFileInput.IniReadWithoutSections("CfMedico1");
            string CognomeNome = iniFileInput.IniReadWithoutSections("CognomeNome");
            string Indirizzo = iniFileInput.IniReadWithoutSections("Indirizzo");
            string ClassePriorita = iniFileInput.IniReadWithoutSections("ClassePriorita");
            string TipoRic = iniFileInput.IniReadWithoutSections("TipoRic");
            string CodDiagnosi = iniFileInput.IniReadWithoutSections("CodDiagnosi");
            string DescrizioneDiagnosi = iniFileInput.IniReadWithoutSections("DescrizioneDiagnosi");
            string DataCompilazione = iniFileInput.IniReadWithoutSections("DataCompilazione");
            string TipoVisita = iniFileInput.IniReadWithoutSections("TipoVisita");
            string DispReg = iniFileInput.IniReadWithoutSections("DispReg");
            string ProvAssistito = iniFileInput.IniReadWithoutSections("ProvAssistito");
            string AslAssistito = iniFileInput.IniReadWithoutSections("AslAssistito");
            string Altro = iniFileInput.IniReadWithoutSections("Altro");
            string IndicazionePrescr = iniFileInput.IniReadWithoutSections("IndicazionePrescr");
            string IstituzCompetente = iniFileInput.IniReadWithoutSections("IstituzCompetente");
            string DataNascitaEstero = iniFileInput.IniReadWithoutSections("DataNascitaEstero");
            string DataScadTessera = iniFileInput.IniReadWithoutSections("DataScadTessera");
            string CodAutenticazione = iniFileInput.IniReadWithoutSections("CodAutenticazione");

            //Multiple

            string[] CodProdPrest = iniFileInput.IniReadWithoutSectionsMultiple("CodProdPrest");
            // Repeated keys come back as arrays with one entry per item, and all of them are
            // indexed in parallel by item position. CodProdPrest sets the item count. In the
            // registration branch, an array with fewer entries than CodProdPrest makes the
            // indexing throw inside the main try, and the run is then reported as blocked.
            string[] CodNomenclNaz = iniFileInput.IniReadWithoutSectionsMultiple("CodNomenclNaz");
            string[] CodProdPrestErog = iniFileInput.IniReadWithoutSectionsMultiple("CodProdPrestErog");
            string[] DescrProdPrestErog = iniFileInput.IniReadWithoutSectionsMultiple("DescrProdPrestErog");
            string[] CodGruppoEquival = iniFileInput.IniReadWithoutSectionsMultiple("CodGruppoEquival");
            string[] DescrTestoLiberoNote = iniFileInput.IniReadWithoutSectionsMultiple("DescrTestoLiberoNote");
            string[] FlagErog = iniFileInput.IniReadWithoutSectionsMultiple("FlagErog");
            string[] MotivazSostProd = iniFileInput.IniReadWithoutSectionsMultiple("MotivazSostProd");
            string[] Targa = iniFileInput.IniReadWithoutSectionsMultiple("Targa");
            string[] DichTargaDoppia = iniFileInput.IniReadWithoutSectionsMultiple("DichTargaDoppia");
            string[] CodBranca = iniFileInput.IniReadWithoutSectionsMultiple("CodBranca");
            string[] TipoErogazioneFarm = iniFileInput.IniReadWithoutSectionsMultiple("TipoErogazioneFarm");
            string[] Prezzo = iniFileInput.IniReadWithoutSectionsMultiple("Prezzo");
            string[] TicketConfezione = iniFileInput.IniReadWithoutSectionsMultiple("TicketConfezione");
            string[] DiffGenerico = iniFileInput.IniReadWithoutSectionsMultiple("DiffGenerico");
            string[] QuantitaErogata = iniFileInput.IniReadWithoutSectionsMultiple("QuantitaErogata");
            string[] DataIniErog = iniFileInput.IniReadWithoutSectionsMultiple("DataIniErog");
            string[] DataFineErog = iniFileInput.IniReadWithoutSectionsMultiple("DataFineErog");
            string[] PrezzoRimborso = iniFileInput.IniReadWithoutSectionsMultiple("PrezzoRimborso");
            string[] OnereProd = iniFileInput.IniReadWithoutSectionsMultiple("OnereProd");
            string[] ScontoSSN = iniFileInput.IniReadWithoutSectionsMultiple("ScontoSSN");
            string[] ExtraScontoIndustria = iniFileInput.IniReadWithoutSectionsMultiple("ExtraScontoIndustria");
            string[] ExtraScontoPayback = iniFileInput.IniReadWithoutSectionsMultiple("ExtraScontoPayback");
            string[] ExtraScontoDL31052010 = iniFileInput.IniReadWithoutSectionsMultiple("ExtraScontoDL31052010");
            string[] CodPresidio = iniFileInput.IniReadWithoutSectionsMultiple("CodPresidio");
            string[] CodReparto = iniFileInput.IniReadWithoutSectionsMultiple("CodReparto");
            string[] CodCatalogoPrescr = iniFileInput.IniReadWithoutSectionsMultiple("CodCatalogoPrescr");
            string[] CodCatalogoErog = iniFileInput.IniReadWithoutSectionsMultiple("CodCatalogoErog");
            string[] GaranziaTempiMax = iniFileInput.IniReadWithoutSectionsMultiple("GaranziaTempiMax");
            string[] DataPrenotazione = iniFileInput.IniReadWithoutSectionsMultiple("DataPrenotazione");
            string[] DescrGruppoEquival = iniFileInput.IniReadWithoutSectionsMultiple("DescrGruppoEquival");
            string[] DescrProdPrest = iniFileInput.IniReadWithoutSectionsMultiple("DescrProdPrest");
            string[] nonSost = iniFileInput.IniReadWithoutSectionsMultiple("nonSost");
            string[] MotivazNote = iniFileInput.IniReadWithoutSectionsMultiple("MotivazNote");
            string[] NotaProd = iniFileInput.IniReadWithoutSectionsMultiple("NotaProd");
            string[] Quantita = iniFileInput.IniReadWithoutSectionsMultiple("Quantita");
            string[] Prescrizione1 = iniFileInput.IniReadWithoutSectionsMultiple("Prescrizione1");
            string[] Prescrizione2 = iniFileInput.IniReadWithoutSectionsMultiple("Prescrizione2");
            string[] TipoAccesso = iniFileInput.IniReadWithoutSectionsMultiple("TipoAccesso");


            // OnerePrestazione "11" skips document building entirely: the prescription is fetched
            // with getPrescrizioneIdentificata and only its anomalies are reported. On this path
            // the output file is not cleared first, and none of the parsed amounts, dates or
            // arrays are used. A null OnerePrestazione takes the registration branch.
            if (OnerePrestazione != null && OnerePrestazione.Equals("11"))
            {
                try
                {
                    // The call receives the operator and application data, the patient fiscal
                    // code, a null, the Nre, the versione field and a fixed argument. Any
                    // exception, including transport and certificate errors raised while
                    // connecting, lands in the catch below.
                    CVPService.prescrizioneIdentificataResponse pi = client.getPrescrizioneIdentificata(getDatiOperatore(dO,CodiceSsaErogatore), getDatiApplicativo(dA), CfAssistito, null, Nre, versione, "6");
                    // reportAnomalie returns a flag computed from the response's anomaly list.
                    // That flag is handed unchanged to reportNoError for the same flusso section.
                    Boolean isNextStep = reportAnomalie(pi.elencoAnomalie, ini,flusso);
                    reportNoError(isNextStep, ini, flusso);
                }
                catch (Exception e)
                {
                    reportBlocco(ini, e);
                }
                // reportInfo runs once on this path, after either the success reports or the
                // blocking report.
                reportInfo(ini);
            }
            else
            {

                // DataSpedizione must match "yyyy-MM-dd HH:mm:ss" exactly, using invariant digits.
                // A malformed value clears the output and is reported as a blocking error.
                DateTime TmpDataSpedizione;
                try { TmpDataSpedizione = DateTime.ParseExact(DataSpedizione, "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture); }
                catch (Exception e)
                {
                    reportBlocco(ini, e);
                    reportInfo(ini);
                    return;
                }
                // Compact 14-digit form, yyyyMMddHHmmss. It supplies every timestamp in the document
                // header, the author, the legal authenticator, the ticket entries and the supply
                // entries, and it is also the fallback booking time for items with no booking date.
                String TmpDataSpedizione1 = TmpDataSpedizione.ToString("yyyyMMddHHmmss");
                // The document id is Nre + "E" + 14 digits + "000".
                String TmpIdDocumento = Nre + "E" + TmpDataSpedizione1 + "000";

                // The previous output file is deleted only after the shipping date has parsed. The
                // file is then started again with this run's Nre and a receipt time. DataRicezione
                // is the local time at this moment, not the shipping date, and uses the same
                // "yyyy-MM-dd HH:mm:ss" layout.
                ini.deleteFile();
                ini.IniWriteValue(flusso.ToString(), "Nre", Nre);
                ini.IniWriteValue(flusso.ToString(), "DataRicezione", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                // prDiff is created on every registration run but filled only when isDiff is true.
                // Otherwise null is sent in its place.
                CVPService.prescrizioneDiff prDiff = new CVPService.prescrizioneDiff();
                // NonEsente of exactly "1" replaces any exemption code and description read from
                // the input with fixed non-exempt values. The replaced values then feed both the
                // exemption section and, when isDiff is set, prDiff.codEsenzione.
                if (NonEsente == "1") 
                {
                    CodEsenzione = "NES00";
                    DescEsenzione = "Non esente";
                }

                // A missing or empty patient region code falls back to the provider's region code.
                // The result is joined later with AslAssistito to form the guarantor organization
                // id.
                if((String.IsNullOrEmpty(CodRegionaleAssistito))||(CodRegionaleAssistito.Equals("")))
                {
                    CodRegionaleAssistito = CodiceRegioneErogatore;
                }

                // These three flags are normalized to "0" or "1". SalvaNelFascicolo defaults to
                // "1": null, empty or any value other than "0", such as "2", becomes "1".
                // MaggioreTutela and Oscurato default to "0": anything other than "1" becomes "0".
                // The service call later turns Oscurato and SalvaNelFascicolo into booleans, and
                // MaggioreTutela chooses the confidentiality code.
                if ((String.IsNullOrEmpty(SalvaNelFascicolo)) || (!SalvaNelFascicolo.Equals("0")))
                    SalvaNelFascicolo = "1";

                if ((String.IsNullOrEmpty(MaggioreTutela)) || (!MaggioreTutela.Equals("1")))
                    MaggioreTutela = "0";

                if ((String.IsNullOrEmpty(Oscurato)) || (!Oscurato.Equals("1")))
                    Oscurato = "0";

                // Document building, serialization, signing, the service call and the output
                // writes all share one catch. Any exception in them is reported as blocking, and
                // reportInfo still runs after the catch. Examples are a short per-item array, a
                // malformed item date, a failed signature or a failed web call.
                try 
                {
                    // The serializer is created for the document root type, and the object graph
                    // built below is handed to it in one call after the graph is complete.
                    XmlSerializer xmlSerializer = new XmlSerializer(typeof(POCD_MT000040ClinicalDocument));
                    POCD_MT000040ClinicalDocument cda = new POCD_MT000040ClinicalDocument();

                    if (cda != null)
                    {
                        // isSpecialistica is set to true, so every test of it below takes the
                        // specialist branch. That branch selects the specialist template id, the
                        // specialist qualifiers, the service observations, the ticket section and
                        // the optional income section.
                        Boolean isSpecialistica = true;
                        // Attributes assigned null here and throughout the graph are left out of
                        // the XML when XmlSerializer writes the document, rather than written with
                        // a value.
                        cda.moodCode = null;
                        // Most header fields up to languageCode are fixed values. The exceptions
                        // come from the input: the document id, the effective time, the second
                        // code qualifier and the confidentiality code.
                        cda.realmCode = new CS[1];
                        cda.realmCode[0] = new CS();
                        cda.realmCode[0].code = "IT";

                        cda.typeId = new POCD_MT000040InfrastructureRoottypeId();
                        cda.typeId.root = "2.16.840.1.113883.1.3";
                        cda.typeId.extension = "POCD_MT000040";

                        cda.templateId = new II[1];
                        cda.templateId[0] = new II();
                        if (isSpecialistica)
                        {
                            cda.templateId[0].root = "2.16.840.1.113883.2.9.10.2.12";
                            cda.templateId[0].extension = "ITPRF_EROG_SPEC-001";
                        }
                        else
                        {
                            cda.templateId[0].root = "2.16.840.1.113883.2.9.10.2.11";
                            cda.templateId[0].extension = "ITPRF_EROG_FARMA-001";
                        }

                        // The document id and setId carry the same extension, built from Nre and
                        // the shipping timestamp, and versionNumber is always "1". Resending the
                        // same Nre with the same shipping time therefore produces a document with
                        // identical identifiers.
                        cda.id = new II();
                        cda.id.root = "2.16.840.1.113883.2.9.4.3.4";
                        cda.id.assigningAuthorityName = "Regione Puglia";
                        cda.id.extension = TmpIdDocumento;

                        // The document effective time is the compact shipping timestamp, not the
                        // time the document is built.
                        cda.effectiveTime = new TS();
                        cda.effectiveTime.value = TmpDataSpedizione1;

                        cda.code = new CE();
                        cda.code.code = "34109-9";
                        cda.code.codeSystem = "2.16.840.1.113883.6.1";
                        cda.code.codeSystemName = "LOINC";
                        cda.code.codeSystemVersion = "2.19";
                        cda.code.displayName = "EROGAZIONE PRESCRIZIONE SPECIALISTICA";
                        cda.code.translation = new CD[1];
                        cda.code.translation[0] = new CD();
                        cda.code.translation[0].code = "3400";
                        cda.code.translation[0].codeSystem = "2.16.840.1.113883.2.9.6.1.25";
                        cda.code.translation[0].codeSystemName = "ITCDADOC_TYPECODE";
                        cda.code.translation[0].codeSystemVersion = "1";
                        cda.code.translation[0].displayName = "Erogazione";
                        // The translation carries two qualifiers. The first marks the erogation
                        // kind. The second holds the erogation type taken from TipoErogazioneSpec,
                        // with its code system version read from the versione_lib field.
                        cda.code.translation[0].qualifier = new CR[2];

                        cda.code.translation[0].qualifier[0] = new CR();
                        cda.code.translation[0].qualifier[0].value = new CD();
                        if (isSpecialistica)
                        {
                            cda.code.translation[0].qualifier[0].value.code = "3400-21";
                            cda.code.translation[0].qualifier[0].value.displayName = "EROGAZIONE SPECIALISTICA";
                        }
                        else
                        {
                            cda.code.translation[0].qualifier[0].value.code = "3400-11";
                            cda.code.translation[0].qualifier[0].value.displayName = "EROGAZIONE FARMACEUTICA";
                        }
                        cda.code.translation[0].qualifier[0].value.codeSystem = "2.16.840.1.113883.2.9.6.1.25";
                        cda.code.translation[0].qualifier[0].value.codeSystemName = "ITCDADOC_TYPECODE";
                        cda.code.translation[0].qualifier[0].value.codeSystemVersion = "1";

                        cda.code.translation[0].qualifier[1] = new CR();
                        cda.code.translation[0].qualifier[1].value = new CD();
                        cda.code.translation[0].qualifier[1].value.codeSystem = "2.16.840.1.113883.2.9.5.2.1";
                        cda.code.translation[0].qualifier[1].value.codeSystemName = "Classificazione Prescrizione";
                        cda.code.translation[0].qualifier[1].value.codeSystemVersion = versione_lib;

                        if (isSpecialistica)
                        {
                            // The one-character input is mapped to a three-letter code and a
                            // display name; for example "A" gives "ESA" and "1" gives "EFD". The
                            // comparison is case-sensitive, so "a" matches nothing. An unmatched
                            // or null value goes to default, which leaves the second qualifier's
                            // code and display name unset while its code system fields stay
                            // filled.
                            switch (TipoErogazioneSpec)
                            {
                                case "A":
                                    cda.code.translation[0].qualifier[1].value.code = "ESA";
                                    cda.code.translation[0].qualifier[1].value.displayName = "Accesso Diretto";
                                    break;
                                case "D":
                                    cda.code.translation[0].qualifier[1].value.code = "ESD";
                                    cda.code.translation[0].qualifier[1].value.displayName = "Ricetta specialistica interna";
                                    break;
                                case "P":
                                    cda.code.translation[0].qualifier[1].value.code = "ESP";
                                    cda.code.translation[0].qualifier[1].value.displayName = "Pronto Soccorso";
                                    break;
                                case "0":
                                    cda.code.translation[0].qualifier[1].value.code = "EF0";
                                    cda.code.translation[0].qualifier[1].value.displayName = "Erogazione convenzionata";
                                    break;
                                case "C":
                                    cda.code.translation[0].qualifier[1].value.code = "EFC";
                                    cda.code.translation[0].qualifier[1].value.displayName = "Distribuzione per conto";
                                    break;
                                case "1":
                                    cda.code.translation[0].qualifier[1].value.code = "EFD";
                                    cda.code.translation[0].qualifier[1].value.displayName = "Distribuzione diretta";
                                    break;
                                case "2":
                                    cda.code.translation[0].qualifier[1].value.code = "EFA";
                                    cda.code.translation[0].qualifier[1].value.displayName = "Assistenza integrativa domiciliare";
                                    break;
                                case "I":
                                    cda.code.translation[0].qualifier[1].value.code = "EFI";
                                    cda.code.translation[0].qualifier[1].value.displayName = "Assistenza integrativa";
                                    break;
                                default:

                                    break;
                            }
                        }
                        // Confidentiality starts at "N" and becomes "V" only when MaggioreTutela
                        // is "1". After the earlier normalization, "0" is the only other value
                        // MaggioreTutela can hold.
                        cda.confidentialityCode = new CE();
                        cda.confidentialityCode.code = "N";
                        cda.confidentialityCode.codeSystem = "2.16.840.1.113883.5.25";
                        cda.confidentialityCode.codeSystemName = "Confidentiality";
                        if ((!String.IsNullOrEmpty(MaggioreTutela)) && (MaggioreTutela.Equals("1")))
                        {
                            cda.confidentialityCode.code = "V";
                        }
                        cda.languageCode = new CS();
                        cda.languageCode.code = "ita-ITA";

                        cda.setId = new II();
                        cda.setId.root = "2.16.840.1.113883.2.9.4.3.4";
                        cda.setId.extension = TmpIdDocumento;
                        cda.setId.assigningAuthorityName = "Regione Puglia";

                        cda.versionNumber = new INT();
                        cda.versionNumber.value = "1";

                        // One patient record is written. Its patient object starts without a name,
                        // and the id branches below replace it when a name has to be written or
                        // masked.
                        cda.recordTarget = new POCD_MT000040RecordTarget[1];
                        cda.recordTarget[0] = new POCD_MT000040RecordTarget();
                        cda.recordTarget[0].typeCode = null;
                        cda.recordTarget[0].contextControlCode = null;

                        cda.recordTarget[0].patientRole = new POCD_MT000040PatientRole();
                        cda.recordTarget[0].patientRole.classCode = null;

                        cda.recordTarget[0].patientRole.patient = new POCD_MT000040Patient();
                        cda.recordTarget[0].patientRole.patient.classCode = null;
                        cda.recordTarget[0].patientRole.patient.determinerCode = null;

                        cda.recordTarget[0].patientRole.id = new II[1];
                        cda.recordTarget[0].patientRole.id[0] = new II();

                        // With OscuramDati "1", the address is written with nullFlavor "MSK" and
                        // four empty parts, and each id branch below masks the name. Any other
                        // value, null included, leaves the address out entirely.
                        if (OscuramDati != null && OscuramDati.Equals("1"))
                        {
                            cda.recordTarget[0].patientRole.addr = new AD[1];
                            cda.recordTarget[0].patientRole.addr[0] = new AD();
                            cda.recordTarget[0].patientRole.addr[0].nullFlavor = "MSK";

                            adxpcountry ct = new adxpcountry();
                            ct.Text = new String[1];
                            ct.Text[0] = "";

                            adxpcity cy = new adxpcity();
                            cy.Text = new String[1];
                            cy.Text[0] = "";

                            adxppostalCode cd = new adxppostalCode();
                            cd.Text = new String[1];
                            cd.Text[0] = "";

                            adxpstreetAddressLine ca = new adxpstreetAddressLine();
                            ca.Text = new String[1];
                            ca.Text[0] = "";

                            cda.recordTarget[0].patientRole.addr[0].Items = new ADXP[4];
                            cda.recordTarget[0].patientRole.addr[0].Items[0] = ct;
                            cda.recordTarget[0].patientRole.addr[0].Items[1] = cy;
                            cda.recordTarget[0].patientRole.addr[0].Items[2] = cd;
                            cda.recordTarget[0].patientRole.addr[0].Items[3] = ca;

                        }

                        // The patient id comes from the first rule that matches: StatoEstero with
                        // NumIdentTess, StatoEstero with NumIdentPers, a CfAssistito starting with
                        // "STP", NumTessSasn, CodiceAss, and otherwise CfAssistito itself. The two
                        // foreign cases join state and number with a dot, so "DE" and "X1" give
                        // "DE.X1". An "STP" code wins over NumTessSasn and CodiceAss because its
                        // test comes earlier.
                        if (!String.IsNullOrEmpty(StatoEstero) && !StatoEstero.Equals("") && !String.IsNullOrEmpty(NumIdentTess) && !NumIdentTess.Equals(""))
                        {
                            cda.recordTarget[0].patientRole.id[0].root = "2.16.840.1.113883.2.9.4.3.1";
                            cda.recordTarget[0].patientRole.id[0].assigningAuthorityName = "SSN-MIN SALUTE-5001";
                            cda.recordTarget[0].patientRole.id[0].extension = StatoEstero + "." + NumIdentTess;
                            // When masking, a new patient object replaces the one created above.
                            // It has an "MSK" name with empty given and family parts. Without
                            // masking, the patient keeps no name. The same pattern repeats in each
                            // id branch except the "STP" one.
                            if (OscuramDati != null && OscuramDati.Equals("1"))
                            {
                                POCD_MT000040Patient pt = new POCD_MT000040Patient();
                                pt.name = new PN[1];
                                pt.name[0] = new PN();
                                pt.name[0].nullFlavor = "MSK";
                                engiven en = new engiven();
                                en.Text = new String[1];
                                en.Text[0] = "";
                                enfamily ef = new enfamily();
                                ef.Text = new String[1];
                                ef.Text[0] = "";
                                ENXP[] es = new ENXP[2];
                                es[0] = en;
                                es[1] = ef;
                                pt.name[0].Items = es;
                                cda.recordTarget[0].patientRole.patient = pt;
                            }
                        }
                        else if (!String.IsNullOrEmpty(StatoEstero) && !StatoEstero.Equals("") && !String.IsNullOrEmpty(NumIdentPers) && !NumIdentPers.Equals(""))
                        {
                            cda.recordTarget[0].patientRole.id[0].root = "2.16.840.1.113883.2.9.4.3.3";
                            cda.recordTarget[0].patientRole.id[0].assigningAuthorityName = "SSN-MIN SALUTE-5001";
                            cda.recordTarget[0].patientRole.id[0].extension = StatoEstero + "." + NumIdentPers;
                            if (OscuramDati != null && OscuramDati.Equals("1"))
                            {
                                POCD_MT000040Patient pt = new POCD_MT000040Patient();
                                pt.name = new PN[1];
                                pt.name[0] = new PN();
                                pt.name[0].nullFlavor = "MSK";
                                engiven en = new engiven();
                                en.Text = new String[1];
                                en.Text[0] = "";
                                enfamily ef = new enfamily();
                                ef.Text = new String[1];
                                ef.Text[0] = "";
                                ENXP[] es = new ENXP[2];
                                es[0] = en;
                                es[1] = ef;
                                pt.name[0].Items = es;
                                cda.recordTarget[0].patientRole.patient = pt;
                            }
                        }
                        else if (CfAssistito != null && CfAssistito.Length >= 3 && CfAssistito.Substring(0,3).Equals("STP"))
                        {
                            cda.recordTarget[0].patientRole.id[0].root = "2.16.840.1.113883.2.9.2.160.4.1";
                            cda.recordTarget[0].patientRole.id[0].assigningAuthorityName = "Regione Puglia";
                            cda.recordTarget[0].patientRole.id[0].extension = CfAssistito;
                            String Nome = iniFileInput.IniReadWithoutSections("Nome");
                            String Cognome = iniFileInput.IniReadWithoutSections("Cognome");
                            if(!String.IsNullOrEmpty(Nome) && !Nome.Equals("") && !String.IsNullOrEmpty(Cognome) && !Cognome.Equals(""))
                            {
                                POCD_MT000040Patient pt = new POCD_MT000040Patient();
                                pt.name = new PN[1];
                                pt.name[0] = new PN();

                                if (OscuramDati != null && OscuramDati.Equals("1"))
                                {
                                    pt.name[0].nullFlavor = "MSK";
                                    engiven en = new engiven();
                                    en.Text = new String[1];
                                    en.Text[0] = "";
                                    enfamily ef = new enfamily();
                                    ef.Text = new String[1];
                                    ef.Text[0] = "";
                                    ENXP[] es = new ENXP[2];
                                    es[0] = en;
                                    es[1] = ef;
                                    pt.name[0].Items = es;
                                }
                                else
                                {
                                    engiven en = new engiven();
                                    en.Text = new String[1];
                                    en.Text[0] = Nome;
                                    enfamily ef = new enfamily();
                                    ef.Text = new String[1];
                                    ef.Text[0] = Cognome;
                                    ENXP[] es = new ENXP[2];
                                    es[0] = en;
                                    es[1] = ef;
                                    pt.name[0].Items = es;
                                }



                                cda.recordTarget[0].patientRole.patient = pt;
                            }
                        }

                        else if (!String.IsNullOrEmpty(NumTessSasn) && !NumTessSasn.Equals(""))
                        {
                            cda.recordTarget[0].patientRole.id[0].root = "2.16.840.1.113883.2.9.4.1.20";
                            cda.recordTarget[0].patientRole.id[0].assigningAuthorityName = "ASL";
                            cda.recordTarget[0].patientRole.id[0].extension = NumTessSasn;
                            if (OscuramDati != null && OscuramDati.Equals("1"))
                            {
                                POCD_MT000040Patient pt = new POCD_MT000040Patient();
                                pt.name = new PN[1];
                                pt.name[0] = new PN();
                                pt.name[0].nullFlavor = "MSK";
                                engiven en = new engiven();
                                en.Text = new String[1];
                                en.Text[0] = "";
                                enfamily ef = new enfamily();
                                ef.Text = new String[1];
                                ef.Text[0] = "";
                                ENXP[] es = new ENXP[2];
                                es[0] = en;
                                es[1] = ef;
                                pt.name[0].Items = es;
                                cda.recordTarget[0].patientRole.patient = pt;
                            }
                        }
                        else if (!String.IsNullOrEmpty(CodiceAss) && !CodiceAss.Equals(""))
                        {
                            cda.recordTarget[0].patientRole.id[0].root = "2.16.840.1.113883.2.9.2.160.4.1";
                            cda.recordTarget[0].patientRole.id[0].assigningAuthorityName = "ASL";
                            cda.recordTarget[0].patientRole.id[0].extension = CodiceAss;
                            if (OscuramDati != null && OscuramDati.Equals("1"))
                            {
                                POCD_MT000040Patient pt = new POCD_MT000040Patient();
                                pt.name = new PN[1];
                                pt.name[0] = new PN();
                                pt.name[0].nullFlavor = "MSK";
                                engiven en = new engiven();
                                en.Text = new String[1];
                                en.Text[0] = "";
                                enfamily ef = new enfamily();
                                ef.Text = new String[1];
                                ef.Text[0] = "";
                                ENXP[] es = new ENXP[2];
                                es[0] = en;
                                es[1] = ef;
                                pt.name[0].Items = es;
                                cda.recordTarget[0].patientRole.patient = pt;
                            }
                        }
                        else
                        {
                            // The fallback writes CfAssistito as the id extension as it was read,
                            // with no check of its content or form.
                            cda.recordTarget[0].patientRole.id[0].root = "2.16.840.1.113883.2.9.4.3.2";
                            cda.recordTarget[0].patientRole.id[0].assigningAuthorityName = "MEF";
                            cda.recordTarget[0].patientRole.id[0].extension = CfAssistito;
                            if (OscuramDati != null && OscuramDati.Equals("1"))
                            {
                                POCD_MT000040Patient pt = new POCD_MT000040Patient();
                                pt.name = new PN[1];
                                pt.name[0] = new PN();
                                pt.name[0].nullFlavor = "MSK";
                                engiven en = new engiven();
                                en.Text = new String[1];
                                en.Text[0] = "";
                                enfamily ef = new enfamily();
                                ef.Text = new String[1];
                                ef.Text[0] = "";
                                ENXP[] es = new ENXP[2];
                                es[0] = en;
                                es[1] = ef;
                                pt.name[0].Items = es;
                                cda.recordTarget[0].patientRole.patient = pt;
                            }
                        }

                        // The author time is the shipping time. Its first id is the operator's
                        // fiscal code from _dO. Its second id is the structure code that was
                        // copied into _dO.codStruttura from the input.
                        cda.author = new POCD_MT000040Author[1];
                        cda.author[0] = new POCD_MT000040Author();
                        cda.author[0].typeCode = null;
                        cda.author[0].contextControlCode = null;

                        cda.author[0].time = new TS();
                        cda.author[0].time.value = TmpDataSpedizione1;

                        cda.author[0].assignedAuthor = new POCD_MT000040AssignedAuthor();
                        cda.author[0].assignedAuthor.classCode = null;

                        cda.author[0].assignedAuthor.id = new II[2];
                        cda.author[0].assignedAuthor.id[0] = new II();
                        cda.author[0].assignedAuthor.id[1] = new II();

                        cda.author[0].assignedAuthor.id[0].assigningAuthorityName = "MEF";
                        cda.author[0].assignedAuthor.id[0].root = "2.16.840.1.113883.2.9.4.3.2";
                        cda.author[0].assignedAuthor.id[0].extension = _dO.codiceFiscale;

                        cda.author[0].assignedAuthor.id[1].assigningAuthorityName = "Regione Puglia";
                        cda.author[0].assignedAuthor.id[1].root = "2.16.840.1.113883.2.9.2.160.4.2";
                        cda.author[0].assignedAuthor.id[1].extension = _dO.codStruttura;

                        // The operator's name from _dO goes into a single Person object. That
                        // object is attached as the author's person and also, below, as the legal
                        // authenticator's assigned person, so the same name is serialized in both
                        // places.
                        POCD_MT000040Person ps = new POCD_MT000040Person();
                        ps.classCode = null;
                        ps.determinerCode = null;
                        ps.name = new PN[1];
                        ps.name[0] = new PN();
                        engiven eng = new engiven();
                        eng.Text = new String[1];
                        eng.Text[0] = _dO.NomeOperatore;
                        enfamily enf = new enfamily();
                        enf.Text = new String[1];
                        enf.Text[0] = _dO.CognomeOperatore;
                        ENXP[] enx = new ENXP[2];
                        enx[0] = eng;
                        enx[1] = enf;
                        ps.name[0].Items = enx;
                        cda.author[0].assignedAuthor.Item = ps;
                        cda.author[0].assignedAuthor.representedOrganization = new POCD_MT000040Organization();
                        cda.author[0].assignedAuthor.representedOrganization.classCode = null;
                        cda.author[0].assignedAuthor.representedOrganization.determinerCode = null;
                        cda.author[0].assignedAuthor.representedOrganization.id = new II[1];
                        cda.author[0].assignedAuthor.representedOrganization.id[0] = new II();
                        // The author's organization and the custodian organization both use the
                        // provider structure code from the input as their id extension.
                        cda.author[0].assignedAuthor.representedOrganization.id[0].extension = CodiceSsaErogatore;
                        cda.author[0].assignedAuthor.representedOrganization.id[0].root = "2.16.840.1.113883.2.9.2.160.4.2.1";


                        cda.custodian = new POCD_MT000040Custodian();
                        cda.custodian.typeCode = null;
                        cda.custodian.assignedCustodian = new POCD_MT000040AssignedCustodian();
                        cda.custodian.assignedCustodian.classCode = null;
                        cda.custodian.assignedCustodian.representedCustodianOrganization = new POCD_MT000040CustodianOrganization();
                        cda.custodian.assignedCustodian.representedCustodianOrganization.classCode = null;
                        cda.custodian.assignedCustodian.representedCustodianOrganization.determinerCode = null;
                        cda.custodian.assignedCustodian.representedCustodianOrganization.id = new II[1];
                        cda.custodian.assignedCustodian.representedCustodianOrganization.id[0] = new II();
                        cda.custodian.assignedCustodian.representedCustodianOrganization.id[0].extension = CodiceSsaErogatore;
                        cda.custodian.assignedCustodian.representedCustodianOrganization.id[0].root = "2.16.840.1.113883.2.9.2";


                        // The legal authenticator uses the shipping time, signature code "S" and
                        // the operator's fiscal code, the same value as the author's first id.
                        cda.legalAuthenticator = new POCD_MT000040LegalAuthenticator();
                        cda.legalAuthenticator.typeCode = null;
                        cda.legalAuthenticator.contextControlCode = null;
                        cda.legalAuthenticator.time = new TS();
                        cda.legalAuthenticator.time.value = TmpDataSpedizione1;
                        cda.legalAuthenticator.signatureCode = new CS();
                        cda.legalAuthenticator.signatureCode.code = "S";

 
                        cda.legalAuthenticator.assignedEntity = new POCD_MT000040AssignedEntity();
                        cda.legalAuthenticator.assignedEntity.classCode = null;
                        cda.legalAuthenticator.assignedEntity.id = new II[1];
                        cda.legalAuthenticator.assignedEntity.id[0] = new II();
                        cda.legalAuthenticator.assignedEntity.id[0].assigningAuthorityName = "MEF";
                        cda.legalAuthenticator.assignedEntity.id[0].extension = _dO.codiceFiscale;
                        cda.legalAuthenticator.assignedEntity.id[0].root = "2.16.840.1.113883.2.9.4.3.2";
                        cda.legalAuthenticator.assignedEntity.assignedPerson = ps;


                        // There is one participant, an organization in the guarantor role.
                        cda.participant = new POCD_MT000040Participant1[1];
                        cda.participant[0] = new POCD_MT000040Participant1();
                        cda.participant[0].contextControlCode = null;
                        cda.participant[0].typeCode = "IND";
                        cda.participant[0].associatedEntity = new POCD_MT000040AssociatedEntity();
                        cda.participant[0].associatedEntity.classCode = "GUAR";
                        cda.participant[0].associatedEntity.scopingOrganization = new POCD_MT000040Organization();
                        cda.participant[0].associatedEntity.scopingOrganization.classCode = null;
                        cda.participant[0].associatedEntity.scopingOrganization.determinerCode = null;
                        cda.participant[0].associatedEntity.scopingOrganization.id = new II[1];
                        cda.participant[0].associatedEntity.scopingOrganization.id[0] = new II();
                        cda.participant[0].associatedEntity.scopingOrganization.id[0].assigningAuthorityName = "SSN-MIN SALUTE-500001";
                        cda.participant[0].associatedEntity.scopingOrganization.id[0].displayable = true;
                        cda.participant[0].associatedEntity.scopingOrganization.id[0].root = "2.16.840.1.113883.2.9.4.1.1";
                        // The extension is the patient region code, possibly defaulted to the
                        // provider's region, followed directly by AslAssistito with no separator.
                        // With codes "12" and "345" it becomes "12345".
                        cda.participant[0].associatedEntity.scopingOrganization.id[0].extension = CodRegionaleAssistito + AslAssistito;

                        // The document states that it fulfils the order whose id extension is the
                        // Nre read from the input.
                        cda.inFulfillmentOf = new POCD_MT000040InFulfillmentOf[1];
                        cda.inFulfillmentOf[0] = new POCD_MT000040InFulfillmentOf();
                        cda.inFulfillmentOf[0].order = new POCD_MT000040Order();
                        cda.inFulfillmentOf[0].order.moodCode = null;
                        cda.inFulfillmentOf[0].order.classCode = "ACT";
                        cda.inFulfillmentOf[0].order.id = new II[1];
                        cda.inFulfillmentOf[0].order.id[0] = new II();
                        cda.inFulfillmentOf[0].order.id[0].assigningAuthorityName = "Regione Puglia";
                        cda.inFulfillmentOf[0].order.id[0].root = "2.16.840.1.113883.2.9.4.3.6";
                        cda.inFulfillmentOf[0].order.id[0].extension = Nre;

                        POCD_MT000040StructuredBody structuredBody = new POCD_MT000040StructuredBody();
                        structuredBody.classCode = "DOCBODY";
                        structuredBody.moodCode = "EVN";
                        // Four body sections are reserved for exemptions, services, ticket and one
                        // more slot, plus one more when the income flag is 1.
                        int dim = 0;

                        if (isSpecialistica)
                        {
                            dim = 4;
                            // Reddito was formatted earlier, so inputs "1", "1.0" and "1,00" all
                            // become "1.00" and add the extra slot. A missing key or "0.5" does
                            // not.
                            if (Reddito.Equals("1.00")) dim = dim + 1;
                        }
                        else
                        {
                            dim = 1;
                        }

                        structuredBody.component = new POCD_MT000040Component3[dim];
                        int index = 0;
                        // number is the item count for the services list and its entries. Every
                        // per-item array is read at positions 0 to number - 1. With no
                        // CodProdPrest entries, the services section gets an empty list and no
                        // entries.
                        int number = CodProdPrest.Count();
                        //esenzioni

                        POCD_MT000040Component3 sezioneEsenzioni = new POCD_MT000040Component3();
                        sezioneEsenzioni.section = new POCD_MT000040Section();
                        sezioneEsenzioni.section.ID = "ESENZIONI";
                        sezioneEsenzioni.section.code = new CE();
                        sezioneEsenzioni.section.code.code = "ESENZIONI-001";
                        sezioneEsenzioni.section.code.codeSystem = "2.16.840.1.113883.2.9.10.2.1.1";
                        sezioneEsenzioni.section.code.codeSystemName = "ITCDA_SECTION_TYPE";
                        sezioneEsenzioni.section.code.codeSystemVersion = "1";
                        sezioneEsenzioni.section.code.displayName = "Esenzioni";

                        sezioneEsenzioni.section.text = new StrucDocText();
                        sezioneEsenzioni.section.text.Text = new string[1];
                        // The section text is a content element with ID "a0", built as a string
                        // around DescEsenzione, and the exemption act's original text points back
                        // to "a0". The serializer escapes this markup as plain text until the
                        // unescape step after serialization.
                        sezioneEsenzioni.section.text.Text[0] = "<content ID=\"a0\">" + DescEsenzione + "</content>";
                        sezioneEsenzioni.section.entry = new POCD_MT000040Entry[1];
                        sezioneEsenzioni.section.entry[0] = new POCD_MT000040Entry();
                        POCD_MT000040Act pa = new POCD_MT000040Act();
                        pa.classCode = x_ActClassDocumentEntryAct.ACT;
                        pa.moodCode = x_DocumentActMood.EVN;
                        pa.code = new CE();
                        pa.code.code = CodEsenzione;
                        pa.code.codeSystem = "2.16.840.1.113883.2.9.2.160.6.22";
                        pa.code.codeSystemName = "Codifica Esenzioni";
                        pa.code.codeSystemVersion = "Versione Regionale";
                        pa.code.originalText = new ED();
                        pa.code.originalText.reference = new TEL();
                        pa.code.originalText.reference.value = "a0";
                        sezioneEsenzioni.section.entry[0].Item = pa;


                        // index points to the next free body slot. The exemption, services and
                        // ticket sections each store themselves at index and then advance it, so
                        // those three land in the order they are built.
                        structuredBody.component[index] = sezioneEsenzioni;
                        index++;


                        //fine esenzioni

                        //prestazioni
                        POCD_MT000040Component3 sezionePrestazioni = new POCD_MT000040Component3();
                        sezionePrestazioni.section = new POCD_MT000040Section();
                        if (isSpecialistica)
                        {
                            // The specialist services section sets classCode and moodCode to null
                            // so that both are left out, and uses its own section code in the same
                            // code system as the exemption section.
                            sezionePrestazioni.section.ID = "EROGAZIONE_SPECIALISTICA";
                            sezionePrestazioni.section.classCode=null;
                            sezionePrestazioni.section.moodCode=null;
                            sezionePrestazioni.section.code = new CE();
                            sezionePrestazioni.section.code.code = "EROGAZIONE_PRESCRIZIONE-001";
                            sezionePrestazioni.section.code.codeSystem = "2.16.840.1.113883.2.9.10.2.1.1";
                            sezionePrestazioni.section.code.codeSystemName = "ITCDA_SECTION_TYPE";
                            sezionePrestazioni.section.code.codeSystemVersion = "1";

                        }
                        else
                        {
                            sezionePrestazioni.section.ID = "EROGAZIONE_FARMACEUTICA";
                            sezionePrestazioni.section.classCode = "DOCSECT";
                            sezionePrestazioni.section.moodCode = "ENV";
                            sezionePrestazioni.section.code = new CE();
                            sezionePrestazioni.section.code.code = " 29304-3";
                            sezionePrestazioni.section.code.codeSystem = "2.16.840.1.113883.6.1";
                            sezionePrestazioni.section.code.codeSystemName = "LOINC";
                            sezionePrestazioni.section.code.codeSystemVersion = "2.19";

                        }
                        sezionePrestazioni.section.text = new StrucDocText();
                        sezionePrestazioni.section.text.mediaType = null;
                        sezionePrestazioni.section.text.Items = new StrucDocList[1];
                        StrucDocList s = new StrucDocList();
                        s.ID = "EROG";
                        s.caption = new StrucDocCaption();
                        s.caption.Text = new string[1];
                        if (isSpecialistica)
                        {
                            s.caption.Text[0] = "Prestazioni Erogate:";
                        }
                        else
                        {
                            s.caption.Text[0] = "Farmaci Erogati:";
                        }
                        // The list holds one item per service, with IDs "a1", "a2" and so on: one
                        // more than the loop index, so "a0" stays with the exemption text. Entry i
                        // refers to "a" + (i + 1), so the third service, i = 2, links to "a3".
                        s.item = new StrucDocItem[number];
                        for (int i = 0; i < number; i++)
                        {
                            s.item[i] = new StrucDocItem();
                            s.item[i].Items = new StrucDocContent[1];
                            s.item[i].Items[0] = new StrucDocContent();
                            ((StrucDocContent)s.item[i].Items[0]).ID = "a" + (i + 1).ToString();
                            ((StrucDocContent)s.item[i].Items[0]).Text = new String[1];
                            ((StrucDocContent)s.item[i].Items[0]).Text[0] = DescrProdPrestErog[i];
                        }
                        sezionePrestazioni.section.text.Items[0] = s;
                        POCD_MT000040Entry[] entryPrestazioni = new POCD_MT000040Entry[number];
                        if (isSpecialistica)
                        {
                            for (int i = 0; i < number; i++)
                            {
                                // Each service becomes an observation whose code is
                                // CodProdPrestErog[i], qualified by CodBranca[i] and
                                // CodCatalogoErog[i]. The national nomenclature code is added as a
                                // translation only when that entry is present and non-empty.
                                POCD_MT000040Observation pm = new POCD_MT000040Observation();
                                pm.classCode = "OBS";
                                pm.moodCode = x_ActMoodDocumentObservation.PRMS;
                                pm.code = new CD();
                                pm.code.code = CodProdPrestErog[i];
                                pm.code.codeSystem = "2.16.840.1.113883.2.9.2.160.6.11";
                                pm.code.codeSystemName = "Catalogo Prestazioni della regione Puglia";
                                pm.code.codeSystemVersion = "-";
                                pm.code.originalText = new ED();
                                pm.code.originalText.reference = new TEL();
                                pm.code.originalText.reference.value = "a" + (i + 1).ToString();
                                pm.code.qualifier = new CR[2];
                                CR c = new CR();
                                CR c1 = new CR();

                                c.value = new CD();
                                c.value.code = CodBranca[i];
                                c.value.codeSystem = "2.16.840.1.113883.2.9.2.160.6.10";
                                c.value.codeSystemName = "Catalogo Branche della Regione Puglia";
                                pm.code.qualifier[0] = c;

                                c1.value = new CD();
                                c1.value.code = CodCatalogoErog[i];
                                c1.value.codeSystem = "2.16.840.1.113883.2.9.2.160.6.12";
                                c1.value.codeSystemName = "Catalogo prestazioni della Regione Puglia";
                                pm.code.qualifier[1] = c1;

                                // If CodNomenclNaz is empty, every item skips the translation. If
                                // it is non-empty, it still has to cover index i.
                                if (CodNomenclNaz != null && CodNomenclNaz.Length != 0 && CodNomenclNaz[i] != null && !CodNomenclNaz[i].Equals(""))
                                {
                                    pm.code.translation = new CD[1];
                                    pm.code.translation[0] = new CD();
                                    pm.code.translation[0].code = CodNomenclNaz[i];
                                    pm.code.translation[0].codeSystem = "2.16.840.1.113883.2.9.6.1.11";
                                    pm.code.translation[0].codeSystemName = "Catalogo Prestazioni Italia";
                                }
                                IVL_TS ivl = new IVL_TS();
                                ivl.Items = new QTY[2];
                                ivl.Items[0] = new IVXB_TS();
                                // Start and end of delivery have to be in "yyyy-MM-dd HH:mm:ss"
                                // and are rewritten as 14-digit timestamps. A malformed date
                                // throws into the main catch, after the output file has already
                                // been cleared and Nre written.
                                DateTime TmpDataIniErog = DateTime.ParseExact(DataIniErog[i], "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
                                DateTime TmpDataFineErog = DateTime.ParseExact(DataFineErog[i], "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
                                ((IVXB_TS)ivl.Items[0]).value = TmpDataIniErog.ToString("yyyyMMddHHmmss");
                                ivl.Items[1] = new IVXB_TS();
                                ((IVXB_TS)ivl.Items[1]).value = TmpDataFineErog.ToString("yyyyMMddHHmmss");
                                // ItemsElementName pairs with Items by position and tells
                                // XmlSerializer to write the first timestamp as low and the second
                                // as high. Both arrays must keep the same length and order.
                                ivl.ItemsElementName = new ItemsChoiceType2[2];
                                ivl.ItemsElementName[0] = ItemsChoiceType2.low;
                                ivl.ItemsElementName[1] = ItemsChoiceType2.high;
                              
                                pm.effectiveTime = ivl;
                                // The performer is the operator, identified by fiscal code. The
                                // organization it acts for is identified by CodReparto[i] and sits
                                // inside an organization identified by CodPresidio[i]. An empty
                                // CodReparto or CodPresidio entry is written as "0", and the
                                // organization name is a single space.
                                pm.performer = new POCD_MT000040Performer2[1];
                                POCD_MT000040Performer2 po = new POCD_MT000040Performer2();

                                po.assignedEntity = new POCD_MT000040AssignedEntity();
                                po.assignedEntity.classCode = null;
                                po.assignedEntity.id = new II[1];
                                II io = new II();
                                io.assigningAuthorityName = "Ministero Economia e Finanze";
                                io.extension = _dO.codiceFiscale;
                                io.root = "2.16.840.1.113883.2.9.4.3.2";
                                po.assignedEntity.id[0] = io;
                                POCD_MT000040Organization oo = new POCD_MT000040Organization();
                                oo.classCode = null;
                                oo.determinerCode = null;
                                II io1 = new II();
                                io1.assigningAuthorityName = "Ministero della Salute";
                                io1.extension = (CodReparto[i].Equals("") ? "0" : CodReparto[i]);
                                io1.root = "2.16.840.1.113883.2.9.4.1.6";
                                oo.id = new II[1];
                                oo.id[0] = io1;

                                oo.name = new ON[1];
                                ON o = new ON();
                                o.Text = new String[1];
                                o.Text[0] = " ";
                                oo.name[0] = o;
                                POCD_MT000040OrganizationPartOf oo1 = new POCD_MT000040OrganizationPartOf();
                                oo1.classCode = null;

                                II io2 = new II();
                                io2.assigningAuthorityName = "Ministero della Salute";
                                io2.extension = (CodPresidio[i].Equals("") ? "0" : CodPresidio[i]);
                                io2.root = "2.16.840.1.113883.2.9.4.1.2";
                                oo1.id = new II[1];
                                oo1.id[0] = io2;

                                oo.asOrganizationPartOf = oo1;

                                po.assignedEntity.representedOrganization = oo;
                                pm.performer[0] = po;

                                // The relationships are stored in this order: erogated quantity,
                                // tariff, the prescribed catalog code when present, the booking
                                // encounter, and the free-text note when present. v is the next
                                // free slot. The note is stored at v without advancing it, because
                                // nothing is added after it.
                                pm.entryRelationship = new POCD_MT000040EntryRelationship[5];
                                int v = 0;

                                //Quantita erogata

                                POCD_MT000040EntryRelationship per = new POCD_MT000040EntryRelationship();
                                // The erogated quantity is a supply component with independentInd
                                // false and value QuantitaErogata[i], taken as read.
                                per.typeCode = x_ActRelationshipEntryRelationship.COMP;
                                POCD_MT000040Supply s2 = new POCD_MT000040Supply();
                                s2.classCode = ActClassSupply.SPLY;
                                s2.moodCode = x_DocumentSubstanceMood.EVN;
                                s2.independentInd = new BL();
                                s2.independentInd.value = false;
                                s2.quantity = new PQ();
                                s2.quantity.unit = versione_lib;
                                s2.quantity.value = QuantitaErogata[i];
                                per.Item = s2;
                                pm.entryRelationship[v] = per;
                                v++;

                                // The tariff observation holds Prezzo[i]. It nests the
                                // reimbursement price from PrezzoRimborso[i] inside its own
                                // relationships, so only the tariff sits directly under the
                                // service. Item amounts are passed through as read, without the
                                // two-decimal formatting applied to the header amounts.
                                POCD_MT000040EntryRelationship pp = new POCD_MT000040EntryRelationship();
                                pp.typeCode = x_ActRelationshipEntryRelationship.REFR;
                                POCD_MT000040Observation po1 = new POCD_MT000040Observation();
                                po1.classCode = "OBS";
                                po1.moodCode = x_ActMoodDocumentObservation.DEF;
                                po1.code = new CD();
                                po1.code.code = "2.3";
                                po1.code.codeSystem = "2.16.840.1.113883.2.9.6.1.48";
                                po1.code.codeSystemName = "Tipologie importi";
                                po1.code.codeSystemVersion = "1";
                                po1.code.displayName = "Tariffa della prestazione specialistica applicata al cittadino al lordo dello sconto";
                                MO m = new MO();
                                m.value = Prezzo[i];
                                po1.value = new ANY[1];
                                po1.value[0] = m;
                                pp.Item = po1;

                                POCD_MT000040EntryRelationship pp1 = new POCD_MT000040EntryRelationship();
                                pp1.typeCode = x_ActRelationshipEntryRelationship.REFR;
                                POCD_MT000040Observation po2 = new POCD_MT000040Observation();
                                po2.classCode = "OBS";
                                po2.moodCode = x_ActMoodDocumentObservation.DEF;
                                po2.code = new CD();
                                po2.code.code = "2.4";
                                po2.code.codeSystem = "2.16.840.1.113883.2.9.6.1.48";
                                po2.code.codeSystemName = "Tipologie importi";
                                po2.code.codeSystemVersion = "1";
                                po2.code.displayName = "Prezzo rimborso";
                                MO m1 = new MO();
                                m1.value = PrezzoRimborso[i];
                                po2.value = new ANY[1];
                                po2.value[0] = m1;
                                pp1.Item = po2;
                                po1.entryRelationship = new POCD_MT000040EntryRelationship[1];
                                po1.entryRelationship[0] = pp1;
                                pm.entryRelationship[v] = pp;
                                v++;

                                // The prescribed catalog code is added only when present. When it
                                // is absent, the encounter and the note each move one slot
                                // earlier.
                                if (CodCatalogoPrescr[i] != null && !CodCatalogoPrescr[i].Equals(""))
                                {

                                    POCD_MT000040EntryRelationship per1 = new POCD_MT000040EntryRelationship();
                                    per1.typeCode = x_ActRelationshipEntryRelationship.SAS;
                                    POCD_MT000040Observation po3 = new POCD_MT000040Observation();
                                    po3.classCode = "OBS";
                                    po3.moodCode = x_ActMoodDocumentObservation.RQO;
                                    po3.code = new CD();
                                    po3.code.code = CodCatalogoPrescr[i];
                                    po3.code.codeSystem = "2.16.840.1.113883.2.9.2.160.6.12";
                                    po3.code.codeSystemName = "Catalogo prestazioni della Regione Puglia";
                                    po3.code.codeSystemVersion = "-";
                                    per1.Item = po3;
                                    pm.entryRelationship[v] = per1;
                                    v++;
                                }
                                // The booking encounter uses DataPrenotazione[i] converted to 14
                                // digits, or the shipping timestamp when that entry is empty. A
                                // GaranziaTempiMax[i] of exactly "1" gives the timing-critical
                                // priority code. Any other value, empty included, gives the
                                // routine code.
                                POCD_MT000040EntryRelationship per2 = new POCD_MT000040EntryRelationship();
                                per2.typeCode = x_ActRelationshipEntryRelationship.SAS;
                                POCD_MT000040Encounter pe = new POCD_MT000040Encounter();
                                pe.classCode = "ENC";
                                pe.moodCode = x_DocumentEncounterMood.APT;
                                pe.effectiveTime = new IVL_TS();
                                if (!DataPrenotazione[i].Equals(""))
                                {
                                    DateTime DataPrenotazioneTemp = DateTime.ParseExact(DataPrenotazione[i], "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
                                    pe.effectiveTime.value = DataPrenotazioneTemp.ToString("yyyyMMddHHmmss");
                                }
                                else
                                {
                                    pe.effectiveTime.value = TmpDataSpedizione1;
                                }
                                pe.priorityCode = new CE();
                                if (GaranziaTempiMax[i].Equals("1"))
                                {
                                    pe.priorityCode.code = "16874";
                                    pe.priorityCode.displayName = "Timing Critical";
                                }
                                else
                                {
                                    pe.priorityCode.code = "16869";
                                    pe.priorityCode.displayName = "Routine";
                                }
                                pe.priorityCode.codeSystem = "2.16.840.1.113883.5.7";
                                pe.priorityCode.codeSystemName = "ActPriority";
                                per2.Item = pe;
                                pm.entryRelationship[v] = per2;
                                v++;
                                // A non-empty free-text note becomes a comment act linked with
                                // inversionInd true. An empty note adds nothing to the service.
                                if (!DescrTestoLiberoNote[i].Equals(""))
                                {
                                    POCD_MT000040EntryRelationship per3 = new POCD_MT000040EntryRelationship();
                                    per3.typeCode = x_ActRelationshipEntryRelationship.SUBJ;
                                    per3.inversionInd = true;
                                    POCD_MT000040Act pc = new POCD_MT000040Act();
                                    pc.classCode = x_ActClassDocumentEntryAct.ACT;
                                    pc.moodCode = x_DocumentActMood.EVN;
                                    pc.code = new CD();
                                    pc.code.code = "48767-8";
                                    pc.code.codeSystem = "2.16.840.1.113883.6.1";
                                    pc.code.codeSystemName = "LOINC";
                                    pc.code.codeSystemVersion = "2.19";
                                    pc.code.displayName = "Annotation Comment";
                                    pc.text = new ED();
                                    pc.text.Text = new string[1];
                                    pc.text.Text[0] = DescrTestoLiberoNote[i];
                                    per3.Item = pc;
                                    pm.entryRelationship[v] = per3;
                                }
                                entryPrestazioni[i] = new POCD_MT000040Entry();
                                entryPrestazioni[i].Item = pm;
                            }
                            // With isDiff, the header fields of prDiff come from the single input
                            // keys, with codEsenzione already replaced when NonEsente was "1". One
                            // detail is then appended per CodProdPrest entry. This object reaches
                            // the service only through the isDiff flag in the call below.
                            if (isDiff)
                            {
                                prDiff.aslAssistito = AslAssistito;
                                prDiff.altro = Altro;
                                prDiff.indirizzo = Indirizzo;
                                prDiff.cfAssistito = CfAssistito;
                                prDiff.cfMedico1 = CfMedico1;
                                prDiff.classePriorita = ClassePriorita;
                                prDiff.codDiagnosi = CodDiagnosi;
                                prDiff.codEsenzione = CodEsenzione;
                                prDiff.cognNome = CognomeNome;
                                prDiff.dataCompilazione = DataCompilazione;
                                prDiff.descrizioneDiagnosi = DescrizioneDiagnosi;
                                prDiff.dispReg = DispReg;
                                prDiff.indicazionePrescr = IndicazionePrescr;
                                prDiff.indirizzo = Indirizzo;
                                prDiff.nonEsente = NonEsente;
                                prDiff.provAssistito = ProvAssistito;
                                prDiff.tipoRic = TipoRic;
                                prDiff.tipoVisita = TipoVisita;
                                // The array and the list are filled together: each detail is
                                // created, filled and added in item order, so the list follows the
                                // order of CodProdPrest.
                                CVPService.prestazioneDiff[] prDiffPrest = new CVPService.prestazioneDiff[CodProdPrest.Count()];
                                prDiff.elencoDettagliPrescrizioniDiff = new CVPService.elencoDettagliPrescrizioniDiff();
                                for (int h = 0; h < CodProdPrest.Count(); h++)
                                {
                                    prDiffPrest[h] = new CVPService.prestazioneDiff();
                                    prDiffPrest[h].codCatalogoPrescr = CodCatalogoPrescr[h];
                                    prDiffPrest[h].codGruppoEquival = CodGruppoEquival[h];
                                    prDiffPrest[h].codMotivazione = MotivazSostProd[h];
                                    prDiffPrest[h].codProdPrest = CodProdPrest[h];
                                    prDiffPrest[h].descrGruppoEquival = DescrGruppoEquival[h];
                                    prDiffPrest[h].descrProdPrest = DescrProdPrest[h];
                                    prDiffPrest[h].descrTestoLiberoNote = DescrTestoLiberoNote[h];
                                    prDiffPrest[h].motivazNote = MotivazNote[h];
                                    // nonSost and prescrizione1 are set only from non-empty
                                    // entries and otherwise keep the detail's default. The other
                                    // fields copy their entry as read, empty strings included.
                                    if (nonSost[h] != null && !nonSost[h].Equals("")) prDiffPrest[h].nonSost = nonSost[h];
                                    prDiffPrest[h].notaProd = NotaProd[h];
                                    if (Prescrizione1[h] != null && !Prescrizione1[h].Equals("")) prDiffPrest[h].prescrizione1 = Prescrizione1[h];
                                    prDiffPrest[h].prescrizione2 = Prescrizione2[h];
                                    // The detail quantity is the prescribed one, from the Quantita
                                    // array.
                                    prDiffPrest[h].quantita = Quantita[h];
                                    prDiffPrest[h].tipoAccesso = TipoAccesso[h];
                                    prDiff.elencoDettagliPrescrizioniDiff.Add(prDiffPrest[h]);
                                }
                            }

                        }
                        else
                        {

                            //Inizio prestazioni farmaceutica
                            //prestazioni
                            for (int i = 0; i < number; i++)
                            {
                                POCD_MT000040Supply pm = new POCD_MT000040Supply();
                                pm.classCode = ActClassSupply.SPLY;
                                pm.moodCode = x_DocumentSubstanceMood.EVN;

                                pm.id = new II[1];
                                pm.id[0] = new II();
                                pm.id[0].root = "2.16.840.1.113883.2.9.6.1.23";
                                pm.id[0].extension = "1190808";
                                pm.id[0].assigningAuthorityName = "AIFA";
                                pm.id[0].displayable = true;

                                if (MotivazSostProd[i] != null && !MotivazSostProd[i].Equals(""))
                                {
                                    pm.code = new CE();
                                    pm.code.code = MotivazSostProd[i];
                                    pm.code.codeSystem = "2.16.840.1.113883.2.9.6.1.53";
                                    pm.code.codeSystemName = "LOINC";
                                    pm.code.codeSystemVersion = "2.19";
                                    pm.code.displayName = MotivazSostProd[i];
                                }
                                //dataGenericaErogazione
                                pm.effectiveTime = new SXCM_TS[1];
                                pm.effectiveTime[0] = new SXCM_TS();
                                // Each supply carries the 14-digit shipping timestamp.
                                pm.effectiveTime[0].value = TmpDataSpedizione1;
                                //fine dataGEnericaErogazione
                                pm.quantity = new PQ();
                                pm.quantity.unit = "1";
                                pm.quantity.value = QuantitaErogata[i];


                                //farmaco
                                pm.product = new POCD_MT000040Product();
                                pm.product.typeCode = "PRD";
                                pm.product.manufacturedProduct = new POCD_MT000040ManufacturedProduct();
                                pm.product.manufacturedProduct.id = new II[1];
                                pm.product.manufacturedProduct.id[0] = new II();
                                pm.product.manufacturedProduct.id[0].root = "2.16.840.1.113883.2.9.4.1.23";
                                pm.product.manufacturedProduct.id[0].extension = Targa[i];
                                pm.product.manufacturedProduct.id[0].assigningAuthorityName = "MEF";
                                pm.product.manufacturedProduct.id[0].displayable = true;
                                POCD_MT000040LabeledDrug pc = new POCD_MT000040LabeledDrug();
                                pc.classCode = "MMAT";
                                pc.determinerCode = EntityDeterminerDetermined.KIND;
                                pc.code = new CE();
                                pc.code.code = CodProdPrest[i];
                                pc.code.codeSystem = "2.16.840.1.113883.2.9.6.1.5";
                                pc.code.codeSystemName = "AIC";
                                pc.code.displayName = "A.I.C.";
                                pc.code.originalText = new ED();
                                pc.code.originalText.reference = new TEL();
                                pc.code.originalText.reference.value = "a" + (i + 1).ToString();
                                pc.code.translation = new CD[1];
                                pc.code.translation[0] = new CD();
                                pc.code.translation[0].code = CodProdPrest[i];
                                pc.code.translation[0].codeSystem = "2.16.840.1.113883.2.9.6.1.51";
                                pc.code.translation[0].codeSystemName = "Tabella gruppo di equivalenza";
                                pc.code.translation[0].displayName = DescrProdPrestErog[i];
                                pm.product.manufacturedProduct.Item = pc;
                                //fine product

                                int c = 0;
                                POCD_MT000040EntryRelationship p = new POCD_MT000040EntryRelationship();
                                if ((!String.IsNullOrEmpty(DichTargaDoppia[i])) && (!DichTargaDoppia[i].Equals("")))
                                {

                                    c++;
                                    p.typeCode = x_ActRelationshipEntryRelationship.REFR;
                                    POCD_MT000040Act p1 = new POCD_MT000040Act();
                                    p1.classCode = x_ActClassDocumentEntryAct.ACT;
                                    p1.moodCode = x_DocumentActMood.EVN;
                                    p1.code = new CD();
                                    p1.code.code = "TD";
                                    p1.code.codeSystem = "2.16.840.1.113883.2.9.5.1.4";
                                    p1.code.codeSystemName = "Estensione Vocabolario ActCode";
                                    p1.code.displayName = "Dichiarazione targa doppia";
                                    p1.text = new ED();
                                    p1.text.Text = new string[1];
                                    p1.text.Text[0] = DichTargaDoppia[i];
                                    p.Item = p1;
                                }
                                //fine dichtarga
                                POCD_MT000040EntryRelationship p2 = new POCD_MT000040EntryRelationship();
                                if ((!FlagErog[i].Equals("")) && (!MotivazSostProd[i].Equals("")))
                                {
                                    c++;
                                    p2.typeCode = x_ActRelationshipEntryRelationship.CAUS;
                                    POCD_MT000040Act p3 = new POCD_MT000040Act();
                                    p3.classCode = x_ActClassDocumentEntryAct.ACT;
                                    p3.moodCode = x_DocumentActMood.EVN;
                                    p3.code = new CD();
                                    p3.code.code = FlagErog[i];
                                    p3.code.qualifier = new CR[1];
                                    p3.code.qualifier[0] = new CR();
                                    p3.code.qualifier[0].value = new CE();
                                    p3.code.qualifier[0].value.code = MotivazSostProd[i];
                                    p2.Item = p3;
                                }

                                //fine flagerog
                                //inizio importi erogati
                                //ticket
                                String[] ImportoErogT = { "1.1", "1.2", "1.3", "1.4", "1.5", "1.6", "1.8", "1.9", "1.10", "1.11", "1.12", "1.13" };
                                String[] ImportoErogT1 = { "Importo relativo al ticket", "Importo per galenici", "Importo integrativo", "Importo prestazioni specialistiche", "Importo diritto di chiamata", "Differenza Generico", "Onere Prodotto", "Sconto SSN", "Sconto Industria", "Sconto Payback", "Sconto DL31052010", "Prezzo al pubblico" };
                                POCD_MT000040EntryRelationship[] entryRelationships = new POCD_MT000040EntryRelationship[ImportoErogT.Count()];
                                int j = 0;
                                for (int cont = 0; cont < ImportoErogT.Count(); cont++)
                                {
                                    string TmpValore = "";
                                    switch (ImportoErogT[cont])
                                    {
                                        case "1.1":
                                            TmpValore = TicketConfezione[i];
                                            break;
                                        case "1.2":
                                            TmpValore = "";
                                            break;
                                        case "1.3":
                                            TmpValore = "";
                                            break;
                                        case "1.4":
                                            TmpValore = "";
                                            break;
                                        case "1.5":
                                            TmpValore = "";
                                            break;
                                        case "1.6":
                                            TmpValore = DiffGenerico[i];
                                            break;
                                        case "1.8":
                                            TmpValore = OnereProd[i];
                                            break;
                                        case "1.9":
                                            TmpValore = ScontoSSN[i];
                                            break;
                                        case "1.10":
                                            TmpValore = ExtraScontoIndustria[i];
                                            break;
                                        case "1.11":
                                            TmpValore = ExtraScontoPayback[i];
                                            break;
                                        case "1.12":
                                            TmpValore = ExtraScontoDL31052010[i];
                                            break;
                                        case "1.13":
                                            TmpValore = Prezzo[i];
                                            break;

                                        default:
                                            break;
                                    }


                                    if (TmpValore.Equals("")) continue;
                                    POCD_MT000040EntryRelationship p4 = new POCD_MT000040EntryRelationship();
                                    p4.typeCode = x_ActRelationshipEntryRelationship.REFR;
                                    POCD_MT000040Observation p5 = new POCD_MT000040Observation();
                                    p5.classCode = "OBS";
                                    p5.moodCode = x_ActMoodDocumentObservation.DEF;
                                    p5.code = new CD();
                                    p5.code.code = ImportoErogT[cont];
                                    p5.code.codeSystem = "2.16.840.1.113883.2.9.6.1.48";
                                    p5.code.codeSystemName = "Tipologie importi";
                                    p5.code.codeSystemVersion = "1";
                                    p5.code.displayName = ImportoErogT1[cont];
                                    p5.value = new MO[1];
                                    MO m = new MO();
                                    m.value = TmpValore;
                                    p5.value[0] = m;
                                    p4.Item = p5;
                                    entryRelationships[j] = p4;
                                    j++;
                                }
                                POCD_MT000040EntryRelationship[] entryRelationships1 = new POCD_MT000040EntryRelationship[j - 1];
                                for (int cont1 = 0; cont1 < j - 1; cont1++)
                                {
                                    entryRelationships1[cont1] = entryRelationships[cont1 + 1];
                                }
                                ((POCD_MT000040Observation)entryRelationships[0].Item).entryRelationship = entryRelationships1;

                                c++;
                                int z = 0;
                                pm.entryRelationship = new POCD_MT000040EntryRelationship[c];
                                if (!DichTargaDoppia[i].Equals(""))
                                {
                                    pm.entryRelationship[z] = p;
                                    z++;
                                }

                                if ((!FlagErog[i].Equals("")) && (!MotivazSostProd[i].Equals("")))
                                {
                                    pm.entryRelationship[z] = p2;
                                    z++;
                                }

                                pm.entryRelationship[z] = entryRelationships[0];
                                entryPrestazioni[i] = new POCD_MT000040Entry();
                                entryPrestazioni[i].Item = pm;
                            }

                        }


                        // The services section receives the entries built above, one per item, and
                        // takes the slot after the exemptions.
                        sezionePrestazioni.section.entry = entryPrestazioni;
                        structuredBody.component[index] = sezionePrestazioni;
                        index++;
                        //fine prestazioni


                        if (isSpecialistica)
                        {

                            //inizio ticket
                            POCD_MT000040Component3 sezioneTicket = new POCD_MT000040Component3();
                            // The ticket section records two payment entries, one for QuotaFissa
                            // and one for Franchigia, with a text line showing the Ticket amount.
                            sezioneTicket.section = new POCD_MT000040Section();
                            sezioneTicket.section.ID = "TICKET";
                            sezioneTicket.section.code = new CE();
                            sezioneTicket.section.code.code = "ADM_TICKET-001";
                            sezioneTicket.section.code.codeSystem = "2.16.840.1.113883.2.9.10.2.1.1";
                            sezioneTicket.section.code.codeSystemName = "ITCDA_SECTION_TYPE";
                            sezioneTicket.section.code.codeSystemVersion = "1";
                            sezioneTicket.section.code.displayName = "Dati Amministrativi: ticket";
                            sezioneTicket.section.text = new StrucDocText();
                            sezioneTicket.section.text.Text = new string[1];
                            sezioneTicket.section.text.Text[0] = "Ticket Pagato: " + (Ticket.Equals("0") ? "null" : Ticket);
                            String[] importi = { "1.1", "1.2" };
                            // importi starts as {"1.1","1.2"} and is replaced by {"2.1","2.2"} in
                            // the specialist case. It sets both the entry count and each payment's
                            // qualifier code.
                            if (isSpecialistica) importi = new String[2] { "2.1", "2.2" };
                            sezioneTicket.section.entry = new POCD_MT000040Entry[importi.Length];
                            int t = 0;
                            foreach (String imp in importi)
                            {

                                sezioneTicket.section.entry[t] = new POCD_MT000040Entry();
                                // Each payment is a financial transaction at the shipping time, in
                                // EUR. The "2.1" entry carries QuotaFissa and the other carries
                                // Franchigia. Both are already in two-decimal dot form, so an
                                // input of "10" is sent as "10.00" and a missing key as "0.00".
                                POCD_MT000040FinancialTransaction_ext pf = new POCD_MT000040FinancialTransaction_ext();
                                pf.classCode = ActClassSupply.XACT;
                                pf.moodCode = x_DocumentSubstanceMood.EVN;
                                pf.code = new CD();
                                pf.code.code = "CHRG";
                                pf.code.codeSystem = "2.16.840.1.113883.11.14804";
                                pf.code.codeSystemName = "ADM act code";
                                pf.code.displayName = "Pagamento";
                                pf.code.translation = new CD[1];
                                pf.code.translation[0] = new CD();
                                pf.code.translation[0].code = "1.4";
                                pf.code.translation[0].codeSystem = "2.16.840.1.113883.2.9.6.1.48";
                                pf.code.translation[0].codeSystemName = "Tipologie importi";
                                pf.code.translation[0].displayName = "Importi prestazioni specialistiche";
                                pf.code.translation[0].qualifier = new CR[1];
                                pf.code.translation[0].qualifier[0] = new CR();
                                pf.code.translation[0].qualifier[0].value = new CD();
                                pf.code.translation[0].qualifier[0].value.code = imp;
                                pf.code.translation[0].qualifier[0].value.codeSystem = "2.16.840.1.113883.2.9.6.1.48";
                                pf.code.translation[0].qualifier[0].value.codeSystemName = "Tipologie importi";
                                pf.code.translation[0].qualifier[0].value.displayName = "Importo relativo al ticket";
                                pf.effectiveTime = new TS();
                                pf.effectiveTime.value = TmpDataSpedizione1;
                                pf.amt = new MO();
                                pf.amt.currency = "EUR";
                                pf.amt.value = imp == "2.1" ? QuotaFissa : Franchigia;
                                sezioneTicket.section.entry[t].Item = pf;
                                t++;
                            }
                            // The ticket section takes the slot after the services and advances
                            // index.
                            structuredBody.component[index] = sezioneTicket;
                            index++;
                        }
                        //fine ticket


                        if (isSpecialistica)
                        {
                            // The income annotation is added when the formatted income value
                            // equals "1.00".
                            if (Reddito.Equals("1.00"))
                            {
                                //annotazione esenzione per reddito

                                POCD_MT000040Component3 sezioneReddito = new POCD_MT000040Component3();
                                // The income section holds a fixed self-declaration text under
                                // content ID "REDDITO_ANNOTAZIONE" and a single act whose text
                                // refers to that ID.
                                sezioneReddito.section = new POCD_MT000040Section();
                                sezioneReddito.section.ID = "REDDITO";
                                sezioneReddito.section.code = new CE();
                                sezioneReddito.section.code.code = "48767-8";
                                sezioneReddito.section.code.codeSystem = "2.16.840.1.113883.6.1";
                                sezioneReddito.section.code.codeSystemName = "LOINC";
                                sezioneReddito.section.code.codeSystemVersion = "2.19";
                                sezioneReddito.section.code.displayName = "Annotation Comment";
                                sezioneReddito.section.title = new ST();
                                StrucDocText sd = new StrucDocText();
                                sd.Items = new StrucDocContent[1];
                                sd.Items[0] = new StrucDocContent();
                                ((StrucDocContent)sd.Items[0]).ID = "REDDITO_ANNOTAZIONE";
                                ((StrucDocContent)sd.Items[0]).Text = new string[1];
                                ((StrucDocContent)sd.Items[0]).Text[0] = "Autodichiarazione dell'assistito che lui è esente per reddito";
                                sezioneReddito.section.text = sd;
                                sezioneReddito.section.entry = new POCD_MT000040Entry[1];
                                POCD_MT000040Entry pt = new POCD_MT000040Entry();
                                POCD_MT000040Act pt1 = new POCD_MT000040Act();
                                pt1.classCode = x_ActClassDocumentEntryAct.ACT;
                                pt1.moodCode = x_DocumentActMood.EVN;
                                pt1.code = new CD();
                                pt1.code.code = "REDDITO";
                                pt1.code.codeSystem = "2.16.840.1.113883.2.9.5.1.4";
                                pt1.code.codeSystemName = "Estensione Vocabolario ActCode";
                                pt1.code.displayName = "Reddito";
                                ED pt2 = new ED();
                                pt2.Text = new String[1];
                                // The reference is stored as text here. After serialization, the
                                // unescape step makes it an element pointing at the section's
                                // content ID.
                                pt2.Text[0] = "<reference value=\"#REDDITO_ANNOTAZIONE\"/>";
                                pt1.text = pt2;
                                pt.Item = pt1;
                                sezioneReddito.section.entry[0] = pt;
                                structuredBody.component[index] = sezioneReddito;

                            }
                        }


                        // The structured body becomes the document's only component, so the graph
                        // is complete before it is serialized.
                        cda.component = new POCD_MT000040Component2();
                        cda.component.Item = structuredBody;
                    }
                    StringWriter stringWriter = new StringWriter();

                    // The writer leaves out the XML declaration and skips character checking. The
                    // serialized string is then reparsed by LoadXml below, after the text
                    // rewrites.
                    XmlWriter writer = XmlWriter.Create(stringWriter,new XmlWriterSettings { OmitXmlDeclaration = true,CheckCharacters=false});
                    xmlSerializer.Serialize(writer, cda);
                    XmlDocument xmlDocument = new XmlDocument();
                    // Unescaping the content and reference tags turns embedded markup in text
                    // fields into elements, while a literal "<" or ">" in input text stays text.
                    // The independentInd rewrite forces the value attribute into the element name
                    // text.
                    xmlDocument.LoadXml(Regex.Replace(stringWriter.ToString(), TAG_INCORPORATI, "<$1>").Replace("independentInd", "independentInd value=\"false\""));
                    // The reparsed document is written to the fixed path Temp.xml under
                    // INIBasePath. SignP7M receives that path, and the read below expects the
                    // signed result beside it as Temp.xml.p7m.
                    xmlDocument.Save(Path.Combine(INIBasePath ?? "", "Temp.xml"));

                    // The signing certificate is looked up by the same normalized client serial as
                    // the transport certificate, so the document is signed with the client
                    // identity.
                    SignP7M(GetCertificate(getX509ClientKey().Replace(" ", "").ToUpper()), Path.Combine(INIBasePath ?? "", "Temp.xml"));
                    // The whole signed file is read back into memory and base64-encoded. That
                    // string is the payload of the registration call.
                    string base64Erogazione = Convert.ToBase64String(File.ReadAllBytes(Path.Combine(INIBasePath ?? "", "Temp.xml.p7m")));
                    
                    // The call receives operator data rebuilt by getDatiOperatore with the
                    // structure code, the application data, the signed payload and TipoOperazione
                    // as read. It also receives the versione field, idTicket or null when empty,
                    // prDiff only when isDiff, and Oscurato and SalvaNelFascicolo as booleans that
                    // are true only for "1".
                    CVPService.registraErogazioneSpecResponse resp = client.setRegistraErogazioneSpec(getDatiOperatore(dO,CodiceSsaErogatore),
                                                                                                    getDatiApplicativo(dA),
                                                                                                    base64Erogazione,
                                                                                                    TipoOperazione,
                                                                                                    versione,
                                                                                                    (String.IsNullOrEmpty(idTicket) ? null : idTicket),
                                                                                                    (isDiff ? prDiff : null),
                                                                                                    !String.IsNullOrEmpty(Oscurato) && Oscurato.Equals("1"),
                                                                                                    !String.IsNullOrEmpty(SalvaNelFascicolo) && SalvaNelFascicolo.Equals("1"));
                    // The temporary files are removed unless AbilitaDebugTemp is 1, which keeps
                    // them for inspection. Cleanup runs only after the call has returned. An
                    // IOException during deletion is ignored, so it cannot turn a completed send
                    // into a blocking report.
                    if (AbilitaDebugTemp != 1)
                    {
                        try
                        {
                            if (File.Exists(Path.Combine(INIBasePath ?? "", "Temp.xml"))) File.Delete(Path.Combine(INIBasePath ?? "", "Temp.xml"));
                            if (File.Exists(Path.Combine(INIBasePath ?? "", "Temp.xml.p7m"))) File.Delete(Path.Combine(INIBasePath ?? "", "Temp.xml.p7m"));
                        }
                        catch (IOException) { }
                    }

                    // The response's anomalies produce isNextStep. The returned idRicetta is then
                    // written as CodAutenticazione under the flusso section before reportNoError
                    // records the final state.
                    Boolean isNextStep = reportAnomalie(resp.elencoAnomalie, ini, flusso);

                    ini.IniWriteValue(flusso.ToString(), "CodAutenticazione", resp.idRicetta);

                    reportNoError(isNextStep, ini, flusso);

                }
                catch (Exception e)
                {
                    // Any exception from building, signing, sending or writing ends here as a
                    // blocking report. By then the output file may already hold Nre and
                    // DataRicezione from this run.
                    reportBlocco(ini, e);
                }

                // reportInfo runs once at the end of the registration path, whether or not an
                // error was reported.
                reportInfo(ini);
            }

        }
    }
}
