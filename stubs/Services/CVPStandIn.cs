// Stand-in for the regional CVP service (prescriptions and dispensings) for WSLib's tests and example, keeping its state in memory.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security.Cryptography;
using System.ServiceModel;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using Org.BouncyCastle.Cms;
using SelroRio.CVPService;

namespace Services
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Single)]
    public class CVPStandIn : CVP
    {
        // States: 1 and 2 are the codes the jobs send to setCambioStatoPrescrizione (release, take in charge).
        private const string Libera = "1", InCarico = "2", Erogata = "3", Annullata = "4";

        private class Ricetta
        {
            public prescrizione P;
            public List<prestazione> Prescritte = new List<prestazione>();
            public List<Erogazione> Erogazioni = new List<Erogazione>();
            public string Cda, Operatore, Struttura, Indirizzo;
            public bool Registrata, Oscurato, Salva;
        }

        private class Erogazione
        {
            public string Id, Struttura, IdTicket, Ticket, QuotaFissa, Franchigia, StatoPrima, StrutturaPrima;
            public DateTime Data;
            public bool Annullata;
            public List<prestazione> Prestazioni = new List<prestazione>();
        }

        private readonly Dictionary<string, Ricetta> ricette = new Dictionary<string, Ricetta>(StringComparer.OrdinalIgnoreCase);
        private int contatore;

        public chkPrescrizioneResponse chkPrescrizione(chkPrescrizioneRequest request)
        {
            chkPrescrizioneRequestBody b = request.Body;
            assistitoPrescrizione a = b.assistito;
            elencoAnomalie ea = new elencoAnomalie();
            if (a == null || Vuoto(a.codIdentificativoAssistito) && Vuoto(a.numIdentPers) && Vuoto(a.numIdentTess) && Vuoto(a.numTessSasn))
                ea.Add(C("1001", "Assistito non identificato: codice identificativo mancante"));
            if (Vuoto(b.codMedicoPrescrittore)) ea.Add(C("1002", "Codice fiscale del medico prescrittore mancante"));
            if (b.elencoPrestazioni == null || b.elencoPrestazioni.Count == 0) ea.Add(C("1003", "Nessuna prestazione prescritta"));
            else
                for (int i = 0; i < b.elencoPrestazioni.Count; i++)
                    if (Vuoto(b.elencoPrestazioni[i].codPrestazione)) ea.Add(C("1004", "Prestazione " + (i + 1) + ": codice prestazione mancante"));
            Ricetta r;
            if (!Vuoto(b.iup) && b.iup.Length != 15) ea.Add(C("1006", "NRE " + b.iup + " non valido: attesi 15 caratteri"));
            else if (!Vuoto(b.iup) && ricette.TryGetValue(b.iup, out r) && r.Registrata) ea.Add(C("1005", "NRE " + b.iup + " gia' registrato"));
            checkPrescrizioneResponse res = new checkPrescrizioneResponse { elencoAnomalie = ea };
            if (ea.Count == 0)
            {
                string nre = b.iup;
                while (Vuoto(nre) || ricette.ContainsKey(nre) && nre != b.iup) nre = "1600A" + (++contatore).ToString("D10");
                r = new Ricetta { Operatore = b.datiOperatore?.codiceFiscale };
                r.P = new prescrizione
                {
                    IUP = nre, codRicetta = nre, dataEmissione = b.dataPrescrizione, tipoPrescrizione = b.tipologia, statoPrescrizione = Libera,
                    codRegione = Parte(a.codNazionaleAslResidenza, 0, 3), codStruttura = b.datiOperatore?.codStruttura, tipoRic = b.tipoRic,
                    oscuramDati = b.oscuramDati, ricettaInterna = b.ricettaInterna, codEsenzione = b.codEsenzione, codEseNaz = b.codEsenzione,
                    nonEsente = b.codEsenzione == "NES00" ? "1" : "0", codDiagnosi = b.codDiagnosi, descrizioneDiagnosi = b.descrizioneDiagnosi,
                    tipoVisita = b.tipoVisita, dispReg = b.dispReg, indicazionePrescr = b.indicazionePrescr, classePriorita = b.classePriorita,
                    annotazione = b.annotazione, codAutenticazioneMedico = Codice(nre + "|" + b.dataPrescrizione + "|" + b.codMedicoPrescrittore),
                    assistito = new assistito
                    {
                        codFiscale = a.codIdentificativoAssistito, codSanitario = a.codSanitarioAssFAnag, cognome = a.cognome, nome = a.nome,
                        sesso = a.sesso, dataNascita = a.dataNascita, indirizzo = a.indirizzoResidenza, descComuneResid = a.nomeComuneResidenza,
                        codUslResid = Parte(a.codNazionaleAslResidenza, 3, 3), numTessSasn = a.numTessSasn, socNavigaz = a.socNavigaz,
                        statoEstero = a.statoEstero, istituzCompetente = a.istituzCompetente, numIdentPers = a.numIdentPers,
                        numIdentTess = a.numIdentTess, dataNascitaEstero = a.dataNascitaEstero, dataScadTessera = a.dataScadTessera
                    },
                    prescrittore = new prescrittore
                    {
                        codMedicoPrescrittore = b.codMedicoPrescrittore, codMedicoSostituito = b.codMedicoSostituito,
                        flagRegimeSostituzione = Vuoto(b.codMedicoSostituito) ? "0" : "1"
                    },
                    datiSpec = new datiSpec
                    {
                        codBranca = b.codBranca, codEsenzione = b.codEsenzione, flagCiclica = b.flagCiclica,
                        codPrioritaPrestazione = b.classePriorita, quesitoDiagnostico = b.descrizioneDiagnosi
                    },
                    datiRico = b.indicazionePrescr == "H" ? new datiRico { relazioneRicovero = b.relazioneRicovero, richiestaRicovero = b.richiestaRicovero, quesitoDiagnostico = b.descrizioneDiagnosi } : null
                };
                foreach (prestazionePrescritta p in b.elencoPrestazioni)
                    r.Prescritte.Add(new prestazione
                    {
                        codice = p.codPrestazione, codCatalogoPrescr = p.codCatalogoPrescr, quantita = p.quantitaPrescritta ?? "1", nota = p.nota,
                        descrTestoLiberoNote = p.nota, tipoAccesso = p.tipoAccesso, codBranca = b.codBranca
                    });
                Aggiorna(r);
                ricette[nre] = r;
                res.IUP = nre;
                res.codAutenticazione = r.P.codAutenticazioneMedico;
            }
            return new chkPrescrizioneResponse { Body = new chkPrescrizioneResponseBody { @return = res } };
        }

        public setRegistraPrescrizioneResponse setRegistraPrescrizione(setRegistraPrescrizioneRequest request)
        {
            setRegistraPrescrizioneRequestBody b = request.Body;
            elencoAnomalie ea = new elencoAnomalie();
            string testo;
            XmlDocument d = Apri(b.prescrizione, ea, out testo);
            string nre = d == null ? null : V(d, "/h:ClinicalDocument/h:id/@extension");
            Ricetta r = null;
            if (d != null && (Vuoto(nre) || !ricette.TryGetValue(nre, out r))) ea.Add(C("3001", "NRE " + nre + " non assegnato da chkPrescrizione"));
            else if (r != null && r.Registrata) ea.Add(C("1005", "NRE " + nre + " gia' registrato"));
            if (ea.Count == 0)
            {
                string addr = "//h:recordTarget/h:patientRole/h:addr/h:";
                r.Cda = testo;
                r.Registrata = true;
                r.Oscurato = b.oscurato;
                r.Salva = b.salvaNelFascicolo;
                r.Operatore = b.datiOperatore?.codiceFiscale ?? r.Operatore;
                r.Indirizzo = string.Join("|", r.P.assistito.indirizzo, V(d, addr + "postalCode"), r.P.assistito.descComuneResid, V(d, addr + "county"));
            }
            // The response carries no anomaly list: the reason of a refusal goes to the console.
            foreach (anomalia x in ea) Console.WriteLine("setRegistraPrescrizione: " + x.codice + " " + x.descrizione);
            return new setRegistraPrescrizioneResponse
            {
                Body = new setRegistraPrescrizioneResponseBody { @return = new registraPrescrizioneResponse { esito = ea.Count == 0 ? "true" : "false" } }
            };
        }

        public getPrescrizioneIdentificataResponse getPrescrizioneIdentificata(getPrescrizioneIdentificataRequest request)
        {
            getPrescrizioneIdentificataRequestBody b = request.Body;
            elencoAnomalie ea = new elencoAnomalie();
            prescrizioneIdentificataResponse res = new prescrizioneIdentificataResponse { elencoAnomalie = ea };
            Ricetta r = Trova(b.identificativoRicetta, b.codiceFiscale, ea);
            if (r != null)
            {
                res.cdaInstance = r.Cda;
                res.oscurato = r.Oscurato;
                res.salvaNelFascicolo = r.Salva;
                res.statoRicetta = r.P.statoPrescrizione;
                res.prescrizione = r.P;
                // tipoOperazione 4: the patient's data in clear.
                if (b.tipoOperazione == "4")
                    res.datiAssistitoInChiaro = new datiAssistitoInChiaro { cognNome = (r.P.assistito.cognome + " " + r.P.assistito.nome).Trim(), indirizzo = r.Indirizzo };
            }
            return new getPrescrizioneIdentificataResponse { Body = new getPrescrizioneIdentificataResponseBody { @return = res } };
        }

        public setCambioStatoPrescrizioneResponse setCambioStatoPrescrizione(setCambioStatoPrescrizioneRequest request)
        {
            setCambioStatoPrescrizioneRequestBody b = request.Body;
            string s = Struttura(b.datiOperatore, b.codStrutturaErogatrice);
            elencoAnomalie ea = new elencoAnomalie();
            Ricetta r = Trova(b.identificativoPrescrizione, b.codiceFiscale, ea);
            if (r != null)
            {
                anomalia x = b.codStatoPrescrizione != Libera && b.codStatoPrescrizione != InCarico
                    ? C("3007", "Cambio di stato " + b.codStatoPrescrizione + " non consentito") : Blocco(r, s);
                if (x != null) ea.Add(x);
                else
                {
                    r.P.statoPrescrizione = b.codStatoPrescrizione;
                    r.Struttura = b.codStatoPrescrizione == InCarico ? s : null;
                    Aggiorna(r);
                }
            }
            return new setCambioStatoPrescrizioneResponse
            {
                Body = new setCambioStatoPrescrizioneResponseBody { @return = new cambioStatoPrescrizioneResponse { elencoAnomalie = ea } }
            };
        }

        public setAnnullaPrescrizioneResponse setAnnullaPrescrizione(setAnnullaPrescrizioneRequest request)
        {
            setAnnullaPrescrizioneRequestBody b = request.Body;
            elencoAnomalie ea = new elencoAnomalie();
            Ricetta r = Trova(b.identificativoPrescrizione, null, ea);
            if (r != null)
            {
                string cf = b.datiOperatore?.codiceFiscale ?? "";
                anomalia x = r.P.statoPrescrizione == Annullata ? C("3003", "La prescrizione " + r.P.IUP + " e' gia' annullata")
                    : r.P.statoPrescrizione != Libera ? C("3011", "La prescrizione " + r.P.IUP + " e' in carico o erogata e non puo' essere annullata")
                    : !Vuoto(r.Operatore) && !r.Operatore.Equals(cf, StringComparison.OrdinalIgnoreCase) ? C("3010", "Operatore " + cf + " non autorizzato: la prescrizione e' stata registrata da " + r.Operatore)
                    : null;
                if (x != null) ea.Add(x);
                else
                {
                    r.P.statoPrescrizione = Annullata;
                    Aggiorna(r);
                }
            }
            return new setAnnullaPrescrizioneResponse
            {
                Body = new setAnnullaPrescrizioneResponseBody { @return = new annullaPrescrizioneResponse { elencoAnomalie = ea } }
            };
        }

        public setRegistraErogazioneSpecResponse setRegistraErogazioneSpec(setRegistraErogazioneSpecRequest request)
        {
            setRegistraErogazioneSpecRequestBody b = request.Body;
            string s = Struttura(b.datiOperatore, null), testo;
            elencoAnomalie ea = new elencoAnomalie();
            registraErogazioneSpecResponse res = new registraErogazioneSpecResponse { esito = "false", elencoAnomalie = ea };
            XmlDocument d = Apri(b.erogazione, ea, out testo);
            string nre = d == null ? null : V(d, "//h:inFulfillmentOf/h:order/h:id/@extension");
            Ricetta r = null;
            if (d != null && Vuoto(nre)) ea.Add(C("2003", "NRE della prescrizione mancante nel documento di erogazione"));
            else if (d != null)
            {
                // A deferred dispensing sends the prescription with it: an NRE the registry does not hold is taken from it.
                if ((!ricette.TryGetValue(nre, out r) || !r.Registrata) && b.prescrizioneDiff != null) ricette[nre] = r = Differita(nre, b.prescrizioneDiff);
                anomalia x = r == null || !r.Registrata ? C("3001", "NRE " + nre + " non presente nel registro")
                    : b.prescrizioneDiff == null ? InCaricoA(r, s) : Blocco(r, s);
                if (x != null) ea.Add(x);
            }
            if (ea.Count == 0)
            {
                DateTime data;
                if (!DateTime.TryParseExact(Parte(V(d, "/h:ClinicalDocument/h:effectiveTime/@value"), 0, 14), "yyyyMMddHHmmss", CultureInfo.InvariantCulture, DateTimeStyles.None, out data))
                    data = DateTime.Now;
                string ticket = "//h:section[@ID='TICKET']";
                Erogazione e = new Erogazione
                {
                    Id = Codice(nre + "|" + s + "|" + ++contatore), Struttura = s, IdTicket = b.idTiket, Data = data,
                    StatoPrima = r.P.statoPrescrizione, StrutturaPrima = r.Struttura,
                    Ticket = Regex.Match(V(d, ticket + "/h:text") ?? "", "[0-9]+([.,][0-9]+)?").Value,
                    QuotaFissa = V(d, ticket + "/h:entry/*[.//h:qualifier/h:value/@code='2.1']/h:amt/@value"),
                    Franchigia = V(d, ticket + "/h:entry/*[.//h:qualifier/h:value/@code='2.2']/h:amt/@value")
                };
                foreach (XmlNode o in d.SelectNodes("//h:observation[h:code/@codeSystem='2.16.840.1.113883.2.9.2.160.6.11']", Ns(d)))
                    e.Prestazioni.Add(new prestazione
                    {
                        codProdPrestErog = V(o, "h:code/@code"),
                        descrProdPrestErog = V(d, "//*[@ID='" + (V(o, "h:code/h:originalText/h:reference/@value") ?? "").TrimStart('#') + "']"),
                        quantitaErogata = V(o, ".//h:supply/h:quantity/@value"),
                        prezzo = V(o, ".//h:observation[h:code/@code='2.3']/h:value/@value"),
                        prezzoRimborso = V(o, ".//h:observation[h:code/@code='2.4']/h:value/@value"),
                        dataIniErog = V(o, "h:effectiveTime/h:low/@value"),
                        dataFineErog = V(o, "h:effectiveTime/h:high/@value")
                    });
                r.Erogazioni.Add(e);
                r.P.statoPrescrizione = Erogata;
                r.Struttura = s;
                Aggiorna(r);
                res.esito = "true";
                res.IUP = nre;
                res.idRicetta = e.Id;
            }
            return new setRegistraErogazioneSpecResponse { Body = new setRegistraErogazioneSpecResponseBody { @return = res } };
        }

        public setAnnullaErogazioneSpecResponse setAnnullaErogazioneSpec(setAnnullaErogazioneSpecRequest request)
        {
            setAnnullaErogazioneSpecRequestBody b = request.Body;
            string s = Struttura(b.datiOperatore, null);
            elencoAnomalie ea = new elencoAnomalie();
            Ricetta r = Trova(b.IUP, null, ea);
            Erogazione e = r?.Erogazioni.LastOrDefault(x => !x.Annullata);
            if (r != null && e == null) ea.Add(C("3008", "Nessuna erogazione da annullare per l'NRE " + b.IUP));
            else if (e != null && e.Struttura != s) ea.Add(C("3009", "L'erogazione dell'NRE " + b.IUP + " e' stata registrata dalla struttura " + e.Struttura));
            else if (e != null)
            {
                e.Annullata = true;
                r.P.statoPrescrizione = e.StatoPrima;
                r.Struttura = e.StrutturaPrima;
                Aggiorna(r);
            }
            return new setAnnullaErogazioneSpecResponse
            {
                Body = new setAnnullaErogazioneSpecResponseBody { @return = new annullaErogazioneSpecResponse { elencoAnomalie = ea } }
            };
        }

        public setSospendiErogazioneRilasciaPrescrizioneResponse setSospendiErogazioneRilasciaPrescrizione(setSospendiErogazioneRilasciaPrescrizioneRequest request)
        {
            setSospendiErogazioneRilasciaPrescrizioneRequestBody b = request.Body;
            string s = Struttura(b.datiOperatore, null);
            elencoAnomalie ea = new elencoAnomalie();
            Ricetta r = Trova(b.identificativoPrescrizione, b.cfAssistito, ea);
            anomalia x = r == null ? null : InCaricoA(r, s);
            if (x != null) ea.Add(x);
            else if (r != null)
            {
                r.P.statoPrescrizione = Libera;
                r.Struttura = null;
                Aggiorna(r);
            }
            return new setSospendiErogazioneRilasciaPrescrizioneResponse
            {
                Body = new setSospendiErogazioneRilasciaPrescrizioneResponseBody { @return = new sospendiErogazioneRilasciaPrescrizioneResponse { elencoAnomalie = ea } }
            };
        }

        public getPrescrizioniIdentificateResponse getPrescrizioniIdentificate(getPrescrizioniIdentificateRequest request)
        {
            getPrescrizioniIdentificateRequestBody b = request.Body;
            string s = Struttura(b.datiOperatore, b.codStruttErog);
            elencoPrescrizioni el = new elencoPrescrizioni();
            el.AddRange(ricette.Values.Where(r => r.Registrata && r.P.statoPrescrizione == InCarico && r.Struttura == s
                && (Vuoto(b.codFiscale) || b.codFiscale.Equals(r.P.assistito.codFiscale, StringComparison.OrdinalIgnoreCase))).Select(r => r.P));
            return new getPrescrizioniIdentificateResponse
            {
                Body = new getPrescrizioniIdentificateResponseBody { @return = new prescrizioniIdentificateResponse { elenco = el } }
            };
        }

        public getReportErogatoMensileResponse getReportErogatoMensile(getReportErogatoMensileRequest request)
        {
            getReportErogatoMensileRequestBody b = request.Body;
            string s = Struttura(b.datiOperatore, null);
            elencoAnomalie ea = new elencoAnomalie();
            reportErogatoMensileResponse res = new reportErogatoMensileResponse { elencoAnomalie = ea };
            DateTime m;
            if (!DateTime.TryParseExact(b.annoMese ?? "", new[] { "yyyyMM", "yyyy-MM", "yyyy/MM", "MM/yyyy", "MM-yyyy", "MMyyyy" }, CultureInfo.InvariantCulture, DateTimeStyles.None, out m))
                ea.Add(C("4001", "AnnoMese " + b.annoMese + " non valido (atteso AAAAMM)"));
            else
            {
                StringBuilder csv = new StringBuilder("NRE;IdErogazione;DataErogazione;CodiceFiscale;CodProdPrestErog;DescrProdPrestErog;QuantitaErogata;Prezzo;Ticket;QuotaFissa;Franchigia;IdTicket\r\n");
                foreach (Ricetta r in ricette.Values)
                    foreach (Erogazione e in r.Erogazioni.Where(x => !x.Annullata && x.Struttura == s && x.Data.Year == m.Year && x.Data.Month == m.Month))
                        foreach (prestazione p in e.Prestazioni.DefaultIfEmpty(new prestazione()))
                            csv.Append(string.Join(";", r.P.IUP, e.Id, e.Data.ToString("yyyy-MM-dd HH:mm:ss"), r.P.assistito.codFiscale, p.codProdPrestErog,
                                p.descrProdPrestErog, p.quantitaErogata, p.prezzo, e.Ticket, e.QuotaFissa, e.Franchigia, e.IdTicket) + "\r\n");
                using (MemoryStream z = new MemoryStream())
                {
                    using (ZipArchive zip = new ZipArchive(z, ZipArchiveMode.Create, true))
                    using (StreamWriter w = new StreamWriter(zip.CreateEntry("ErogatoMensile_" + s + "_" + m.ToString("yyyyMM") + ".csv").Open()))
                        w.Write(csv.ToString());
                    res.fileCSV = Convert.ToBase64String(z.ToArray());
                }
            }
            return new getReportErogatoMensileResponse { Body = new getReportErogatoMensileResponseBody { @return = res } };
        }

        public setRegistraErogazioneFarmResponse setRegistraErogazioneFarm(setRegistraErogazioneFarmRequest request)
        {
            elencoAnomalie ea = new elencoAnomalie { C("9001", "Operazione setRegistraErogazioneFarm non servita dallo stand-in") };
            return new setRegistraErogazioneFarmResponse
            {
                Body = new setRegistraErogazioneFarmResponseBody { @return = new registraErogazioneFarmResponse { esito = "false", elencoAnomalie = ea } }
            };
        }

        // These two responses have no anomaly list: the refusal is a fault.
        public setAnnullaErogazioneFarmResponse setAnnullaErogazioneFarm(setAnnullaErogazioneFarmRequest request)
        {
            throw new FaultException("Operazione setAnnullaErogazioneFarm non servita dallo stand-in");
        }

        public getPrescrizioneFirmataResponse getPrescrizioneFirmata(getPrescrizioneFirmataRequest request)
        {
            throw new FaultException("Operazione getPrescrizioneFirmata non servita dallo stand-in");
        }

        private Ricetta Trova(string nre, string cf, elencoAnomalie ea)
        {
            Ricetta r;
            if (Vuoto(nre) || !ricette.TryGetValue(nre, out r) || !r.Registrata) ea.Add(C("3001", "NRE " + nre + " non presente nel registro"));
            else if (!Vuoto(cf) && !Vuoto(r.P.assistito.codFiscale) && !cf.Equals(r.P.assistito.codFiscale, StringComparison.OrdinalIgnoreCase))
                ea.Add(C("3002", "Il codice fiscale " + cf + " non corrisponde all'assistito della prescrizione " + nre));
            else return r;
            return null;
        }

        // What keeps structure s from acting on the prescription, or null.
        private static anomalia Blocco(Ricetta r, string s)
        {
            if (r.P.statoPrescrizione == Annullata) return C("3003", "La prescrizione " + r.P.IUP + " e' annullata");
            if (r.P.statoPrescrizione == Erogata) return C("3006", "La prescrizione " + r.P.IUP + " e' gia' erogata");
            if (r.P.statoPrescrizione == InCarico && r.Struttura != s) return C("3004", "La prescrizione " + r.P.IUP + " e' in carico alla struttura " + r.Struttura);
            return null;
        }

        private static anomalia InCaricoA(Ricetta r, string s)
        {
            return Blocco(r, s) ?? (r.P.statoPrescrizione == Libera ? C("3005", "La prescrizione " + r.P.IUP + " non e' in carico alla struttura " + s) : null);
        }

        private Ricetta Differita(string nre, prescrizioneDiff d)
        {
            string[] cn = (d.cognNome ?? "").Split(new[] { ' ' }, 2);
            Ricetta r = new Ricetta { Registrata = true, Operatore = d.cfMedico1, Indirizzo = d.indirizzo };
            r.P = new prescrizione
            {
                IUP = nre, codRicetta = nre, dataEmissione = d.dataCompilazione, statoPrescrizione = Libera, tipoRic = d.tipoRic,
                codEsenzione = d.codEsenzione, codEseNaz = d.codEsenzione, nonEsente = d.nonEsente, codDiagnosi = d.codDiagnosi,
                descrizioneDiagnosi = d.descrizioneDiagnosi, tipoVisita = d.tipoVisita, dispReg = d.dispReg, indicazionePrescr = d.indicazionePrescr,
                altro = d.altro, classePriorita = d.classePriorita,
                assistito = new assistito { codFiscale = d.cfAssistito, cognome = cn[0], nome = cn.Length > 1 ? cn[1] : null, indirizzo = d.indirizzo, descComuneResid = d.provAssistito, codUslResid = d.aslAssistito },
                prescrittore = new prescrittore { codMedicoPrescrittore = d.cfMedico1 },
                datiSpec = new datiSpec { codEsenzione = d.codEsenzione, codPrioritaPrestazione = d.classePriorita }
            };
            foreach (prestazioneDiff p in d.elencoDettagliPrescrizioniDiff ?? new elencoDettagliPrescrizioniDiff())
                r.Prescritte.Add(new prestazione
                {
                    codice = p.codProdPrest, descrizione = p.descrProdPrest, quantita = p.quantita, descrTestoLiberoNote = p.descrTestoLiberoNote,
                    codCatalogoPrescr = p.codCatalogoPrescr, tipoAccesso = p.tipoAccesso
                });
            Aggiorna(r);
            return r;
        }

        // Fills the prescription's dispensing fields from its latest dispensing not cancelled.
        private static void Aggiorna(Ricetta r)
        {
            Erogazione e = r.Erogazioni.LastOrDefault(x => !x.Annullata);
            prestazioni ps = new prestazioni();
            foreach (prestazione p in r.Prescritte)
            {
                p.codProdPrestErog = p.descrProdPrestErog = p.quantitaErogata = p.prezzo = p.prezzoRimborso = p.dataIniErog = p.dataFineErog = null;
                p.flagErog = "0";
                ps.Add(p);
            }
            foreach (prestazione d in e == null ? new List<prestazione>() : e.Prestazioni)
            {
                prestazione p = ps.FirstOrDefault(x => x.codice != null && x.codProdPrestErog == null && x.codice == d.codProdPrestErog);
                if (p == null) ps.Add(p = d);
                p.codProdPrestErog = d.codProdPrestErog; p.descrProdPrestErog = d.descrProdPrestErog; p.quantitaErogata = d.quantitaErogata;
                p.prezzo = d.prezzo; p.prezzoRimborso = d.prezzoRimborso; p.dataIniErog = d.dataIniErog; p.dataFineErog = d.dataFineErog;
                p.flagErog = "1";
            }
            foreach (prestazione p in ps) p.statoPresc = r.P.statoPrescrizione;
            r.P.datiSpec.prestazioni = ps;
            r.P.codAutenticazioneErogatore = e?.Id;
            r.P.dataSpedizione = e?.Data.ToString("yyyy-MM-dd HH:mm:ss");
            r.P.ticketPrescrizione = e?.Ticket;
            r.P.quotaFissa = e?.QuotaFissa;
            r.P.franchigia = e?.Franchigia;
        }

        // Opens a base64 CMS SignedData, verifies every signer with its certificate inside and loads the content as XML.
        private static XmlDocument Apri(string base64, elencoAnomalie ea, out string testo)
        {
            testo = null;
            try
            {
                CmsSignedData cms = new CmsSignedData(Convert.FromBase64String(base64 ?? ""));
                IList<SignerInformation> firme = cms.GetSignerInfos().GetSigners();
                if (firme.Count == 0 || cms.SignedContent == null) throw new CmsException("nessuna firma o nessun contenuto");
                foreach (SignerInformation si in firme)
                {
                    Org.BouncyCastle.X509.X509Certificate c = cms.GetCertificates().EnumerateMatches(si.SignerID).FirstOrDefault();
                    if (c == null || !si.Verify(c)) throw new CmsException("firma non verificata con il certificato del firmatario");
                }
                MemoryStream m = new MemoryStream();
                cms.SignedContent.Write(m);
                m.Position = 0;
                testo = new StreamReader(m, true).ReadToEnd();
                XmlDocument d = new XmlDocument { XmlResolver = null };
                d.LoadXml(testo);
                return d;
            }
            catch (Exception ex)
            {
                ea.Add(C("2001", "Documento firmato non valido: " + ex.Message));
                return null;
            }
        }

        private static XmlNamespaceManager Ns(XmlNode n)
        {
            XmlNamespaceManager ns = new XmlNamespaceManager((n.OwnerDocument ?? (XmlDocument)n).NameTable);
            ns.AddNamespace("h", "urn:hl7-org:v3");
            return ns;
        }

        private static string V(XmlNode n, string xpath)
        {
            return n.SelectSingleNode(xpath, Ns(n))?.InnerText;
        }

        private static anomalia C(string codice, string descrizione)
        {
            return new anomalia { codice = codice, descrizione = descrizione, codCriticita = "C" };
        }

        private static string Codice(string s)
        {
            using (SHA1 h = SHA1.Create()) return (BitConverter.ToUInt64(h.ComputeHash(Encoding.UTF8.GetBytes(s)), 0) % 10000000000UL).ToString("D10");
        }

        private static string Struttura(datiOperatore o, string s)
        {
            return Vuoto(s) ? o?.codStruttura : s;
        }

        private static string Parte(string s, int i, int n)
        {
            return s == null || s.Length <= i ? null : s.Substring(i, Math.Min(n, s.Length - i));
        }

        private static bool Vuoto(string s)
        {
            return string.IsNullOrEmpty(s);
        }
    }
}
