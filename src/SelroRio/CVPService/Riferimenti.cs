namespace SelroRio.CVPService {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="assistito", Namespace="www.sist.puglia.it/Schemas/PDD_SIST/SCATEL/")]
    public class assistito : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        /// <remarks/>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
			protected void RaisePropertyChanged(string propertyName) {
				System.ComponentModel.PropertyChangedEventHandler propertyChanged = PropertyChanged;
				if ((propertyChanged != null)) {
					propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
				}
			}

        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string codFiscaleField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string codIdCittadinoField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string codSanitarioField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string codUslResidField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string cognomeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string dataNascitaField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string descComuneResidField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string flagInAnagrafeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string indirizzoField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string nomeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string sessoField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string siglaUslResidField;
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string numTessSasnField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string socNavigazField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string statoEsteroField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string istituzCompetenteField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string numIdentPersField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string numIdentTessField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string dataNascitaEsteroField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string dataScadTesseraField;

        /// <remarks/>
        [System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }

        /// <remarks/>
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

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string codIdCittadino {
            get {
                return this.codIdCittadinoField;
            }
            set {
                if ((object.ReferenceEquals(this.codIdCittadinoField, value) != true)) {
                    this.codIdCittadinoField = value;
                    this.RaisePropertyChanged("codIdCittadino");
                }
            }
        }

        /// <remarks/>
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

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string codUslResid {
            get {
                return this.codUslResidField;
            }
            set {
                if ((object.ReferenceEquals(this.codUslResidField, value) != true)) {
                    this.codUslResidField = value;
                    this.RaisePropertyChanged("codUslResid");
                }
            }
        }

        /// <remarks/>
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

        /// <remarks/>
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

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string descComuneResid {
            get {
                return this.descComuneResidField;
            }
            set {
                if ((object.ReferenceEquals(this.descComuneResidField, value) != true)) {
                    this.descComuneResidField = value;
                    this.RaisePropertyChanged("descComuneResid");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string flagInAnagrafe {
            get {
                return this.flagInAnagrafeField;
            }
            set {
                if ((object.ReferenceEquals(this.flagInAnagrafeField, value) != true)) {
                    this.flagInAnagrafeField = value;
                    this.RaisePropertyChanged("flagInAnagrafe");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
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

        /// <remarks/>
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

        /// <remarks/>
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

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string siglaUslResid {
            get {
                return this.siglaUslResidField;
            }
            set {
                if ((object.ReferenceEquals(this.siglaUslResidField, value) != true)) {
                    this.siglaUslResidField = value;
                    this.RaisePropertyChanged("siglaUslResid");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=12)]
        public string numTessSasn {
            get {
                return this.numTessSasnField;
            }
            set {
                if ((object.ReferenceEquals(this.numTessSasnField, value) != true)) {
                    this.numTessSasnField = value;
                    this.RaisePropertyChanged("numTessSasn");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=13)]
        public string socNavigaz {
            get {
                return this.socNavigazField;
            }
            set {
                if ((object.ReferenceEquals(this.socNavigazField, value) != true)) {
                    this.socNavigazField = value;
                    this.RaisePropertyChanged("socNavigaz");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=14)]
        public string statoEstero {
            get {
                return this.statoEsteroField;
            }
            set {
                if ((object.ReferenceEquals(this.statoEsteroField, value) != true)) {
                    this.statoEsteroField = value;
                    this.RaisePropertyChanged("statoEstero");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=15)]
        public string istituzCompetente {
            get {
                return this.istituzCompetenteField;
            }
            set {
                if ((object.ReferenceEquals(this.istituzCompetenteField, value) != true)) {
                    this.istituzCompetenteField = value;
                    this.RaisePropertyChanged("istituzCompetente");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=16)]
        public string numIdentPers {
            get {
                return this.numIdentPersField;
            }
            set {
                if ((object.ReferenceEquals(this.numIdentPersField, value) != true)) {
                    this.numIdentPersField = value;
                    this.RaisePropertyChanged("numIdentPers");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=17)]
        public string numIdentTess {
            get {
                return this.numIdentTessField;
            }
            set {
                if ((object.ReferenceEquals(this.numIdentTessField, value) != true)) {
                    this.numIdentTessField = value;
                    this.RaisePropertyChanged("numIdentTess");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=18)]
        public string dataNascitaEstero {
            get {
                return this.dataNascitaEsteroField;
            }
            set {
                if ((object.ReferenceEquals(this.dataNascitaEsteroField, value) != true)) {
                    this.dataNascitaEsteroField = value;
                    this.RaisePropertyChanged("dataNascitaEstero");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=19)]
        public string dataScadTessera {
            get {
                return this.dataScadTesseraField;
            }
            set {
                if ((object.ReferenceEquals(this.dataScadTesseraField, value) != true)) {
                    this.dataScadTesseraField = value;
                    this.RaisePropertyChanged("dataScadTessera");
                }
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="datiFarm", Namespace="www.sist.puglia.it/Schemas/PDD_SIST/SCATEL/")]
    public class datiFarm : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        /// <remarks/>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
		
		protected void RaisePropertyChanged(string propertyName) {
			System.ComponentModel.PropertyChangedEventHandler propertyChanged = PropertyChanged;
			if ((propertyChanged != null)) {
				propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
			}
		}

        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string codEsenzioneField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string descEsenzioneField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private farmaci farmaciField;

        /// <remarks/>
        [System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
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

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string descEsenzione {
            get {
                return this.descEsenzioneField;
            }
            set {
                if ((object.ReferenceEquals(this.descEsenzioneField, value) != true)) {
                    this.descEsenzioneField = value;
                    this.RaisePropertyChanged("descEsenzione");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public farmaci farmaci {
            get {
                return this.farmaciField;
            }
            set {
                if ((object.ReferenceEquals(this.farmaciField, value) != true)) {
                    this.farmaciField = value;
                    this.RaisePropertyChanged("farmaci");
                }
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="datiRico", Namespace="www.sist.puglia.it/Schemas/PDD_SIST/SCATEL/")]
    public class datiRico : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        /// <remarks/>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
			
			protected void RaisePropertyChanged(string propertyName) {
				System.ComponentModel.PropertyChangedEventHandler propertyChanged = PropertyChanged;
				if ((propertyChanged != null)) {
					propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
				}
			}

        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string quesitoDiagnosticoField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string relazioneRicoveroField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string richiestaRicoveroField;

        /// <remarks/>
        [System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string quesitoDiagnostico {
            get {
                return this.quesitoDiagnosticoField;
            }
            set {
                if ((object.ReferenceEquals(this.quesitoDiagnosticoField, value) != true)) {
                    this.quesitoDiagnosticoField = value;
                    this.RaisePropertyChanged("quesitoDiagnostico");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string relazioneRicovero {
            get {
                return this.relazioneRicoveroField;
            }
            set {
                if ((object.ReferenceEquals(this.relazioneRicoveroField, value) != true)) {
                    this.relazioneRicoveroField = value;
                    this.RaisePropertyChanged("relazioneRicovero");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string richiestaRicovero {
            get {
                return this.richiestaRicoveroField;
            }
            set {
                if ((object.ReferenceEquals(this.richiestaRicoveroField, value) != true)) {
                    this.richiestaRicoveroField = value;
                    this.RaisePropertyChanged("richiestaRicovero");
                }
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="datiSpec", Namespace="www.sist.puglia.it/Schemas/PDD_SIST/SCATEL/")]
    public class datiSpec : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        /// <remarks/>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
			
			protected void RaisePropertyChanged(string propertyName) {
				System.ComponentModel.PropertyChangedEventHandler propertyChanged = PropertyChanged;
				if ((propertyChanged != null)) {
					propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
				}
			}

        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string codBrancaField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string codEsenzioneField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string codPrioritaPrestazioneField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string descBrancaField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string descEsenzioneField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string flagCiclicaField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private prestazioni prestazioniField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string quesitoDiagnosticoField;

        /// <remarks/>
        [System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string codBranca {
            get {
                return this.codBrancaField;
            }
            set {
                if ((object.ReferenceEquals(this.codBrancaField, value) != true)) {
                    this.codBrancaField = value;
                    this.RaisePropertyChanged("codBranca");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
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

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string codPrioritaPrestazione {
            get {
                return this.codPrioritaPrestazioneField;
            }
            set {
                if ((object.ReferenceEquals(this.codPrioritaPrestazioneField, value) != true)) {
                    this.codPrioritaPrestazioneField = value;
                    this.RaisePropertyChanged("codPrioritaPrestazione");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string descBranca {
            get {
                return this.descBrancaField;
            }
            set {
                if ((object.ReferenceEquals(this.descBrancaField, value) != true)) {
                    this.descBrancaField = value;
                    this.RaisePropertyChanged("descBranca");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string descEsenzione {
            get {
                return this.descEsenzioneField;
            }
            set {
                if ((object.ReferenceEquals(this.descEsenzioneField, value) != true)) {
                    this.descEsenzioneField = value;
                    this.RaisePropertyChanged("descEsenzione");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string flagCiclica {
            get {
                return this.flagCiclicaField;
            }
            set {
                if ((object.ReferenceEquals(this.flagCiclicaField, value) != true)) {
                    this.flagCiclicaField = value;
                    this.RaisePropertyChanged("flagCiclica");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public prestazioni prestazioni {
            get {
                return this.prestazioniField;
            }
            set {
                if ((object.ReferenceEquals(this.prestazioniField, value) != true)) {
                    this.prestazioniField = value;
                    this.RaisePropertyChanged("prestazioni");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string quesitoDiagnostico {
            get {
                return this.quesitoDiagnosticoField;
            }
            set {
                if ((object.ReferenceEquals(this.quesitoDiagnosticoField, value) != true)) {
                    this.quesitoDiagnosticoField = value;
                    this.RaisePropertyChanged("quesitoDiagnostico");
                }
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="prescrittore", Namespace="www.sist.puglia.it/Schemas/PDD_SIST/SCATEL/")]
    public class prescrittore : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        /// <remarks/>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
			
			protected void RaisePropertyChanged(string propertyName) {
				System.ComponentModel.PropertyChangedEventHandler propertyChanged = PropertyChanged;
				if ((propertyChanged != null)) {
					propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
				}
			}

        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string codMedicoPrescrittoreField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string codMedicoSostituitoField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string cognomeMedicoPrescrittoreField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string cognomeMedicoSostituitoField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string flagRegimeSostituzioneField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string nomeMedicoPrescrittoreField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string nomeMedicoSostituitoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string codASLAoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string codSpecializzazioneField;

        /// <remarks/>
        [System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string codMedicoPrescrittore {
            get {
                return this.codMedicoPrescrittoreField;
            }
            set {
                if ((object.ReferenceEquals(this.codMedicoPrescrittoreField, value) != true)) {
                    this.codMedicoPrescrittoreField = value;
                    this.RaisePropertyChanged("codMedicoPrescrittore");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string codMedicoSostituito {
            get {
                return this.codMedicoSostituitoField;
            }
            set {
                if ((object.ReferenceEquals(this.codMedicoSostituitoField, value) != true)) {
                    this.codMedicoSostituitoField = value;
                    this.RaisePropertyChanged("codMedicoSostituito");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string cognomeMedicoPrescrittore {
            get {
                return this.cognomeMedicoPrescrittoreField;
            }
            set {
                if ((object.ReferenceEquals(this.cognomeMedicoPrescrittoreField, value) != true)) {
                    this.cognomeMedicoPrescrittoreField = value;
                    this.RaisePropertyChanged("cognomeMedicoPrescrittore");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string cognomeMedicoSostituito {
            get {
                return this.cognomeMedicoSostituitoField;
            }
            set {
                if ((object.ReferenceEquals(this.cognomeMedicoSostituitoField, value) != true)) {
                    this.cognomeMedicoSostituitoField = value;
                    this.RaisePropertyChanged("cognomeMedicoSostituito");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string flagRegimeSostituzione {
            get {
                return this.flagRegimeSostituzioneField;
            }
            set {
                if ((object.ReferenceEquals(this.flagRegimeSostituzioneField, value) != true)) {
                    this.flagRegimeSostituzioneField = value;
                    this.RaisePropertyChanged("flagRegimeSostituzione");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string nomeMedicoPrescrittore {
            get {
                return this.nomeMedicoPrescrittoreField;
            }
            set {
                if ((object.ReferenceEquals(this.nomeMedicoPrescrittoreField, value) != true)) {
                    this.nomeMedicoPrescrittoreField = value;
                    this.RaisePropertyChanged("nomeMedicoPrescrittore");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string nomeMedicoSostituito {
            get {
                return this.nomeMedicoSostituitoField;
            }
            set {
                if ((object.ReferenceEquals(this.nomeMedicoSostituitoField, value) != true)) {
                    this.nomeMedicoSostituitoField = value;
                    this.RaisePropertyChanged("nomeMedicoSostituito");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=7)]
        public string codASLAo {
            get {
                return this.codASLAoField;
            }
            set {
                if ((object.ReferenceEquals(this.codASLAoField, value) != true)) {
                    this.codASLAoField = value;
                    this.RaisePropertyChanged("codASLAo");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=8)]
        public string codSpecializzazione {
            get {
                return this.codSpecializzazioneField;
            }
            set {
                if ((object.ReferenceEquals(this.codSpecializzazioneField, value) != true)) {
                    this.codSpecializzazioneField = value;
                    this.RaisePropertyChanged("codSpecializzazione");
                }
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="farmaci", Namespace="www.sist.puglia.it/Schemas/PDD_SIST/SCATEL/", ItemName="farmaco")]
    public class farmaci : System.Collections.Generic.List<farmaco> {
    }
}
