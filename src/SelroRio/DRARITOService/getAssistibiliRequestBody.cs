namespace SelroRio.DRARITOService {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="www.sist.puglia.it/Schemas/PDD_SIST/SCATEL/")]
    public class getAssistibiliRequestBody : object {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public datiOperatore datiOperatore;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public datiApplicativo datiApplicativo;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string codFiscale;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string codSanitario;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public filtroGrp filtro_grp;
        
        public getAssistibiliRequestBody() {
        }
        
        public getAssistibiliRequestBody(datiOperatore datiOperatore, datiApplicativo datiApplicativo, string codFiscale, string codSanitario, filtroGrp filtro_grp) {
            this.datiOperatore = datiOperatore;
            this.datiApplicativo = datiApplicativo;
            this.codFiscale = codFiscale;
            this.codSanitario = codSanitario;
            this.filtro_grp = filtro_grp;
        }
    }
}
