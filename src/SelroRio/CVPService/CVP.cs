namespace SelroRio.CVPService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="www.sist.puglia.it/Schemas/PDD_SIST/SCATEL/", ConfigurationName="CVPService.CVP")]
    public interface CVP {
        [System.ServiceModel.OperationContractAttribute(Action="www.sist.puglia.it/Schemas/PDD_SIST/SCATEL/CVP/setRegistraErogazioneSpecRequest", ReplyAction="www.sist.puglia.it/Schemas/PDD_SIST/SCATEL/CVP/setRegistraErogazioneSpecResponse")]
        SelroRio.CVPService.setRegistraErogazioneSpecResponse setRegistraErogazioneSpec(SelroRio.CVPService.setRegistraErogazioneSpecRequest request);
        [System.ServiceModel.OperationContractAttribute(Action="www.sist.puglia.it/Schemas/PDD_SIST/SCATEL/CVP/setRegistraErogazioneFarmRequest", ReplyAction="www.sist.puglia.it/Schemas/PDD_SIST/SCATEL/CVP/setRegistraErogazioneFarmResponse")]
        SelroRio.CVPService.setRegistraErogazioneFarmResponse setRegistraErogazioneFarm(SelroRio.CVPService.setRegistraErogazioneFarmRequest request);
        [System.ServiceModel.OperationContractAttribute(Action="www.sist.puglia.it/Schemas/PDD_SIST/SCATEL/CVP/setSospendiErogazioneRilasciaPrescrizioneRequest", ReplyAction="www.sist.puglia.it/Schemas/PDD_SIST/SCATEL/CVP/setSospendiErogazioneRilasciaPrescrizioneResponse")]
        SelroRio.CVPService.setSospendiErogazioneRilasciaPrescrizioneResponse setSospendiErogazioneRilasciaPrescrizione(SelroRio.CVPService.setSospendiErogazioneRilasciaPrescrizioneRequest request);
        [System.ServiceModel.OperationContractAttribute(Action="www.sist.puglia.it/Schemas/PDD_SIST/SCATEL/CVP/getReportErogatoMensileRequest", ReplyAction="www.sist.puglia.it/Schemas/PDD_SIST/SCATEL/CVP/getReportErogatoMensileResponse")]
        SelroRio.CVPService.getReportErogatoMensileResponse getReportErogatoMensile(SelroRio.CVPService.getReportErogatoMensileRequest request);
        [System.ServiceModel.OperationContractAttribute(Action="www.sist.puglia.it/Schemas/PDD_SIST/SCATEL/CVP/setCambioStatoPrescrizioneRequest", ReplyAction="www.sist.puglia.it/Schemas/PDD_SIST/SCATEL/CVP/setCambioStatoPrescrizioneResponse")]
        SelroRio.CVPService.setCambioStatoPrescrizioneResponse setCambioStatoPrescrizione(SelroRio.CVPService.setCambioStatoPrescrizioneRequest request);
        [System.ServiceModel.OperationContractAttribute(Action="www.sist.puglia.it/Schemas/PDD_SIST/SCATEL/CVP/setRegistraPrescrizioneRequest", ReplyAction="www.sist.puglia.it/Schemas/PDD_SIST/SCATEL/CVP/setRegistraPrescrizioneResponse")]
        SelroRio.CVPService.setRegistraPrescrizioneResponse setRegistraPrescrizione(SelroRio.CVPService.setRegistraPrescrizioneRequest request);
        [System.ServiceModel.OperationContractAttribute(Action="www.sist.puglia.it/Schemas/PDD_SIST/SCATEL/CVP/getPrescrizioneIdentificataRequest", ReplyAction="www.sist.puglia.it/Schemas/PDD_SIST/SCATEL/CVP/getPrescrizioneIdentificataResponse")]
        SelroRio.CVPService.getPrescrizioneIdentificataResponse getPrescrizioneIdentificata(SelroRio.CVPService.getPrescrizioneIdentificataRequest request);
        [System.ServiceModel.OperationContractAttribute(Action="www.sist.puglia.it/Schemas/PDD_SIST/SCATEL/CVP/getPrescrizioneFirmataRequest", ReplyAction="www.sist.puglia.it/Schemas/PDD_SIST/SCATEL/CVP/getPrescrizioneFirmataResponse")]
        SelroRio.CVPService.getPrescrizioneFirmataResponse getPrescrizioneFirmata(SelroRio.CVPService.getPrescrizioneFirmataRequest request);
        [System.ServiceModel.OperationContractAttribute(Action="www.sist.puglia.it/Schemas/PDD_SIST/SCATEL/CVP/chkPrescrizioneRequest", ReplyAction="www.sist.puglia.it/Schemas/PDD_SIST/SCATEL/CVP/chkPrescrizioneResponse")]
        SelroRio.CVPService.chkPrescrizioneResponse chkPrescrizione(SelroRio.CVPService.chkPrescrizioneRequest request);
        [System.ServiceModel.OperationContractAttribute(Action="www.sist.puglia.it/Schemas/PDD_SIST/SCATEL/CVP/setAnnullaErogazioneFarmRequest", ReplyAction="www.sist.puglia.it/Schemas/PDD_SIST/SCATEL/CVP/setAnnullaErogazioneFarmResponse")]
        SelroRio.CVPService.setAnnullaErogazioneFarmResponse setAnnullaErogazioneFarm(SelroRio.CVPService.setAnnullaErogazioneFarmRequest request);
        [System.ServiceModel.OperationContractAttribute(Action="www.sist.puglia.it/Schemas/PDD_SIST/SCATEL/CVP/getPrescrizioniIdentificateRequest", ReplyAction="www.sist.puglia.it/Schemas/PDD_SIST/SCATEL/CVP/getPrescrizioniIdentificateResponse")]
        SelroRio.CVPService.getPrescrizioniIdentificateResponse getPrescrizioniIdentificate(SelroRio.CVPService.getPrescrizioniIdentificateRequest request);
        [System.ServiceModel.OperationContractAttribute(Action="www.sist.puglia.it/Schemas/PDD_SIST/SCATEL/CVP/setAnnullaErogazioneSpecRequest", ReplyAction="www.sist.puglia.it/Schemas/PDD_SIST/SCATEL/CVP/setAnnullaErogazioneSpecResponse")]
        SelroRio.CVPService.setAnnullaErogazioneSpecResponse setAnnullaErogazioneSpec(SelroRio.CVPService.setAnnullaErogazioneSpecRequest request);
        [System.ServiceModel.OperationContractAttribute(Action="www.sist.puglia.it/Schemas/PDD_SIST/SCATEL/CVP/setAnnullaPrescrizioneRequest", ReplyAction="www.sist.puglia.it/Schemas/PDD_SIST/SCATEL/CVP/setAnnullaPrescrizioneResponse")]
        SelroRio.CVPService.setAnnullaPrescrizioneResponse setAnnullaPrescrizione(SelroRio.CVPService.setAnnullaPrescrizioneRequest request);
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class setRegistraErogazioneSpecRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="setRegistraErogazioneSpec", Namespace="www.sist.puglia.it/Schemas/PDD_SIST/SCATEL/", Order=0)]
        public SelroRio.CVPService.setRegistraErogazioneSpecRequestBody Body;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class setRegistraErogazioneSpecResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="setRegistraErogazioneSpecResponse", Namespace="www.sist.puglia.it/Schemas/PDD_SIST/SCATEL/", Order=0)]
        public SelroRio.CVPService.setRegistraErogazioneSpecResponseBody Body;
    }
    [System.Runtime.Serialization.DataContractAttribute(Namespace="www.sist.puglia.it/Schemas/PDD_SIST/SCATEL/")]
    public class setRegistraErogazioneSpecResponseBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public registraErogazioneSpecResponse @return;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class setRegistraErogazioneFarmRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="setRegistraErogazioneFarm", Namespace="www.sist.puglia.it/Schemas/PDD_SIST/SCATEL/", Order=0)]
        public SelroRio.CVPService.setRegistraErogazioneFarmRequestBody Body;
    }
    [System.Runtime.Serialization.DataContractAttribute(Namespace="www.sist.puglia.it/Schemas/PDD_SIST/SCATEL/")]
    public class setRegistraErogazioneFarmRequestBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public datiOperatore datiOperatore;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public datiApplicativo datiApplicativo;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string erogazione;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string tipoOperazione;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string versione;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
        public string idTiket;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=6)]
        public prescrizioneDiff prescrizioneDiff;
        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public bool oscurato;
        [System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public bool salvaNelFascicolo;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class setRegistraErogazioneFarmResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="setRegistraErogazioneFarmResponse", Namespace="www.sist.puglia.it/Schemas/PDD_SIST/SCATEL/", Order=0)]
        public SelroRio.CVPService.setRegistraErogazioneFarmResponseBody Body;
    }
    [System.Runtime.Serialization.DataContractAttribute(Namespace="www.sist.puglia.it/Schemas/PDD_SIST/SCATEL/")]
    public class setRegistraErogazioneFarmResponseBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public registraErogazioneFarmResponse @return;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class setSospendiErogazioneRilasciaPrescrizioneRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="setSospendiErogazioneRilasciaPrescrizione", Namespace="www.sist.puglia.it/Schemas/PDD_SIST/SCATEL/", Order=0)]
        public SelroRio.CVPService.setSospendiErogazioneRilasciaPrescrizioneRequestBody Body;
    }
    [System.Runtime.Serialization.DataContractAttribute(Namespace="www.sist.puglia.it/Schemas/PDD_SIST/SCATEL/")]
    public class setSospendiErogazioneRilasciaPrescrizioneRequestBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public datiOperatore datiOperatore;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public datiApplicativo datiApplicativo;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string identificativoPrescrizione;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string cfAssistito;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string tipoOperazione;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class setSospendiErogazioneRilasciaPrescrizioneResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="setSospendiErogazioneRilasciaPrescrizioneResponse", Namespace="www.sist.puglia.it/Schemas/PDD_SIST/SCATEL/", Order=0)]
        public SelroRio.CVPService.setSospendiErogazioneRilasciaPrescrizioneResponseBody Body;
    }
    [System.Runtime.Serialization.DataContractAttribute(Namespace="www.sist.puglia.it/Schemas/PDD_SIST/SCATEL/")]
    public class setSospendiErogazioneRilasciaPrescrizioneResponseBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public sospendiErogazioneRilasciaPrescrizioneResponse @return;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class getReportErogatoMensileRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="getReportErogatoMensile", Namespace="www.sist.puglia.it/Schemas/PDD_SIST/SCATEL/", Order=0)]
        public SelroRio.CVPService.getReportErogatoMensileRequestBody Body;
    }
    [System.Runtime.Serialization.DataContractAttribute(Namespace="www.sist.puglia.it/Schemas/PDD_SIST/SCATEL/")]
    public class getReportErogatoMensileRequestBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public datiOperatore datiOperatore;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public datiApplicativo datiApplicativo;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string annoMese;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class getReportErogatoMensileResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="getReportErogatoMensileResponse", Namespace="www.sist.puglia.it/Schemas/PDD_SIST/SCATEL/", Order=0)]
        public SelroRio.CVPService.getReportErogatoMensileResponseBody Body;
    }
    [System.Runtime.Serialization.DataContractAttribute(Namespace="www.sist.puglia.it/Schemas/PDD_SIST/SCATEL/")]
    public class getReportErogatoMensileResponseBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public reportErogatoMensileResponse @return;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class setCambioStatoPrescrizioneRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="setCambioStatoPrescrizione", Namespace="www.sist.puglia.it/Schemas/PDD_SIST/SCATEL/", Order=0)]
        public SelroRio.CVPService.setCambioStatoPrescrizioneRequestBody Body;
    }
    [System.Runtime.Serialization.DataContractAttribute(Namespace="www.sist.puglia.it/Schemas/PDD_SIST/SCATEL/")]
    public class setCambioStatoPrescrizioneRequestBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public datiOperatore datiOperatore;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public datiApplicativo datiApplicativo;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string codStrutturaErogatrice;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string codNazionaleAziendaCup;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string codStatoPrescrizione;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
        public string dataRiferimento;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=6)]
        public string identificativoPrescrizione;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=7)]
        public string codiceFiscale;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=8)]
        public string versione;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class setCambioStatoPrescrizioneResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="setCambioStatoPrescrizioneResponse", Namespace="www.sist.puglia.it/Schemas/PDD_SIST/SCATEL/", Order=0)]
        public SelroRio.CVPService.setCambioStatoPrescrizioneResponseBody Body;
    }
    [System.Runtime.Serialization.DataContractAttribute(Namespace="www.sist.puglia.it/Schemas/PDD_SIST/SCATEL/")]
    public class setCambioStatoPrescrizioneResponseBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public cambioStatoPrescrizioneResponse @return;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class setRegistraPrescrizioneRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="setRegistraPrescrizione", Namespace="www.sist.puglia.it/Schemas/PDD_SIST/SCATEL/", Order=0)]
        public SelroRio.CVPService.setRegistraPrescrizioneRequestBody Body;
    }
    [System.Runtime.Serialization.DataContractAttribute(Namespace="www.sist.puglia.it/Schemas/PDD_SIST/SCATEL/")]
    public class setRegistraPrescrizioneRequestBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public datiOperatore datiOperatore;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public datiApplicativo datiApplicativo;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string prescrizione;
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public bool oscurato;
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public bool salvaNelFascicolo;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class setRegistraPrescrizioneResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="setRegistraPrescrizioneResponse", Namespace="www.sist.puglia.it/Schemas/PDD_SIST/SCATEL/", Order=0)]
        public SelroRio.CVPService.setRegistraPrescrizioneResponseBody Body;
    }
    [System.Runtime.Serialization.DataContractAttribute(Namespace="www.sist.puglia.it/Schemas/PDD_SIST/SCATEL/")]
    public class setRegistraPrescrizioneResponseBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public registraPrescrizioneResponse @return;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class getPrescrizioneIdentificataRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="getPrescrizioneIdentificata", Namespace="www.sist.puglia.it/Schemas/PDD_SIST/SCATEL/", Order=0)]
        public SelroRio.CVPService.getPrescrizioneIdentificataRequestBody Body;
    }
    [System.Runtime.Serialization.DataContractAttribute(Namespace="www.sist.puglia.it/Schemas/PDD_SIST/SCATEL/")]
    public class getPrescrizioneIdentificataRequestBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public datiOperatore datiOperatore;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public datiApplicativo datiApplicativo;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string codiceFiscale;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string codiceSanitario;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string identificativoRicetta;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
        public string versione;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=6)]
        public string tipoOperazione;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class getPrescrizioneIdentificataResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="getPrescrizioneIdentificataResponse", Namespace="www.sist.puglia.it/Schemas/PDD_SIST/SCATEL/", Order=0)]
        public SelroRio.CVPService.getPrescrizioneIdentificataResponseBody Body;
    }
    [System.Runtime.Serialization.DataContractAttribute(Namespace="www.sist.puglia.it/Schemas/PDD_SIST/SCATEL/")]
    public class getPrescrizioneIdentificataResponseBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public prescrizioneIdentificataResponse @return;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class getPrescrizioneFirmataRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="getPrescrizioneFirmata", Namespace="www.sist.puglia.it/Schemas/PDD_SIST/SCATEL/", Order=0)]
        public SelroRio.CVPService.getPrescrizioneFirmataRequestBody Body;
    }
    [System.Runtime.Serialization.DataContractAttribute(Namespace="www.sist.puglia.it/Schemas/PDD_SIST/SCATEL/")]
    public class getPrescrizioneFirmataRequestBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public datiOperatore datiOperatore;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public datiApplicativo datiApplicativo;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string codiceFiscale;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string codiceSanitario;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string identificativoRicetta;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
        public string versione;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class getPrescrizioneFirmataResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="getPrescrizioneFirmataResponse", Namespace="www.sist.puglia.it/Schemas/PDD_SIST/SCATEL/", Order=0)]
        public SelroRio.CVPService.getPrescrizioneFirmataResponseBody Body;
    }
    [System.Runtime.Serialization.DataContractAttribute(Namespace="www.sist.puglia.it/Schemas/PDD_SIST/SCATEL/")]
    public class getPrescrizioneFirmataResponseBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public prescrizioneFirmataResponse @return;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class chkPrescrizioneRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="chkPrescrizione", Namespace="www.sist.puglia.it/Schemas/PDD_SIST/SCATEL/", Order=0)]
        public SelroRio.CVPService.chkPrescrizioneRequestBody Body;
    }
    [System.Runtime.Serialization.DataContractAttribute(Namespace="www.sist.puglia.it/Schemas/PDD_SIST/SCATEL/")]
    public class chkPrescrizioneRequestBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public datiOperatore datiOperatore;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public datiApplicativo datiApplicativo;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public assistitoPrescrizione assistito;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string tipologia;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string dataPrescrizione;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
        public string identificativoRicetta;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=6)]
        public string iup;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=7)]
        public string codMedicoSostituito;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=8)]
        public string codMedicoPrescrittore;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=9)]
        public string codEsenzione;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=10)]
        public string annotazione;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=11)]
        public prestazioniPrescritte elencoPrestazioni;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=12)]
        public string flagCiclica;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=13)]
        public string codBranca;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=14)]
        public string relazioneRicovero;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=15)]
        public string richiestaRicovero;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=16)]
        public string versione;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=17)]
        public string tipoRic;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=18)]
        public string oscuramDati;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=19)]
        public string ricettaInterna;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=20)]
        public string tipoVisita;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=21)]
        public string dispReg;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=22)]
        public string indicazionePrescr;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=23)]
        public string classePriorita;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=24)]
        public string codDiagnosi;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=25)]
        public string descrizioneDiagnosi;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class chkPrescrizioneResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="chkPrescrizioneResponse", Namespace="www.sist.puglia.it/Schemas/PDD_SIST/SCATEL/", Order=0)]
        public SelroRio.CVPService.chkPrescrizioneResponseBody Body;
    }
    [System.Runtime.Serialization.DataContractAttribute(Namespace="www.sist.puglia.it/Schemas/PDD_SIST/SCATEL/")]
    public class chkPrescrizioneResponseBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public checkPrescrizioneResponse @return;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class setAnnullaErogazioneFarmRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="setAnnullaErogazioneFarm", Namespace="www.sist.puglia.it/Schemas/PDD_SIST/SCATEL/", Order=0)]
        public SelroRio.CVPService.setAnnullaErogazioneFarmRequestBody Body;
    }
    [System.Runtime.Serialization.DataContractAttribute(Namespace="www.sist.puglia.it/Schemas/PDD_SIST/SCATEL/")]
    public class setAnnullaErogazioneFarmRequestBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public datiOperatore datiOperatore;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public datiApplicativo datiApplicativo;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string IUP;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string versione;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string codAnnullamento;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class setAnnullaErogazioneFarmResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="setAnnullaErogazioneFarmResponse", Namespace="www.sist.puglia.it/Schemas/PDD_SIST/SCATEL/", Order=0)]
        public SelroRio.CVPService.setAnnullaErogazioneFarmResponseBody Body;
    }
    [System.Runtime.Serialization.DataContractAttribute(Namespace="www.sist.puglia.it/Schemas/PDD_SIST/SCATEL/")]
    public class setAnnullaErogazioneFarmResponseBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public annullaErogazioneFarmResponse @return;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class getPrescrizioniIdentificateRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="getPrescrizioniIdentificate", Namespace="www.sist.puglia.it/Schemas/PDD_SIST/SCATEL/", Order=0)]
        public SelroRio.CVPService.getPrescrizioniIdentificateRequestBody Body;
    }
    [System.Runtime.Serialization.DataContractAttribute(Namespace="www.sist.puglia.it/Schemas/PDD_SIST/SCATEL/")]
    public class getPrescrizioniIdentificateRequestBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public datiOperatore datiOperatore;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public datiApplicativo datiApplicativo;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string codStruttErog;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string codFiscale;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string codPrescrittore;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
        public string statoPrescr;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=6)]
        public string tipoPrescr;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=7)]
        public string dataEmissioneDal;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=8)]
        public string dataEmissioneAl;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=9)]
        public string dataErogazioneDal;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=10)]
        public string dataErogazioneAl;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=11)]
        public string versione;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class getPrescrizioniIdentificateResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="getPrescrizioniIdentificateResponse", Namespace="www.sist.puglia.it/Schemas/PDD_SIST/SCATEL/", Order=0)]
        public SelroRio.CVPService.getPrescrizioniIdentificateResponseBody Body;
    }
    [System.Runtime.Serialization.DataContractAttribute(Namespace="www.sist.puglia.it/Schemas/PDD_SIST/SCATEL/")]
    public class getPrescrizioniIdentificateResponseBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public prescrizioniIdentificateResponse @return;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class setAnnullaErogazioneSpecRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="setAnnullaErogazioneSpec", Namespace="www.sist.puglia.it/Schemas/PDD_SIST/SCATEL/", Order=0)]
        public SelroRio.CVPService.setAnnullaErogazioneSpecRequestBody Body;
    }
    [System.Runtime.Serialization.DataContractAttribute(Namespace="www.sist.puglia.it/Schemas/PDD_SIST/SCATEL/")]
    public class setAnnullaErogazioneSpecRequestBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public datiOperatore datiOperatore;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public datiApplicativo datiApplicativo;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string IUP;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public elencoPrestazioniErog elencoPrestazioniErog;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string versione;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
        public string codAnnullamento;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class setAnnullaErogazioneSpecResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="setAnnullaErogazioneSpecResponse", Namespace="www.sist.puglia.it/Schemas/PDD_SIST/SCATEL/", Order=0)]
        public SelroRio.CVPService.setAnnullaErogazioneSpecResponseBody Body;
    }
    [System.Runtime.Serialization.DataContractAttribute(Namespace="www.sist.puglia.it/Schemas/PDD_SIST/SCATEL/")]
    public class setAnnullaErogazioneSpecResponseBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public annullaErogazioneSpecResponse @return;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class setAnnullaPrescrizioneRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="setAnnullaPrescrizione", Namespace="www.sist.puglia.it/Schemas/PDD_SIST/SCATEL/", Order=0)]
        public SelroRio.CVPService.setAnnullaPrescrizioneRequestBody Body;
    }
    [System.Runtime.Serialization.DataContractAttribute(Namespace="www.sist.puglia.it/Schemas/PDD_SIST/SCATEL/")]
    public class setAnnullaPrescrizioneRequestBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public datiOperatore datiOperatore;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public datiApplicativo datiApplicativo;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string identificativoPrescrizione;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string versione;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class setAnnullaPrescrizioneResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="setAnnullaPrescrizioneResponse", Namespace="www.sist.puglia.it/Schemas/PDD_SIST/SCATEL/", Order=0)]
        public SelroRio.CVPService.setAnnullaPrescrizioneResponseBody Body;
    }
    [System.Runtime.Serialization.DataContractAttribute(Namespace="www.sist.puglia.it/Schemas/PDD_SIST/SCATEL/")]
    public class setAnnullaPrescrizioneResponseBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public annullaPrescrizioneResponse @return;
    }
}
