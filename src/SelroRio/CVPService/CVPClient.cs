namespace SelroRio.CVPService {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class CVPClient : System.ServiceModel.ClientBase<SelroRio.CVPService.CVP>, SelroRio.CVPService.CVP {
        
        public CVPClient() {
        }
        
        public CVPClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public CVPClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public CVPClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public CVPClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SelroRio.CVPService.setRegistraErogazioneSpecResponse SelroRio.CVPService.CVP.setRegistraErogazioneSpec(SelroRio.CVPService.setRegistraErogazioneSpecRequest request) {
            return base.Channel.setRegistraErogazioneSpec(request);
        }
        
        public SelroRio.CVPService.registraErogazioneSpecResponse setRegistraErogazioneSpec(SelroRio.CVPService.datiOperatore datiOperatore, SelroRio.CVPService.datiApplicativo datiApplicativo, string erogazione, string tipoOperazione, string versione, string idTiket, SelroRio.CVPService.prescrizioneDiff prescrizioneDiff, bool oscurato, bool salvaNelFascicolo) {
            SelroRio.CVPService.setRegistraErogazioneSpecRequest inValue = new SelroRio.CVPService.setRegistraErogazioneSpecRequest();
            inValue.Body = new SelroRio.CVPService.setRegistraErogazioneSpecRequestBody();
            inValue.Body.datiOperatore = datiOperatore;
            inValue.Body.datiApplicativo = datiApplicativo;
            inValue.Body.erogazione = erogazione;
            inValue.Body.tipoOperazione = tipoOperazione;
            inValue.Body.versione = versione;
            inValue.Body.idTiket = idTiket;
            inValue.Body.prescrizioneDiff = prescrizioneDiff;
            inValue.Body.oscurato = oscurato;
            inValue.Body.salvaNelFascicolo = salvaNelFascicolo;
            SelroRio.CVPService.setRegistraErogazioneSpecResponse retVal = ((SelroRio.CVPService.CVP)(this)).setRegistraErogazioneSpec(inValue);
            return retVal.Body.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SelroRio.CVPService.setRegistraErogazioneFarmResponse SelroRio.CVPService.CVP.setRegistraErogazioneFarm(SelroRio.CVPService.setRegistraErogazioneFarmRequest request) {
            return base.Channel.setRegistraErogazioneFarm(request);
        }
        
        public SelroRio.CVPService.registraErogazioneFarmResponse setRegistraErogazioneFarm(SelroRio.CVPService.datiOperatore datiOperatore, SelroRio.CVPService.datiApplicativo datiApplicativo, string erogazione, string tipoOperazione, string versione, string idTiket, SelroRio.CVPService.prescrizioneDiff prescrizioneDiff, bool oscurato, bool salvaNelFascicolo) {
            SelroRio.CVPService.setRegistraErogazioneFarmRequest inValue = new SelroRio.CVPService.setRegistraErogazioneFarmRequest();
            inValue.Body = new SelroRio.CVPService.setRegistraErogazioneFarmRequestBody();
            inValue.Body.datiOperatore = datiOperatore;
            inValue.Body.datiApplicativo = datiApplicativo;
            inValue.Body.erogazione = erogazione;
            inValue.Body.tipoOperazione = tipoOperazione;
            inValue.Body.versione = versione;
            inValue.Body.idTiket = idTiket;
            inValue.Body.prescrizioneDiff = prescrizioneDiff;
            inValue.Body.oscurato = oscurato;
            inValue.Body.salvaNelFascicolo = salvaNelFascicolo;
            SelroRio.CVPService.setRegistraErogazioneFarmResponse retVal = ((SelroRio.CVPService.CVP)(this)).setRegistraErogazioneFarm(inValue);
            return retVal.Body.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SelroRio.CVPService.setSospendiErogazioneRilasciaPrescrizioneResponse SelroRio.CVPService.CVP.setSospendiErogazioneRilasciaPrescrizione(SelroRio.CVPService.setSospendiErogazioneRilasciaPrescrizioneRequest request) {
            return base.Channel.setSospendiErogazioneRilasciaPrescrizione(request);
        }
        
        public SelroRio.CVPService.sospendiErogazioneRilasciaPrescrizioneResponse setSospendiErogazioneRilasciaPrescrizione(SelroRio.CVPService.datiOperatore datiOperatore, SelroRio.CVPService.datiApplicativo datiApplicativo, string identificativoPrescrizione, string cfAssistito, string tipoOperazione) {
            SelroRio.CVPService.setSospendiErogazioneRilasciaPrescrizioneRequest inValue = new SelroRio.CVPService.setSospendiErogazioneRilasciaPrescrizioneRequest();
            inValue.Body = new SelroRio.CVPService.setSospendiErogazioneRilasciaPrescrizioneRequestBody();
            inValue.Body.datiOperatore = datiOperatore;
            inValue.Body.datiApplicativo = datiApplicativo;
            inValue.Body.identificativoPrescrizione = identificativoPrescrizione;
            inValue.Body.cfAssistito = cfAssistito;
            inValue.Body.tipoOperazione = tipoOperazione;
            SelroRio.CVPService.setSospendiErogazioneRilasciaPrescrizioneResponse retVal = ((SelroRio.CVPService.CVP)(this)).setSospendiErogazioneRilasciaPrescrizione(inValue);
            return retVal.Body.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SelroRio.CVPService.getReportErogatoMensileResponse SelroRio.CVPService.CVP.getReportErogatoMensile(SelroRio.CVPService.getReportErogatoMensileRequest request) {
            return base.Channel.getReportErogatoMensile(request);
        }
        
        public SelroRio.CVPService.reportErogatoMensileResponse getReportErogatoMensile(SelroRio.CVPService.datiOperatore datiOperatore, SelroRio.CVPService.datiApplicativo datiApplicativo, string annoMese) {
            SelroRio.CVPService.getReportErogatoMensileRequest inValue = new SelroRio.CVPService.getReportErogatoMensileRequest();
            inValue.Body = new SelroRio.CVPService.getReportErogatoMensileRequestBody();
            inValue.Body.datiOperatore = datiOperatore;
            inValue.Body.datiApplicativo = datiApplicativo;
            inValue.Body.annoMese = annoMese;
            SelroRio.CVPService.getReportErogatoMensileResponse retVal = ((SelroRio.CVPService.CVP)(this)).getReportErogatoMensile(inValue);
            return retVal.Body.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SelroRio.CVPService.setCambioStatoPrescrizioneResponse SelroRio.CVPService.CVP.setCambioStatoPrescrizione(SelroRio.CVPService.setCambioStatoPrescrizioneRequest request) {
            return base.Channel.setCambioStatoPrescrizione(request);
        }
        
        public SelroRio.CVPService.cambioStatoPrescrizioneResponse setCambioStatoPrescrizione(SelroRio.CVPService.datiOperatore datiOperatore, SelroRio.CVPService.datiApplicativo datiApplicativo, string codStrutturaErogatrice, string codNazionaleAziendaCup, string codStatoPrescrizione, string dataRiferimento, string identificativoPrescrizione, string codiceFiscale, string versione) {
            SelroRio.CVPService.setCambioStatoPrescrizioneRequest inValue = new SelroRio.CVPService.setCambioStatoPrescrizioneRequest();
            inValue.Body = new SelroRio.CVPService.setCambioStatoPrescrizioneRequestBody();
            inValue.Body.datiOperatore = datiOperatore;
            inValue.Body.datiApplicativo = datiApplicativo;
            inValue.Body.codStrutturaErogatrice = codStrutturaErogatrice;
            inValue.Body.codNazionaleAziendaCup = codNazionaleAziendaCup;
            inValue.Body.codStatoPrescrizione = codStatoPrescrizione;
            inValue.Body.dataRiferimento = dataRiferimento;
            inValue.Body.identificativoPrescrizione = identificativoPrescrizione;
            inValue.Body.codiceFiscale = codiceFiscale;
            inValue.Body.versione = versione;
            SelroRio.CVPService.setCambioStatoPrescrizioneResponse retVal = ((SelroRio.CVPService.CVP)(this)).setCambioStatoPrescrizione(inValue);
            return retVal.Body.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SelroRio.CVPService.setRegistraPrescrizioneResponse SelroRio.CVPService.CVP.setRegistraPrescrizione(SelroRio.CVPService.setRegistraPrescrizioneRequest request) {
            return base.Channel.setRegistraPrescrizione(request);
        }
        
        public SelroRio.CVPService.registraPrescrizioneResponse setRegistraPrescrizione(SelroRio.CVPService.datiOperatore datiOperatore, SelroRio.CVPService.datiApplicativo datiApplicativo, string prescrizione, bool oscurato, bool salvaNelFascicolo) {
            SelroRio.CVPService.setRegistraPrescrizioneRequest inValue = new SelroRio.CVPService.setRegistraPrescrizioneRequest();
            inValue.Body = new SelroRio.CVPService.setRegistraPrescrizioneRequestBody();
            inValue.Body.datiOperatore = datiOperatore;
            inValue.Body.datiApplicativo = datiApplicativo;
            inValue.Body.prescrizione = prescrizione;
            inValue.Body.oscurato = oscurato;
            inValue.Body.salvaNelFascicolo = salvaNelFascicolo;
            SelroRio.CVPService.setRegistraPrescrizioneResponse retVal = ((SelroRio.CVPService.CVP)(this)).setRegistraPrescrizione(inValue);
            return retVal.Body.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SelroRio.CVPService.getPrescrizioneIdentificataResponse SelroRio.CVPService.CVP.getPrescrizioneIdentificata(SelroRio.CVPService.getPrescrizioneIdentificataRequest request) {
            return base.Channel.getPrescrizioneIdentificata(request);
        }
        
        public SelroRio.CVPService.prescrizioneIdentificataResponse getPrescrizioneIdentificata(SelroRio.CVPService.datiOperatore datiOperatore, SelroRio.CVPService.datiApplicativo datiApplicativo, string codiceFiscale, string codiceSanitario, string identificativoRicetta, string versione, string tipoOperazione) {
            SelroRio.CVPService.getPrescrizioneIdentificataRequest inValue = new SelroRio.CVPService.getPrescrizioneIdentificataRequest();
            inValue.Body = new SelroRio.CVPService.getPrescrizioneIdentificataRequestBody();
            inValue.Body.datiOperatore = datiOperatore;
            inValue.Body.datiApplicativo = datiApplicativo;
            inValue.Body.codiceFiscale = codiceFiscale;
            inValue.Body.codiceSanitario = codiceSanitario;
            inValue.Body.identificativoRicetta = identificativoRicetta;
            inValue.Body.versione = versione;
            inValue.Body.tipoOperazione = tipoOperazione;
            SelroRio.CVPService.getPrescrizioneIdentificataResponse retVal = ((SelroRio.CVPService.CVP)(this)).getPrescrizioneIdentificata(inValue);
            return retVal.Body.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SelroRio.CVPService.getPrescrizioneFirmataResponse SelroRio.CVPService.CVP.getPrescrizioneFirmata(SelroRio.CVPService.getPrescrizioneFirmataRequest request) {
            return base.Channel.getPrescrizioneFirmata(request);
        }
        
        public SelroRio.CVPService.prescrizioneFirmataResponse getPrescrizioneFirmata(SelroRio.CVPService.datiOperatore datiOperatore, SelroRio.CVPService.datiApplicativo datiApplicativo, string codiceFiscale, string codiceSanitario, string identificativoRicetta, string versione) {
            SelroRio.CVPService.getPrescrizioneFirmataRequest inValue = new SelroRio.CVPService.getPrescrizioneFirmataRequest();
            inValue.Body = new SelroRio.CVPService.getPrescrizioneFirmataRequestBody();
            inValue.Body.datiOperatore = datiOperatore;
            inValue.Body.datiApplicativo = datiApplicativo;
            inValue.Body.codiceFiscale = codiceFiscale;
            inValue.Body.codiceSanitario = codiceSanitario;
            inValue.Body.identificativoRicetta = identificativoRicetta;
            inValue.Body.versione = versione;
            SelroRio.CVPService.getPrescrizioneFirmataResponse retVal = ((SelroRio.CVPService.CVP)(this)).getPrescrizioneFirmata(inValue);
            return retVal.Body.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SelroRio.CVPService.chkPrescrizioneResponse SelroRio.CVPService.CVP.chkPrescrizione(SelroRio.CVPService.chkPrescrizioneRequest request) {
            return base.Channel.chkPrescrizione(request);
        }
        
        public SelroRio.CVPService.checkPrescrizioneResponse chkPrescrizione(SelroRio.CVPService.datiOperatore datiOperatore, SelroRio.CVPService.datiApplicativo datiApplicativo, SelroRio.CVPService.assistitoPrescrizione assistito, string tipologia, string dataPrescrizione, string identificativoRicetta, string iup, string codMedicoSostituito, string codMedicoPrescrittore, string codEsenzione, string annotazione, SelroRio.CVPService.prestazioniPrescritte elencoPrestazioni, string flagCiclica, string codBranca, string relazioneRicovero, string richiestaRicovero, string versione, string tipoRic, string oscuramDati, string ricettaInterna, string tipoVisita, string dispReg, string indicazionePrescr, string classePriorita, string codDiagnosi, string descrizioneDiagnosi) {
            SelroRio.CVPService.chkPrescrizioneRequest inValue = new SelroRio.CVPService.chkPrescrizioneRequest();
            inValue.Body = new SelroRio.CVPService.chkPrescrizioneRequestBody();
            inValue.Body.datiOperatore = datiOperatore;
            inValue.Body.datiApplicativo = datiApplicativo;
            inValue.Body.assistito = assistito;
            inValue.Body.tipologia = tipologia;
            inValue.Body.dataPrescrizione = dataPrescrizione;
            inValue.Body.identificativoRicetta = identificativoRicetta;
            inValue.Body.iup = iup;
            inValue.Body.codMedicoSostituito = codMedicoSostituito;
            inValue.Body.codMedicoPrescrittore = codMedicoPrescrittore;
            inValue.Body.codEsenzione = codEsenzione;
            inValue.Body.annotazione = annotazione;
            inValue.Body.elencoPrestazioni = elencoPrestazioni;
            inValue.Body.flagCiclica = flagCiclica;
            inValue.Body.codBranca = codBranca;
            inValue.Body.relazioneRicovero = relazioneRicovero;
            inValue.Body.richiestaRicovero = richiestaRicovero;
            inValue.Body.versione = versione;
            inValue.Body.tipoRic = tipoRic;
            inValue.Body.oscuramDati = oscuramDati;
            inValue.Body.ricettaInterna = ricettaInterna;
            inValue.Body.tipoVisita = tipoVisita;
            inValue.Body.dispReg = dispReg;
            inValue.Body.indicazionePrescr = indicazionePrescr;
            inValue.Body.classePriorita = classePriorita;
            inValue.Body.codDiagnosi = codDiagnosi;
            inValue.Body.descrizioneDiagnosi = descrizioneDiagnosi;
            SelroRio.CVPService.chkPrescrizioneResponse retVal = ((SelroRio.CVPService.CVP)(this)).chkPrescrizione(inValue);
            return retVal.Body.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SelroRio.CVPService.setAnnullaErogazioneFarmResponse SelroRio.CVPService.CVP.setAnnullaErogazioneFarm(SelroRio.CVPService.setAnnullaErogazioneFarmRequest request) {
            return base.Channel.setAnnullaErogazioneFarm(request);
        }
        
        public SelroRio.CVPService.annullaErogazioneFarmResponse setAnnullaErogazioneFarm(SelroRio.CVPService.datiOperatore datiOperatore, SelroRio.CVPService.datiApplicativo datiApplicativo, string IUP, string versione, string codAnnullamento) {
            SelroRio.CVPService.setAnnullaErogazioneFarmRequest inValue = new SelroRio.CVPService.setAnnullaErogazioneFarmRequest();
            inValue.Body = new SelroRio.CVPService.setAnnullaErogazioneFarmRequestBody();
            inValue.Body.datiOperatore = datiOperatore;
            inValue.Body.datiApplicativo = datiApplicativo;
            inValue.Body.IUP = IUP;
            inValue.Body.versione = versione;
            inValue.Body.codAnnullamento = codAnnullamento;
            SelroRio.CVPService.setAnnullaErogazioneFarmResponse retVal = ((SelroRio.CVPService.CVP)(this)).setAnnullaErogazioneFarm(inValue);
            return retVal.Body.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SelroRio.CVPService.getPrescrizioniIdentificateResponse SelroRio.CVPService.CVP.getPrescrizioniIdentificate(SelroRio.CVPService.getPrescrizioniIdentificateRequest request) {
            return base.Channel.getPrescrizioniIdentificate(request);
        }
        
        public SelroRio.CVPService.prescrizioniIdentificateResponse getPrescrizioniIdentificate(SelroRio.CVPService.datiOperatore datiOperatore, SelroRio.CVPService.datiApplicativo datiApplicativo, string codStruttErog, string codFiscale, string codPrescrittore, string statoPrescr, string tipoPrescr, string dataEmissioneDal, string dataEmissioneAl, string dataErogazioneDal, string dataErogazioneAl, string versione) {
            SelroRio.CVPService.getPrescrizioniIdentificateRequest inValue = new SelroRio.CVPService.getPrescrizioniIdentificateRequest();
            inValue.Body = new SelroRio.CVPService.getPrescrizioniIdentificateRequestBody();
            inValue.Body.datiOperatore = datiOperatore;
            inValue.Body.datiApplicativo = datiApplicativo;
            inValue.Body.codStruttErog = codStruttErog;
            inValue.Body.codFiscale = codFiscale;
            inValue.Body.codPrescrittore = codPrescrittore;
            inValue.Body.statoPrescr = statoPrescr;
            inValue.Body.tipoPrescr = tipoPrescr;
            inValue.Body.dataEmissioneDal = dataEmissioneDal;
            inValue.Body.dataEmissioneAl = dataEmissioneAl;
            inValue.Body.dataErogazioneDal = dataErogazioneDal;
            inValue.Body.dataErogazioneAl = dataErogazioneAl;
            inValue.Body.versione = versione;
            SelroRio.CVPService.getPrescrizioniIdentificateResponse retVal = ((SelroRio.CVPService.CVP)(this)).getPrescrizioniIdentificate(inValue);
            return retVal.Body.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SelroRio.CVPService.setAnnullaErogazioneSpecResponse SelroRio.CVPService.CVP.setAnnullaErogazioneSpec(SelroRio.CVPService.setAnnullaErogazioneSpecRequest request) {
            return base.Channel.setAnnullaErogazioneSpec(request);
        }
        
        public SelroRio.CVPService.annullaErogazioneSpecResponse setAnnullaErogazioneSpec(SelroRio.CVPService.datiOperatore datiOperatore, SelroRio.CVPService.datiApplicativo datiApplicativo, string IUP, SelroRio.CVPService.elencoPrestazioniErog elencoPrestazioniErog, string versione, string codAnnullamento) {
            SelroRio.CVPService.setAnnullaErogazioneSpecRequest inValue = new SelroRio.CVPService.setAnnullaErogazioneSpecRequest();
            inValue.Body = new SelroRio.CVPService.setAnnullaErogazioneSpecRequestBody();
            inValue.Body.datiOperatore = datiOperatore;
            inValue.Body.datiApplicativo = datiApplicativo;
            inValue.Body.IUP = IUP;
            inValue.Body.elencoPrestazioniErog = elencoPrestazioniErog;
            inValue.Body.versione = versione;
            inValue.Body.codAnnullamento = codAnnullamento;
            SelroRio.CVPService.setAnnullaErogazioneSpecResponse retVal = ((SelroRio.CVPService.CVP)(this)).setAnnullaErogazioneSpec(inValue);
            return retVal.Body.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SelroRio.CVPService.setAnnullaPrescrizioneResponse SelroRio.CVPService.CVP.setAnnullaPrescrizione(SelroRio.CVPService.setAnnullaPrescrizioneRequest request) {
            return base.Channel.setAnnullaPrescrizione(request);
        }
        
        public SelroRio.CVPService.annullaPrescrizioneResponse setAnnullaPrescrizione(SelroRio.CVPService.datiOperatore datiOperatore, SelroRio.CVPService.datiApplicativo datiApplicativo, string identificativoPrescrizione, string versione) {
            SelroRio.CVPService.setAnnullaPrescrizioneRequest inValue = new SelroRio.CVPService.setAnnullaPrescrizioneRequest();
            inValue.Body = new SelroRio.CVPService.setAnnullaPrescrizioneRequestBody();
            inValue.Body.datiOperatore = datiOperatore;
            inValue.Body.datiApplicativo = datiApplicativo;
            inValue.Body.identificativoPrescrizione = identificativoPrescrizione;
            inValue.Body.versione = versione;
            SelroRio.CVPService.setAnnullaPrescrizioneResponse retVal = ((SelroRio.CVPService.CVP)(this)).setAnnullaPrescrizione(inValue);
            return retVal.Body.@return;
        }
    }
}
