/*
 * Reads a prescription request from WsLibInput.ini, checks it with the CVP service, then builds,
 * signs and registers an HL7 CDA document for it, writing the results to WsLibOutput.ini.
 * chkPrescrizione runs first, and its IUP and authentication code feed the document header. The
 * POCD_MT000040 object tree is serialized, post-processed with TAG_INCORPORATI, saved as Temp.xml,
 * signed by SignP7M, and sent as base64 to setRegistraPrescrizione. Shared state is read from the
 * class fields INIBasePath, _dO, versione, versione_lib and AbilitaDebugTemp. The early exits and
 * the normal end each call reportInfo on the output file.
 */
using INI;
using System;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Pkcs;
using System.Security.Cryptography;
using System.Net;
using System.Net.Security;
using System.Web;
using System.Text.RegularExpressions;
using SelroRio.CVPService;

namespace SelroRio
{
    public partial class WSClass
    {
        /// <summary>
        /// Takes no arguments and returns nothing. All input comes from WsLibInput.ini and all
        /// results go to WsLibOutput.ini, both under INIBasePath. Failures inside the main try
        /// block are reported through reportBlocco rather than thrown, so callers must read the
        /// output file to learn the result.
        /// </summary>
        public void WSInvioPrescritto()
        {

            // When INIBasePath is null it becomes "", and Path.Combine then returns the bare file
            // name, which resolves against the process working directory. The same rule applies to
            // WsLibInput.ini, Temp.xml and Temp.xml.p7m below.
            IniFile iniOutput = new IniFile(Path.Combine(INIBasePath ?? "", "WsLibOutput.ini"));

            // This local instance is only handed to getDatiOperatore for the two service calls.
            // The values written into the document header (operator names, fiscal code, structure
            // code) are read from the field _dO instead.
            datiOperatore dO = new datiOperatore();

            // This sets a static, process-wide callback, so it applies to every HTTPS call the
            // process makes, not only this client. It accepts a certificate with no policy errors.
            ServicePointManager.ServerCertificateValidationCallback = (object obj, X509Certificate certificate, X509Chain chain, SslPolicyErrors errors) =>
                errors == SslPolicyErrors.None;

            // The endpoint is looked up by the "cvp" key and _dO.Citta. The same pair is passed
            // again to the endpoint behavior below, so the behavior and the client point at one
            // address.
            CVPClient client = new CVPClient(getBinding("cvp"), new System.ServiceModel.EndpointAddress(getEndPointAddress("cvp", _dO.Citta)));

            try
            {
                // The serial number is searched in the current user's personal store after
                // removing spaces and upper-casing, so "0a 1b" is searched as "0A1B". A serial
                // that matches no certificate makes SetCertificate throw, and the catch below
                // turns that into a blocking report.
                client.ClientCredentials.ClientCertificate.SetCertificate(StoreLocation.CurrentUser, StoreName.My, X509FindType.FindBySerialNumber, getX509ClientKey().Replace(" ", "").ToUpper());
            }
            catch
            {
                // Any failure here ends the method before a service call is made. The message is
                // wrapped in an exception so that reportBlocco receives the same kind of argument
                // as in the other failure paths, and reportInfo still runs before the return.
                reportBlocco(iniOutput, new InvalidOperationException("Certificato client non valido. Si prega di controllarlo."));
                reportInfo(iniOutput);
                return;
            }

            try
            {
                // The server certificate is found the same way, from getX509ServiceKey with spaces
                // removed and upper-cased, and is set as the default service certificate for this
                // client.
                client.ClientCredentials.ServiceCertificate.SetDefaultCertificate(StoreLocation.CurrentUser, StoreName.My, X509FindType.FindBySerialNumber, getX509ServiceKey().Replace(" ", "").ToUpper());
            }
            catch
            {
                // The handling mirrors the client-certificate case: a blocking report, then
                // reportInfo, then a return with nothing sent.
                reportBlocco(iniOutput, new InvalidOperationException("Certificato server non valido. Si prega di controllarlo."));
                reportInfo(iniOutput);
                return;
            }
            // The behavior receives the endpoint address and the client serial exactly as
            // getX509ClientKey returns it, without the space removal and upper-casing used for the
            // store lookups above.
            CustomEndpointBehavior cEB = new CustomEndpointBehavior();

            cEB._endpoint_to = getEndPointAddress("cvp", _dO.Citta);

            cEB._certificate_sn = getX509ClientKey();

            // WCF endpoint behaviors take effect when the channel opens, which happens at the
            // first service call below. Adding the behavior after that call would not apply it to
            // this client.
            client.ChannelFactory.Endpoint.Behaviors.Add(cEB);
            datiApplicativo dA = new datiApplicativo();

            // Keys are read without sections. Single values use IniReadWithoutSections, and
            // repeated per-item keys use IniReadWithoutSectionsMultiple further down.
            IniFile ini = new IniFile(Path.Combine(INIBasePath ?? "", "WsLibInput.ini"));

            // The IUP read from Nre is only an input to chkPrescrizione. After a successful check
            // it is replaced by the IUP the service returns, and that returned value is the one
            // written into the CDA id.
            string iup = chkDefault(ini.IniReadWithoutSections("Nre", null), null);
            string estratto_tscard = ini.IniReadWithoutSections("CodiceAss", null);
            string tipoOperazione = ini.IniReadWithoutSections("TipoOperazione", null);

            string codice_struttura = ini.IniReadWithoutSections("CodStruttura", null);
            // Storing CodStruttura in _dO makes it the extension of the author's second id in the
            // CDA header, and it is also passed to getDatiOperatore for both calls.
            _dO.codStruttura = codice_struttura;
            // pres_regione is used as a prefix in three places: the patient's ASL of residence,
            // the custodian id and the guarantor organization id.
            string pres_regione = chkDefault(ini.IniReadWithoutSections("CodRegione", null), "");

            assistitoPrescrizione a = new assistitoPrescrizione();

            a.codIdentificativoAssistito = estratto_tscard;
            // The regional code and the ASL code are joined with no separator, so a region "R" and
            // an ASL "A" give "RA".
            a.codNazionaleAslResidenza = pres_regione + chkDefault(ini.IniReadWithoutSections("AslAssistito", null), null);
            a.codIdentificativoAssistito = chkDefault(ini.IniReadWithoutSections("CodiceAss", null), null);
            string pres_assistito_cognnome_nome = ini.IniReadWithoutSections("CognNome", null);
            if (pres_assistito_cognnome_nome != null)
            {
                // The split is on a single space, with surname first and given name second. A
                // single token gives no given name, and tokens after the second are dropped. For
                // example, "ROSSI MARIO" gives cognome ROSSI and nome MARIO.
                string[] pres_assistito_cognnome_nome_split = pres_assistito_cognnome_nome.Split(' ');
                a.nome = chkDefault(pres_assistito_cognnome_nome_split.Length > 1 ? pres_assistito_cognnome_nome_split[1] : null, null);
                a.cognome = chkDefault(pres_assistito_cognnome_nome_split[0], null);
            }
            string pres_resis_indir_cap_comune_prov = ini.IniReadWithoutSections("Indirizzo", null);
            // cap and prov start as "" so that, when Indirizzo is missing, the address builder
            // below treats them as empty and leaves them out.
            string cap = "";
            string prov = "";
            if (pres_resis_indir_cap_comune_prov != null)
            {
                // Indirizzo must have at least four '|' separated parts, in the order street,
                // postal code, municipality, province. For example, "Via A 1|12345|Town|PR" fills
                // all four. With fewer parts the indexing throws here, outside the try block, so
                // the exception leaves the method.
                string[] pres_resis_indir_cap_comune_prov_split = pres_resis_indir_cap_comune_prov.Split('|');
                a.indirizzoResidenza = chkDefault(pres_resis_indir_cap_comune_prov_split[0], null);
                cap = chkDefault(pres_resis_indir_cap_comune_prov_split[1], null);
                a.nomeComuneResidenza = chkDefault(pres_resis_indir_cap_comune_prov_split[2], null);
                prov = chkDefault(pres_resis_indir_cap_comune_prov_split[3], null);
            }
            // sesso later becomes both the code and the display name of the patient gender in the
            // CDA. It is written only when the patient has a name part and the data is not masked.
            a.sesso = chkDefault(ini.IniReadWithoutSections("Sesso", null), null);
            a.statoEstero = chkDefault(ini.IniReadWithoutSections("StatoEstero", null), null);
            a.istituzCompetente = chkDefault(ini.IniReadWithoutSections("IstituzCompetente", null), null);
            a.numIdentPers = chkDefault(ini.IniReadWithoutSections("NumIdentPers", null), null);
            a.numIdentTess = chkDefault(ini.IniReadWithoutSections("NumIdentTess", null), null);
            a.dataNascitaEstero = chkDefault(ini.IniReadWithoutSections("DataNascitaEstero", null), null);
            a.dataScadTessera = chkDefault(ini.IniReadWithoutSections("DataScadTessera", null), null);

            // This day-first, slash-separated timestamp is sent only to chkPrescrizione. The
            // document times use the compact yyyyMMddHHmmss form built further down.
            string dt_pres = DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss");

            // This argument is always null in the chkPrescrizione call.
            string codiceSistemaSpaGenerante = null;
            string medico_prescrittore2 = chkDefault(ini.IniReadWithoutSections("CfMedico2", null), null);
            string medico_prescrittore = chkDefault(ini.IniReadWithoutSections("CfMedico1", null), null);
            string esenzione = ini.IniReadWithoutSections("CodEsenzione", null);
            string esenzione_descrizione = chkDefault(ini.IniReadWithoutSections("DescEsenzione", null), null);
            string non_esente = ini.IniReadWithoutSections("NonEsente", null);
            // A NonEsente value of "1" overrides whatever CodEsenzione holds. For example,
            // CodEsenzione "X01" with NonEsente "1" sends "NES00" with the description "Non
            // esente". Any other NonEsente value keeps the raw CodEsenzione, which can be null if
            // the key is absent.
            if (non_esente == "1")
            {
                esenzione = "NES00";
                esenzione_descrizione = "Non esente";
            }
            string note = chkDefault(ini.IniReadWithoutSections("DescrTestoLiberoNote", null), null);
            // This list is filled in the loop below and goes only to chkPrescrizione. The CDA body
            // is built from the raw per-item arrays, not from these objects.
            prestazioniPrescritte prestazioniPrescritte = new prestazioniPrescritte();

            string codice_branca = chkDefault(ini.IniReadWithoutSections("CodBranca", null), null);
            string descrProdPrest = chkDefault(ini.IniReadWithoutSections("DescrProdPrest", null), null);
            // TipoRic falls back to "IT". "IT" or "" is sent to chkPrescrizione as null, but any
            // non-empty value, "IT" included, is still written into the CDA as the
            // prescription-type qualifier.
            string TipoRic = chkDefault(ini.IniReadWithoutSections("TipoRic", null), "IT");
            string TipoPrescrizione = chkDefault(ini.IniReadWithoutSections("TipoPrescrizione", null), null);
            string oscuramDati = ini.IniReadWithoutSections("OscuramDati", null);
            // An empty OscuramDati is turned into null. Masking of the address and name later
            // happens only for the exact value "1".
            if (oscuramDati == "") oscuramDati = null;
            string RicettaInterna = chkDefault(ini.IniReadWithoutSections("RicettaInterna", null), null);
            string TipoVisita = ini.IniReadWithoutSections("TipoVisita", null);
            string DispReg = chkDefault(ini.IniReadWithoutSections("DispReg", null), null);
            string IndicazionePrescr = chkDefault(ini.IniReadWithoutSections("IndicazionePrescr", null), null);
            string ClassePriorita = chkDefault(ini.IniReadWithoutSections("ClassePriorita", null), null);
            string ErogConfidenziale = ini.IniReadWithoutSections("ErogConfidenziale", null);
            // These values are read raw, without chkDefault. The patient-id selection below
            // therefore checks each one explicitly for both null and "".
            string Stato_Estero = ini.IniReadWithoutSections("StatoEstero", null);
            string Num_Ident_Pers = ini.IniReadWithoutSections("NumIdentPers", null);
            string Num_Ident_Tess = ini.IniReadWithoutSections("NumIdentTess", null);
            string NumTessSasn = ini.IniReadWithoutSections("NumTessSasn", null);
            string Codice_ass = ini.IniReadWithoutSections("CodiceAss", null);
            // CodASLAo is appended to pres_regione to form the custodian and guarantor
            // organization ids. For example, "R" and "B" give "RB".
            string Cod_ASL_ASS = ini.IniReadWithoutSections("CodASLAo", null);
            string CodDiagnosi = chkDefault(ini.IniReadWithoutSections("CodDiagnosi", null), null);
            string DescrizioneDiagnosi = chkDefault(ini.IniReadWithoutSections("DescrizioneDiagnosi", null), null);


            // The number of CodProdPrest entries drives every per-item loop. The other arrays are
            // indexed by the same position, so each one used below must have at least as many
            // entries. The second CodProdPrest is paired with the second Quantita, the second
            // DescrProdPrest, and so on.
            string[] localID = ini.IniReadWithoutSectionsMultiple("CodProdPrest");
            string[] catalogPres_Puglia = ini.IniReadWithoutSectionsMultiple("CodGruppoEquival");
            // This reads the same DescrTestoLiberoNote key as the single note above. Each item's
            // entry becomes that item's annotation comment in the CDA when it is not empty.
            string[] notaPresPuglia = ini.IniReadWithoutSectionsMultiple("DescrTestoLiberoNote");
            // The per-item descriptions fill both the "Prestazioni richieste" list and the
            // "Problemi" list of the document text.
            string[] descrPresPuglia = ini.IniReadWithoutSectionsMultiple("DescrProdPrest");
            string[] descrCatalogPres_Puglia = ini.IniReadWithoutSectionsMultiple("DescrGruppoEquival");
            // Each item's free text becomes the text of that item's diagnosis observation.
            string[] testoLiberoIND = ini.IniReadWithoutSectionsMultiple("TestoLibero");
            string[] nonSost = ini.IniReadWithoutSectionsMultiple("NonSost");
            string[] motivazNote = ini.IniReadWithoutSectionsMultiple("MotivazNote");
            string[] codMotivazione = ini.IniReadWithoutSectionsMultiple("CodMotivazione");
            string[] notaProd = ini.IniReadWithoutSectionsMultiple("NotaProd");
            string[] quantita = ini.IniReadWithoutSectionsMultiple("Quantita");
            string[] prescrizione1 = ini.IniReadWithoutSectionsMultiple("Prescrizione1");
            string[] prescrizione2 = ini.IniReadWithoutSectionsMultiple("Prescrizione2");
            string[] catalogPres_Regione = ini.IniReadWithoutSectionsMultiple("CodCatalogoPrescr");
            string[] tipo_accesso = ini.IniReadWithoutSectionsMultiple("TipoAccesso");
            string[] cond_erogabilita = ini.IniReadWithoutSectionsMultiple("CondErogabilita");
            string[] appropr_Prescrittiva = ini.IniReadWithoutSectionsMultiple("ApproprPrescrittiva");
            string[] patologia = ini.IniReadWithoutSectionsMultiple("Patologia");
            string[] codMedico = ini.IniReadWithoutSectionsMultiple("CodMedico");
            string flag_ciclica = ini.IniReadWithoutSections("FlagCiclica", null);
            string rel_ricovero = ini.IniReadWithoutSections("relazioneRicovero", null);
            string data_compilazione = ini.IniReadWithoutSections("DataCompilazione", null);
            string salvaNelFascicolo = ini.IniReadWithoutSections("SalvaNelFascicolo", null);
            string oscurato = ini.IniReadWithoutSections("Oscurato", null);
            string maggiore_tutela = ini.IniReadWithoutSections("MaggioreTutela", null);
            Boolean prescr_spec_flag = true;



            // FlagCiclica falls back to "0" before it is sent to chkPrescrizione.
            flag_ciclica = chkDefault(flag_ciclica, "0");

            // Builds one prestazionePrescritta per CodProdPrest for the check call. With no
            // CodProdPrest entries the list stays empty, and the CDA sections later get empty
            // entry arrays.
            for (int j = 0; j < localID.Count(); j++)
            {
                prestazionePrescritta prestazionePrescritta = new prestazionePrescritta();
                prestazionePrescritta.codCatalogoPrescr = chkDefault(catalogPres_Regione[j], null);
                prestazionePrescritta.codGruppoEquivalenza = chkDefault(catalogPres_Puglia[j], null);
                prestazionePrescritta.codMotivoNonSost = chkDefault(nonSost[j], null);
                prestazionePrescritta.codPrestazione = chkDefault(localID[j], null);
                prestazionePrescritta.nota = chkDefault(notaPresPuglia[j], null);
                prestazionePrescritta.quantitaPrescritta = chkDefault(quantita[j], null);
                prestazionePrescritta.tipoAccesso = chkDefault(tipo_accesso[j], null);
                prestazioniPrescritte.Add(prestazionePrescritta);
            }


            // DataCompilazione must be exactly "yyyy-MM-dd HH:mm:ss". A bad or missing value is
            // reported as a blocking error. For example, "2020-01-31 09:05:00" becomes
            // "20200131090500".
            DateTime dataCompilazioneD;
            try { dataCompilazioneD = DateTime.ParseExact(data_compilazione, "yyyy-MM-dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture); }
            catch (Exception e)
            {
                reportBlocco(iniOutput, e);
                reportInfo(iniOutput);
                return;
            }

            // The converted compilation date is kept in dataCompilazione_conv. The document
            // timestamps below use the receipt time instead.
            string dataCompilazione_conv = dataCompilazioneD.ToString("yyyyMMddHHmmss");
            // This single timestamp is reused for the document effectiveTime, the author time, the
            // legal authenticator time and the encounter time, so all four always match.
            string dataRicezione_conv = DateTime.Now.ToString("yyyyMMddHHmmss");

            // deleteFile is called only after the certificate and date checks, so blocking reports
            // from those early returns go into the output file as it stood before this run.
            iniOutput.deleteFile();
            // Output values are written under a section named "11". The same number is passed to
            // reportAnomalie and reportNoError, so all results of this operation land in one
            // section.
            iniOutput.IniWriteValue(11.ToString(), "DataRicezione", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));

            // After these three lines each flag holds only "0" or "1". SalvaNelFascicolo defaults
            // to "1" unless it is exactly "0", while MaggioreTutela and Oscurato default to "0"
            // unless they are exactly "1". For example, "yes" gives salvaNelFascicolo "1" and
            // oscurato "0".
            if (salvaNelFascicolo == null || !salvaNelFascicolo.Equals("0")) salvaNelFascicolo = "1";
            if (maggiore_tutela == null || !maggiore_tutela.Equals("1")) maggiore_tutela = "0";
            if (oscurato == null || !oscurato.Equals("1")) oscurato = "0";

            try
            {
                // IndicazionePrescr takes precedence over TipoPrescrizione. "H" gives "2" whatever
                // TipoPrescrizione holds, TipoPrescrizione "P" gives "3", and anything else, null
                // included, gives "1". The document code and the first translation qualifier below
                // follow the same three-way choice and must stay in step with it.
                string tipo_prescrizione = "";
                if (IndicazionePrescr != null && IndicazionePrescr.Equals("H"))
                {
                    tipo_prescrizione = "2";
                }
                else
                {
                    if (TipoPrescrizione != null && TipoPrescrizione.Equals("P")) tipo_prescrizione = "3";
                    else tipo_prescrizione = "1";
                }

                // Validates the prescription on the service before any document is built. A fault
                // or network error thrown here skips everything up to the outer catch, which
                // reports it as blocking. versione is passed as is in the version position.
                checkPrescrizioneResponse check = client.chkPrescrizione(getDatiOperatore(dO, codice_struttura), getDatiApplicativo(dA), a, tipo_prescrizione, dt_pres, codiceSistemaSpaGenerante, iup, medico_prescrittore2, medico_prescrittore, esenzione, note, prestazioniPrescritte, flag_ciclica, codice_branca, rel_ricovero, descrProdPrest, versione, (TipoRic.Equals("IT") || TipoRic.Equals("")) ? null : TipoRic, oscuramDati, RicettaInterna, TipoVisita, DispReg, IndicazionePrescr, ClassePriorita, CodDiagnosi, DescrizioneDiagnosi);

                // reportAnomalie decides whether to go on. When it returns false, no document is
                // built or registered, and the method goes straight to reportInfo.
                bool esitoOp = reportAnomalie(check.elencoAnomalie, iniOutput, 11);
                if (esitoOp)
                {
                    // The authentication code and the IUP come from the check response. Assigning
                    // the IUP to iup makes the CDA id, and in the synchronous case the setId,
                    // carry the service-assigned value.
                    iniOutput.IniWriteValue(11.ToString(), "codAutenticazione", check.codAutenticazione);
                    iup = check.IUP;
                    iniOutput.IniWriteValue(11.ToString(), "NRE", check.IUP);

                    //Flag per capire se si sta effettuando una validazione sincrona
                    Boolean validazione_sincrona = false;
                    // Only IndicazionePrescr "H" selects the synchronous path. That path uses the
                    // IUP as the setId extension and replaces the exemption and prescription
                    // sections with a single hospitalisation section.
                    if (IndicazionePrescr != null && IndicazionePrescr.Equals("H"))
                    {
                        validazione_sincrona = true;
                    }

                    POCD_MT000040ClinicalDocument cda = new POCD_MT000040ClinicalDocument();
                    cda.moodCode = null;

                    // cda was just constructed, so this block always runs.
                    if (cda != null)
                    {
                        //base
                        cda.realmCode = new CS[1];
                        // The realm code, typeId and templateId are fixed values for every
                        // document this method builds. Only the id extension, the times and the
                        // codes chosen below vary per request.
                        cda.realmCode[0] = new CS();
                        cda.realmCode[0].code = "IT";
                        cda.typeId = new POCD_MT000040InfrastructureRoottypeId();
                        cda.typeId.root = "2.16.840.1.113883.1.3";
                        cda.typeId.extension = "POCD_MT000040";
                        cda.templateId = new II[1];
                        cda.templateId[0] = new II();
                        cda.templateId[0].root = "2.16.840.1.113883.2.9.10.2.1";
                        cda.templateId[0].extension = "ITPRF_PRESC_SPEC-001";
                        cda.id = new II();
                        cda.id.root = "2.16.840.1.113883.2.9.4.3.8";
                        cda.id.assigningAuthorityName = "MEF";
                        // iup holds the IUP returned by chkPrescrizione at this point, not the Nre
                        // input.
                        cda.id.extension = iup;

                        cda.effectiveTime = new TS();
                        // The document effective time is the receipt time in yyyyMMddHHmmss form,
                        // not the compilation date read from the input.
                        cda.effectiveTime.value = dataRicezione_conv;
                        cda.code = new CE();

                        // The LOINC document code uses the same precedence as tipo_prescrizione:
                        // "H" first, then TipoPrescrizione "P", then the pharmaceutical default.
                        if (IndicazionePrescr != null && IndicazionePrescr.Equals("H"))
                        {
                            cda.code.code = "57830-2";
                            cda.code.displayName = "PRESCRIZIONE RICOVERO";
                        }
                        else
                        {
                            if (TipoPrescrizione != null && TipoPrescrizione.Equals("P"))
                            {
                                cda.code.code = "57832-8";
                                cda.code.displayName = "PRESCRIZIONE SPECIALISTICA";
                            }
                            else
                            {
                                cda.code.code = "57833-6";
                                cda.code.displayName = "PRESCRIZIONE FARMACEUTICA";
                            }
                        }

                        cda.code.codeSystem = "2.16.840.1.113883.6.1";
                        cda.code.codeSystemName = "LOINC";
                        cda.code.codeSystemVersion = "2.19";
                        // The code carries two translations. The first gives the document type
                        // with its subtype qualifier, and the second gives SSN or SASN with the
                        // prescription-kind and prescription-type qualifiers.
                        cda.code.translation = new CD[2];
                        cda.code.translation[0] = new CD();
                        cda.code.translation[0].code = "3400";
                        cda.code.translation[0].codeSystem = "2.16.840.1.113883.2.9.6.1.25";
                        cda.code.translation[0].codeSystemName = "ITCDADOC_TYPECODE";
                        cda.code.translation[0].codeSystemVersion = "1";
                        cda.code.translation[0].displayName = "Prescrizione";
                        // The array has room for two qualifiers, but only the first is filled, so
                        // the second element stays null.
                        cda.code.translation[0].qualifier = new CR[2];
                        cda.code.translation[0].qualifier[0] = new CR();
                        cda.code.translation[0].qualifier[0].value = new CD();
                        // The subtype qualifier mirrors the document code choice above, for
                        // example "3400-2" when TipoPrescrizione is "P" and IndicazionePrescr is
                        // not "H".
                        if (IndicazionePrescr != null && IndicazionePrescr.Equals("H"))
                        {
                            cda.code.translation[0].qualifier[0].value.code = "3400-3";
                            cda.code.translation[0].qualifier[0].value.displayName = "PRESCRIZIONE RICOVERO";
                        }
                        else
                        {
                            if (TipoPrescrizione != null && TipoPrescrizione.Equals("P"))
                            {
                                cda.code.translation[0].qualifier[0].value.code = "3400-2";
                                cda.code.translation[0].qualifier[0].value.displayName = "PRESCRIZIONE SPECIALISTICA";
                            }
                            else
                            {
                                cda.code.translation[0].qualifier[0].value.code = "3400-1";
                                cda.code.translation[0].qualifier[0].value.displayName = "PRESCRIZIONE FARMACEUTICA";
                            }
                        }
                        cda.code.translation[0].qualifier[0].value.codeSystem = "2.16.840.1.113883.2.9.6.1.25";
                        cda.code.translation[0].qualifier[0].value.codeSystemName = "ITCDADOC_TYPECODE";
                        cda.code.translation[0].qualifier[0].value.codeSystemVersion = "1";
                        cda.code.translation[1] = new CD();

                        // Only the four TipoRic values listed here mark the recipe as SASN. Every
                        // other value, including the "IT" fallback, gives SSN. For example, "ND"
                        // gives SASN and "IT" gives SSN.
                        if (TipoRic != null && (TipoRic.Equals("NA") || TipoRic.Equals("ND") || TipoRic.Equals("NE") || TipoRic.Equals("NX")))
                        {
                            cda.code.translation[1].code = "SASN";
                            cda.code.translation[1].displayName = "RICETTA SASN";
                        }
                        else
                        {
                            cda.code.translation[1].code = "SSN";
                            cda.code.translation[1].displayName = "RICETTA SSN";
                        }

                        cda.code.translation[1].codeSystem = "2.16.840.1.113883.2.9.6.1.45";
                        cda.code.translation[1].codeSystemName = "ITCDADOC_TYPECODE";
                        cda.code.translation[1].codeSystemVersion = null;
                        cda.code.translation[1].qualifier = new CR[2];
                        cda.code.translation[1].qualifier[0] = new CR();
                        cda.code.translation[1].qualifier[0].value = new CD();

                        // "H" gives Ricovero, "S" gives Suggerita, and any other value, null
                        // included, gives "A" Altro.
                        if (IndicazionePrescr != null && IndicazionePrescr.Equals("H"))
                        {
                            cda.code.translation[1].qualifier[0].value.code = "H";
                            cda.code.translation[1].qualifier[0].value.displayName = "Ricovero";
                        }
                        else
                        {
                            if (IndicazionePrescr != null && IndicazionePrescr.Equals("S"))
                            {
                                cda.code.translation[1].qualifier[0].value.code = "S";
                                cda.code.translation[1].qualifier[0].value.displayName = "Suggerita";
                            }
                            else
                            {
                                cda.code.translation[1].qualifier[0].value.code = "A";
                                cda.code.translation[1].qualifier[0].value.displayName = "Altro";
                            }
                        }
                        cda.code.translation[1].qualifier[0].value.codeSystem = "2.16.840.1.113883.2.9.6.1.46";
                        cda.code.translation[1].qualifier[0].value.codeSystemName = "Tipologia di prescrizione";
                        cda.code.translation[1].qualifier[0].value.codeSystemVersion = null;
                        // The prescription-type qualifier is added whenever TipoRic is non-empty.
                        // Because TipoRic falls back to "IT", this slot is normally filled, and it
                        // stays null only for an explicit empty value.
                        if (TipoRic != null && !TipoRic.Equals(""))
                        {
                            cda.code.translation[1].qualifier[1] = new CR();
                            cda.code.translation[1].qualifier[1].value = new CD();
                            cda.code.translation[1].qualifier[1].value.code = TipoRic;
                            cda.code.translation[1].qualifier[1].value.displayName = null;
                            cda.code.translation[1].qualifier[1].value.codeSystem = "2.16.840.1.113883.2.9.6.1.47";
                            cda.code.translation[1].qualifier[1].value.codeSystemName = "Tipo ricetta";
                            cda.code.translation[1].qualifier[1].value.codeSystemVersion = null;
                        }
                        cda.confidentialityCode = new CE();
                        cda.confidentialityCode.code = "N";
                        cda.confidentialityCode.codeSystem = "2.16.840.1.113883.5.25";
                        cda.confidentialityCode.codeSystemName = "Confidentiality";

                        // maggiore_tutela was normalized to "0" or "1" above, so the
                        // confidentiality code is "V" only for an exact input of "1" and "N"
                        // otherwise.
                        if (maggiore_tutela != null && maggiore_tutela.Equals("1"))
                        {
                            cda.confidentialityCode.code = "V";
                        }
                        cda.languageCode = new CS();
                        cda.languageCode.code = "ita-ITA";
                        cda.setId = new II();
                        cda.setId.root = "2.16.840.1.113883.2.9.2.4.3.20";
                        // The synchronous path uses the service IUP as the set id. The
                        // asynchronous path uses the authentication code returned by
                        // chkPrescrizione.
                        cda.setId.extension = (validazione_sincrona) ? iup : check.codAutenticazione;
                        cda.setId.assigningAuthorityName = "MEF";
                        cda.versionNumber = new INT();
                        cda.versionNumber.value = "1";
                        cda.recordTarget = new POCD_MT000040RecordTarget[1];

                        //paziente
                        cda.recordTarget[0] = new POCD_MT000040RecordTarget();
                        cda.recordTarget[0].typeCode = null;
                        cda.recordTarget[0].contextControlCode = null;
                        cda.recordTarget[0].patientRole = new POCD_MT000040PatientRole();
                        cda.recordTarget[0].patientRole.classCode = null;
                        // This empty patient stays in place only when the data is unmasked and
                        // neither name part has a value. Both the masked and the named branches
                        // below replace it.
                        cda.recordTarget[0].patientRole.patient = new POCD_MT000040Patient();
                        cda.recordTarget[0].patientRole.patient.classCode = null;
                        cda.recordTarget[0].patientRole.patient.determinerCode = null;
                        cda.recordTarget[0].patientRole.id = new II[1];
                        cda.recordTarget[0].patientRole.id[0] = new II();

                        // With OscuramDati "1" the address is marked MSK and carries four empty
                        // parts (country, city, postal code, street), so none of the real
                        // residence values are written.
                        if (oscuramDati != null && oscuramDati.Equals("1"))
                        {
                            cda.recordTarget[0].patientRole.addr = new AD[1];
                            cda.recordTarget[0].patientRole.addr[0] = new AD();
                            cda.recordTarget[0].patientRole.addr[0].nullFlavor = "MSK";

                            //Inizio oscuramento dati
                            adxpcountry adxpcountryE = new adxpcountry();
                            adxpcountryE.Text = new string[1];
                            adxpcountryE.Text[0] = "";

                            adxpcity adxpcityE = new adxpcity();
                            adxpcityE.Text = new string[1];
                            adxpcityE.Text[0] = "";

                            adxppostalCode adxppostalCodeE = new adxppostalCode();
                            adxppostalCodeE.Text = new string[1];
                            adxppostalCodeE.Text[0] = "";

                            adxpstreetAddressLine adxpstreetAddressLineE = new adxpstreetAddressLine();
                            adxpstreetAddressLineE.Text = new string[1];
                            adxpstreetAddressLineE.Text[0] = "";
                            //Fine oscuramento dati

                            cda.recordTarget[0].patientRole.addr[0].Items = new ADXP[4];
                            cda.recordTarget[0].patientRole.addr[0].Items[0] = adxpcountryE;
                            cda.recordTarget[0].patientRole.addr[0].Items[1] = adxpcityE;
                            cda.recordTarget[0].patientRole.addr[0].Items[2] = adxppostalCodeE;
                            cda.recordTarget[0].patientRole.addr[0].Items[3] = adxpstreetAddressLineE;
                        }
                        else
                        {
                            // The first pass counts the non-empty parts so that the array has
                            // exactly that size. The second pass fills it in the fixed order
                            // province, municipality, postal code, street. For example, province
                            // "PR" and street "Via A" with no municipality or postal code give a
                            // two-element array: county then street line.
                            Int32 cont_campi_addr = 0;
                            Int32 cont_campi_valorizzati_addr = 0;

                            if (prov != null && !prov.Equals("")) cont_campi_valorizzati_addr++;
                            if (a.nomeComuneResidenza != null && !a.nomeComuneResidenza.Equals("")) cont_campi_valorizzati_addr++;
                            if (cap != null && !cap.Equals("")) cont_campi_valorizzati_addr++;
                            if (a.indirizzoResidenza != null && !a.indirizzoResidenza.Equals("")) cont_campi_valorizzati_addr++;

                            ADXP[] adxp_arrAdd = new ADXP[cont_campi_valorizzati_addr];

                            if (prov != null && !prov.Equals(""))
                            {
                                adxpcounty addrStatoResidenza = new adxpcounty();
                                addrStatoResidenza.Text = new string[1];
                                addrStatoResidenza.Text[0] = prov;
                                adxp_arrAdd[cont_campi_addr] = addrStatoResidenza;
                                cont_campi_addr++;
                            }

                            if (a.nomeComuneResidenza != null && !a.nomeComuneResidenza.Equals(""))
                            {
                                adxpcity addrComuneResidenza = new adxpcity();
                                addrComuneResidenza.Text = new string[1];
                                addrComuneResidenza.Text[0] = a.nomeComuneResidenza;
                                adxp_arrAdd[cont_campi_addr] = addrComuneResidenza;
                                cont_campi_addr++;
                            }

                            if (cap != null && !cap.Equals(""))
                            {
                                adxppostalCode addrCapResidenza = new adxppostalCode();
                                addrCapResidenza.Text = new string[1];
                                addrCapResidenza.Text[0] = cap;
                                adxp_arrAdd[cont_campi_addr] = addrCapResidenza;
                                cont_campi_addr++;
                            }

                            if (a.indirizzoResidenza != null && !a.indirizzoResidenza.Equals(""))
                            {
                                adxpstreetAddressLine addrIndirizzoResidenza = new adxpstreetAddressLine();
                                addrIndirizzoResidenza.Text = new string[1];
                                addrIndirizzoResidenza.Text[0] = a.indirizzoResidenza;
                                adxp_arrAdd[cont_campi_addr] = addrIndirizzoResidenza;
                                cont_campi_addr++;
                            }

                            // When no part has a value, addr is left unset rather than set to an
                            // empty address.
                            if (cont_campi_addr > 0)
                            {
                                cda.recordTarget[0].patientRole.addr = new AD[1];
                                cda.recordTarget[0].patientRole.addr[0] = new AD();
                                cda.recordTarget[0].patientRole.addr[0].Items = adxp_arrAdd;
                            }
                        }


                        // The patient id is chosen by the first rule that matches: foreign state
                        // with card number, foreign state with personal number, an STP code, a
                        // SASN card number, a numeric assistito code, and finally the fiscal-code
                        // form. For example, StatoEstero "DE" with NumIdentTess "123" gives
                        // extension "DE.123".
                        if (Stato_Estero != null && !Stato_Estero.Equals("") && Num_Ident_Tess != null && !Num_Ident_Tess.Equals(""))
                        {
                            cda.recordTarget[0].patientRole.id[0].root = "2.16.840.1.113883.2.9.4.3.1";
                            cda.recordTarget[0].patientRole.id[0].assigningAuthorityName = "SSN-MIN SALUTE-5001";
                            cda.recordTarget[0].patientRole.id[0].extension = Stato_Estero + "." + Num_Ident_Tess;
                        }
                        else if (Stato_Estero != null && !Stato_Estero.Equals("") && Num_Ident_Pers != null && !Num_Ident_Pers.Equals(""))
                        {
                            cda.recordTarget[0].patientRole.id[0].root = "2.16.840.1.113883.2.9.4.3.3";
                            cda.recordTarget[0].patientRole.id[0].assigningAuthorityName = "SSN-MIN SALUTE-5001";
                            cda.recordTarget[0].patientRole.id[0].extension = Stato_Estero + "." + Num_Ident_Pers;
                        }
                        else if (estratto_tscard != null && estratto_tscard.StartsWith("STP"))
                        {
                            cda.recordTarget[0].patientRole.id[0].root = "2.16.840.1.113883.2.9.2.160.4.1";
                            cda.recordTarget[0].patientRole.id[0].assigningAuthorityName = "Regione Puglia";
                            cda.recordTarget[0].patientRole.id[0].extension = estratto_tscard;
                        }
                        else if (NumTessSasn != null && !NumTessSasn.Equals(""))
                        {
                            cda.recordTarget[0].patientRole.id[0].root = "2.16.840.1.113883.2.9.4.1.20";
                            cda.recordTarget[0].patientRole.id[0].assigningAuthorityName = "ASL";
                            cda.recordTarget[0].patientRole.id[0].extension = NumTessSasn;
                        }
                        else if (Codice_ass != null && !Codice_ass.Equals("") && int.TryParse(Codice_ass, out Int32 codiceass_num))
                        {
                            cda.recordTarget[0].patientRole.id[0].root = "2.16.840.1.113883.2.9.2.160.4.1";
                            cda.recordTarget[0].patientRole.id[0].assigningAuthorityName = "ASL";
                            cda.recordTarget[0].patientRole.id[0].extension = Codice_ass;
                        }
                        else
                        {
                            // This fallback uses estratto_tscard, which holds the same CodiceAss
                            // value, so a CodiceAss that matched no earlier rule is sent as a
                            // MEF-rooted id.
                            cda.recordTarget[0].patientRole.id[0].root = "2.16.840.1.113883.2.9.4.3.2";
                            cda.recordTarget[0].patientRole.id[0].assigningAuthorityName = "MEF";
                            cda.recordTarget[0].patientRole.id[0].extension = estratto_tscard;
                        }


                        // Masking replaces the patient with one whose name is marked MSK and holds
                        // empty given and family parts. Birth time and gender are not written in
                        // this branch.
                        if (oscuramDati != null && oscuramDati.Equals("1"))
                        {
                            cda.recordTarget[0].patientRole.patient = new POCD_MT000040Patient();
                            cda.recordTarget[0].patientRole.patient.name = new PN[1];
                            cda.recordTarget[0].patientRole.patient.name[0] = new PN();
                            cda.recordTarget[0].patientRole.patient.name[0].nullFlavor = "MSK";

                            engiven engiven_Nome_Assistito_E = new engiven();
                            engiven_Nome_Assistito_E.Text = new string[1];
                            engiven_Nome_Assistito_E.Text[0] = "";

                            enfamily enfamily_Cognome_Assistito_E = new enfamily();
                            enfamily_Cognome_Assistito_E.Text = new string[1];
                            enfamily_Cognome_Assistito_E.Text[0] = "";

                            ENXP[] enxp_Pat_E = new ENXP[2];

                            enxp_Pat_E[0] = engiven_Nome_Assistito_E;
                            enxp_Pat_E[1] = enfamily_Cognome_Assistito_E;

                            cda.recordTarget[0].patientRole.patient.name[0].Items = enxp_Pat_E;
                            cda.recordTarget[0].patientRole.patient.name[0].use = null;

                        }
                        else
                        {
                            // As with the address, valued name parts are counted first so the
                            // array has exactly that size, then filled given name first and family
                            // name second.
                            Int32 cont_campi_patient;
                            Int32 cont_campi_valorizzati_patient;

                            cont_campi_valorizzati_patient = 0;
                            cont_campi_patient = 0;

                            //Nome Assistito
                            engiven engiven_Nome_Assistito = new engiven();
                            if (a.nome != null && !a.nome.Equals(""))
                            {
                                engiven_Nome_Assistito.Text = new string[1];
                                engiven_Nome_Assistito.Text[0] = a.nome;
                                cont_campi_valorizzati_patient++;
                            }

                            //Cognome Assistito
                            enfamily enfamily_Cognome_Assistito = new enfamily();
                            if (a.cognome != null && !a.cognome.Equals(""))
                            {
                                enfamily_Cognome_Assistito.Text = new string[1];
                                enfamily_Cognome_Assistito.Text[0] = a.cognome;
                                cont_campi_valorizzati_patient++;
                            }

                            if (cont_campi_valorizzati_patient > 0)
                            {
                                cda.recordTarget[0].patientRole.patient = new POCD_MT000040Patient();
                                cda.recordTarget[0].patientRole.patient.name = new PN[1];
                                cda.recordTarget[0].patientRole.patient.name[0] = new PN();

                                // For example, a family name with no given name gives a
                                // one-element array holding only the family part, because
                                // cont_campi_patient is still 0 when the family name is placed.
                                ENXP[] enxp_Pat = new ENXP[cont_campi_valorizzati_patient];

                                if (a.nome != null && !a.nome.Equals(""))
                                {
                                    enxp_Pat[cont_campi_patient] = engiven_Nome_Assistito;
                                    cont_campi_patient++;
                                }
                                if (a.cognome != null && !a.cognome.Equals(""))
                                {
                                    enxp_Pat[cont_campi_patient] = enfamily_Cognome_Assistito;
                                }

                                cda.recordTarget[0].patientRole.patient.name[0].Items = enxp_Pat;
                                cda.recordTarget[0].patientRole.patient.name[0].use = null;


                                //Inizio data di nascita
                                if (a.dataNascita != null && !a.dataNascita.Equals(""))
                                {
                                    cda.recordTarget[0].patientRole.patient.birthTime = new TS();
                                    cda.recordTarget[0].patientRole.patient.birthTime.value = a.dataNascita;
                                }
                                //Fine data di nascita

                                //Inizio sesso
                                if (a.sesso != null && !a.sesso.Equals(""))
                                {
                                    cda.recordTarget[0].patientRole.patient.administrativeGenderCode = new CE();
                                    // The same sesso string is used as both the code and the
                                    // display name.
                                    cda.recordTarget[0].patientRole.patient.administrativeGenderCode.code = a.sesso;
                                    cda.recordTarget[0].patientRole.patient.administrativeGenderCode.codeSystem = "2.16.840.1.113883.5.1";
                                    cda.recordTarget[0].patientRole.patient.administrativeGenderCode.displayName = a.sesso;
                                }
                                //Fine sesso


                            }
                        }

                        //Medico Prescrittore
                        cda.author = new POCD_MT000040Author[1];
                        cda.author[0] = new POCD_MT000040Author();
                        POCD_MT000040Person details_pres = new POCD_MT000040Person();
                        details_pres.classCode = null;
                        details_pres.determinerCode = null;
                        details_pres.name = new PN[1];
                        details_pres.name[0] = new PN();
                        engiven engiven_Nome_Medico = new engiven();
                        engiven_Nome_Medico.Text = new string[1];
                        // The author's given and family names come from _dO, not from the input
                        // file.
                        engiven_Nome_Medico.Text[0] = _dO.NomeOperatore;
                        enfamily enfamily_Cognome_Medico = new enfamily();
                        enfamily_Cognome_Medico.Text = new string[1];
                        enfamily_Cognome_Medico.Text[0] = _dO.CognomeOperatore;

                        ENXP[] enxm_pres = new ENXP[2];

                        enxm_pres[0] = engiven_Nome_Medico;
                        enxm_pres[1] = enfamily_Cognome_Medico;

                        details_pres.name[0].Items = enxm_pres;
                        cda.author[0].typeCode = null;
                        cda.author[0].contextControlCode = null;
                        cda.author[0].time = new TS();
                        cda.author[0].time.value = dataRicezione_conv;
                        cda.author[0].assignedAuthor = new POCD_MT000040AssignedAuthor();
                        cda.author[0].assignedAuthor.classCode = null;
                        cda.author[0].assignedAuthor.id = new II[2];
                        cda.author[0].assignedAuthor.id[0] = new II();
                        cda.author[0].assignedAuthor.id[1] = new II();
                        cda.author[0].assignedAuthor.id[0].assigningAuthorityName = "MEF";
                        cda.author[0].assignedAuthor.id[0].root = "2.16.840.1.113883.2.9.4.3.2";
                        // The author carries two ids: the operator fiscal code from _dO under the
                        // MEF root, and the structure code stored into _dO from CodStruttura
                        // above.
                        cda.author[0].assignedAuthor.id[0].extension = _dO.codiceFiscale;
                        cda.author[0].assignedAuthor.id[1].assigningAuthorityName = "REGIONE PUGLIA";
                        cda.author[0].assignedAuthor.id[1].root = "2.16.840.1.113883.2.9.2.160.4.2";
                        cda.author[0].assignedAuthor.id[1].extension = _dO.codStruttura;
                        // The same person object is attached here and to the legal authenticator,
                        // so a change to details_pres shows up in both places of the serialized
                        // document.
                        cda.author[0].assignedAuthor.Item = details_pres;

                        cda.custodian = new POCD_MT000040Custodian();
                        cda.custodian.typeCode = null;
                        cda.custodian.assignedCustodian = new POCD_MT000040AssignedCustodian();
                        cda.custodian.assignedCustodian.classCode = null;
                        cda.custodian.assignedCustodian.representedCustodianOrganization = new POCD_MT000040CustodianOrganization();
                        cda.custodian.assignedCustodian.representedCustodianOrganization.classCode = null;
                        cda.custodian.assignedCustodian.representedCustodianOrganization.determinerCode = null;
                        cda.custodian.assignedCustodian.representedCustodianOrganization.id = new II[1];
                        cda.custodian.assignedCustodian.representedCustodianOrganization.id[0] = new II();
                        // Custodian id extension is the regional prefix followed by CodASLAo. The
                        // guarantor organization below uses the same value.
                        cda.custodian.assignedCustodian.representedCustodianOrganization.id[0].extension = pres_regione + Cod_ASL_ASS;
                        cda.custodian.assignedCustodian.representedCustodianOrganization.id[0].root = "2.16.840.1.113883.2.9.2.160.4.2";

                        cda.legalAuthenticator = new POCD_MT000040LegalAuthenticator();
                        cda.legalAuthenticator.typeCode = null;
                        cda.legalAuthenticator.contextControlCode = null;
                        cda.legalAuthenticator.time = new TS();
                        // The legal authenticator time matches the document effective time,
                        // because both use dataRicezione_conv.
                        cda.legalAuthenticator.time.value = dataRicezione_conv;
                        cda.legalAuthenticator.signatureCode = new CS();
                        cda.legalAuthenticator.signatureCode.code = "S";
                        cda.legalAuthenticator.assignedEntity = new POCD_MT000040AssignedEntity();
                        cda.legalAuthenticator.assignedEntity.classCode = null;
                        cda.legalAuthenticator.assignedEntity.id = new II[1];
                        cda.legalAuthenticator.assignedEntity.id[0] = new II();
                        cda.legalAuthenticator.assignedEntity.id[0].assigningAuthorityName = "MEF";
                        cda.legalAuthenticator.assignedEntity.id[0].extension = _dO.codiceFiscale;
                        cda.legalAuthenticator.assignedEntity.id[0].root = "2.16.840.1.113883.2.9.4.3.2";
                        cda.legalAuthenticator.assignedEntity.assignedPerson = details_pres;
                        //Medico Prescrittore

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
                        // XmlSerializer writes displayable only when displayableSpecified is true.
                        // Without this line the true value would be left out of the XML.
                        cda.participant[0].associatedEntity.scopingOrganization.id[0].displayableSpecified = true;
                        cda.participant[0].associatedEntity.scopingOrganization.id[0].root = "2.16.840.1.113883.2.9.4.1.1";
                        cda.participant[0].associatedEntity.scopingOrganization.id[0].extension = pres_regione + Cod_ASL_ASS;

                        cda.componentOf = new POCD_MT000040Component1();
                        cda.componentOf.typeCode = ActRelationshipHasComponent.COMP;
                        //Contesto clinico
                        cda.componentOf.encompassingEncounter = new POCD_MT000040EncompassingEncounter();
                        cda.componentOf.encompassingEncounter.classCode = null;
                        cda.componentOf.encompassingEncounter.moodCode = null;
                        cda.componentOf.encompassingEncounter.code = new CE();
                        // TipoVisita "A" gives the ambulatory encounter code "AMB". Any other
                        // value, null included, gives "HH".
                        if (TipoVisita != null && TipoVisita.Equals("A"))
                        {
                            cda.componentOf.encompassingEncounter.code.code = "AMB";
                        }
                        else
                        {
                            cda.componentOf.encompassingEncounter.code.code = "HH";
                        }
                        cda.componentOf.encompassingEncounter.code.codeSystem = "2.16.840.1.113883.5.4";
                        cda.componentOf.encompassingEncounter.effectiveTime = new IVL_TS();
                        cda.componentOf.encompassingEncounter.effectiveTime.value = dataRicezione_conv;

                        //structured body
                        cda.component = new POCD_MT000040Component2();

                        Int32 cont_sezioni = 0;
                        // The body has three slots in the normal path (exemptions, prescriptions,
                        // optional priority) and two in the synchronous path (hospitalisation,
                        // optional priority). cont_sezioni tracks the next free slot as sections
                        // are added.
                        Int32 cont_campi = 3;

                        if (validazione_sincrona) cont_campi = 2;
                        POCD_MT000040StructuredBody POCD_MT000040StructuredBody_pres = new POCD_MT000040StructuredBody();
                        POCD_MT000040StructuredBody_pres.component = new POCD_MT000040Component3[cont_campi];

                        if (!validazione_sincrona)
                        {
                            //Inizio Esenzioni

                            POCD_MT000040Component3 POCD_MT000040Component3_es = new POCD_MT000040Component3();
                            POCD_MT000040Component3_es.section = new POCD_MT000040Section();
                            POCD_MT000040Component3_es.section.ID = "ESENZIONI";
                            POCD_MT000040Component3_es.section.code = new CE();
                            POCD_MT000040Component3_es.section.code.code = "ESENZIONI-001";
                            POCD_MT000040Component3_es.section.code.codeSystem = "2.16.840.1.113883.2.9.10.2.1.1";
                            POCD_MT000040Component3_es.section.code.codeSystemName = "ITCDA_SECTION_TYPE";
                            POCD_MT000040Component3_es.section.code.codeSystemVersion = "1";
                            POCD_MT000040Component3_es.section.code.displayName = "Esenzioni";
                            POCD_MT000040Component3_es.section.text = new StrucDocText();
                            POCD_MT000040Component3_es.section.text.mediaType = null;
                            POCD_MT000040Component3_es.section.text.Text = new string[1];
                            // The description is concatenated into markup inside a plain string,
                            // which the serializer escapes. The post-processing regex later turns
                            // the content tag back into an element, and its ID "e1" is what the
                            // exemption code's originalText reference points to.
                            POCD_MT000040Component3_es.section.text.Text[0] = "<content ID=\"e1\">" + esenzione_descrizione + "</content>";
                            POCD_MT000040Component3_es.section.entry = new POCD_MT000040Entry[1];
                            POCD_MT000040Component3_es.section.entry[0] = new POCD_MT000040Entry();

                            POCD_MT000040Act POCD_MT000040Act_es = new POCD_MT000040Act();
                            POCD_MT000040Act_es.classCode = x_ActClassDocumentEntryAct.ACT;
                            POCD_MT000040Act_es.moodCode = x_DocumentActMood.EVN;
                            POCD_MT000040Act_es.code = new CE();
                            // The exemption code is the raw CodEsenzione or the "NES00" override,
                            // with no fallback of its own.
                            POCD_MT000040Act_es.code.code = esenzione;
                            POCD_MT000040Act_es.code.codeSystem = "2.16.840.1.113883.2.9.2.160.6.22";
                            POCD_MT000040Act_es.code.codeSystemName = "Codifica Esenzioni";
                            POCD_MT000040Act_es.code.codeSystemVersion = "Versione Regionale";
                            POCD_MT000040Act_es.code.originalText = new ED();
                            POCD_MT000040Act_es.code.originalText.reference = new TEL();
                            POCD_MT000040Act_es.code.originalText.reference.value = "e1";

                            POCD_MT000040Component3_es.section.entry[0].Item = POCD_MT000040Act_es;
                            POCD_MT000040StructuredBody_pres.component[cont_sezioni] = POCD_MT000040Component3_es;
                            cont_sezioni++;

                            //Fine Esenzioni

                            Int32 num_prest = localID.Count();

                            POCD_MT000040Component3 POCD_MT000040Component3_sp = new POCD_MT000040Component3();
                            POCD_MT000040Component3_sp.section = new POCD_MT000040Section();
                            POCD_MT000040Component3_sp.section.ID = "PRESCRIZIONI";
                            POCD_MT000040Component3_sp.section.code = new CE();
                            if (prescr_spec_flag)
                            {
                                POCD_MT000040Component3_sp.section.code.code = "57832-8";
                            }
                            else
                            {
                                POCD_MT000040Component3_sp.section.code.code = "57833-6";
                            }

                            POCD_MT000040Component3_sp.section.code.codeSystem = "2.16.840.1.113883.6.1";
                            POCD_MT000040Component3_sp.section.code.codeSystemName = "LOINC";
                            POCD_MT000040Component3_sp.section.code.codeSystemVersion = "2.19";
                            POCD_MT000040Component3_sp.section.code.displayName = "Medication Prescribed";
                            POCD_MT000040Component3_sp.section.text = new StrucDocText();
                            POCD_MT000040Component3_sp.section.text.mediaType = null;
                            // The section text holds two lists built from the same per-item
                            // descriptions: requested items with ids "a1".."aN" and problems with
                            // ids "b1".."bN".
                            POCD_MT000040Component3_sp.section.text.Items = new StrucDocList[2];

                            StrucDocList strucDocListRqo = new StrucDocList();
                            strucDocListRqo.ID = "RQO";
                            strucDocListRqo.caption = new StrucDocCaption();
                            strucDocListRqo.caption.Text = new string[1];
                            strucDocListRqo.caption.Text[0] = "Prestazioni richieste:";

                            StrucDocItem[] strucDocItem_arrRqo = new StrucDocItem[num_prest];
                            for (int j = 0; j < num_prest; j++)
                            {
                                strucDocItem_arrRqo[j] = new StrucDocItem();
                                strucDocItem_arrRqo[j].Text = new string[1];
                                // Ids are 1-based, so the first item is "a1". Each entry below
                                // references "a" + (j + 1), which ties it to the matching list
                                // item.
                                strucDocItem_arrRqo[j].Text[0] = "<content ID=\"a" + (j + 1) + "\">" + descrPresPuglia[j] + "</content>";
                            }

                            StrucDocList strucDocListDiag = new StrucDocList();
                            strucDocListDiag.ID = "DIAG";
                            strucDocListDiag.caption = new StrucDocCaption();
                            strucDocListDiag.caption.Text = new string[1];
                            strucDocListDiag.caption.Text[0] = "Problemi:";

                            StrucDocItem[] strucDocItem_arrDiag = new StrucDocItem[num_prest];
                            for (int j = 0; j < num_prest; j++)
                            {
                                strucDocItem_arrDiag[j] = new StrucDocItem();
                                strucDocItem_arrDiag[j].Text = new string[1];
                                strucDocItem_arrDiag[j].Text[0] = "<content ID=\"b" + (j + 1) + "\">" + descrPresPuglia[j] + "</content>";
                            }

                            strucDocListRqo.item = strucDocItem_arrRqo;
                            strucDocListDiag.item = strucDocItem_arrDiag;

                            POCD_MT000040Component3_sp.section.text.Items[0] = strucDocListRqo;
                            POCD_MT000040Component3_sp.section.text.Items[1] = strucDocListDiag;
                            // There is one entry per CodProdPrest, in input order.
                            POCD_MT000040Component3_sp.section.entry = new POCD_MT000040Entry[num_prest];
                            for (int j = 0; j < num_prest; j++)
                            {
                                POCD_MT000040Observation POCD_MT000040Observation_sp = new POCD_MT000040Observation();
                                POCD_MT000040Observation_sp.classCode = "OBS";
                                POCD_MT000040Observation_sp.moodCode = x_ActMoodDocumentObservation.PRMS;
                                POCD_MT000040Observation_sp.code = new CD();
                                // The raw CodProdPrest and CodCatalogoPrescr values are used here,
                                // not the chkDefault results stored in prestazioniPrescritte.
                                POCD_MT000040Observation_sp.code.code = localID[j];

                                POCD_MT000040Observation_sp.code.codeSystem = "2.16.840.1.113883.2.9.2.160.6.11";
                                POCD_MT000040Observation_sp.code.codeSystemName = "Catalogo Prestazioni della regione Puglia";
                                POCD_MT000040Observation_sp.code.codeSystemVersion = "-";
                                POCD_MT000040Observation_sp.code.originalText = new ED();
                                POCD_MT000040Observation_sp.code.originalText.reference = new TEL();
                                POCD_MT000040Observation_sp.code.originalText.reference.value = "a" + (j + 1);
                                POCD_MT000040Observation_sp.code.qualifier = new CR[1];
                                POCD_MT000040Observation_sp.code.qualifier[0] = new CR();
                                POCD_MT000040Observation_sp.code.qualifier[0].value = new CD();
                                POCD_MT000040Observation_sp.code.qualifier[0].value.code = catalogPres_Regione[j];
                                POCD_MT000040Observation_sp.code.qualifier[0].value.codeSystem = "2.16.840.1.113883.2.9.2.160.6.12";
                                POCD_MT000040Observation_sp.code.qualifier[0].value.codeSystemName = "Catalogo prestazioni della Regione Puglia";

                                // Slots 0 to 2 always hold the supply, the reason observation and
                                // the encounter. Slot 3 holds the annotation only when this item
                                // has a note, and otherwise stays null.
                                POCD_MT000040Observation_sp.entryRelationship = new POCD_MT000040EntryRelationship[4];
                                POCD_MT000040Observation_sp.entryRelationship[0] = new POCD_MT000040EntryRelationship();
                                POCD_MT000040Observation_sp.entryRelationship[1] = new POCD_MT000040EntryRelationship();
                                POCD_MT000040Observation_sp.entryRelationship[2] = new POCD_MT000040EntryRelationship();

                                POCD_MT000040Observation_sp.entryRelationship[0].typeCode = x_ActRelationshipEntryRelationship.COMP;
                                POCD_MT000040Supply POCD_MT000040Supply1_sp = new POCD_MT000040Supply();
                                POCD_MT000040Supply1_sp.classCode = ActClassSupply.SPLY;
                                POCD_MT000040Supply1_sp.moodCode = x_DocumentSubstanceMood.RQO;
                                POCD_MT000040Supply1_sp.independentInd = new BL();
                                POCD_MT000040Supply1_sp.independentInd.value = false;
                                POCD_MT000040Supply1_sp.quantity = new PQ();
                                POCD_MT000040Supply1_sp.quantity.unit = versione_lib;
                                // The quantity value is the raw Quantita string for this item, and
                                // the unit comes from the versione_lib field.
                                POCD_MT000040Supply1_sp.quantity.value = quantita[j];

                                POCD_MT000040Observation_sp.entryRelationship[0].Item = POCD_MT000040Supply1_sp;

                                POCD_MT000040Observation_sp.entryRelationship[1].typeCode = x_ActRelationshipEntryRelationship.RSON;
                                POCD_MT000040Observation POCD_MT000040Observation2_sp = new POCD_MT000040Observation();
                                POCD_MT000040Observation2_sp.classCode = "OBS";
                                POCD_MT000040Observation2_sp.moodCode = x_ActMoodDocumentObservation.EVN;
                                POCD_MT000040Observation2_sp.code = new CD();
                                // Every item gets the same diagnosis code and description from the
                                // single CodDiagnosi and DescrizioneDiagnosi keys. An empty value
                                // becomes null here.
                                POCD_MT000040Observation2_sp.code.code = !(CodDiagnosi == null || CodDiagnosi.Equals("")) ? CodDiagnosi : null;
                                POCD_MT000040Observation2_sp.code.codeSystem = "2.16.840.1.113883.6.2";
                                POCD_MT000040Observation2_sp.code.codeSystemName = "ICD9-CM";
                                POCD_MT000040Observation2_sp.code.codeSystemVersion = "2002";
                                POCD_MT000040Observation2_sp.code.displayName = !(DescrizioneDiagnosi == null || DescrizioneDiagnosi.Equals(""))?DescrizioneDiagnosi:null;
                                // Free text is attached only when it is non-empty. The
                                // hospitalisation path below sets it unconditionally.
                                if (testoLiberoIND[j] != null && !testoLiberoIND[j].Equals(""))
                                {
                                    POCD_MT000040Observation2_sp.text = new ED();
                                    POCD_MT000040Observation2_sp.text.Text = new string[1];
                                    POCD_MT000040Observation2_sp.text.Text[0] = testoLiberoIND[j];
                                }
                                POCD_MT000040Observation_sp.entryRelationship[1].Item = POCD_MT000040Observation2_sp;

                                POCD_MT000040Observation_sp.entryRelationship[2].typeCode = x_ActRelationshipEntryRelationship.SAS;
                                POCD_MT000040Encounter POCD_MT000040Encounter_sp = new POCD_MT000040Encounter();
                                POCD_MT000040Encounter_sp.classCode = "ENC";
                                POCD_MT000040Encounter_sp.moodCode = x_DocumentEncounterMood.APT;
                                POCD_MT000040Encounter_sp.code = new CD();
                                POCD_MT000040Encounter_sp.code.code = "19974";
                                POCD_MT000040Encounter_sp.code.codeSystem = "2.16.840.1.113883.5.4";
                                POCD_MT000040Encounter_sp.code.codeSystemName = "ActEncounterCode";

                                POCD_MT000040Observation_sp.entryRelationship[2].Item = POCD_MT000040Encounter_sp;


                                // A non-empty per-item note becomes an annotation act linked with
                                // SUBJ and inversionInd true. For example, with two items where
                                // only the second has a note, only the second entry has slot 3
                                // filled.
                                if (notaPresPuglia[j] != null && !notaPresPuglia[j].Equals(""))
                                {
                                    POCD_MT000040Observation_sp.entryRelationship[3] = new POCD_MT000040EntryRelationship();
                                    POCD_MT000040Observation_sp.entryRelationship[3].typeCode = x_ActRelationshipEntryRelationship.SUBJ;
                                    POCD_MT000040Observation_sp.entryRelationship[3].inversionInd = true;
                                    POCD_MT000040Act POCD_MT000040Act_sp = new POCD_MT000040Act();
                                    POCD_MT000040Act_sp.classCode = x_ActClassDocumentEntryAct.ACT;
                                    POCD_MT000040Act_sp.moodCode = x_DocumentActMood.EVN;
                                    POCD_MT000040Act_sp.code = new CD();
                                    POCD_MT000040Act_sp.code.code = "48767-8";
                                    POCD_MT000040Act_sp.code.codeSystem = "2.16.840.1.113883.6.1";
                                    POCD_MT000040Act_sp.code.codeSystemName = "LOINC";
                                    POCD_MT000040Act_sp.code.codeSystemVersion = "2.19";
                                    POCD_MT000040Act_sp.code.displayName = "Annotation Comment";
                                    POCD_MT000040Act_sp.text = new ED();
                                    POCD_MT000040Act_sp.text.Text = new string[1];
                                    POCD_MT000040Act_sp.text.Text[0] = notaPresPuglia[j];

                                    POCD_MT000040Observation_sp.entryRelationship[3].Item = POCD_MT000040Act_sp;
                                }

                                POCD_MT000040Component3_sp.section.entry[j] = new POCD_MT000040Entry();
                                POCD_MT000040Component3_sp.section.entry[j].typeCode = x_ActRelationshipEntry.COMP;
                                POCD_MT000040Component3_sp.section.entry[j].Item = POCD_MT000040Observation_sp;
                            }
                            POCD_MT000040StructuredBody_pres.component[cont_sezioni] = POCD_MT000040Component3_sp;
                            cont_sezioni++;

                            // The priority section is added only when ClassePriorita is non-empty.
                            // In that case it takes the third slot sized above.
                            if (!(ClassePriorita == null || ClassePriorita.Equals("")))
                            {
                                POCD_MT000040Component3 POCD_MT000040Component3_pr = new POCD_MT000040Component3();
                                POCD_MT000040Component3_pr.section = new POCD_MT000040Section();
                                POCD_MT000040Component3_pr.section.ID = "PRIORITA";
                                POCD_MT000040Component3_pr.section.entry = new POCD_MT000040Entry[1];
                                POCD_MT000040Component3_pr.section.entry[0] = new POCD_MT000040Entry();
                                POCD_MT000040Component3_pr.section.entry[0].typeCode = x_ActRelationshipEntry.COMP;

                                POCD_MT000040Procedure POCD_MT000040Procedure_pr = new POCD_MT000040Procedure();
                                POCD_MT000040Procedure_pr.classCode = "PROC";
                                POCD_MT000040Procedure_pr.moodCode = x_DocumentProcedureMood.PRMS;
                                POCD_MT000040Procedure_pr.priorityCode = new CE();
                                POCD_MT000040Procedure_pr.priorityCode.code = ClassePriorita;
                                POCD_MT000040Procedure_pr.priorityCode.codeSystem = "2.16.840.1.113883.2.9.99";
                                POCD_MT000040Procedure_pr.priorityCode.codeSystemName = "Priorita' della prescrizione";
                                POCD_MT000040Procedure_pr.priorityCode.codeSystemVersion = "1";
                                // "U" is shown as "URGENTE", "B" and "D" are shown as themselves,
                                // and any other value is shown as "P" while its code keeps the
                                // original value. For example, "X" gives code "X" with display
                                // name "P".
                                if(ClassePriorita.Equals("U")) POCD_MT000040Procedure_pr.priorityCode.displayName = "URGENTE";
                                else if(ClassePriorita.Equals("B")) POCD_MT000040Procedure_pr.priorityCode.displayName = "B";
                                else if(ClassePriorita.Equals("D")) POCD_MT000040Procedure_pr.priorityCode.displayName = "D";
                                else  POCD_MT000040Procedure_pr.priorityCode.displayName = "P";

                                POCD_MT000040Component3_pr.section.entry[0].Item = POCD_MT000040Procedure_pr;

                                POCD_MT000040StructuredBody_pres.component[cont_sezioni] = POCD_MT000040Component3_pr;
                                cont_sezioni++;
                            }
                        }
                        else
                        {
                            //Sezione RICOVERO
                            POCD_MT000040Component3 POCD_MT000040Component3_ric = new POCD_MT000040Component3();
                            // The hospitalisation section replaces both the exemption and the
                            // prescription sections. Its text lists use the same "a" and "b" id
                            // scheme as the normal path.
                            POCD_MT000040Component3_ric.typeCode = ActRelationshipHasComponent.COMP;
                            POCD_MT000040Component3_ric.section = new POCD_MT000040Section();
                            POCD_MT000040Component3_ric.section.ID = "RICOVERO";
                            POCD_MT000040Component3_ric.section.code = new CE();
                            POCD_MT000040Component3_ric.section.code.code = "PRESCRIZIONI-001";
                            POCD_MT000040Component3_ric.section.code.codeSystem = "2.16.840.1.113883.2.9.10.2.1.1";
                            POCD_MT000040Component3_ric.section.code.codeSystemName = "ITCDA_SECTION_TYPE";
                            POCD_MT000040Component3_ric.section.code.codeSystemVersion = "1";
                            POCD_MT000040Component3_ric.section.code.displayName = "Ricovero";
                            POCD_MT000040Component3_ric.section.text = new StrucDocText();
                            POCD_MT000040Component3_ric.section.text.mediaType = null;
                            POCD_MT000040Component3_ric.section.text.Items = new StrucDocList[2];


                            StrucDocList strucDocListRqo = new StrucDocList();
                            strucDocListRqo.ID = "RQO";
                            strucDocListRqo.caption = new StrucDocCaption();
                            strucDocListRqo.caption.Text = new string[1];
                            strucDocListRqo.caption.Text[0] = "Richiesta:";
                            Int32 num_prest = localID.Count();

                            StrucDocItem[] strucDocItem_arrRqo = new StrucDocItem[num_prest];
                            for (int j = 0; j < num_prest; j++)
                            {
                                strucDocItem_arrRqo[j] = new StrucDocItem();
                                strucDocItem_arrRqo[j].Text = new string[1];
                                strucDocItem_arrRqo[j].Text[0] = "<content ID=\"a" + (j + 1) + "\">" + descrPresPuglia[j] + "</content>";
                            }

                            StrucDocList strucDocListDiag = new StrucDocList();
                            strucDocListDiag.ID = "DIAG";
                            strucDocListDiag.caption = new StrucDocCaption();
                            strucDocListDiag.caption.Text = new string[1];
                            strucDocListDiag.caption.Text[0] = "Problemi:";

                            StrucDocItem[] strucDocItem_arrDiag = new StrucDocItem[num_prest];
                            for (int j = 0; j < num_prest; j++)
                            {
                                strucDocItem_arrDiag[j] = new StrucDocItem();
                                strucDocItem_arrDiag[j].Text = new string[1];
                                strucDocItem_arrDiag[j].Text[0] = "<content ID=\"b" + (j + 1) + "\">" + descrPresPuglia[j] + "</content>";
                            }

                            strucDocListRqo.item = strucDocItem_arrRqo;
                            strucDocListDiag.item = strucDocItem_arrDiag;

                            POCD_MT000040Component3_ric.section.text.Items[0] = strucDocListRqo;
                            POCD_MT000040Component3_ric.section.text.Items[1] = strucDocListDiag;
                            POCD_MT000040Component3_ric.section.entry = new POCD_MT000040Entry[num_prest];
                            for (int j = 0; j < num_prest; j++)
                            {
                                // Each hospitalisation entry is linked to its list item through
                                // the "a" + (j + 1) reference set on its act below.
                                POCD_MT000040Component3_ric.section.entry[j] = new POCD_MT000040Entry();
                                POCD_MT000040Component3_ric.section.entry[j].typeCode = x_ActRelationshipEntry.COMP;
                                POCD_MT000040Component3_ric.section.entry[j].contextConductionInd = true;
                                // XmlSerializer writes contextConductionInd only when its
                                // Specified companion is true. Without this line the attribute
                                // would be left out.
                                POCD_MT000040Component3_ric.section.entry[j].contextConductionIndSpecified = true;

                                POCD_MT000040Act POCD_MT000040Act_ric = new POCD_MT000040Act();
                                // Each entry is an ACCM act with code "H" and a reason observation
                                // holding the shared diagnosis and this item's free text.
                                POCD_MT000040Act_ric.classCode = x_ActClassDocumentEntryAct.ACCM;
                                POCD_MT000040Act_ric.moodCode = x_DocumentActMood.EVN;
                                POCD_MT000040Act_ric.code = new CD();
                                POCD_MT000040Act_ric.code.code = "H";
                                POCD_MT000040Act_ric.code.codeSystem = "2.16.840.1.113883.2.9.6.1.11";
                                POCD_MT000040Act_ric.code.codeSystemName = "Codifica Ricovero";
                                POCD_MT000040Act_ric.code.codeSystemVersion = "1";
                                POCD_MT000040Act_ric.code.originalText = new ED();
                                POCD_MT000040Act_ric.code.originalText.reference = new TEL();
                                POCD_MT000040Act_ric.code.originalText.reference.value = "a" + (j + 1);

                                POCD_MT000040Observation POCD_MT000040Observation_ric = new POCD_MT000040Observation();
                                POCD_MT000040Observation_ric.classCode = "OBS";
                                POCD_MT000040Observation_ric.moodCode = x_ActMoodDocumentObservation.EVN;
                                POCD_MT000040Observation_ric.code = new CD();
                                POCD_MT000040Observation_ric.code.code = !(CodDiagnosi == null || CodDiagnosi.Equals("")) ? CodDiagnosi : null;
                                POCD_MT000040Observation_ric.code.codeSystem = "2.16.840.1.113883.6.2";
                                POCD_MT000040Observation_ric.code.codeSystemName = "ICD9-CM";
                                POCD_MT000040Observation_ric.code.codeSystemVersion = "2002";
                                POCD_MT000040Observation_ric.code.displayName = !(DescrizioneDiagnosi == null || DescrizioneDiagnosi.Equals("")) ? DescrizioneDiagnosi : null;
                                POCD_MT000040Observation_ric.text = new ED();
                                POCD_MT000040Observation_ric.text.Text = new string[1];
                                // Unlike the normal path, the free text is set even when it is
                                // null or empty.
                                POCD_MT000040Observation_ric.text.Text[0] = testoLiberoIND[j];

                                POCD_MT000040Act_ric.entryRelationship = new POCD_MT000040EntryRelationship[1];
                                POCD_MT000040Act_ric.entryRelationship[0] = new POCD_MT000040EntryRelationship();
                                POCD_MT000040Act_ric.entryRelationship[0].typeCode = x_ActRelationshipEntryRelationship.RSON;
                                POCD_MT000040Act_ric.entryRelationship[0].Item = POCD_MT000040Observation_ric;

                                POCD_MT000040Component3_ric.section.entry[j].Item = POCD_MT000040Act_ric;
                            }

                            POCD_MT000040StructuredBody_pres.component[cont_sezioni] = POCD_MT000040Component3_ric;
                            cont_sezioni++;

                            // This priority block repeats the normal-path one, display-name
                            // mapping included. A change to either block must be made in both.
                            if (!(ClassePriorita == null || ClassePriorita.Equals("")))
                            {

                                POCD_MT000040Component3 POCD_MT000040Component3_pr = new POCD_MT000040Component3();
                                POCD_MT000040Component3_pr.section = new POCD_MT000040Section();
                                POCD_MT000040Component3_pr.section.ID = "PRIORITA";
                                POCD_MT000040Component3_pr.section.entry = new POCD_MT000040Entry[1];
                                POCD_MT000040Component3_pr.section.entry[0] = new POCD_MT000040Entry();
                                POCD_MT000040Component3_pr.section.entry[0].typeCode = x_ActRelationshipEntry.COMP;

                                POCD_MT000040Procedure POCD_MT000040Procedure_pr = new POCD_MT000040Procedure();
                                POCD_MT000040Procedure_pr.classCode = "PROC";
                                POCD_MT000040Procedure_pr.moodCode = x_DocumentProcedureMood.PRMS;
                                POCD_MT000040Procedure_pr.priorityCode = new CE();
                                POCD_MT000040Procedure_pr.priorityCode.code = ClassePriorita;
                                POCD_MT000040Procedure_pr.priorityCode.codeSystem = "2.16.840.1.113883.2.9.99";
                                POCD_MT000040Procedure_pr.priorityCode.codeSystemName = "Priorita' della prescrizione";
                                POCD_MT000040Procedure_pr.priorityCode.codeSystemVersion = "1";
                                if (ClassePriorita.Equals("U")) POCD_MT000040Procedure_pr.priorityCode.displayName = "URGENTE";
                                else if (ClassePriorita.Equals("B")) POCD_MT000040Procedure_pr.priorityCode.displayName = "B";
                                else if (ClassePriorita.Equals("D")) POCD_MT000040Procedure_pr.priorityCode.displayName = "D";
                                else POCD_MT000040Procedure_pr.priorityCode.displayName = "P";

                                POCD_MT000040Component3_pr.section.entry[0].Item = POCD_MT000040Procedure_pr;

                                POCD_MT000040StructuredBody_pres.component[cont_sezioni] = POCD_MT000040Component3_pr;
                                cont_sezioni++;
                            }


                        }

                        // Only the sections assigned above reach the document.
                        cda.component.Item = POCD_MT000040StructuredBody_pres;
                    }
                    XmlSerializer xmlSerializer = new XmlSerializer(typeof(POCD_MT000040ClinicalDocument));
                    StringWriter stringWriter = new StringWriter();
                    // OmitXmlDeclaration drops the XML prolog. CheckCharacters false makes the
                    // writer pass characters that are not valid in XML instead of throwing on
                    // them.
                    XmlWriter writer = XmlWriter.Create(stringWriter,
                        new XmlWriterSettings { OmitXmlDeclaration = true, CheckCharacters = false });
                    xmlSerializer.Serialize(writer, cda);

                    XmlDocument xmlDocument = new XmlDocument();
                    // With no resolver, LoadXml does not fetch external DTDs or entities while
                    // re-parsing the serialized text.
                    xmlDocument.XmlResolver = null;
                    // The serializer escapes the markup stored in Text strings. Un-escaping the
                    // content and reference tags turns them into real elements, while '<' or '>'
                    // in input values stay text. Every occurrence of "independentInd" is also
                    // rewritten to carry value="false".
                    xmlDocument.LoadXml(Regex.Replace(stringWriter.ToString(), TAG_INCORPORATI, "<$1>").Replace("independentInd", "independentInd value=\"false\""));

                    // Temp.xml is written with a fixed name in the base path. SignP7M is given
                    // that path, and the code then reads Temp.xml.p7m, so signing is expected to
                    // leave that file next to Temp.xml.
                    xmlDocument.Save(Path.Combine(INIBasePath ?? "", "Temp.xml"));

                    // Signing uses the certificate found by the same space-stripped, upper-cased
                    // client serial used for the client credentials.
                    SignP7M(GetCertificate(getX509ClientKey().Replace(" ", "").ToUpper()), Path.Combine(INIBasePath ?? "", "Temp.xml"));
                    // The whole signed file is base64 encoded and sent as a single string.
                    string base64Prescrizione = Convert.ToBase64String(File.ReadAllBytes(Path.Combine(INIBasePath ?? "", "Temp.xml.p7m")));

                    // The two flags come from the values normalized above: oscurato is true only
                    // for "1", and salvaNelFascicolo is true unless the input was exactly "0".
                    registraPrescrizioneResponse reg_result = client.setRegistraPrescrizione(getDatiOperatore(dO, codice_struttura), getDatiApplicativo(dA), base64Prescrizione, oscurato != null && oscurato.Equals("1"), salvaNelFascicolo != null && salvaNelFascicolo.Equals("1"));

                    // Setting AbilitaDebugTemp to 1 keeps Temp.xml and Temp.xml.p7m for
                    // inspection. An IOException during deletion is ignored, so a sent
                    // registration is not turned into a blocking error, while other exceptions
                    // still reach the outer catch.
                    if (AbilitaDebugTemp != 1)
                    {
                        try
                        {
                            if (File.Exists(Path.Combine(INIBasePath ?? "", "Temp.xml"))) File.Delete(Path.Combine(INIBasePath ?? "", "Temp.xml"));
                            if (File.Exists(Path.Combine(INIBasePath ?? "", "Temp.xml.p7m"))) File.Delete(Path.Combine(INIBasePath ?? "", "Temp.xml.p7m"));
                        }
                        catch (IOException) { }
                    }
                    // reportNoError is called twice: first with the check result alone, then with
                    // the result of the check and the registration together.
                    reportNoError(esitoOp, iniOutput, 11);

                    // The non-short-circuit & always evaluates the comparison. esito must equal
                    // "true" exactly and case-sensitively, so "True" counts as a failure.
                    esitoOp = esitoOp & reg_result.esito.Equals("true");
                    reportNoError(esitoOp, iniOutput, 11);
                }
            }
            catch (Exception ex)
            {
                // Any exception from the check call through the registration is reported as
                // blocking. Execution then continues to the final reportInfo.
                reportBlocco(iniOutput, ex);
            }

            // Runs after both success and caught failure, so each run through the main try block
            // ends with exactly one reportInfo call.
            reportInfo(iniOutput);
        }
    }
}
