namespace SelroRio.CVPService {
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="www.sist.puglia.it/Schemas/PDD_SIST/SCATEL/")]
    public class setRegistraErogazioneSpecRequestBody {
        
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order = 8)]
        public bool salvaNelFascicolo;
        
        public setRegistraErogazioneSpecRequestBody() {
        }
        
        public setRegistraErogazioneSpecRequestBody(datiOperatore datiOperatore, datiApplicativo datiApplicativo, string erogazione, string tipoOperazione, string versione, string idTiket, prescrizioneDiff prescrizioneDiff, bool oscurato, bool salvaNelFascicolo) {
            this.datiOperatore = datiOperatore;
            this.datiApplicativo = datiApplicativo;
            this.erogazione = erogazione;
            this.tipoOperazione = tipoOperazione;
            this.versione = versione;
            this.idTiket = idTiket;
            this.prescrizioneDiff = prescrizioneDiff;
            this.oscurato = oscurato;
            this.salvaNelFascicolo = salvaNelFascicolo;
        }
    }
}
