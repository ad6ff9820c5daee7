namespace SelroRio.DRARITOService {
    

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="assistibileGetAssistibileInAnagrafe", Namespace="www.sist.puglia.it/Schemas/PDD_SIST/SCATEL/")]
    public class assistibileGetAssistibileInAnagrafe : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string codFiscaleField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string codISTATCittadinanzaField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string codIstatComuneDomicilioField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string codIstatComuneNascitaField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string codIstatComuneResidenzaField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string codSanitarioField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string codTipoAssistibileField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string cognomeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string comuneDomicilioField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string comuneNascitaField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string comuneResidenzaField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string dataNascitaField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private SelroRio.DRARITOService.datiIscrizioneUSL datiIscrizioneUSLField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private SelroRio.DRARITOService.datiSceltaMedico datiSceltaMedicoField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string descCittadinanzaField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string indDomicilioField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string indResidenzaField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string nomeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string sessoField;
        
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
        public string codFiscale {
            get {
                return this.codFiscaleField;
            }
            set {
                if ((object.ReferenceEquals(this.codFiscaleField, value) != true)) {
                    this.codFiscaleField = value;
                    this.RaisePropertyChanged("codFiscale");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string codISTATCittadinanza {
            get {
                return this.codISTATCittadinanzaField;
            }
            set {
                if ((object.ReferenceEquals(this.codISTATCittadinanzaField, value) != true)) {
                    this.codISTATCittadinanzaField = value;
                    this.RaisePropertyChanged("codISTATCittadinanza");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string codIstatComuneDomicilio {
            get {
                return this.codIstatComuneDomicilioField;
            }
            set {
                if ((object.ReferenceEquals(this.codIstatComuneDomicilioField, value) != true)) {
                    this.codIstatComuneDomicilioField = value;
                    this.RaisePropertyChanged("codIstatComuneDomicilio");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string codIstatComuneNascita {
            get {
                return this.codIstatComuneNascitaField;
            }
            set {
                if ((object.ReferenceEquals(this.codIstatComuneNascitaField, value) != true)) {
                    this.codIstatComuneNascitaField = value;
                    this.RaisePropertyChanged("codIstatComuneNascita");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string codIstatComuneResidenza {
            get {
                return this.codIstatComuneResidenzaField;
            }
            set {
                if ((object.ReferenceEquals(this.codIstatComuneResidenzaField, value) != true)) {
                    this.codIstatComuneResidenzaField = value;
                    this.RaisePropertyChanged("codIstatComuneResidenza");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string codSanitario {
            get {
                return this.codSanitarioField;
            }
            set {
                if ((object.ReferenceEquals(this.codSanitarioField, value) != true)) {
                    this.codSanitarioField = value;
                    this.RaisePropertyChanged("codSanitario");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string codTipoAssistibile {
            get {
                return this.codTipoAssistibileField;
            }
            set {
                if ((object.ReferenceEquals(this.codTipoAssistibileField, value) != true)) {
                    this.codTipoAssistibileField = value;
                    this.RaisePropertyChanged("codTipoAssistibile");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string cognome {
            get {
                return this.cognomeField;
            }
            set {
                if ((object.ReferenceEquals(this.cognomeField, value) != true)) {
                    this.cognomeField = value;
                    this.RaisePropertyChanged("cognome");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string comuneDomicilio {
            get {
                return this.comuneDomicilioField;
            }
            set {
                if ((object.ReferenceEquals(this.comuneDomicilioField, value) != true)) {
                    this.comuneDomicilioField = value;
                    this.RaisePropertyChanged("comuneDomicilio");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string comuneNascita {
            get {
                return this.comuneNascitaField;
            }
            set {
                if ((object.ReferenceEquals(this.comuneNascitaField, value) != true)) {
                    this.comuneNascitaField = value;
                    this.RaisePropertyChanged("comuneNascita");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string comuneResidenza {
            get {
                return this.comuneResidenzaField;
            }
            set {
                if ((object.ReferenceEquals(this.comuneResidenzaField, value) != true)) {
                    this.comuneResidenzaField = value;
                    this.RaisePropertyChanged("comuneResidenza");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string dataNascita {
            get {
                return this.dataNascitaField;
            }
            set {
                if ((object.ReferenceEquals(this.dataNascitaField, value) != true)) {
                    this.dataNascitaField = value;
                    this.RaisePropertyChanged("dataNascita");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public SelroRio.DRARITOService.datiIscrizioneUSL datiIscrizioneUSL {
            get {
                return this.datiIscrizioneUSLField;
            }
            set {
                if ((object.ReferenceEquals(this.datiIscrizioneUSLField, value) != true)) {
                    this.datiIscrizioneUSLField = value;
                    this.RaisePropertyChanged("datiIscrizioneUSL");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public SelroRio.DRARITOService.datiSceltaMedico datiSceltaMedico {
            get {
                return this.datiSceltaMedicoField;
            }
            set {
                if ((object.ReferenceEquals(this.datiSceltaMedicoField, value) != true)) {
                    this.datiSceltaMedicoField = value;
                    this.RaisePropertyChanged("datiSceltaMedico");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string descCittadinanza {
            get {
                return this.descCittadinanzaField;
            }
            set {
                if ((object.ReferenceEquals(this.descCittadinanzaField, value) != true)) {
                    this.descCittadinanzaField = value;
                    this.RaisePropertyChanged("descCittadinanza");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string indDomicilio {
            get {
                return this.indDomicilioField;
            }
            set {
                if ((object.ReferenceEquals(this.indDomicilioField, value) != true)) {
                    this.indDomicilioField = value;
                    this.RaisePropertyChanged("indDomicilio");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string indResidenza {
            get {
                return this.indResidenzaField;
            }
            set {
                if ((object.ReferenceEquals(this.indResidenzaField, value) != true)) {
                    this.indResidenzaField = value;
                    this.RaisePropertyChanged("indResidenza");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string nome {
            get {
                return this.nomeField;
            }
            set {
                if ((object.ReferenceEquals(this.nomeField, value) != true)) {
                    this.nomeField = value;
                    this.RaisePropertyChanged("nome");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string sesso {
            get {
                return this.sessoField;
            }
            set {
                if ((object.ReferenceEquals(this.sessoField, value) != true)) {
                    this.sessoField = value;
                    this.RaisePropertyChanged("sesso");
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
    [System.Runtime.Serialization.DataContractAttribute(Name="datiIscrizioneUSL", Namespace="www.sist.puglia.it/Schemas/PDD_SIST/SCATEL/")]
    public class datiIscrizioneUSL : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string codMotivoFineIscrizioneField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string codMotivoIscrizioneField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string codNazionaleUSLField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string dataFineIscrizioneField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string dataInizioIscrizioneField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string denominazioneUSLField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string descMotivoFineIscrizioneField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string descMotivoIscrizioneField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string flagIscrizioneTemporaneaField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string siglaUSLField;
        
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
        public string codMotivoFineIscrizione {
            get {
                return this.codMotivoFineIscrizioneField;
            }
            set {
                if ((object.ReferenceEquals(this.codMotivoFineIscrizioneField, value) != true)) {
                    this.codMotivoFineIscrizioneField = value;
                    this.RaisePropertyChanged("codMotivoFineIscrizione");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string codMotivoIscrizione {
            get {
                return this.codMotivoIscrizioneField;
            }
            set {
                if ((object.ReferenceEquals(this.codMotivoIscrizioneField, value) != true)) {
                    this.codMotivoIscrizioneField = value;
                    this.RaisePropertyChanged("codMotivoIscrizione");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string codNazionaleUSL {
            get {
                return this.codNazionaleUSLField;
            }
            set {
                if ((object.ReferenceEquals(this.codNazionaleUSLField, value) != true)) {
                    this.codNazionaleUSLField = value;
                    this.RaisePropertyChanged("codNazionaleUSL");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string dataFineIscrizione {
            get {
                return this.dataFineIscrizioneField;
            }
            set {
                if ((object.ReferenceEquals(this.dataFineIscrizioneField, value) != true)) {
                    this.dataFineIscrizioneField = value;
                    this.RaisePropertyChanged("dataFineIscrizione");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string dataInizioIscrizione {
            get {
                return this.dataInizioIscrizioneField;
            }
            set {
                if ((object.ReferenceEquals(this.dataInizioIscrizioneField, value) != true)) {
                    this.dataInizioIscrizioneField = value;
                    this.RaisePropertyChanged("dataInizioIscrizione");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string denominazioneUSL {
            get {
                return this.denominazioneUSLField;
            }
            set {
                if ((object.ReferenceEquals(this.denominazioneUSLField, value) != true)) {
                    this.denominazioneUSLField = value;
                    this.RaisePropertyChanged("denominazioneUSL");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string descMotivoFineIscrizione {
            get {
                return this.descMotivoFineIscrizioneField;
            }
            set {
                if ((object.ReferenceEquals(this.descMotivoFineIscrizioneField, value) != true)) {
                    this.descMotivoFineIscrizioneField = value;
                    this.RaisePropertyChanged("descMotivoFineIscrizione");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string descMotivoIscrizione {
            get {
                return this.descMotivoIscrizioneField;
            }
            set {
                if ((object.ReferenceEquals(this.descMotivoIscrizioneField, value) != true)) {
                    this.descMotivoIscrizioneField = value;
                    this.RaisePropertyChanged("descMotivoIscrizione");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string flagIscrizioneTemporanea {
            get {
                return this.flagIscrizioneTemporaneaField;
            }
            set {
                if ((object.ReferenceEquals(this.flagIscrizioneTemporaneaField, value) != true)) {
                    this.flagIscrizioneTemporaneaField = value;
                    this.RaisePropertyChanged("flagIscrizioneTemporanea");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string siglaUSL {
            get {
                return this.siglaUSLField;
            }
            set {
                if ((object.ReferenceEquals(this.siglaUSLField, value) != true)) {
                    this.siglaUSLField = value;
                    this.RaisePropertyChanged("siglaUSL");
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
    [System.Runtime.Serialization.DataContractAttribute(Name="datiSceltaMedico", Namespace="www.sist.puglia.it/Schemas/PDD_SIST/SCATEL/")]
    public class datiSceltaMedico : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string codMotivoFineSceltaField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string codMotivoInizioSceltaField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string codiceMedicoField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string cognomeMedicoField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string dataFineSceltaField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string dataInizioSceltaField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string descrizioneMotivoFineSceltaField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string descrizioneMotivoInizioSceltaField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string nomeMedicoField;
        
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
        public string codMotivoFineScelta {
            get {
                return this.codMotivoFineSceltaField;
            }
            set {
                if ((object.ReferenceEquals(this.codMotivoFineSceltaField, value) != true)) {
                    this.codMotivoFineSceltaField = value;
                    this.RaisePropertyChanged("codMotivoFineScelta");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string codMotivoInizioScelta {
            get {
                return this.codMotivoInizioSceltaField;
            }
            set {
                if ((object.ReferenceEquals(this.codMotivoInizioSceltaField, value) != true)) {
                    this.codMotivoInizioSceltaField = value;
                    this.RaisePropertyChanged("codMotivoInizioScelta");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string codiceMedico {
            get {
                return this.codiceMedicoField;
            }
            set {
                if ((object.ReferenceEquals(this.codiceMedicoField, value) != true)) {
                    this.codiceMedicoField = value;
                    this.RaisePropertyChanged("codiceMedico");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string cognomeMedico {
            get {
                return this.cognomeMedicoField;
            }
            set {
                if ((object.ReferenceEquals(this.cognomeMedicoField, value) != true)) {
                    this.cognomeMedicoField = value;
                    this.RaisePropertyChanged("cognomeMedico");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string dataFineScelta {
            get {
                return this.dataFineSceltaField;
            }
            set {
                if ((object.ReferenceEquals(this.dataFineSceltaField, value) != true)) {
                    this.dataFineSceltaField = value;
                    this.RaisePropertyChanged("dataFineScelta");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string dataInizioScelta {
            get {
                return this.dataInizioSceltaField;
            }
            set {
                if ((object.ReferenceEquals(this.dataInizioSceltaField, value) != true)) {
                    this.dataInizioSceltaField = value;
                    this.RaisePropertyChanged("dataInizioScelta");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string descrizioneMotivoFineScelta {
            get {
                return this.descrizioneMotivoFineSceltaField;
            }
            set {
                if ((object.ReferenceEquals(this.descrizioneMotivoFineSceltaField, value) != true)) {
                    this.descrizioneMotivoFineSceltaField = value;
                    this.RaisePropertyChanged("descrizioneMotivoFineScelta");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string descrizioneMotivoInizioScelta {
            get {
                return this.descrizioneMotivoInizioSceltaField;
            }
            set {
                if ((object.ReferenceEquals(this.descrizioneMotivoInizioSceltaField, value) != true)) {
                    this.descrizioneMotivoInizioSceltaField = value;
                    this.RaisePropertyChanged("descrizioneMotivoInizioScelta");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string nomeMedico {
            get {
                return this.nomeMedicoField;
            }
            set {
                if ((object.ReferenceEquals(this.nomeMedicoField, value) != true)) {
                    this.nomeMedicoField = value;
                    this.RaisePropertyChanged("nomeMedico");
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
    [System.Runtime.Serialization.DataContractAttribute(Name="esenzioniAttiveResponse", Namespace="www.sist.puglia.it/Schemas/PDD_SIST/SCATEL/")]
    public class esenzioniAttiveResponse : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private SelroRio.DRARITOService.elencoGruppi elencoGruppiField;
        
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
        public SelroRio.DRARITOService.elencoGruppi elencoGruppi {
            get {
                return this.elencoGruppiField;
            }
            set {
                if ((object.ReferenceEquals(this.elencoGruppiField, value) != true)) {
                    this.elencoGruppiField = value;
                    this.RaisePropertyChanged("elencoGruppi");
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
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="elencoGruppi", Namespace="www.sist.puglia.it/Schemas/PDD_SIST/SCATEL/", ItemName="gruppo")]
    public class elencoGruppi : System.Collections.Generic.List<SelroRio.DRARITOService.gruppo> {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="gruppo", Namespace="www.sist.puglia.it/Schemas/PDD_SIST/SCATEL/")]
    public class gruppo : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string codiceGruppoField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string descrizioneGruppoField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private SelroRio.DRARITOService.elencoEsenzioni elencoEsenzioniField;
        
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
        public string codiceGruppo {
            get {
                return this.codiceGruppoField;
            }
            set {
                if ((object.ReferenceEquals(this.codiceGruppoField, value) != true)) {
                    this.codiceGruppoField = value;
                    this.RaisePropertyChanged("codiceGruppo");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string descrizioneGruppo {
            get {
                return this.descrizioneGruppoField;
            }
            set {
                if ((object.ReferenceEquals(this.descrizioneGruppoField, value) != true)) {
                    this.descrizioneGruppoField = value;
                    this.RaisePropertyChanged("descrizioneGruppo");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public SelroRio.DRARITOService.elencoEsenzioni elencoEsenzioni {
            get {
                return this.elencoEsenzioniField;
            }
            set {
                if ((object.ReferenceEquals(this.elencoEsenzioniField, value) != true)) {
                    this.elencoEsenzioniField = value;
                    this.RaisePropertyChanged("elencoEsenzioni");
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
