/*
 * Fetches one prescription or dispensing record from the CVP web service and writes it into
 * WsLibOutput.ini for the calling program, which supplies its request through WsLibInput.ini. The
 * method first installs a process-wide server certificate check, then sets the client and service
 * certificates and a CustomEndpointBehavior on the WCF client; a failure in either certificate
 * step or in opening the input file writes a block report and returns. After the request keys are
 * read, the previous output file is deleted, getPrescrizioneIdentificata is called, and
 * reportAnomalie decides whether the content is written. When the response carries a CDA document
 * the values are taken from that XML, otherwise from the structured prescrizione object; both
 * paths write one header section named by resultTypeMode plus numbered DETTAGLIO sections. A
 * successful read is followed by setCambioStatoPrescrizione, whose anomalies fold into the result
 * passed to reportNoError.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Security.Cryptography.X509Certificates;
using INI;
using System.IO;
using System.Globalization;

namespace SelroRio
{
    public partial class WSClass
    {
        /// <summary>
        /// Visualizza il riepilogo di una prescrizione o di un'erogazione/ricetta, per chiunque, e senza possibilità di chiusura dell'erogazione/ricetta.
        /// </summary>
        /// <param name="isPrescrizione">False per Erogazione/Ricetta, True per Prescrizione</param>
        public void WSVisualizzaErogatoRicetta(bool isPrescrizione = false)
        {
            // Section name for the header values written below: "10" when isPrescrizione is true,
            // "1" otherwise, so a prescription request reads its header from section [10] and a
            // dispensing request from [1]. The DETTAGLIO section names do not depend on it.
            int resultTypeMode = isPrescrizione ? 10 : 1;
            // Output file handle, created before anything can fail so the report calls below have
            // somewhere to write; with a null INIBasePath only the bare file name is used, which
            // resolves against the process working directory.
            IniFile iniFile = new IniFile(Path.Combine(INIBasePath ?? "", "WsLibOutput.ini"));
            // Empty operator record; getDatiOperatore fills it from the SSA code on each service
            // call, and the same instance is reused for both the read and the state change.
            SelroRio.CVPService.datiOperatore operatore = new SelroRio.CVPService.datiOperatore();

            // Replaces the process-wide callback, so it affects every later HTTPS connection made
            // through ServicePointManager in this process, not only this client; a server
            // certificate is accepted only when SslPolicyErrors reports no error at all.
            System.Net.ServicePointManager.ServerCertificateValidationCallback =
            new System.Net.Security.RemoteCertificateValidationCallback(delegate (object sender, X509Certificate certificate, X509Chain chain, System.Net.Security.SslPolicyErrors errors) { return errors == System.Net.Security.SslPolicyErrors.None; });

            // WCF client whose binding and address are resolved for the "cvp" service and the city
            // held in _dO; the same address is passed again to the endpoint behavior below.
            SelroRio.CVPService.CVPClient service = new SelroRio.CVPService.CVPClient(getBinding("cvp"),
                new EndpointAddress(getEndPointAddress("cvp", _dO.Citta)));

            //Set certificato client
            try
            {
                // The client certificate is looked up in the current user's personal store by
                // serial number; spaces are stripped and letters upper-cased first, so a
                // configured "0a 1b 2c" is searched as "0A1B2C". Any exception, including a
                // certificate that is not found, leads to the block report below.
                service.ClientCredentials.ClientCertificate.SetCertificate(StoreLocation.CurrentUser, StoreName.My,
                            X509FindType.FindBySerialNumber, getX509ClientKey().Replace(" ", "").ToUpper());
            }
            catch
            {
                // Reports the failure, writes the info block and returns before any request is
                // sent; deleteFile has not run yet, so this report goes into whatever output file
                // already exists.
                reportBlocco(iniFile, new InvalidOperationException("Certificato client non valido. Si prega di controllarlo."));
                reportInfo(iniFile);
                return;
            }

            //Set del certificato server
            try
            {
                // Same lookup rules as for the client certificate, but for the certificate the
                // client uses to validate the service; a failure ends the method the same way.
                service.ClientCredentials.ServiceCertificate.SetDefaultCertificate(StoreLocation.CurrentUser, StoreName.My,
                             X509FindType.FindBySerialNumber, getX509ServiceKey().Replace(" ", "").ToUpper());
            }
            catch
            {
                reportBlocco(iniFile, new InvalidOperationException("Certificato server non valido. Si prega di controllarlo."));
                reportInfo(iniFile);
                return;
            }

            // The behavior is added to the channel factory before the first call, so it takes part
            // in both service calls of this method. It receives the endpoint address and the
            // client key exactly as getX509ClientKey returns it, without the space removal and
            // upper-casing used for the store lookup.
            CustomEndpointBehavior ceb = new CustomEndpointBehavior();
            ceb._endpoint_to = getEndPointAddress("cvp", _dO.Citta);
            ceb._certificate_sn = getX509ClientKey();
            service.ChannelFactory.Endpoint.Behaviors.Add(ceb);

            // Empty application record; getDatiApplicativo fills it on each call, like the
            // operator record.
            SelroRio.CVPService.datiApplicativo datiApplicativo = new SelroRio.CVPService.datiApplicativo();

            //Lettura del file di input
            IniFile file;
            try
            {
                // The input file sits in the same folder as the output file; an exception while
                // opening it is reported as an input error and ends the method before the output
                // file is cleared.
                file = new IniFile(Path.Combine(INIBasePath ?? "", "WsLibInput.ini"));
            }
            catch
            {
                reportBlocco(iniFile, new InvalidOperationException("Errore nel file di input. Si prega di controllare."));
                reportInfo(iniFile);
                return;
            }

            // Nre, CfAssistito and the three dispenser codes are read as keys without sections and
            // passed to the service as read, apart from the defaults applied to region and ASL
            // below.
            string nre = file.IniReadWithoutSections("Nre");
            string cfAssistito = file.IniReadWithoutSections("CfAssistito");
            string codiceRegioneErogatore = file.IniReadWithoutSections("CodiceRegioneErogatore");
            string codiceAslErogatore = file.IniReadWithoutSections("CodiceAslErogatore");
            string codiceSsaErogatore = file.IniReadWithoutSections("CodiceSsaErogatore");

            // Stores the structure code on the shared _dO object, so later code in this class that
            // reads _dO.codStruttura sees the value from this request.
            _dO.codStruttura = codiceSsaErogatore;

            // Defaults for the state-change call: the structure code from the input and a
            // tipoSaltoCassa of "2".
            string strutturaErogazione = codiceSsaErogatore;
            string tipoSaltoCassa = "2";

            // Only when both the ASL and the region codes are null, empty or "000" are all three
            // location values forced to zeros and tipoSaltoCassa switched to "1". Example: region
            // "" with ASL "000" gives "000", "000", "000000" and "1"; region "190" with an empty
            // ASL keeps the input values and "2".
            if ((codiceAslErogatore == null || codiceAslErogatore.Equals("") || codiceAslErogatore.Equals("000")) &&
                (codiceRegioneErogatore == null || codiceRegioneErogatore.Equals("") || codiceRegioneErogatore.Equals("000")))
            {
                codiceRegioneErogatore = "000";
                codiceAslErogatore = "000";
                strutturaErogazione = "000000";
                tipoSaltoCassa = "1";
            }

            string tipoOperazione = file.IniReadWithoutSections("TipoOperazione");
            // An empty value or "1" becomes null, so the service receives no operation type in
            // either case; any other value is passed as read.
            if (tipoOperazione.Equals("") || tipoOperazione.Equals("1")) tipoOperazione = null;

            // Previous results are removed only here, after the certificates and input have been
            // read, so the header and DETTAGLIO sections written below start from an empty file
            // rather than mixing with an earlier run.
            iniFile.deleteFile();

            try
            {
                // Reads the identified prescription; the fourth argument is always null, and the
                // version comes from the versione member of this class.
                SelroRio.CVPService.prescrizioneIdentificataResponse response = service.getPrescrizioneIdentificata(getDatiOperatore(operatore, codiceSsaErogatore),
                                                                                                                                    getDatiApplicativo(datiApplicativo), cfAssistito,
                                                                                                                                    null, nre, versione, tipoOperazione);
                // Nre is written before the anomaly check, so it appears in the output even when
                // the response carries anomalies.
                iniFile.IniWriteValue(resultTypeMode.ToString(), "Nre", nre);

                // reportAnomalie records the response's anomalies under the same section and
                // returns whether the record may be used; when it returns false neither the
                // content nor the state change below is processed, and only reportNoError runs,
                // with false.
                bool result = reportAnomalie(response.elencoAnomalie, iniFile, resultTypeMode);
                if (result)
                {
                    //Caso Ricetta
                    if (response.cdaInstance != null)
                    {
                        // Dispensing path: the response carries a CDA clinical document as a
                        // string, and almost every header value comes from that XML rather than
                        // from the structured prescrizione object; the state and the two
                        // authentication codes still come from the response.
                        iniFile.IniWriteValue(resultTypeMode.ToString(), "SalvaNelFascicolo", response.salvaNelFascicolo ? "1" : "0");
                        iniFile.IniWriteValue(resultTypeMode.ToString(), "Oscurato", response.oscurato ? "1" : "0");

                        //Deserialize CDA
                        System.Xml.Serialization.XmlSerializer cdaSerializer = new System.Xml.Serialization.XmlSerializer(typeof(POCD_MT000040ClinicalDocument));
                        // A null XmlResolver stops the document from fetching external resources
                        // such as DTDs while it loads.
                        System.Xml.XmlDocument xmlCDA = new System.Xml.XmlDocument();
                        xmlCDA.XmlResolver = null;
                        // The "<!--" and "-->" markers are removed rather than the comments
                        // themselves, so any text that was inside XML comments becomes ordinary
                        // content of the parsed document.
                        xmlCDA.LoadXml(response.cdaInstance.Replace("<!--", "").Replace("-->", ""));
                        // A copy of the loaded document is saved as Temp.xml next to the INI files
                        // and replaced on every dispensing read.
                        xmlCDA.Save(Path.Combine(INIBasePath ?? "", "Temp.xml"));
                        System.Xml.XmlNodeReader reader = new System.Xml.XmlNodeReader(xmlCDA);
                        // Deserialization goes through an XmlNodeReader over the already-loaded
                        // DOM; the as-cast yields null if the result is of another type.
                        POCD_MT000040ClinicalDocument cda = cdaSerializer.Deserialize(reader) as POCD_MT000040ClinicalDocument;

                        // j counts authors from 1, so the first author fills slot 0 and the second
                        // slot 1 of both arrays; an author whose Item is not a Person leaves its
                        // datiMedico slot null.
                        int j = 0;
                        string[] codFiscaleP = new string[2]; string[] datiMedico = new string[2];
                        string codiceAsl = "";
                        foreach (POCD_MT000040Author author in cda.author)
                        {
                            j += 1;
                            foreach (II id in author.assignedAuthor.id)
                            {
                                // Ids are matched on their root constant; within one author the
                                // extension of the last matching id wins.
                                if (id.root == "2.16.840.1.113883.2.9.4.3.2") { codFiscaleP[j - 1] = id.extension; }
                                if (id.root == "2.16.840.1.113883.2.9.2.160.4.2") { codiceAsl = id.extension; }
                            }
                            if (author.assignedAuthor.Item.GetType() == typeof(POCD_MT000040Person))
                            {
                                // getPersonData's result is placed with index 1 after
                                // COGNOME_MEDICO and index 0 after NOME_MEDICO, so ["A","B"]
                                // becomes "COGNOME_MEDICO = B; NOME_MEDICO = A".
                                string[] cognomeNome = getPersonData(((POCD_MT000040Person)author.assignedAuthor.Item).name);
                                datiMedico[j - 1] = "COGNOME_MEDICO = " + cognomeNome[1] + "; NOME_MEDICO = " + cognomeNome[0];
                            }
                        }

                        // CfMedico2 stays null when the document has one author or the second
                        // author has no id with the matching root.
                        iniFile.IniWriteValue(resultTypeMode.ToString(), "CfMedico1", codFiscaleP[0]);
                        iniFile.IniWriteValue(resultTypeMode.ToString(), "CfMedico2", codFiscaleP[1]);

                        // codiceAsl2 takes the custodian organization id with the matching root;
                        // with several matches the last one wins, and with none it stays empty.
                        string codiceAsl2 = "";
                        foreach (II id in cda.custodian.assignedCustodian.representedCustodianOrganization.id)
                        {
                            if (id.root == "2.16.840.1.113883.2.9.2.160.4.2")
                            {
                                codiceAsl2 = id.extension;
                            }
                        }

                        // The custodian id is split by position: the first three characters become
                        // the region code and the rest the ASL code, so "190201" gives CodRegione
                        // "190" and CodASLAo "201". An id shorter than three characters makes
                        // Substring throw, which ends in the general catch below.
                        codiceAsl = codiceAsl2.Substring(0, 3);

                        iniFile.IniWriteValue(resultTypeMode.ToString(), "CodRegione", codiceAsl);
                        iniFile.IniWriteValue(resultTypeMode.ToString(), "CodASLAo", codiceAsl2.Substring(3));
                        // CodStruttura repeats the structure code from the input file, not a value
                        // from the document.
                        iniFile.IniWriteValue(resultTypeMode.ToString(), "CodStruttura", codiceSsaErogatore);

                        string codSpecializzazione = "";
                        string specLang = "";
                        string tipoRic = "";

                        // Every qualifier of every translation is scanned, and later matches
                        // overwrite earlier ones. The first code system maps "3400-1", "3400-2"
                        // and "3400-3" to F, P and R; the second accepts only S, H and A; the
                        // third is copied as the recipe type. Unknown codes leave the previous
                        // value in place.
                        foreach (CD ccd in cda.code.translation)
                        {
                            foreach (CR cr in ccd.qualifier)
                            {
                                switch (cr.value.codeSystem)
                                {
                                    case "2.16.840.1.113883.2.9.6.1.25":
                                        switch (cr.value.code)
                                        {
                                            case "3400-1":
                                                codSpecializzazione = "F";
                                                break;
                                            case "3400-2":
                                                codSpecializzazione = "P";
                                                break;
                                            case "3400-3":
                                                codSpecializzazione = "R";
                                                break;
                                        }
                                        break;
                                    case "2.16.840.1.113883.2.9.6.1.46":
                                        switch (cr.value.code)
                                        {
                                            case "S":
                                                specLang = "S";
                                                break;
                                            case "H":
                                                specLang = "H";
                                                break;
                                            case "A":
                                                specLang = "A";
                                                break;
                                        }
                                        break;
                                    case "2.16.840.1.113883.2.9.6.1.47":
                                        tipoRic = cr.value.code;
                                        break;
                                }
                            }
                        }

                        // An "R" specialization is written as null, while TipoPrescrizione further
                        // down receives the unfiltered letter, so for an "R" document only
                        // TipoPrescrizione carries it.
                        iniFile.IniWriteValue(resultTypeMode.ToString(), "CodSpecializzazione", codSpecializzazione.Equals("R") ? null : codSpecializzazione);
                        iniFile.IniWriteValue(resultTypeMode.ToString(), "TipoRic", tipoRic);

                        // MaggioreTutela is "1" only when the confidentiality code is exactly "V";
                        // a missing code or any other value gives "0".
                        string maggioreTutela = "0";
                        if (cda.confidentialityCode != null && cda.confidentialityCode.code != null)
                        {
                            maggioreTutela = cda.confidentialityCode.code.Equals("V") ? "1" : "0";
                        }
                        iniFile.IniWriteValue(resultTypeMode.ToString(), "MaggioreTutela", maggioreTutela);

                        // The dictionary indexer throws KeyNotFoundException for any key
                        // getAssistitoFromrecordTarget did not add, so every key read from it
                        // below must be present in its result.
                        Dictionary<string, string> recordTarget = getAssistitoFromrecordTarget(cda.recordTarget);
                        iniFile.IniWriteValue(resultTypeMode.ToString(), "CodiceAss", recordTarget["CodiceAss"]);
                        iniFile.IniWriteValue(resultTypeMode.ToString(), "Testata1", datiMedico[0]);
                        iniFile.IniWriteValue(resultTypeMode.ToString(), "Testata2", datiMedico[1]);
                        // When DatiOscurati is "1", name and address are written as empty strings
                        // and OscuramDati as "1". Otherwise surname and name are joined by a space
                        // and the address is written as "Indirizzo|Cap|City|County" from the four
                        // record fields.
                        iniFile.IniWriteValue(resultTypeMode.ToString(), "Cognome", recordTarget["DatiOscurati"].Equals("1") ? "" : recordTarget["Cognome"] + " " + recordTarget["Nome"]);
                        iniFile.IniWriteValue(resultTypeMode.ToString(), "Indirizzo", recordTarget["DatiOscurati"].Equals("1") ? "" : recordTarget["Indirizzo"] + "|" + recordTarget["Cap"] + "|" + recordTarget["City"] + "|" + recordTarget["County"]);
                        iniFile.IniWriteValue(resultTypeMode.ToString(), "OscuramDati", recordTarget["DatiOscurati"].Equals("1") ? "1" : "0");
                        iniFile.IniWriteValue(resultTypeMode.ToString(), "NumTessSasn", recordTarget["TesseraSanitaria"]);

                        string socNavigaz = "";
                        // Only participants whose entity class is CON and whose code system
                        // matches are used here: all text fragments of all their organization
                        // names are joined with single spaces, so fragments "Alpha" and "Beta"
                        // give "Alpha Beta". Matches from several participants are appended to the
                        // same string.
                        if (cda.participant != null)
                        {
                            foreach (POCD_MT000040Participant1 participant in cda.participant)
                            {
                                switch (participant.associatedEntity.classCode)
                                {
                                    case "CON":
                                        if (participant.associatedEntity.code.codeSystem == "1.3.5.1.4.1.19376.1.5.3.3")
                                        {
                                            ON[] nomeCognome = participant.associatedEntity.scopingOrganization.name;
                                            for (int i = 0; i < nomeCognome.Length; i++)
                                            {
                                                ON item = nomeCognome[i];
                                                foreach (string valore in item.Text)
                                                {
                                                    socNavigaz += socNavigaz.Equals("") ? valore : " " + valore;
                                                }
                                            }
                                        }
                                        break;
                                    case "GUAR":
                                        II[] idGarante = participant.associatedEntity.scopingOrganization.id;
                                        for (int i = 0; i < idGarante.Length; i++)
                                        {
                                            II root = idGarante[i];
                                            switch (root.root)
                                            {
                                                case "2.16.840.1.113883.2.9.4.1.1":
                                                    break;
                                            }
                                        }
                                        break;
                                }
                            }
                        }

                        iniFile.IniWriteValue(resultTypeMode.ToString(), "SocNavigaz", socNavigaz);
                        // TipoPrescrizione repeats the specialization letter, and RicettaInterna
                        // is always empty on this path.
                        iniFile.IniWriteValue(resultTypeMode.ToString(), "TipoPrescrizione", codSpecializzazione);
                        iniFile.IniWriteValue(resultTypeMode.ToString(), "RicettaInterna", "");

                        // The next loop walks the body sections once and keeps the last value it
                        // finds for the exemption, the regional text and the priority.
                        string priorita = "";
                        string codiceEsenzione = "";
                        string dispreg = "";

                        // cda.component.Item is cast to a structured body; a document with another
                        // body type throws InvalidCastException, handled by the general catch.
                        if (((POCD_MT000040StructuredBody)cda.component.Item).component != null)
                        {
                            foreach (var comp in ((POCD_MT000040StructuredBody)cda.component.Item).component)
                            {
                                // In the ESENZIONI section the code of the last Act entry is kept,
                                // with "NES00" turned into an empty string so it reads as no
                                // exemption.
                                if (comp.section.ID == "ESENZIONI")
                                {
                                    foreach (POCD_MT000040Entry el in comp.section.entry)
                                    {
                                        if (el.Item.GetType() == typeof(POCD_MT000040Act))
                                        {
                                            codiceEsenzione = ((POCD_MT000040Act)el.Item).code.code;
                                            if (codiceEsenzione != null)
                                                if (codiceEsenzione.Equals("NES00"))
                                                    codiceEsenzione = "";
                                        }
                                    }
                                }
                                // For a section coded "48767-8", each element of the narrative
                                // text is cast to String and the last one becomes DispReg.
                                if (comp.section.code != null && comp.section.code.code == "48767-8")
                                {
                                    foreach (object element in comp.section.text.Text)
                                    {
                                        dispreg = (String)element;
                                    }
                                }
                                // In the PRIORITA section the priority code of the last Procedure
                                // entry becomes ClassePriorita.
                                if (comp.section.ID == "PRIORITA")
                                {
                                    foreach (var el in comp.section.entry)
                                    {
                                        if (el.Item.GetType() == typeof(POCD_MT000040Procedure))
                                            priorita = ((POCD_MT000040Procedure)el.Item).priorityCode.code;
                                    }
                                }
                            }
                        }

                        // A null or empty exemption writes blank codes and NonEsente "1"; any
                        // other code goes to both CodEsenzione and CodEseNaz with NonEsente "0".
                        if (codiceEsenzione == null || codiceEsenzione.Equals(""))
                        {
                            iniFile.IniWriteValue(resultTypeMode.ToString(), "CodEsenzione", "");
                            iniFile.IniWriteValue(resultTypeMode.ToString(), "CodEseNaz", "");
                            iniFile.IniWriteValue(resultTypeMode.ToString(), "NonEsente", "1");
                        }
                        else
                        {
                            iniFile.IniWriteValue(resultTypeMode.ToString(), "CodEsenzione", codiceEsenzione);
                            iniFile.IniWriteValue(resultTypeMode.ToString(), "CodEseNaz", codiceEsenzione);
                            iniFile.IniWriteValue(resultTypeMode.ToString(), "NonEsente", "0");
                        }

                        String tipoVisita = "";
                        // Encounter code "AMB" maps to "A" and "HH" to "D"; any other code leaves
                        // TipoVisita empty.
                        switch (cda.componentOf.encompassingEncounter.code.code)
                        {
                            case "AMB": tipoVisita = "A"; break;
                            case "HH": tipoVisita = "D"; break;
                        }

                        String dataNascitaEstero = "";
                        // The birth date is passed through only when isStraniero is the string
                        // "true".
                        if (recordTarget["isStraniero"].Equals("true"))
                        {
                            dataNascitaEstero = recordTarget["DataNascita"];
                        }

                        // The value of every "high" bound in any participant's time interval is
                        // taken, so with several the last one in document order becomes
                        // DataScadTessera.
                        String dataScadTessera = "";
                        if (cda.participant != null)
                        {
                            foreach (POCD_MT000040Participant1 participant in cda.participant)
                            {
                                if (participant.time != null)
                                {
                                    for (int j1 = 0; j1 < participant.time.ItemsElementName.Count(); j1++)
                                    {
                                        ItemsChoiceType2 element = participant.time.ItemsElementName[j1];
                                        switch (element)
                                        {
                                            case ItemsChoiceType2.high:
                                                dataScadTessera = ((IVXB_TS)participant.time.Items[j1]).value;
                                                break;
                                        }
                                    }
                                }
                            }
                        }

                        string codDiagnosi = "";
                        string descrizioneDiagnosi = "";
                        // ok marks that the first diagnosis has been found; each of the three
                        // nested loops checks it at the start of its iteration, so the search
                        // stops after the first matching RSON observation in the PRESCRIZIONI
                        // entries.
                        bool ok = false;

                        for (int j1 = 0; j1 < ((POCD_MT000040StructuredBody)cda.component.Item).component.Count(); j1++)
                        {
                            if (ok)
                            {
                                break;
                            }
                            if (((POCD_MT000040StructuredBody)cda.component.Item).component[j1].section.ID.Equals("PRESCRIZIONI"))
                            {
                                for (int k = 0; k < ((POCD_MT000040StructuredBody)cda.component.Item).component[j1].section.entry.Count(); k++)
                                {
                                    if (ok)
                                    {
                                        break;
                                    }
                                    if (((POCD_MT000040StructuredBody)cda.component.Item).component[j1].section.entry[k].Item.GetType() == typeof(POCD_MT000040Observation))
                                    {
                                        POCD_MT000040Observation ob = (POCD_MT000040Observation)((POCD_MT000040StructuredBody)cda.component.Item).component[j1].section.entry[k].Item;
                                        for (int i = 0; i < ob.entryRelationship.Count(); i++)
                                        {
                                            if (ok)
                                            {
                                                break;
                                            }
                                            x_ActRelationshipEntryRelationship elementN = ob.entryRelationship[i].typeCode;
                                            switch (elementN)
                                            {
                                                case (x_ActRelationshipEntryRelationship.RSON):
                                                    if (ob.entryRelationship[i].Item.GetType() == typeof(POCD_MT000040Observation))
                                                    {
                                                        if (((POCD_MT000040Observation)ob.entryRelationship[i].Item).code.codeSystem == "2.16.840.1.113883.6.2")
                                                        {
                                                            codDiagnosi = ((POCD_MT000040Observation)ob.entryRelationship[i].Item).code.code;
                                                            // Codes longer than three characters get a dot after
                                                            // the third, so "4019" becomes "401.9"; codes of
                                                            // three characters or fewer are kept as they are.
                                                            if (codDiagnosi != null && !codDiagnosi.Equals("") && codDiagnosi.Length > 3) codDiagnosi = codDiagnosi.Substring(0, 3) + "." + codDiagnosi.Substring(3);
                                                            descrizioneDiagnosi = ((POCD_MT000040Observation)ob.entryRelationship[i].Item).code.displayName;
                                                            // With no display name, the first text fragment of
                                                            // the observation is used as the description.
                                                            if ((descrizioneDiagnosi == null || descrizioneDiagnosi.Equals("")) && ((POCD_MT000040Observation)ob.entryRelationship[i].Item).text != null
                                                                && ((POCD_MT000040Observation)ob.entryRelationship[i].Item).text.Text != null)
                                                                descrizioneDiagnosi = ((POCD_MT000040Observation)ob.entryRelationship[i].Item).text.Text[0];
                                                            ok = true;
                                                        }
                                                    }
                                                    break;
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        // Reddito is always empty on the dispensing path; CodDiagnosi is the
                        // dotted code from the search above.
                        iniFile.IniWriteValue(resultTypeMode.ToString(), "Reddito", "");
                        iniFile.IniWriteValue(resultTypeMode.ToString(), "CodDiagnosi", codDiagnosi);

                        // altro starts at "0" and becomes "1" once any prescription entry has an
                        // APT encounter; it is never reset, and since the header values are
                        // rewritten for each entry, the last write reflects every entry processed
                        // up to then.
                        String altro = "0";
                        for (int i = 0; i < ((POCD_MT000040StructuredBody)cda.component.Item).component.Count(); i++)
                        {
                            if (((POCD_MT000040StructuredBody)cda.component.Item).component[i].section.ID.Equals("PRESCRIZIONI"))
                            {
                                // j1 numbers the DETTAGLIO sections from 0, one per unit of
                                // quantity rather than one per entry.
                                int j1 = 0;
                                for (int i2 = 0; i2 < ((POCD_MT000040StructuredBody)cda.component.Item).component[i].section.entry.Count(); i2++)
                                {
                                    // Per-entry values are reset at the start of each entry so one
                                    // entry's codes do not carry into the next; statoPresc is
                                    // never filled on this path and is written empty.
                                    string statoPresc = "";
                                    string codProdPrest = "";
                                    String quantita = "";
                                    String codBranca = "";
                                    String codCatalogoPrescr = "";
                                    String codNomenclNaz = "";
                                    String tipoAccesso = "";
                                    String descrTestoLiberoNote = "";
                                    String descrProdPrest = "";

                                    // The narrative list with ID "RQO" is read by position: item
                                    // i2 describes entry i2, and the first text fragment of its
                                    // first content becomes DescrProdPrest.
                                    if (((POCD_MT000040StructuredBody)cda.component.Item).component[i].section.text.Items.Count() > 0)
                                    {
                                        foreach (StrucDocList sdl in ((POCD_MT000040StructuredBody)cda.component.Item).component[i].section.text.Items)
                                        {
                                            if (sdl.ID == "RQO")
                                            {
                                                descrProdPrest = ((StrucDocContent)sdl.item[i2].Items[0]).Text[0];
                                            }
                                        }
                                    }
                                    if (((POCD_MT000040StructuredBody)cda.component.Item).component[i].section.entry[i2].Item.GetType() == typeof(POCD_MT000040Observation))
                                    {
                                        POCD_MT000040Observation ob = (POCD_MT000040Observation)((POCD_MT000040StructuredBody)cda.component.Item).component[i].section.entry[i2].Item;
                                        // The entry code goes to one of two fields depending on
                                        // its code system; when neither system matches, both stay
                                        // empty.
                                        if (ob.code.codeSystem == "2.16.840.1.113883.2.9.2.160.6.11")
                                        {
                                            codProdPrest = ob.code.code;
                                        }
                                        if (ob.code.codeSystem == "2.16.840.1.113883.2.9.6.1.11")
                                        {
                                            codNomenclNaz = ob.code.code;
                                        }
                                        // Qualifiers of the entry code fill the catalogue and
                                        // branch codes according to their code system; later
                                        // matches overwrite earlier ones.
                                        for (int i1 = 0; i1 < ob.code.qualifier.Count(); i1++)
                                        {
                                            switch (ob.code.qualifier[i1].value.codeSystem)
                                            {
                                                case "2.16.840.1.113883.2.9.2.160.6.12":
                                                    codCatalogoPrescr = ob.code.qualifier[i1].value.code;
                                                    break;
                                                case "2.16.840.1.113883.2.9.2.160.6.10":
                                                    codBranca = ob.code.qualifier[i1].value.code;
                                                    break;
                                            }
                                        }
                                        for (int i1 = 0; i1 < ob.entryRelationship.Count(); i1++)
                                        {
                                            switch (ob.entryRelationship[i1].typeCode)
                                            {
                                                // A COMP relationship to a Supply gives the quantity
                                                // string that later decides how many DETTAGLIO
                                                // sections this entry produces.
                                                case x_ActRelationshipEntryRelationship.COMP:
                                                    if (ob.entryRelationship[i1].Item.GetType() == typeof(POCD_MT000040Supply))
                                                    {
                                                        quantita = ((POCD_MT000040Supply)ob.entryRelationship[i1].Item).quantity.value;
                                                    }
                                                    break;
                                                // An RSON observation's narrative text replaces the
                                                // description found by the first-diagnosis search,
                                                // so DescrizioneDiagnosi is written from the entry
                                                // whenever it carries such text.
                                                case x_ActRelationshipEntryRelationship.RSON:
                                                    if (ob.entryRelationship[i1].Item.GetType() == typeof(POCD_MT000040Observation))
                                                    {
                                                        if (((POCD_MT000040Observation)ob.entryRelationship[i1].Item).text != null && ((POCD_MT000040Observation)ob.entryRelationship[i1].Item).text.Text != null)
                                                            for (int i2a = 0; i2a < ((POCD_MT000040Observation)ob.entryRelationship[i1].Item).text.Text.Count(); i2a++)
                                                            {
                                                                descrizioneDiagnosi = ((POCD_MT000040Observation)ob.entryRelationship[i1].Item).text.Text[i2a];
                                                                if (descrizioneDiagnosi != null && descrizioneDiagnosi.Equals(""))
                                                                {
                                                                    break;
                                                                }
                                                            }
                                                    }
                                                    break;
                                                // A SAS encounter in the matching code system sets
                                                // the access type: EVN gives "0", while APT gives
                                                // "1" and also sets altro for the header.
                                                case x_ActRelationshipEntryRelationship.SAS:
                                                    if (ob.entryRelationship[i1].Item.GetType() == typeof(POCD_MT000040Encounter))
                                                    {
                                                        if (((POCD_MT000040Encounter)ob.entryRelationship[i1].Item).code.codeSystem == "2.16.840.1.113883.5.4")
                                                        {
                                                            if (((POCD_MT000040Encounter)ob.entryRelationship[i1].Item).moodCode == x_DocumentEncounterMood.EVN)
                                                            {
                                                                tipoAccesso = "0";
                                                            }
                                                            else if (((POCD_MT000040Encounter)ob.entryRelationship[i1].Item).moodCode == x_DocumentEncounterMood.APT)
                                                            {
                                                                tipoAccesso = "1";
                                                                altro = "1";
                                                            }
                                                        }
                                                    }
                                                    break;
                                                // For a SUBJ act in the matching code system, the
                                                // last text fragment becomes the free-text note.
                                                case x_ActRelationshipEntryRelationship.SUBJ:
                                                    if (ob.entryRelationship[i1].Item.GetType() == typeof(POCD_MT000040Act))
                                                    {
                                                        if (((POCD_MT000040Act)ob.entryRelationship[i1].Item).code.codeSystem == "2.16.840.1.113883.6.1")
                                                            if (((POCD_MT000040Act)ob.entryRelationship[i1].Item).text.Text != null)
                                                                for (int i1a = 0; i1a < ((POCD_MT000040Act)ob.entryRelationship[i1].Item).text.Text.Count(); i1a++)
                                                                    descrTestoLiberoNote = ((POCD_MT000040Act)ob.entryRelationship[i1].Item).text.Text[i1a];
                                                    }
                                                    break;
                                            }
                                        }
                                    }

                                    // Every header value from here to CodEsitoVisualizzazione is
                                    // rewritten for each entry into the same section, so the file
                                    // keeps the values of the last entry processed.
                                    iniFile.IniWriteValue(resultTypeMode.ToString(), "DescrizioneDiagnosi", descrizioneDiagnosi);

                                    // effectiveTime must match the yyyyMMddHHmmss pattern exactly
                                    // and is rewritten as "yyyy-MM-dd HH:mm:ss"; a value with a
                                    // time-zone suffix or a different length throws
                                    // FormatException and ends in the general catch.
                                    DateTime dataCompilazioneD = DateTime.ParseExact(cda.effectiveTime.value, "yyyyMMddHHmmss", CultureInfo.InvariantCulture);
                                    String dataCompilazione = dataCompilazioneD.ToString("yyyy-MM-dd HH:mm:ss");
                                    iniFile.IniWriteValue(resultTypeMode.ToString(), "DataCompilazione", dataCompilazione);

                                    iniFile.IniWriteValue(resultTypeMode.ToString(), "TipoVisita", tipoVisita);
                                    iniFile.IniWriteValue(resultTypeMode.ToString(), "DispReg", dispreg);
                                    iniFile.IniWriteValue(resultTypeMode.ToString(), "ProvAssistito", recordTarget["County"]);
                                    // AslAssistito reuses the custodian id without its first three
                                    // characters, the same value as CodASLAo.
                                    iniFile.IniWriteValue(resultTypeMode.ToString(), "AslAssistito", codiceAsl2.Substring(3));
                                    iniFile.IniWriteValue(resultTypeMode.ToString(), "IndicazionePrescr", specLang);
                                    iniFile.IniWriteValue(resultTypeMode.ToString(), "Altro", altro);
                                    iniFile.IniWriteValue(resultTypeMode.ToString(), "ClassePriorita", priorita);
                                    iniFile.IniWriteValue(resultTypeMode.ToString(), "StatoEstero", recordTarget["StatoEstero"]);
                                    iniFile.IniWriteValue(resultTypeMode.ToString(), "IstituzCompetente", recordTarget["IstituzCompetente"]);
                                    iniFile.IniWriteValue(resultTypeMode.ToString(), "NumIdentPers", recordTarget["NumIdentPers"]);
                                    iniFile.IniWriteValue(resultTypeMode.ToString(), "NumIdentTess", recordTarget["NumIdentTess"]);
                                    iniFile.IniWriteValue(resultTypeMode.ToString(), "DataNascitaEstero", dataNascitaEstero);
                                    iniFile.IniWriteValue(resultTypeMode.ToString(), "DataScadTessera", dataScadTessera);
                                    iniFile.IniWriteValue(resultTypeMode.ToString(), "StatoProcesso", response.statoRicetta);
                                    iniFile.IniWriteValue(resultTypeMode.ToString(), "ChiusuraDiff", "");
                                    iniFile.IniWriteValue(resultTypeMode.ToString(), "ChiusuraForzata", "");
                                    // PrescrizioneFruita is "1" when the legal authenticator's
                                    // signature code is "S", otherwise empty.
                                    iniFile.IniWriteValue(resultTypeMode.ToString(), "PrescrizioneFruita", cda.legalAuthenticator.signatureCode.code == "S" ? "1" : "");
                                    iniFile.IniWriteValue(resultTypeMode.ToString(), "TipoErogazioneSpec", "");
                                    // Ticket, QuotaFissa, Franchigia and GalDirChiamAltro are
                                    // fixed to "0" on this path, and CodEsitoVisualizzazione to
                                    // "0000".
                                    iniFile.IniWriteValue(resultTypeMode.ToString(), "Ticket", "0");
                                    iniFile.IniWriteValue(resultTypeMode.ToString(), "QuotaFissa", "0");
                                    iniFile.IniWriteValue(resultTypeMode.ToString(), "Franchigia", "0");
                                    iniFile.IniWriteValue(resultTypeMode.ToString(), "GalDirChiamAltro", "0");
                                    iniFile.IniWriteValue(resultTypeMode.ToString(), "DataSpedizione", "");
                                    iniFile.IniWriteValue(resultTypeMode.ToString(), "DispRic1", "");
                                    iniFile.IniWriteValue(resultTypeMode.ToString(), "DispRic2", "");
                                    iniFile.IniWriteValue(resultTypeMode.ToString(), "DispRic3", "");
                                    iniFile.IniWriteValue(resultTypeMode.ToString(), "CodAutenticazioneMedico", response.prescrizione.codAutenticazioneMedico);
                                    iniFile.IniWriteValue(resultTypeMode.ToString(), "CodAutenticazioneErogatore", response.prescrizione.codAutenticazioneErogatore);
                                    iniFile.IniWriteValue(resultTypeMode.ToString(), "CodEsitoVisualizzazione", "0000");

                                    // Each unit of quantity becomes its own DETTAGLIO section with
                                    // Quantita "1" and QuantitaErogata "0". Example: a quantity of
                                    // "3" with j1 at 0 writes DETTAGLIO0 to DETTAGLIO2 with the
                                    // same codes, and the next entry continues at DETTAGLIO3. An
                                    // empty or non-numeric quantity makes Convert.ToInt32 throw
                                    // FormatException, which ends in the general catch.
                                    for (int i4 = 0; i4 < Convert.ToInt32(quantita); i4++)
                                    {
                                        iniFile.IniWriteValue("DETTAGLIO" + j1.ToString(), "StatoPresc", statoPresc);
                                        iniFile.IniWriteValue("DETTAGLIO" + j1.ToString(), "CodProdPrest", codProdPrest);
                                        iniFile.IniWriteValue("DETTAGLIO" + j1.ToString(), "DescrProdPrest", descrProdPrest);
                                        iniFile.IniWriteValue("DETTAGLIO" + j1.ToString(), "DescrTestoLiberoNote", descrTestoLiberoNote);
                                        iniFile.IniWriteValue("DETTAGLIO" + j1.ToString(), "Quantita", "1");
                                        iniFile.IniWriteValue("DETTAGLIO" + j1.ToString(), "QuantitaErogata", "0");
                                        iniFile.IniWriteValue("DETTAGLIO" + j1.ToString(), "CodGruppoEquival", "");
                                        iniFile.IniWriteValue("DETTAGLIO" + j1.ToString(), "DescrGruppoEquival", "");
                                        iniFile.IniWriteValue("DETTAGLIO" + j1.ToString(), "NonSost", "");
                                        iniFile.IniWriteValue("DETTAGLIO" + j1.ToString(), "MotivazNote", "");
                                        iniFile.IniWriteValue("DETTAGLIO" + j1.ToString(), "CodMotivazione", "");
                                        iniFile.IniWriteValue("DETTAGLIO" + j1.ToString(), "Prezzo", "0");
                                        iniFile.IniWriteValue("DETTAGLIO" + j1.ToString(), "PrezzoRimborso", "0");
                                        iniFile.IniWriteValue("DETTAGLIO" + j1.ToString(), "CodCatalogoPrescr", codCatalogoPrescr);
                                        iniFile.IniWriteValue("DETTAGLIO" + j1.ToString(), "CodNomenclNaz", codNomenclNaz);
                                        iniFile.IniWriteValue("DETTAGLIO" + j1.ToString(), "CodCatalogoErog", "");
                                        iniFile.IniWriteValue("DETTAGLIO" + j1.ToString(), "CodBranca", codBranca);
                                        iniFile.IniWriteValue("DETTAGLIO" + j1.ToString(), "TipoAccesso", tipoAccesso);
                                        iniFile.IniWriteValue("DETTAGLIO" + j1.ToString(), "DataPrenotazione", "");
                                        iniFile.IniWriteValue("DETTAGLIO" + j1.ToString(), "NumeroNota", "");
                                        iniFile.IniWriteValue("DETTAGLIO" + j1.ToString(), "CondErogabilita", "");
                                        iniFile.IniWriteValue("DETTAGLIO" + j1.ToString(), "ApproprPrescrittiva", "");
                                        iniFile.IniWriteValue("DETTAGLIO" + j1.ToString(), "Patologia", "");
                                        iniFile.IniWriteValue("DETTAGLIO" + j1.ToString(), "TipoAmbulatorio", "");
                                        iniFile.IniWriteValue("DETTAGLIO" + j1.ToString(), "TicketConfezione", "");
                                        iniFile.IniWriteValue("DETTAGLIO" + j1.ToString(), "DiffGenerico", "");
                                        iniFile.IniWriteValue("DETTAGLIO" + j1.ToString(), "OnereProd", "");
                                        iniFile.IniWriteValue("DETTAGLIO" + j1.ToString(), "ScontoSSN", "");
                                        iniFile.IniWriteValue("DETTAGLIO" + j1.ToString(), "ExtraScontoIndustria", "");
                                        iniFile.IniWriteValue("DETTAGLIO" + j1.ToString(), "ExtraScontoPayback", "");
                                        iniFile.IniWriteValue("DETTAGLIO" + j1.ToString(), "ExtraScontoDL31052010", "");


                                        // Advances the section number only after all keys of the
                                        // current DETTAGLIO section are written.
                                        j1 += 1;
                                    }
                                }
                            }
                        }
                    }
                    //Caso Prescrizione
                    else
                    {
                        // Prescription path: there is no CDA document, so every header value is
                        // copied from the structured prescrizione in the response, with fixed
                        // values for SalvaNelFascicolo, Oscurato and MaggioreTutela.
                        iniFile.IniWriteValue(resultTypeMode.ToString(), "SalvaNelFascicolo", "1");
                        iniFile.IniWriteValue(resultTypeMode.ToString(), "Oscurato", "0");
                        iniFile.IniWriteValue(resultTypeMode.ToString(), "MaggioreTutela", "0");

                        iniFile.IniWriteValue(resultTypeMode.ToString(), "CfMedico1", response.prescrizione.prescrittore.codMedicoPrescrittore);
                        iniFile.IniWriteValue(resultTypeMode.ToString(), "CfMedico2", response.prescrizione.prescrittore.codMedicoSostituito);
                        iniFile.IniWriteValue(resultTypeMode.ToString(), "CodRegione", response.prescrizione.codRegione);
                        iniFile.IniWriteValue(resultTypeMode.ToString(), "CodASLAo", response.prescrizione.assistito.codUslResid);
                        iniFile.IniWriteValue(resultTypeMode.ToString(), "codStruttura", response.prescrizione.codStruttura);
                        iniFile.IniWriteValue(resultTypeMode.ToString(), "CodSpecializzazione", response.prescrizione.prescrittore.codSpecializzazione);
                        iniFile.IniWriteValue(resultTypeMode.ToString(), "TipoRic", response.prescrizione.tipoRic);
                        iniFile.IniWriteValue(resultTypeMode.ToString(), "CodiceAss", response.prescrizione.assistito.codFiscale);
                        iniFile.IniWriteValue(resultTypeMode.ToString(), "Testata1", response.prescrizione.testata1);
                        iniFile.IniWriteValue(resultTypeMode.ToString(), "Testata2", response.prescrizione.testata2);
                        // Name and address are blanked only when oscuramDati is "1"; a null flag
                        // counts as not obscured. Surname and name are joined with a space, and
                        // the address is copied as a single field.
                        iniFile.IniWriteValue(resultTypeMode.ToString(), "Cognome", response.prescrizione.oscuramDati != null && response.prescrizione.oscuramDati.Equals("1") ? "" : response.prescrizione.assistito.cognome + " " + response.prescrizione.assistito.nome);
                        iniFile.IniWriteValue(resultTypeMode.ToString(), "Indirizzo", response.prescrizione.oscuramDati != null && response.prescrizione.oscuramDati.Equals("1") ? "" : response.prescrizione.assistito.indirizzo);
                        iniFile.IniWriteValue(resultTypeMode.ToString(), "OscuramDati", response.prescrizione.oscuramDati);
                        iniFile.IniWriteValue(resultTypeMode.ToString(), "NumTessSasn", response.prescrizione.assistito.numTessSasn);
                        iniFile.IniWriteValue(resultTypeMode.ToString(), "SocNavigaz", response.prescrizione.assistito.socNavigaz);
                        iniFile.IniWriteValue(resultTypeMode.ToString(), "TipoPrescrizione", response.prescrizione.tipoPrescrizione);
                        iniFile.IniWriteValue(resultTypeMode.ToString(), "RicettaInterna", response.prescrizione.ricettaInterna);
                        iniFile.IniWriteValue(resultTypeMode.ToString(), "CodEsenzione", response.prescrizione.codEsenzione);
                        iniFile.IniWriteValue(resultTypeMode.ToString(), "CodEseNaz", response.prescrizione.codEseNaz);
                        iniFile.IniWriteValue(resultTypeMode.ToString(), "NonEsente", response.prescrizione.nonEsente);
                        iniFile.IniWriteValue(resultTypeMode.ToString(), "Reddito", response.prescrizione.reddito);
                        iniFile.IniWriteValue(resultTypeMode.ToString(), "CodDiagnosi", response.prescrizione.codDiagnosi);
                        iniFile.IniWriteValue(resultTypeMode.ToString(), "DescrizioneDiagnosi", response.prescrizione.descrizioneDiagnosi);
                        iniFile.IniWriteValue(resultTypeMode.ToString(), "DataCompilazione", response.prescrizione.dataEmissione);
                        iniFile.IniWriteValue(resultTypeMode.ToString(), "TipoVisita", response.prescrizione.tipoVisita);
                        iniFile.IniWriteValue(resultTypeMode.ToString(), "DispReg", response.prescrizione.dispReg);
                        iniFile.IniWriteValue(resultTypeMode.ToString(), "ProvAssistito", response.prescrizione.assistito.descComuneResid);
                        iniFile.IniWriteValue(resultTypeMode.ToString(), "AslAssistito", response.prescrizione.assistito.codUslResid);
                        iniFile.IniWriteValue(resultTypeMode.ToString(), "IndicazionePrescr", response.prescrizione.indicazionePrescr);
                        iniFile.IniWriteValue(resultTypeMode.ToString(), "Altro", response.prescrizione.altro);
                        iniFile.IniWriteValue(resultTypeMode.ToString(), "ClassePriorita", response.prescrizione.classePriorita);
                        iniFile.IniWriteValue(resultTypeMode.ToString(), "StatoEstero", response.prescrizione.assistito.statoEstero);
                        iniFile.IniWriteValue(resultTypeMode.ToString(), "IstituzCompetente", response.prescrizione.assistito.istituzCompetente);
                        iniFile.IniWriteValue(resultTypeMode.ToString(), "NumIdentPers", response.prescrizione.assistito.numIdentPers);
                        iniFile.IniWriteValue(resultTypeMode.ToString(), "NumIdentTess", response.prescrizione.assistito.numIdentTess);
                        iniFile.IniWriteValue(resultTypeMode.ToString(), "DataNascitaEstero", response.prescrizione.assistito.dataNascitaEstero);
                        iniFile.IniWriteValue(resultTypeMode.ToString(), "DataScadTessera", response.prescrizione.assistito.dataScadTessera);
                        iniFile.IniWriteValue(resultTypeMode.ToString(), "StatoProcesso", response.statoRicetta);
                        iniFile.IniWriteValue(resultTypeMode.ToString(), "ChiusuraDiff", response.prescrizione.chiusuraDiff);
                        iniFile.IniWriteValue(resultTypeMode.ToString(), "ChiusuraForzata", response.prescrizione.chiusuraForzata);
                        iniFile.IniWriteValue(resultTypeMode.ToString(), "PrescrizioneFruita", response.prescrizione.prescrizioneFruita);
                        iniFile.IniWriteValue(resultTypeMode.ToString(), "TipoErogazioneSpec", response.prescrizione.tipoErogazioneSpec);
                        iniFile.IniWriteValue(resultTypeMode.ToString(), "Ticket", response.prescrizione.ticketPrescrizione);
                        iniFile.IniWriteValue(resultTypeMode.ToString(), "QuotaFissa", response.prescrizione.quotaFissa);
                        iniFile.IniWriteValue(resultTypeMode.ToString(), "Franchigia", response.prescrizione.franchigia);
                        iniFile.IniWriteValue(resultTypeMode.ToString(), "GalDirChiamAltro", response.prescrizione.galDirChiamAltro);
                        iniFile.IniWriteValue(resultTypeMode.ToString(), "DataSpedizione", response.prescrizione.dataSpedizione);
                        iniFile.IniWriteValue(resultTypeMode.ToString(), "DispRic1", response.prescrizione.dispRic1);
                        iniFile.IniWriteValue(resultTypeMode.ToString(), "DispRic2", response.prescrizione.dispRic2);
                        iniFile.IniWriteValue(resultTypeMode.ToString(), "DispRic3", response.prescrizione.dispRic3);
                        iniFile.IniWriteValue(resultTypeMode.ToString(), "codAutenticazioneMedico", response.prescrizione.codAutenticazioneMedico);
                        iniFile.IniWriteValue(resultTypeMode.ToString(), "codAutenticazioneErogatore", response.prescrizione.codAutenticazioneErogatore);

                        // One DETTAGLIO section per prestazione, numbered by its index, so unlike
                        // the CDA path the quantity does not multiply sections.
                        for (int j1 = 0; j1 < response.prescrizione.datiSpec.prestazioni.Count(); j1++)
                        {
                            iniFile.IniWriteValue("DETTAGLIO" + j1.ToString(), "StatoPresc", response.prescrizione.datiSpec.prestazioni[j1].statoPresc);
                            // When codice is null, the dispensed product code and description are
                            // used and Quantita takes the dispensed quantity; otherwise the
                            // prescribed code, description and quantity are written.
                            if (response.prescrizione.datiSpec.prestazioni[j1].codice == null)
                            {
                                iniFile.IniWriteValue("DETTAGLIO" + j1.ToString(), "CodProdPrest", response.prescrizione.datiSpec.prestazioni[j1].codProdPrestErog);
                                iniFile.IniWriteValue("DETTAGLIO" + j1.ToString(), "DescrProdPrest", response.prescrizione.datiSpec.prestazioni[j1].descrProdPrestErog);
                                iniFile.IniWriteValue("DETTAGLIO" + j1.ToString(), "DescrTestoLiberoNote", response.prescrizione.datiSpec.prestazioni[j1].descrTestoLiberoNote);
                                iniFile.IniWriteValue("DETTAGLIO" + j1.ToString(), "Quantita", response.prescrizione.datiSpec.prestazioni[j1].quantitaErogata);
                            }
                            else
                            {
                                iniFile.IniWriteValue("DETTAGLIO" + j1.ToString(), "CodProdPrest", response.prescrizione.datiSpec.prestazioni[j1].codice);
                                iniFile.IniWriteValue("DETTAGLIO" + j1.ToString(), "DescrProdPrest", response.prescrizione.datiSpec.prestazioni[j1].descrizione);
                                iniFile.IniWriteValue("DETTAGLIO" + j1.ToString(), "DescrTestoLiberoNote", response.prescrizione.datiSpec.prestazioni[j1].descrTestoLiberoNote);
                                iniFile.IniWriteValue("DETTAGLIO" + j1.ToString(), "Quantita", response.prescrizione.datiSpec.prestazioni[j1].quantita);
                            }
                            // QuantitaErogata comes from the same field on both branches.
                            iniFile.IniWriteValue("DETTAGLIO" + j1.ToString(), "QuantitaErogata", response.prescrizione.datiSpec.prestazioni[j1].quantitaErogata);
                            iniFile.IniWriteValue("DETTAGLIO" + j1.ToString(), "CodGruppoEquival", "");
                            iniFile.IniWriteValue("DETTAGLIO" + j1.ToString(), "DescrGruppoEquival", "");
                            iniFile.IniWriteValue("DETTAGLIO" + j1.ToString(), "NonSost", "");
                            iniFile.IniWriteValue("DETTAGLIO" + j1.ToString(), "MotivazNote", "");
                            iniFile.IniWriteValue("DETTAGLIO" + j1.ToString(), "CodMotivazione", "");
                            iniFile.IniWriteValue("DETTAGLIO" + j1.ToString(), "Prezzo", response.prescrizione.datiSpec.prestazioni[j1].prezzo);
                            iniFile.IniWriteValue("DETTAGLIO" + j1.ToString(), "PrezzoRimborso", response.prescrizione.datiSpec.prestazioni[j1].prezzoRimborso);
                            iniFile.IniWriteValue("DETTAGLIO" + j1.ToString(), "CodCatalogoPrescr", response.prescrizione.datiSpec.prestazioni[j1].codCatalogoPrescr);
                            iniFile.IniWriteValue("DETTAGLIO" + j1.ToString(), "CodNomenclNaz", response.prescrizione.datiSpec.prestazioni[j1].codNomenclNaz);
                            iniFile.IniWriteValue("DETTAGLIO" + j1.ToString(), "CodCatalogoErog", response.prescrizione.datiSpec.prestazioni[j1].codCatalogoErog);
                            iniFile.IniWriteValue("DETTAGLIO" + j1.ToString(), "CodBranca", response.prescrizione.datiSpec.prestazioni[j1].codBranca);
                            iniFile.IniWriteValue("DETTAGLIO" + j1.ToString(), "TipoAccesso", response.prescrizione.datiSpec.prestazioni[j1].tipoAccesso);
                            iniFile.IniWriteValue("DETTAGLIO" + j1.ToString(), "DataPrenotazione", response.prescrizione.datiSpec.prestazioni[j1].dataPrenotazione);
                            iniFile.IniWriteValue("DETTAGLIO" + j1.ToString(), "NumeroNota", "");
                            iniFile.IniWriteValue("DETTAGLIO" + j1.ToString(), "CondErogabilita", "");
                            iniFile.IniWriteValue("DETTAGLIO" + j1.ToString(), "ApproprPrescrittiva", "");
                            iniFile.IniWriteValue("DETTAGLIO" + j1.ToString(), "Patologia", "");
                            iniFile.IniWriteValue("DETTAGLIO" + j1.ToString(), "TipoAmbulatorio", "");
                            iniFile.IniWriteValue("DETTAGLIO" + j1.ToString(), "TicketConfezione", "");
                            iniFile.IniWriteValue("DETTAGLIO" + j1.ToString(), "DiffGenerico", "");
                            iniFile.IniWriteValue("DETTAGLIO" + j1.ToString(), "OnereProd", "");
                            iniFile.IniWriteValue("DETTAGLIO" + j1.ToString(), "ScontoSSN", "");
                            iniFile.IniWriteValue("DETTAGLIO" + j1.ToString(), "ExtraScontoIndustria", "");
                            iniFile.IniWriteValue("DETTAGLIO" + j1.ToString(), "ExtraScontoPayback", "");
                            iniFile.IniWriteValue("DETTAGLIO" + j1.ToString(), "ExtraScontoDL31052010", "");
                        }
                    }

                    //Cambio di stato
                    SelroRio.CVPService.cambioStatoPrescrizioneResponse cambioStato = service.setCambioStatoPrescrizione(getDatiOperatore(operatore, codiceSsaErogatore), getDatiApplicativo(datiApplicativo),
                        strutturaErogazione, codiceRegioneErogatore + codiceAslErogatore, tipoSaltoCassa, DateTime.Now.ToString("dd/MM/yyyy"), nre, cfAssistito, versione);
                    // Runs only when the read succeeded. The state change uses
                    // strutturaErogazione, region and ASL concatenated ("190" and "201" give
                    // "190201", the zero default gives "000000"), tipoSaltoCassa and the local
                    // current date as dd/MM/yyyy. Its anomalies go into the same section and can
                    // only turn the result from true to false.
                    result &= reportAnomalie(cambioStato.elencoAnomalie, iniFile, resultTypeMode);
                }
                // reportNoError receives the combined outcome, which is false when either call
                // reported anomalies.
                reportNoError(result, iniFile, resultTypeMode);
            }
            catch (Exception e)
            {
                // Any exception from the service calls or from walking the response, such as a
                // missing dictionary key, a failed cast or an unparseable date, is reported here
                // as a block.
                reportBlocco(iniFile, e);
            }

            // reportInfo runs after both the normal path and the exception path, as it does after
            // each early return above.
            reportInfo(iniFile);
        }
    }
}
