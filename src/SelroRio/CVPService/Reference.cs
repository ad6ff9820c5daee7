namespace SelroRio.CVPService {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="prescrizioneDiff", Namespace="www.sist.puglia.it/Schemas/PDD_SIST/SCATEL/")]
    [System.SerializableAttribute()]
    public partial class prescrizioneDiff : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [System.Runtime.Serialization.OptionalField()]
        private string cfMedico1Field;

        [System.Runtime.Serialization.OptionalField()]
        private string cfAssistitoField;

        [System.Runtime.Serialization.OptionalField()]
        private string tipoRicField;

        [System.Runtime.Serialization.OptionalField()]
        private string cognNomeField;

        [System.Runtime.Serialization.OptionalField()]
        private string indirizzoField;

        [System.Runtime.Serialization.OptionalField()]
        private string codEsenzioneField;

        [System.Runtime.Serialization.OptionalField()]
        private string nonEsenteField;

        [System.Runtime.Serialization.OptionalField()]
        private string codDiagnosiField;

        [System.Runtime.Serialization.OptionalField()]
        private string descrizioneDiagnosiField;

        [System.Runtime.Serialization.OptionalField()]
        private string dataCompilazioneField;

        [System.Runtime.Serialization.OptionalField()]
        private string tipoVisitaField;

        [System.Runtime.Serialization.OptionalField()]
        private string dispRegField;

        [System.Runtime.Serialization.OptionalField()]
        private string provAssistitoField;

        [System.Runtime.Serialization.OptionalField()]
        private string aslAssistitoField;

        [System.Runtime.Serialization.OptionalField()]
        private string indicazionePrescrField;

        [System.Runtime.Serialization.OptionalField()]
        private string altroField;

        [System.Runtime.Serialization.OptionalField()]
        private string classePrioritaField;

        [System.Runtime.Serialization.OptionalField()]
        private elencoDettagliPrescrizioniDiff elencoDettagliPrescrizioniDiffField;
        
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
        public string cfMedico1 {
            get {
                return this.cfMedico1Field;
            }
            set {
                if ((object.ReferenceEquals(this.cfMedico1Field, value) != true)) {
                    this.cfMedico1Field = value;
                    this.RaisePropertyChanged("cfMedico1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string cfAssistito {
            get {
                return this.cfAssistitoField;
            }
            set {
                if ((object.ReferenceEquals(this.cfAssistitoField, value) != true)) {
                    this.cfAssistitoField = value;
                    this.RaisePropertyChanged("cfAssistito");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string tipoRic {
            get {
                return this.tipoRicField;
            }
            set {
                if ((object.ReferenceEquals(this.tipoRicField, value) != true)) {
                    this.tipoRicField = value;
                    this.RaisePropertyChanged("tipoRic");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string cognNome {
            get {
                return this.cognNomeField;
            }
            set {
                if ((object.ReferenceEquals(this.cognNomeField, value) != true)) {
                    this.cognNomeField = value;
                    this.RaisePropertyChanged("cognNome");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string indirizzo {
            get {
                return this.indirizzoField;
            }
            set {
                if ((object.ReferenceEquals(this.indirizzoField, value) != true)) {
                    this.indirizzoField = value;
                    this.RaisePropertyChanged("indirizzo");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
        public string codEsenzione {
            get {
                return this.codEsenzioneField;
            }
            set {
                if ((object.ReferenceEquals(this.codEsenzioneField, value) != true)) {
                    this.codEsenzioneField = value;
                    this.RaisePropertyChanged("codEsenzione");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=6)]
        public string nonEsente {
            get {
                return this.nonEsenteField;
            }
            set {
                if ((object.ReferenceEquals(this.nonEsenteField, value) != true)) {
                    this.nonEsenteField = value;
                    this.RaisePropertyChanged("nonEsente");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=7)]
        public string codDiagnosi {
            get {
                return this.codDiagnosiField;
            }
            set {
                if ((object.ReferenceEquals(this.codDiagnosiField, value) != true)) {
                    this.codDiagnosiField = value;
                    this.RaisePropertyChanged("codDiagnosi");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=8)]
        public string descrizioneDiagnosi {
            get {
                return this.descrizioneDiagnosiField;
            }
            set {
                if ((object.ReferenceEquals(this.descrizioneDiagnosiField, value) != true)) {
                    this.descrizioneDiagnosiField = value;
                    this.RaisePropertyChanged("descrizioneDiagnosi");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=9)]
        public string dataCompilazione {
            get {
                return this.dataCompilazioneField;
            }
            set {
                if ((object.ReferenceEquals(this.dataCompilazioneField, value) != true)) {
                    this.dataCompilazioneField = value;
                    this.RaisePropertyChanged("dataCompilazione");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=10)]
        public string tipoVisita {
            get {
                return this.tipoVisitaField;
            }
            set {
                if ((object.ReferenceEquals(this.tipoVisitaField, value) != true)) {
                    this.tipoVisitaField = value;
                    this.RaisePropertyChanged("tipoVisita");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=11)]
        public string dispReg {
            get {
                return this.dispRegField;
            }
            set {
                if ((object.ReferenceEquals(this.dispRegField, value) != true)) {
                    this.dispRegField = value;
                    this.RaisePropertyChanged("dispReg");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=12)]
        public string provAssistito {
            get {
                return this.provAssistitoField;
            }
            set {
                if ((object.ReferenceEquals(this.provAssistitoField, value) != true)) {
                    this.provAssistitoField = value;
                    this.RaisePropertyChanged("provAssistito");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=13)]
        public string aslAssistito {
            get {
                return this.aslAssistitoField;
            }
            set {
                if ((object.ReferenceEquals(this.aslAssistitoField, value) != true)) {
                    this.aslAssistitoField = value;
                    this.RaisePropertyChanged("aslAssistito");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=14)]
        public string indicazionePrescr {
            get {
                return this.indicazionePrescrField;
            }
            set {
                if ((object.ReferenceEquals(this.indicazionePrescrField, value) != true)) {
                    this.indicazionePrescrField = value;
                    this.RaisePropertyChanged("indicazionePrescr");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=15)]
        public string altro {
            get {
                return this.altroField;
            }
            set {
                if ((object.ReferenceEquals(this.altroField, value) != true)) {
                    this.altroField = value;
                    this.RaisePropertyChanged("altro");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=16)]
        public string classePriorita {
            get {
                return this.classePrioritaField;
            }
            set {
                if ((object.ReferenceEquals(this.classePrioritaField, value) != true)) {
                    this.classePrioritaField = value;
                    this.RaisePropertyChanged("classePriorita");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=17)]
        public elencoDettagliPrescrizioniDiff elencoDettagliPrescrizioniDiff {
            get {
                return this.elencoDettagliPrescrizioniDiffField;
            }
            set {
                if ((object.ReferenceEquals(this.elencoDettagliPrescrizioniDiffField, value) != true)) {
                    this.elencoDettagliPrescrizioniDiffField = value;
                    this.RaisePropertyChanged("elencoDettagliPrescrizioniDiff");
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
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="prestazioneDiff", Namespace="www.sist.puglia.it/Schemas/PDD_SIST/SCATEL/")]
    [System.SerializableAttribute()]
    public partial class prestazioneDiff : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [System.Runtime.Serialization.OptionalField()]
        private string codGruppoEquivalField;

        [System.Runtime.Serialization.OptionalField()]
        private string codMotivazioneField;

        [System.Runtime.Serialization.OptionalField()]
        private string codProdPrestField;

        [System.Runtime.Serialization.OptionalField()]
        private string descrGruppoEquivalField;

        [System.Runtime.Serialization.OptionalField()]
        private string descrProdPrestField;

        [System.Runtime.Serialization.OptionalField()]
        private string descrTestoLiberoNoteField;

        [System.Runtime.Serialization.OptionalField()]
        private string motivazNoteField;

        [System.Runtime.Serialization.OptionalField()]
        private string nonSostField;

        [System.Runtime.Serialization.OptionalField()]
        private string notaProdField;

        [System.Runtime.Serialization.OptionalField()]
        private string prescrizione1Field;

        [System.Runtime.Serialization.OptionalField()]
        private string prescrizione2Field;

        [System.Runtime.Serialization.OptionalField()]
        private string quantitaField;

        [System.Runtime.Serialization.OptionalField()]
        private string codCatalogoPrescrField;

        [System.Runtime.Serialization.OptionalField()]
        private string tipoAccessoField;
        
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
        public string codGruppoEquival {
            get {
                return this.codGruppoEquivalField;
            }
            set {
                if ((object.ReferenceEquals(this.codGruppoEquivalField, value) != true)) {
                    this.codGruppoEquivalField = value;
                    this.RaisePropertyChanged("codGruppoEquival");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string codMotivazione {
            get {
                return this.codMotivazioneField;
            }
            set {
                if ((object.ReferenceEquals(this.codMotivazioneField, value) != true)) {
                    this.codMotivazioneField = value;
                    this.RaisePropertyChanged("codMotivazione");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string codProdPrest {
            get {
                return this.codProdPrestField;
            }
            set {
                if ((object.ReferenceEquals(this.codProdPrestField, value) != true)) {
                    this.codProdPrestField = value;
                    this.RaisePropertyChanged("codProdPrest");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string descrGruppoEquival {
            get {
                return this.descrGruppoEquivalField;
            }
            set {
                if ((object.ReferenceEquals(this.descrGruppoEquivalField, value) != true)) {
                    this.descrGruppoEquivalField = value;
                    this.RaisePropertyChanged("descrGruppoEquival");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string descrProdPrest {
            get {
                return this.descrProdPrestField;
            }
            set {
                if ((object.ReferenceEquals(this.descrProdPrestField, value) != true)) {
                    this.descrProdPrestField = value;
                    this.RaisePropertyChanged("descrProdPrest");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string descrTestoLiberoNote {
            get {
                return this.descrTestoLiberoNoteField;
            }
            set {
                if ((object.ReferenceEquals(this.descrTestoLiberoNoteField, value) != true)) {
                    this.descrTestoLiberoNoteField = value;
                    this.RaisePropertyChanged("descrTestoLiberoNote");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string motivazNote {
            get {
                return this.motivazNoteField;
            }
            set {
                if ((object.ReferenceEquals(this.motivazNoteField, value) != true)) {
                    this.motivazNoteField = value;
                    this.RaisePropertyChanged("motivazNote");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string nonSost {
            get {
                return this.nonSostField;
            }
            set {
                if ((object.ReferenceEquals(this.nonSostField, value) != true)) {
                    this.nonSostField = value;
                    this.RaisePropertyChanged("nonSost");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string notaProd {
            get {
                return this.notaProdField;
            }
            set {
                if ((object.ReferenceEquals(this.notaProdField, value) != true)) {
                    this.notaProdField = value;
                    this.RaisePropertyChanged("notaProd");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string prescrizione1 {
            get {
                return this.prescrizione1Field;
            }
            set {
                if ((object.ReferenceEquals(this.prescrizione1Field, value) != true)) {
                    this.prescrizione1Field = value;
                    this.RaisePropertyChanged("prescrizione1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string prescrizione2 {
            get {
                return this.prescrizione2Field;
            }
            set {
                if ((object.ReferenceEquals(this.prescrizione2Field, value) != true)) {
                    this.prescrizione2Field = value;
                    this.RaisePropertyChanged("prescrizione2");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string quantita {
            get {
                return this.quantitaField;
            }
            set {
                if ((object.ReferenceEquals(this.quantitaField, value) != true)) {
                    this.quantitaField = value;
                    this.RaisePropertyChanged("quantita");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=12)]
        public string codCatalogoPrescr {
            get {
                return this.codCatalogoPrescrField;
            }
            set {
                if ((object.ReferenceEquals(this.codCatalogoPrescrField, value) != true)) {
                    this.codCatalogoPrescrField = value;
                    this.RaisePropertyChanged("codCatalogoPrescr");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=13)]
        public string tipoAccesso {
            get {
                return this.tipoAccessoField;
            }
            set {
                if ((object.ReferenceEquals(this.tipoAccessoField, value) != true)) {
                    this.tipoAccessoField = value;
                    this.RaisePropertyChanged("tipoAccesso");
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
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="registraErogazioneSpecResponse", Namespace="www.sist.puglia.it/Schemas/PDD_SIST/SCATEL/")]
    [System.SerializableAttribute()]
    public partial class registraErogazioneSpecResponse : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [System.Runtime.Serialization.OptionalField()]
        private string esitoField;

        [System.Runtime.Serialization.OptionalField()]
        private string IUPField;

        [System.Runtime.Serialization.OptionalField()]
        private elencoAnomalie elencoAnomalieField;

        [System.Runtime.Serialization.OptionalField()]
        private string idRicettaField;
        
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
        public string esito {
            get {
                return this.esitoField;
            }
            set {
                if ((object.ReferenceEquals(this.esitoField, value) != true)) {
                    this.esitoField = value;
                    this.RaisePropertyChanged("esito");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string IUP {
            get {
                return this.IUPField;
            }
            set {
                if ((object.ReferenceEquals(this.IUPField, value) != true)) {
                    this.IUPField = value;
                    this.RaisePropertyChanged("IUP");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public elencoAnomalie elencoAnomalie {
            get {
                return this.elencoAnomalieField;
            }
            set {
                if ((object.ReferenceEquals(this.elencoAnomalieField, value) != true)) {
                    this.elencoAnomalieField = value;
                    this.RaisePropertyChanged("elencoAnomalie");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string idRicetta {
            get {
                return this.idRicettaField;
            }
            set {
                if ((object.ReferenceEquals(this.idRicettaField, value) != true)) {
                    this.idRicettaField = value;
                    this.RaisePropertyChanged("idRicetta");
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
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="anomalia", Namespace="www.sist.puglia.it/Schemas/PDD_SIST/SCATEL/")]
    [System.SerializableAttribute()]
    public partial class anomalia : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [System.Runtime.Serialization.OptionalField()]
        private string codCriticitaField;

        [System.Runtime.Serialization.OptionalField()]
        private string codiceField;

        [System.Runtime.Serialization.OptionalField()]
        private string descrizioneField;
        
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
        public string codCriticita {
            get {
                return this.codCriticitaField;
            }
            set {
                if ((object.ReferenceEquals(this.codCriticitaField, value) != true)) {
                    this.codCriticitaField = value;
                    this.RaisePropertyChanged("codCriticita");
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
    [System.Runtime.Serialization.DataContractAttribute(Name="registraErogazioneFarmResponse", Namespace="www.sist.puglia.it/Schemas/PDD_SIST/SCATEL/")]
    [System.SerializableAttribute()]
    public partial class registraErogazioneFarmResponse : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [System.Runtime.Serialization.OptionalField()]
        private string esitoField;

        [System.Runtime.Serialization.OptionalField()]
        private elencoAnomalie elencoAnomalieField;

        [System.Runtime.Serialization.OptionalField()]
        private string idRicettaField;

        [System.Runtime.Serialization.OptionalField()]
        private string calcoloEffettuatoField;

        [System.Runtime.Serialization.OptionalField()]
        private string ticketTotaleField;

        [System.Runtime.Serialization.OptionalField()]
        private elencoDettagliTicket elencoDettagliTicketField;
        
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
        public string esito {
            get {
                return this.esitoField;
            }
            set {
                if ((object.ReferenceEquals(this.esitoField, value) != true)) {
                    this.esitoField = value;
                    this.RaisePropertyChanged("esito");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public elencoAnomalie elencoAnomalie {
            get {
                return this.elencoAnomalieField;
            }
            set {
                if ((object.ReferenceEquals(this.elencoAnomalieField, value) != true)) {
                    this.elencoAnomalieField = value;
                    this.RaisePropertyChanged("elencoAnomalie");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string idRicetta {
            get {
                return this.idRicettaField;
            }
            set {
                if ((object.ReferenceEquals(this.idRicettaField, value) != true)) {
                    this.idRicettaField = value;
                    this.RaisePropertyChanged("idRicetta");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string calcoloEffettuato {
            get {
                return this.calcoloEffettuatoField;
            }
            set {
                if ((object.ReferenceEquals(this.calcoloEffettuatoField, value) != true)) {
                    this.calcoloEffettuatoField = value;
                    this.RaisePropertyChanged("calcoloEffettuato");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string ticketTotale {
            get {
                return this.ticketTotaleField;
            }
            set {
                if ((object.ReferenceEquals(this.ticketTotaleField, value) != true)) {
                    this.ticketTotaleField = value;
                    this.RaisePropertyChanged("ticketTotale");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
        public elencoDettagliTicket elencoDettagliTicket {
            get {
                return this.elencoDettagliTicketField;
            }
            set {
                if ((object.ReferenceEquals(this.elencoDettagliTicketField, value) != true)) {
                    this.elencoDettagliTicketField = value;
                    this.RaisePropertyChanged("elencoDettagliTicket");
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
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="dettaglioTicket", Namespace="www.sist.puglia.it/Schemas/PDD_SIST/SCATEL/")]
    [System.SerializableAttribute()]
    public partial class dettaglioTicket : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [System.Runtime.Serialization.OptionalField()]
        private string codProdPrestErogField;

        [System.Runtime.Serialization.OptionalField()]
        private string diffGenericoField;

        [System.Runtime.Serialization.OptionalField()]
        private string prezzoField;

        [System.Runtime.Serialization.OptionalField()]
        private string progrPrescField;

        [System.Runtime.Serialization.OptionalField()]
        private string ticketConfezioneField;
        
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
        public string codProdPrestErog {
            get {
                return this.codProdPrestErogField;
            }
            set {
                if ((object.ReferenceEquals(this.codProdPrestErogField, value) != true)) {
                    this.codProdPrestErogField = value;
                    this.RaisePropertyChanged("codProdPrestErog");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string diffGenerico {
            get {
                return this.diffGenericoField;
            }
            set {
                if ((object.ReferenceEquals(this.diffGenericoField, value) != true)) {
                    this.diffGenericoField = value;
                    this.RaisePropertyChanged("diffGenerico");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string prezzo {
            get {
                return this.prezzoField;
            }
            set {
                if ((object.ReferenceEquals(this.prezzoField, value) != true)) {
                    this.prezzoField = value;
                    this.RaisePropertyChanged("prezzo");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string progrPresc {
            get {
                return this.progrPrescField;
            }
            set {
                if ((object.ReferenceEquals(this.progrPrescField, value) != true)) {
                    this.progrPrescField = value;
                    this.RaisePropertyChanged("progrPresc");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string ticketConfezione {
            get {
                return this.ticketConfezioneField;
            }
            set {
                if ((object.ReferenceEquals(this.ticketConfezioneField, value) != true)) {
                    this.ticketConfezioneField = value;
                    this.RaisePropertyChanged("ticketConfezione");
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
