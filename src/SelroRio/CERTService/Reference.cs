namespace SelroRio.CERTService {
    using System.Runtime.Serialization;

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="www.sist.puglia.it/Schemas/PDD_SIST/SCATEL/")]
    public class registrareCertificatiRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public SelroRio.CERTService.datiOperatore datiOperatore;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public SelroRio.CERTService.datiApplicativo datiApplicativo;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public byte[] cdaDocument;
        
        public registrareCertificatiRequestBody() {
        }
        
        public registrareCertificatiRequestBody(SelroRio.CERTService.datiOperatore datiOperatore, SelroRio.CERTService.datiApplicativo datiApplicativo, byte[] cdaDocument) {
            this.datiOperatore = datiOperatore;
            this.datiApplicativo = datiApplicativo;
            this.cdaDocument = cdaDocument;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="www.sist.puglia.it/Schemas/PDD_SIST/SCATEL/")]
    public class annullareCertificatoRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public SelroRio.CERTService.datiOperatore datiOperatore;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public SelroRio.CERTService.datiApplicativo datiApplicativo;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string idProtocolloCertificato;
        
        public annullareCertificatoRequestBody() {
        }
        
        public annullareCertificatoRequestBody(SelroRio.CERTService.datiOperatore datiOperatore, SelroRio.CERTService.datiApplicativo datiApplicativo, string idProtocolloCertificato) {
            this.datiOperatore = datiOperatore;
            this.datiApplicativo = datiApplicativo;
            this.idProtocolloCertificato = idProtocolloCertificato;
        }
    }
}
