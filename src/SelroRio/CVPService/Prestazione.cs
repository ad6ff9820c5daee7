namespace SelroRio.CVPService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="prestazione", Namespace="www.sist.puglia.it/Schemas/PDD_SIST/SCATEL/")]
    [System.SerializableAttribute()]
    public class prestazione : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string codiceField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string descrizioneField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string impPrestazioneField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string notaField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string quantitaField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string statoPrescField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string testoLiberoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string descrTestoLiberoNoteField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string codProdPrestErogField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string descrProdPrestErogField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string flagErogField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string codBrancaField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string prezzoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string quantitaErogataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string dataIniErogField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string dataFineErogField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string prezzoRimborsoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string codPresidioField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string codRepartoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string prescrizione1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string prescrizione2Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string dispFust1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string dispFust2Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string dispFust3Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string codCatalogoPrescrField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string tipoAccessoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string codNomenclNazField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string codCatalogoErogField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string garanziaTempiMaxField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string dataPrenotazioneField;

        [System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string impPrestazione {
            get {
                return this.impPrestazioneField;
            }
            set {
                if ((object.ReferenceEquals(this.impPrestazioneField, value) != true)) {
                    this.impPrestazioneField = value;
                    this.RaisePropertyChanged("impPrestazione");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string nota {
            get {
                return this.notaField;
            }
            set {
                if ((object.ReferenceEquals(this.notaField, value) != true)) {
                    this.notaField = value;
                    this.RaisePropertyChanged("nota");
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string statoPresc {
            get {
                return this.statoPrescField;
            }
            set {
                if ((object.ReferenceEquals(this.statoPrescField, value) != true)) {
                    this.statoPrescField = value;
                    this.RaisePropertyChanged("statoPresc");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string testoLibero {
            get {
                return this.testoLiberoField;
            }
            set {
                if ((object.ReferenceEquals(this.testoLiberoField, value) != true)) {
                    this.testoLiberoField = value;
                    this.RaisePropertyChanged("testoLibero");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=7)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=8)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=9)]
        public string descrProdPrestErog {
            get {
                return this.descrProdPrestErogField;
            }
            set {
                if ((object.ReferenceEquals(this.descrProdPrestErogField, value) != true)) {
                    this.descrProdPrestErogField = value;
                    this.RaisePropertyChanged("descrProdPrestErog");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=10)]
        public string flagErog {
            get {
                return this.flagErogField;
            }
            set {
                if ((object.ReferenceEquals(this.flagErogField, value) != true)) {
                    this.flagErogField = value;
                    this.RaisePropertyChanged("flagErog");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=11)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=12)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=13)]
        public string quantitaErogata {
            get {
                return this.quantitaErogataField;
            }
            set {
                if ((object.ReferenceEquals(this.quantitaErogataField, value) != true)) {
                    this.quantitaErogataField = value;
                    this.RaisePropertyChanged("quantitaErogata");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=14)]
        public string dataIniErog {
            get {
                return this.dataIniErogField;
            }
            set {
                if ((object.ReferenceEquals(this.dataIniErogField, value) != true)) {
                    this.dataIniErogField = value;
                    this.RaisePropertyChanged("dataIniErog");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=15)]
        public string dataFineErog {
            get {
                return this.dataFineErogField;
            }
            set {
                if ((object.ReferenceEquals(this.dataFineErogField, value) != true)) {
                    this.dataFineErogField = value;
                    this.RaisePropertyChanged("dataFineErog");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=16)]
        public string prezzoRimborso {
            get {
                return this.prezzoRimborsoField;
            }
            set {
                if ((object.ReferenceEquals(this.prezzoRimborsoField, value) != true)) {
                    this.prezzoRimborsoField = value;
                    this.RaisePropertyChanged("prezzoRimborso");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=17)]
        public string codPresidio {
            get {
                return this.codPresidioField;
            }
            set {
                if ((object.ReferenceEquals(this.codPresidioField, value) != true)) {
                    this.codPresidioField = value;
                    this.RaisePropertyChanged("codPresidio");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=18)]
        public string codReparto {
            get {
                return this.codRepartoField;
            }
            set {
                if ((object.ReferenceEquals(this.codRepartoField, value) != true)) {
                    this.codRepartoField = value;
                    this.RaisePropertyChanged("codReparto");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=19)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=20)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=21)]
        public string dispFust1 {
            get {
                return this.dispFust1Field;
            }
            set {
                if ((object.ReferenceEquals(this.dispFust1Field, value) != true)) {
                    this.dispFust1Field = value;
                    this.RaisePropertyChanged("dispFust1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=22)]
        public string dispFust2 {
            get {
                return this.dispFust2Field;
            }
            set {
                if ((object.ReferenceEquals(this.dispFust2Field, value) != true)) {
                    this.dispFust2Field = value;
                    this.RaisePropertyChanged("dispFust2");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=23)]
        public string dispFust3 {
            get {
                return this.dispFust3Field;
            }
            set {
                if ((object.ReferenceEquals(this.dispFust3Field, value) != true)) {
                    this.dispFust3Field = value;
                    this.RaisePropertyChanged("dispFust3");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=24)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=25)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=26)]
        public string codNomenclNaz {
            get {
                return this.codNomenclNazField;
            }
            set {
                if ((object.ReferenceEquals(this.codNomenclNazField, value) != true)) {
                    this.codNomenclNazField = value;
                    this.RaisePropertyChanged("codNomenclNaz");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=27)]
        public string codCatalogoErog {
            get {
                return this.codCatalogoErogField;
            }
            set {
                if ((object.ReferenceEquals(this.codCatalogoErogField, value) != true)) {
                    this.codCatalogoErogField = value;
                    this.RaisePropertyChanged("codCatalogoErog");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=28)]
        public string garanziaTempiMax {
            get {
                return this.garanziaTempiMaxField;
            }
            set {
                if ((object.ReferenceEquals(this.garanziaTempiMaxField, value) != true)) {
                    this.garanziaTempiMaxField = value;
                    this.RaisePropertyChanged("garanziaTempiMax");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=29)]
        public string dataPrenotazione {
            get {
                return this.dataPrenotazioneField;
            }
            set {
                if ((object.ReferenceEquals(this.dataPrenotazioneField, value) != true)) {
                    this.dataPrenotazioneField = value;
                    this.RaisePropertyChanged("dataPrenotazione");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="farmErogato", Namespace="www.sist.puglia.it/Schemas/PDD_SIST/SCATEL/")]
    [System.SerializableAttribute()]
    public class farmErogato : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string codProdPrestErogField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string gruppoEquivalenzaField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string targaField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string quantitaField;

        [System.ComponentModel.BrowsableAttribute(false)]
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
        public string gruppoEquivalenza {
            get {
                return this.gruppoEquivalenzaField;
            }
            set {
                if ((object.ReferenceEquals(this.gruppoEquivalenzaField, value) != true)) {
                    this.gruppoEquivalenzaField = value;
                    this.RaisePropertyChanged("gruppoEquivalenza");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string targa {
            get {
                return this.targaField;
            }
            set {
                if ((object.ReferenceEquals(this.targaField, value) != true)) {
                    this.targaField = value;
                    this.RaisePropertyChanged("targa");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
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
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="prescrizioneFirmataResponse", Namespace="www.sist.puglia.it/Schemas/PDD_SIST/SCATEL/")]
    [System.SerializableAttribute()]
    public class prescrizioneFirmataResponse : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string cdaInstanceField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private prescrizione prescrizioneField;

        [System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string cdaInstance {
            get {
                return this.cdaInstanceField;
            }
            set {
                if ((object.ReferenceEquals(this.cdaInstanceField, value) != true)) {
                    this.cdaInstanceField = value;
                    this.RaisePropertyChanged("cdaInstance");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public prescrizione prescrizione {
            get {
                return this.prescrizioneField;
            }
            set {
                if ((object.ReferenceEquals(this.prescrizioneField, value) != true)) {
                    this.prescrizioneField = value;
                    this.RaisePropertyChanged("prescrizione");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="assistitoPrescrizione", Namespace="www.sist.puglia.it/Schemas/PDD_SIST/SCATEL/")]
    [System.SerializableAttribute()]
    public class assistitoPrescrizione : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string codIdentificativoAssistitoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string codNazionaleAslResidenzaField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string codSanitarioAssFAnagField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string cognomeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string dataNascitaField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string nomeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string nomeComuneResidenzaField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string sessoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string indirizzoResidenzaField;
        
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

        [System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string codIdentificativoAssistito {
            get {
                return this.codIdentificativoAssistitoField;
            }
            set {
                if ((object.ReferenceEquals(this.codIdentificativoAssistitoField, value) != true)) {
                    this.codIdentificativoAssistitoField = value;
                    this.RaisePropertyChanged("codIdentificativoAssistito");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string codNazionaleAslResidenza {
            get {
                return this.codNazionaleAslResidenzaField;
            }
            set {
                if ((object.ReferenceEquals(this.codNazionaleAslResidenzaField, value) != true)) {
                    this.codNazionaleAslResidenzaField = value;
                    this.RaisePropertyChanged("codNazionaleAslResidenza");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string codSanitarioAssFAnag {
            get {
                return this.codSanitarioAssFAnagField;
            }
            set {
                if ((object.ReferenceEquals(this.codSanitarioAssFAnagField, value) != true)) {
                    this.codSanitarioAssFAnagField = value;
                    this.RaisePropertyChanged("codSanitarioAssFAnag");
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
        public string nomeComuneResidenza {
            get {
                return this.nomeComuneResidenzaField;
            }
            set {
                if ((object.ReferenceEquals(this.nomeComuneResidenzaField, value) != true)) {
                    this.nomeComuneResidenzaField = value;
                    this.RaisePropertyChanged("nomeComuneResidenza");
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=8)]
        public string indirizzoResidenza {
            get {
                return this.indirizzoResidenzaField;
            }
            set {
                if ((object.ReferenceEquals(this.indirizzoResidenzaField, value) != true)) {
                    this.indirizzoResidenzaField = value;
                    this.RaisePropertyChanged("indirizzoResidenza");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=9)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=10)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=11)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=12)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=13)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=14)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=15)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=16)]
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
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="prestazioniPrescritte", Namespace="www.sist.puglia.it/Schemas/PDD_SIST/SCATEL/", ItemName="prestazione")]
    [System.SerializableAttribute()]
    public class prestazioniPrescritte : System.Collections.Generic.List<SelroRio.CVPService.prestazionePrescritta> {
    }
}
