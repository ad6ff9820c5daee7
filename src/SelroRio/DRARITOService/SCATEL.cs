namespace SelroRio.DRARITOService {
    

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="esenzioneListaEsenti", Namespace="www.sist.puglia.it/Schemas/PDD_SIST/SCATEL/")]
    public class esenzioneListaEsenti : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string codAreaCompetenzaField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string codiceField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string dataFineField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string dataInizioField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string descrizioneField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private SelroRio.DRARITOService.elencoPrestazioniCorrelateListaEsenti elencoPrestazioniCorrelateField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string codAreaCompetenza {
            get {
                return this.codAreaCompetenzaField;
            }
            set {
                if ((object.ReferenceEquals(this.codAreaCompetenzaField, value) != true)) {
                    this.codAreaCompetenzaField = value;
                    this.RaisePropertyChanged("codAreaCompetenza");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string codice {
            get {
                return this.codiceField;
            }
            set {
                if ((object.ReferenceEquals(this.codiceField, value) != true)) {
                    this.codiceField = value;
                    this.RaisePropertyChanged("codice");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string dataFine {
            get {
                return this.dataFineField;
            }
            set {
                if ((object.ReferenceEquals(this.dataFineField, value) != true)) {
                    this.dataFineField = value;
                    this.RaisePropertyChanged("dataFine");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string dataInizio {
            get {
                return this.dataInizioField;
            }
            set {
                if ((object.ReferenceEquals(this.dataInizioField, value) != true)) {
                    this.dataInizioField = value;
                    this.RaisePropertyChanged("dataInizio");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string descrizione {
            get {
                return this.descrizioneField;
            }
            set {
                if ((object.ReferenceEquals(this.descrizioneField, value) != true)) {
                    this.descrizioneField = value;
                    this.RaisePropertyChanged("descrizione");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public SelroRio.DRARITOService.elencoPrestazioniCorrelateListaEsenti elencoPrestazioniCorrelate {
            get {
                return this.elencoPrestazioniCorrelateField;
            }
            set {
                if ((object.ReferenceEquals(this.elencoPrestazioniCorrelateField, value) != true)) {
                    this.elencoPrestazioniCorrelateField = value;
                    this.RaisePropertyChanged("elencoPrestazioniCorrelate");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="elencoPrestazioniCorrelateListaEsenti", Namespace="www.sist.puglia.it/Schemas/PDD_SIST/SCATEL/", ItemName="prestazione")]
    public class elencoPrestazioniCorrelateListaEsenti : System.Collections.Generic.List<SelroRio.DRARITOService.prestazioneListaEsenti> {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="prestazioneListaEsenti", Namespace="www.sist.puglia.it/Schemas/PDD_SIST/SCATEL/")]
    public class prestazioneListaEsenti : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string codPrestazioneField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string codPrestazione {
            get {
                return this.codPrestazioneField;
            }
            set {
                if ((object.ReferenceEquals(this.codPrestazioneField, value) != true)) {
                    this.codPrestazioneField = value;
                    this.RaisePropertyChanged("codPrestazione");
                }
            }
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
