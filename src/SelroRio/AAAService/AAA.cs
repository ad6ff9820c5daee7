namespace SelroRio.AAAService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="www.sist.puglia.it/Schemas/PDD_SIST/SCATEL/", ConfigurationName="AAAService.AAA")]
    public interface AAA {
        [System.ServiceModel.OperationContractAttribute(Action="www.sist.puglia.it/Schemas/PDD_SIST/SCATEL/AAA/getRuoliStruttureOperatoreRequest", ReplyAction="www.sist.puglia.it/Schemas/PDD_SIST/SCATEL/AAA/getRuoliStruttureOperatoreResponse")]
        SelroRio.AAAService.getRuoliStruttureOperatoreResponse getRuoliStruttureOperatore(SelroRio.AAAService.getRuoliStruttureOperatoreRequest request);
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class getRuoliStruttureOperatoreRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="getRuoliStruttureOperatore", Namespace="www.sist.puglia.it/Schemas/PDD_SIST/SCATEL/", Order=0)]
        public SelroRio.AAAService.getRuoliStruttureOperatoreRequestBody Body;
    }
    [System.Runtime.Serialization.DataContractAttribute(Namespace="www.sist.puglia.it/Schemas/PDD_SIST/SCATEL/")]
    public class getRuoliStruttureOperatoreRequestBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string codiceFiscale;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class getRuoliStruttureOperatoreResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="getRuoliStruttureOperatoreResponse", Namespace="www.sist.puglia.it/Schemas/PDD_SIST/SCATEL/", Order=0)]
        public SelroRio.AAAService.getRuoliStruttureOperatoreResponseBody Body;
    }
    [System.Runtime.Serialization.DataContractAttribute(Namespace="www.sist.puglia.it/Schemas/PDD_SIST/SCATEL/")]
    public class getRuoliStruttureOperatoreResponseBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public ruoliStruttureOperatoreResponse @return;
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class AAAClient : System.ServiceModel.ClientBase<SelroRio.AAAService.AAA>, SelroRio.AAAService.AAA {
        public AAAClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SelroRio.AAAService.getRuoliStruttureOperatoreResponse SelroRio.AAAService.AAA.getRuoliStruttureOperatore(SelroRio.AAAService.getRuoliStruttureOperatoreRequest request) {
            return base.Channel.getRuoliStruttureOperatore(request);
        }
        public SelroRio.AAAService.ruoliStruttureOperatoreResponse getRuoliStruttureOperatore(string codiceFiscale) {
            SelroRio.AAAService.getRuoliStruttureOperatoreRequest inValue = new SelroRio.AAAService.getRuoliStruttureOperatoreRequest();
            inValue.Body = new SelroRio.AAAService.getRuoliStruttureOperatoreRequestBody();
            inValue.Body.codiceFiscale = codiceFiscale;
            SelroRio.AAAService.getRuoliStruttureOperatoreResponse retVal = ((SelroRio.AAAService.AAA)(this)).getRuoliStruttureOperatore(inValue);
            return retVal.Body.@return;
        }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ruoliStruttureOperatoreResponse", Namespace="www.sist.puglia.it/Schemas/PDD_SIST/SCATEL/")]
    [System.SerializableAttribute()]
    public class ruoliStruttureOperatoreResponse : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private elencoIncarichi elencoIncarichiField;
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get { return this.extensionDataField; }
            set { this.extensionDataField = value; }
        }
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public elencoIncarichi elencoIncarichi {
            get { return this.elencoIncarichiField; }
            set { if ((object.ReferenceEquals(this.elencoIncarichiField, value) != true)) { this.elencoIncarichiField = value; this.RaisePropertyChanged("elencoIncarichi"); } }
        }
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="elencoIncarichi", Namespace="www.sist.puglia.it/Schemas/PDD_SIST/SCATEL/", ItemName="incarico")]
    [System.SerializableAttribute()]
    public class elencoIncarichi : System.Collections.Generic.List<SelroRio.AAAService.incarico> {
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="incarico", Namespace="www.sist.puglia.it/Schemas/PDD_SIST/SCATEL/")]
    [System.SerializableAttribute()]
    public class incarico : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string codAmministrazioneField;
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string codRuoloIstituzionaleField;
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string codStrutturaField;
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string descAmministrazioneField;
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string descRuoloIstituzionaleField;
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string descStrutturaField;
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get { return this.extensionDataField; }
            set { this.extensionDataField = value; }
        }
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string codAmministrazione {
            get { return this.codAmministrazioneField; }
            set { if ((object.ReferenceEquals(this.codAmministrazioneField, value) != true)) { this.codAmministrazioneField = value; this.RaisePropertyChanged("codAmministrazione"); } }
        }
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string codRuoloIstituzionale {
            get { return this.codRuoloIstituzionaleField; }
            set { if ((object.ReferenceEquals(this.codRuoloIstituzionaleField, value) != true)) { this.codRuoloIstituzionaleField = value; this.RaisePropertyChanged("codRuoloIstituzionale"); } }
        }
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string codStruttura {
            get { return this.codStrutturaField; }
            set { if ((object.ReferenceEquals(this.codStrutturaField, value) != true)) { this.codStrutturaField = value; this.RaisePropertyChanged("codStruttura"); } }
        }
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string descAmministrazione {
            get { return this.descAmministrazioneField; }
            set { if ((object.ReferenceEquals(this.descAmministrazioneField, value) != true)) { this.descAmministrazioneField = value; this.RaisePropertyChanged("descAmministrazione"); } }
        }
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string descRuoloIstituzionale {
            get { return this.descRuoloIstituzionaleField; }
            set { if ((object.ReferenceEquals(this.descRuoloIstituzionaleField, value) != true)) { this.descRuoloIstituzionaleField = value; this.RaisePropertyChanged("descRuoloIstituzionale"); } }
        }
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string descStruttura {
            get { return this.descStrutturaField; }
            set { if ((object.ReferenceEquals(this.descStrutturaField, value) != true)) { this.descStrutturaField = value; this.RaisePropertyChanged("descStruttura"); } }
        }
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
