namespace SelroRio.CVPService {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="datiOperatore", Namespace="www.sist.puglia.it/Schemas/PDD_SIST/SCATEL/")]
    [System.SerializableAttribute()]
    public class datiOperatore : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string codiceFiscaleField;
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string codStrutturaField;
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ruoloIstituzionaleField;
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get { return this.extensionDataField; }
            set { this.extensionDataField = value; }
        }
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string codiceFiscale {
            get { return this.codiceFiscaleField; }
            set { if ((object.ReferenceEquals(this.codiceFiscaleField, value) != true)) { this.codiceFiscaleField = value; this.RaisePropertyChanged("codiceFiscale"); } }
        }
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string codStruttura {
            get { return this.codStrutturaField; }
            set { if ((object.ReferenceEquals(this.codStrutturaField, value) != true)) { this.codStrutturaField = value; this.RaisePropertyChanged("codStruttura"); } }
        }
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string ruoloIstituzionale {
            get { return this.ruoloIstituzionaleField; }
            set { if ((object.ReferenceEquals(this.ruoloIstituzionaleField, value) != true)) { this.ruoloIstituzionaleField = value; this.RaisePropertyChanged("ruoloIstituzionale"); } }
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
    [System.Runtime.Serialization.DataContractAttribute(Name="datiApplicativo", Namespace="www.sist.puglia.it/Schemas/PDD_SIST/SCATEL/")]
    [System.SerializableAttribute()]
    public class datiApplicativo : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string applDigestField;
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string createdField;
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string nomeField;
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string nonceField;
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string produttoreField;
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string versioneField;
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get { return this.extensionDataField; }
            set { this.extensionDataField = value; }
        }
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string applDigest {
            get { return this.applDigestField; }
            set { if ((object.ReferenceEquals(this.applDigestField, value) != true)) { this.applDigestField = value; this.RaisePropertyChanged("applDigest"); } }
        }
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string created {
            get { return this.createdField; }
            set { if ((object.ReferenceEquals(this.createdField, value) != true)) { this.createdField = value; this.RaisePropertyChanged("created"); } }
        }
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string nome {
            get { return this.nomeField; }
            set { if ((object.ReferenceEquals(this.nomeField, value) != true)) { this.nomeField = value; this.RaisePropertyChanged("nome"); } }
        }
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string nonce {
            get { return this.nonceField; }
            set { if ((object.ReferenceEquals(this.nonceField, value) != true)) { this.nonceField = value; this.RaisePropertyChanged("nonce"); } }
        }
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string produttore {
            get { return this.produttoreField; }
            set { if ((object.ReferenceEquals(this.produttoreField, value) != true)) { this.produttoreField = value; this.RaisePropertyChanged("produttore"); } }
        }
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string versione {
            get { return this.versioneField; }
            set { if ((object.ReferenceEquals(this.versioneField, value) != true)) { this.versioneField = value; this.RaisePropertyChanged("versione"); } }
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
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="elencoAnomalie", Namespace="www.sist.puglia.it/Schemas/PDD_SIST/SCATEL/", ItemName="anomalia")]
    [System.SerializableAttribute()]
    public class elencoAnomalie : System.Collections.Generic.List<SelroRio.CVPService.anomalia> {
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="elencoDettagliTicket", Namespace="www.sist.puglia.it/Schemas/PDD_SIST/SCATEL/", ItemName="dettaglioTicket")]
    [System.SerializableAttribute()]
    public class elencoDettagliTicket : System.Collections.Generic.List<SelroRio.CVPService.dettaglioTicket> {
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="elencoDettagliPrescrizioniDiff", Namespace="www.sist.puglia.it/Schemas/PDD_SIST/SCATEL/", ItemName="prestazioneDiff")]
    [System.SerializableAttribute()]
    public class elencoDettagliPrescrizioniDiff : System.Collections.Generic.List<SelroRio.CVPService.prestazioneDiff> {
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="elencoPrestazioniErog", Namespace="www.sist.puglia.it/Schemas/PDD_SIST/SCATEL/", ItemName="prestazione")]
    [System.SerializableAttribute()]
    public class elencoPrestazioniErog : System.Collections.Generic.List<SelroRio.CVPService.prestazione> {
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="elencoPrescrizioni", Namespace="www.sist.puglia.it/Schemas/PDD_SIST/SCATEL/", ItemName="prescrizione")]
    [System.SerializableAttribute()]
    public class elencoPrescrizioni : System.Collections.Generic.List<SelroRio.CVPService.prescrizione> {
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="prestazionePrescritta", Namespace="www.sist.puglia.it/Schemas/PDD_SIST/SCATEL/")]
    [System.SerializableAttribute()]
    public class prestazionePrescritta : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string codCatalogoPrescrField;
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string codGruppoEquivalenzaField;
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string codMotivoNonSostField;
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string codPrestazioneField;
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string notaField;
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string quantitaPrescrittaField;
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string tipoAccessoField;
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get { return this.extensionDataField; }
            set { this.extensionDataField = value; }
        }
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string codCatalogoPrescr {
            get { return this.codCatalogoPrescrField; }
            set { if ((object.ReferenceEquals(this.codCatalogoPrescrField, value) != true)) { this.codCatalogoPrescrField = value; this.RaisePropertyChanged("codCatalogoPrescr"); } }
        }
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string codGruppoEquivalenza {
            get { return this.codGruppoEquivalenzaField; }
            set { if ((object.ReferenceEquals(this.codGruppoEquivalenzaField, value) != true)) { this.codGruppoEquivalenzaField = value; this.RaisePropertyChanged("codGruppoEquivalenza"); } }
        }
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string codMotivoNonSost {
            get { return this.codMotivoNonSostField; }
            set { if ((object.ReferenceEquals(this.codMotivoNonSostField, value) != true)) { this.codMotivoNonSostField = value; this.RaisePropertyChanged("codMotivoNonSost"); } }
        }
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string codPrestazione {
            get { return this.codPrestazioneField; }
            set { if ((object.ReferenceEquals(this.codPrestazioneField, value) != true)) { this.codPrestazioneField = value; this.RaisePropertyChanged("codPrestazione"); } }
        }
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string nota {
            get { return this.notaField; }
            set { if ((object.ReferenceEquals(this.notaField, value) != true)) { this.notaField = value; this.RaisePropertyChanged("nota"); } }
        }
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string quantitaPrescritta {
            get { return this.quantitaPrescrittaField; }
            set { if ((object.ReferenceEquals(this.quantitaPrescrittaField, value) != true)) { this.quantitaPrescrittaField = value; this.RaisePropertyChanged("quantitaPrescritta"); } }
        }
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string tipoAccesso {
            get { return this.tipoAccessoField; }
            set { if ((object.ReferenceEquals(this.tipoAccessoField, value) != true)) { this.tipoAccessoField = value; this.RaisePropertyChanged("tipoAccesso"); } }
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
    [System.Runtime.Serialization.DataContractAttribute(Name="annullaErogazioneFarmResponse", Namespace="www.sist.puglia.it/Schemas/PDD_SIST/SCATEL/")]
    [System.SerializableAttribute()]
    public class annullaErogazioneFarmResponse : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get { return this.extensionDataField; }
            set { this.extensionDataField = value; }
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
    [System.Runtime.Serialization.DataContractAttribute(Name="annullaErogazioneSpecResponse", Namespace="www.sist.puglia.it/Schemas/PDD_SIST/SCATEL/")]
    [System.SerializableAttribute()]
    public class annullaErogazioneSpecResponse : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private elencoAnomalie elencoAnomalieField;
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get { return this.extensionDataField; }
            set { this.extensionDataField = value; }
        }
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public elencoAnomalie elencoAnomalie {
            get { return this.elencoAnomalieField; }
            set { if ((object.ReferenceEquals(this.elencoAnomalieField, value) != true)) { this.elencoAnomalieField = value; this.RaisePropertyChanged("elencoAnomalie"); } }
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
    [System.Runtime.Serialization.DataContractAttribute(Name="annullaPrescrizioneResponse", Namespace="www.sist.puglia.it/Schemas/PDD_SIST/SCATEL/")]
    [System.SerializableAttribute()]
    public class annullaPrescrizioneResponse : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private elencoAnomalie elencoAnomalieField;
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get { return this.extensionDataField; }
            set { this.extensionDataField = value; }
        }
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public elencoAnomalie elencoAnomalie {
            get { return this.elencoAnomalieField; }
            set { if ((object.ReferenceEquals(this.elencoAnomalieField, value) != true)) { this.elencoAnomalieField = value; this.RaisePropertyChanged("elencoAnomalie"); } }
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
    [System.Runtime.Serialization.DataContractAttribute(Name="cambioStatoPrescrizioneResponse", Namespace="www.sist.puglia.it/Schemas/PDD_SIST/SCATEL/")]
    [System.SerializableAttribute()]
    public class cambioStatoPrescrizioneResponse : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private elencoAnomalie elencoAnomalieField;
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get { return this.extensionDataField; }
            set { this.extensionDataField = value; }
        }
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public elencoAnomalie elencoAnomalie {
            get { return this.elencoAnomalieField; }
            set { if ((object.ReferenceEquals(this.elencoAnomalieField, value) != true)) { this.elencoAnomalieField = value; this.RaisePropertyChanged("elencoAnomalie"); } }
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
    [System.Runtime.Serialization.DataContractAttribute(Name="checkPrescrizioneResponse", Namespace="www.sist.puglia.it/Schemas/PDD_SIST/SCATEL/")]
    [System.SerializableAttribute()]
    public class checkPrescrizioneResponse : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string IUPField;
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string codAutenticazioneField;
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private elencoAnomalie elencoAnomalieField;
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get { return this.extensionDataField; }
            set { this.extensionDataField = value; }
        }
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string IUP {
            get { return this.IUPField; }
            set { if ((object.ReferenceEquals(this.IUPField, value) != true)) { this.IUPField = value; this.RaisePropertyChanged("IUP"); } }
        }
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string codAutenticazione {
            get { return this.codAutenticazioneField; }
            set { if ((object.ReferenceEquals(this.codAutenticazioneField, value) != true)) { this.codAutenticazioneField = value; this.RaisePropertyChanged("codAutenticazione"); } }
        }
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public elencoAnomalie elencoAnomalie {
            get { return this.elencoAnomalieField; }
            set { if ((object.ReferenceEquals(this.elencoAnomalieField, value) != true)) { this.elencoAnomalieField = value; this.RaisePropertyChanged("elencoAnomalie"); } }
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
    [System.Runtime.Serialization.DataContractAttribute(Name="prescrizioneIdentificataResponse", Namespace="www.sist.puglia.it/Schemas/PDD_SIST/SCATEL/")]
    [System.SerializableAttribute()]
    public class prescrizioneIdentificataResponse : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string cdaInstanceField;
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private datiAssistitoInChiaro datiAssistitoInChiaroField;
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private elencoAnomalie elencoAnomalieField;
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool oscuratoField;
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private prescrizione prescrizioneField;
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool salvaNelFascicoloField;
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string statoRicettaField;
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get { return this.extensionDataField; }
            set { this.extensionDataField = value; }
        }
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string cdaInstance {
            get { return this.cdaInstanceField; }
            set { if ((object.ReferenceEquals(this.cdaInstanceField, value) != true)) { this.cdaInstanceField = value; this.RaisePropertyChanged("cdaInstance"); } }
        }
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public datiAssistitoInChiaro datiAssistitoInChiaro {
            get { return this.datiAssistitoInChiaroField; }
            set { if ((object.ReferenceEquals(this.datiAssistitoInChiaroField, value) != true)) { this.datiAssistitoInChiaroField = value; this.RaisePropertyChanged("datiAssistitoInChiaro"); } }
        }
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public elencoAnomalie elencoAnomalie {
            get { return this.elencoAnomalieField; }
            set { if ((object.ReferenceEquals(this.elencoAnomalieField, value) != true)) { this.elencoAnomalieField = value; this.RaisePropertyChanged("elencoAnomalie"); } }
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool oscurato {
            get { return this.oscuratoField; }
            set { if ((this.oscuratoField.Equals(value) != true)) { this.oscuratoField = value; this.RaisePropertyChanged("oscurato"); } }
        }
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public prescrizione prescrizione {
            get { return this.prescrizioneField; }
            set { if ((object.ReferenceEquals(this.prescrizioneField, value) != true)) { this.prescrizioneField = value; this.RaisePropertyChanged("prescrizione"); } }
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool salvaNelFascicolo {
            get { return this.salvaNelFascicoloField; }
            set { if ((this.salvaNelFascicoloField.Equals(value) != true)) { this.salvaNelFascicoloField = value; this.RaisePropertyChanged("salvaNelFascicolo"); } }
        }
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string statoRicetta {
            get { return this.statoRicettaField; }
            set { if ((object.ReferenceEquals(this.statoRicettaField, value) != true)) { this.statoRicettaField = value; this.RaisePropertyChanged("statoRicetta"); } }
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
    [System.Runtime.Serialization.DataContractAttribute(Name="prescrizioniIdentificateResponse", Namespace="www.sist.puglia.it/Schemas/PDD_SIST/SCATEL/")]
    [System.SerializableAttribute()]
    public class prescrizioniIdentificateResponse : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private elencoPrescrizioni elencoField;
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get { return this.extensionDataField; }
            set { this.extensionDataField = value; }
        }
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public elencoPrescrizioni elenco {
            get { return this.elencoField; }
            set { if ((object.ReferenceEquals(this.elencoField, value) != true)) { this.elencoField = value; this.RaisePropertyChanged("elenco"); } }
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
    [System.Runtime.Serialization.DataContractAttribute(Name="registraPrescrizioneResponse", Namespace="www.sist.puglia.it/Schemas/PDD_SIST/SCATEL/")]
    [System.SerializableAttribute()]
    public class registraPrescrizioneResponse : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string esitoField;
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get { return this.extensionDataField; }
            set { this.extensionDataField = value; }
        }
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string esito {
            get { return this.esitoField; }
            set { if ((object.ReferenceEquals(this.esitoField, value) != true)) { this.esitoField = value; this.RaisePropertyChanged("esito"); } }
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
    [System.Runtime.Serialization.DataContractAttribute(Name="reportErogatoMensileResponse", Namespace="www.sist.puglia.it/Schemas/PDD_SIST/SCATEL/")]
    [System.SerializableAttribute()]
    public class reportErogatoMensileResponse : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private elencoAnomalie elencoAnomalieField;
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string fileCSVField;
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get { return this.extensionDataField; }
            set { this.extensionDataField = value; }
        }
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public elencoAnomalie elencoAnomalie {
            get { return this.elencoAnomalieField; }
            set { if ((object.ReferenceEquals(this.elencoAnomalieField, value) != true)) { this.elencoAnomalieField = value; this.RaisePropertyChanged("elencoAnomalie"); } }
        }
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string fileCSV {
            get { return this.fileCSVField; }
            set { if ((object.ReferenceEquals(this.fileCSVField, value) != true)) { this.fileCSVField = value; this.RaisePropertyChanged("fileCSV"); } }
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
    [System.Runtime.Serialization.DataContractAttribute(Name="sospendiErogazioneRilasciaPrescrizioneResponse", Namespace="www.sist.puglia.it/Schemas/PDD_SIST/SCATEL/")]
    [System.SerializableAttribute()]
    public class sospendiErogazioneRilasciaPrescrizioneResponse : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private elencoAnomalie elencoAnomalieField;
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get { return this.extensionDataField; }
            set { this.extensionDataField = value; }
        }
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public elencoAnomalie elencoAnomalie {
            get { return this.elencoAnomalieField; }
            set { if ((object.ReferenceEquals(this.elencoAnomalieField, value) != true)) { this.elencoAnomalieField = value; this.RaisePropertyChanged("elencoAnomalie"); } }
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
