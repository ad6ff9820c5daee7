/*
 * Each public method runs one request against the CVP web service and reports the result through
 * INI files. The request fields come from WsLibInput.ini and the results go to WsLibOutput.ini,
 * both under INIBasePath. Most methods follow the same order. They build a CVPClient from
 * getBinding and getEndPointAddress, attach the client and service certificates and add a
 * CustomEndpointBehavior. Then they read the input file, set _dO.codStruttura, clear the output
 * file and write a numbered section. Finally they call the service and hand the response to
 * reportAnomalie, reportNoError or reportBlocco, and always end with reportInfo. The two Diff
 * sending methods and WSVisualizzaPrescritto do none of this themselves: they delegate to
 * WSInviaErogato or WSVisualizzaErogatoRicetta.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.IO;
using System.Security.Cryptography;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel;
using System.ServiceModel.Dispatcher;
using System.Xml.Serialization;
using SelroRio.CVPService;
using INI;

namespace SelroRio
{
    public partial class WSClass
    {
        /// <summary>
        /// Reads only NumSegnalazioneAnomalia from the input file and passes it to WSInviaErogato
        /// with false as the second argument. This is the only difference from
        /// WSInviaErogatoDiffNoPresaInCarico, which passes true.
        /// </summary>
        public void WSInviaErogatoDiff()
        {
            //-------------------------------------- output ini -----------------------------------------------------------
            IniFile FileIniOutput = new IniFile(System.IO.Path.Combine(INIBasePath ?? "", "WsLibOutput.ini"));
            //-------------------------------------------------------------------------------------------------------------

            IniFile FileIniInput;
            // Any exception from opening the input file is replaced by one generic
            // InvalidOperationException. The original error is not passed on, so reportBlocco only
            // receives the fixed message. When INIBasePath is null, Path.Combine("",
            // "WsLibInput.ini") yields the bare file name, which resolves against the process's
            // current directory.
            try
            {
                FileIniInput = new IniFile(System.IO.Path.Combine(INIBasePath ?? "", "WsLibInput.ini"));
            }
            catch
            {
                // reportInfo follows reportBlocco on every early-exit path in this file, just as
                // it ends the normal path. The return then keeps WSInviaErogato from running with
                // no input.
                reportBlocco(FileIniOutput, new InvalidOperationException("Errore nel file di input. Si prega di controllare."));
                reportInfo(FileIniOutput);
                return;
            }

            // -------------------------------- recupero dati -------------------------------------------------------
            string NumSegnalazioneAnomalia = FileIniInput.IniReadWithoutSections("NumSegnalazioneAnomalia");
            // ------------------------------------------------------------------------------------------------------

            WSInviaErogato(NumSegnalazioneAnomalia, false);
        }


        /// <summary>
        /// This method is identical to WSInviaErogatoDiff except that it passes true instead of
        /// false to WSInviaErogato. The output file object is built here but used only if the input
        /// file cannot be opened.
        /// </summary>
        public void WSInviaErogatoDiffNoPresaInCarico()
        {
            //-------------------------------------- output ini -----------------------------------------------------------
            IniFile FileIniOutput = new IniFile(System.IO.Path.Combine(INIBasePath ?? "", "WsLibOutput.ini"));

            //------------------------------------------------------------------------------------------------------------

            IniFile FileIniInput;
            try
            {
                FileIniInput = new IniFile(System.IO.Path.Combine(INIBasePath ?? "", "WsLibInput.ini"));
            }
            catch
            {
                reportBlocco(FileIniOutput, new InvalidOperationException("Errore nel file di input. Si prega di controllare."));
                reportInfo(FileIniOutput);
                return;
            }

            // -------------------------------- recupero dati -------------------------------------------------------
            string NumSegnalazioneAnomalia = FileIniInput.IniReadWithoutSections("NumSegnalazioneAnomalia");
            // ------------------------------------------------------------------------------------------------------

            WSInviaErogato(NumSegnalazioneAnomalia, true);
        }

        // annulla
        public void WSAnnullaErogatoRichiesta()
        {
            //-------------------------------------- output ini -----------------------------------------------------------
            IniFile FileIniOutput = new IniFile(System.IO.Path.Combine(INIBasePath ?? "", "WsLibOutput.ini"));
            //-------------------------------------------------------------------------------------------------------------

            // creo l'oggetto operatore
            datiOperatore oggOperatore = new datiOperatore();

            // The callback is assigned to the static ServicePointManager property, so it replaces
            // the validation callback for the whole process, not just this client. It accepts a
            // server certificate only when SslPolicyErrors is None. Every service method in this
            // file reassigns the same callback before it builds its client.
            ServicePointManager.ServerCertificateValidationCallback =
               new RemoteCertificateValidationCallback((sender, certificate, chain, errors) => { return errors == SslPolicyErrors.None; });

            //create web service istance
            CVPClient myBindingService = new CVPClient(getBinding("cvp"), new EndpointAddress(getEndPointAddress("cvp", _dO.Citta)));
            // The client certificate is looked up by serial number in the current user's personal
            // store. The key is normalised first by removing spaces and uppercasing: for example,
            // "ab 12 cd" becomes "AB12CD". If no certificate matches, or getX509ClientKey fails,
            // the method reports the problem and returns before any INI input is read.
            try
            {
                // attach certificate
                myBindingService.ClientCredentials.ClientCertificate.SetCertificate(StoreLocation.CurrentUser, StoreName.My, X509FindType.FindBySerialNumber, getX509ClientKey().Replace(" ", "").ToUpper());
            }
            catch { reportBlocco(FileIniOutput, new InvalidOperationException("Certificato client non valido. Si prega di controllarlo.")); reportInfo(FileIniOutput); return; }

            // Same lookup as the client certificate, but for the service's certificate via
            // getX509ServiceKey. It gets its own try block, so the error message says which of the
            // two certificates could not be set.
            try
            {
                myBindingService.ClientCredentials.ServiceCertificate.SetDefaultCertificate(StoreLocation.CurrentUser, StoreName.My, X509FindType.FindBySerialNumber, getX509ServiceKey().Replace(" ", "").ToUpper());
            }
            catch { reportBlocco(FileIniOutput, new InvalidOperationException("Certificato server non valido. Si prega di controllarlo.")); reportInfo(FileIniOutput); return; }

            // USO UN BEHAVIOR PER L'INTESTAZIONE PERSONALIZZATA
            CustomEndpointBehavior myEndpoint = new CustomEndpointBehavior
            {
                _endpoint_to = getEndPointAddress("cvp", _dO.Citta),
                _certificate_sn = getX509ClientKey()
            };
            // The behavior must be added to the endpoint before the first service call, because
            // WCF applies endpoint behaviors when the channel factory opens. It receives the same
            // endpoint address as the client and the client key exactly as getX509ClientKey
            // returns it, without the space removal or uppercasing used for the store lookup.
            myBindingService.ChannelFactory.Endpoint.Behaviors.Add(myEndpoint);

            //creo oggetto dati applicativo
            datiApplicativo oggAppl = new datiApplicativo();


            //leggo i dati dal file input
            IniFile FileIniInput;
            try
            {
                // The input file is read only after the channel and certificates are set up. A
                // certificate failure is therefore reported even when the input file is also
                // missing.
                FileIniInput = new IniFile(System.IO.Path.Combine(INIBasePath ?? "", "WsLibInput.ini"));
            }
            catch
            {
                reportBlocco(FileIniOutput, new InvalidOperationException("Errore nel file di input. Si prega di controllare."));
                reportInfo(FileIniOutput);
                return;
            }

            // -------------------------------- recupero dati -------------------------------------------------------
            string Nre = FileIniInput.IniReadWithoutSections("Nre");
            // _dO.codStruttura is instance state and is set before getDatiOperatore is called.
            // _dO.Citta, by contrast, is read earlier to choose the endpoint, so it must already
            // be set on the instance before this method runs.
            string CodiceSsaErogatore = FileIniInput.IniReadWithoutSections("CodiceSsaErogatore");
            // ------------------------------------------------------------------------------------------------------

            _dO.codStruttura = CodiceSsaErogatore;

            // cancello il file se esisteva
            FileIniOutput.deleteFile();

            // deleteFile runs only after the input file has loaded. An error in an earlier step
            // leaves any existing output file in place before reportBlocco and reportInfo use it.
            // Section "4" is both the INI section written here and the code passed to
            // reportAnomalie and reportNoError below.
            FileIniOutput.IniWriteValue("4", "Nre", Nre);
            FileIniOutput.IniWriteValue("4", "DataRicezione", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));

            // The try covers the service call and all response handling. Faults, timeouts and
            // null-reference errors on the response all go to reportBlocco instead of ending the
            // process. reportInfo then still runs after the catch.
            try
            {
                // chiamo il metodo
                annullaErogazioneSpecResponse resp = myBindingService.setAnnullaErogazioneSpec(getDatiOperatore(oggOperatore, CodiceSsaErogatore), getDatiApplicativo(oggAppl), Nre, null, versione, null);

                // reportAnomalie receives the response's anomaly list and returns a flag. That
                // flag is passed straight to reportNoError with the same section number, so the
                // two calls must keep using matching codes.
                Boolean isNextStep = reportAnomalie(resp.elencoAnomalie, FileIniOutput, 4);

                // verifico se gli errori ci sono
                reportNoError(isNextStep, FileIniOutput, 4);
            }
            catch (Exception excep)
            {
                // chiamo il metodo di blocco
                reportBlocco(FileIniOutput, excep);
            }


            // report su ini output
            reportInfo(FileIniOutput);
        }

        // Annulla Diff
        public void WSAnnullaErogatoDiffRichiesta()
        {
            //-------------------------------------- output ini -----------------------------------------------------------
            IniFile FileIniOutput = new IniFile(System.IO.Path.Combine(INIBasePath ?? "", "WsLibOutput.ini"));
            //-------------------------------------------------------------------------------------------------------------

            // creo l'oggetto operatore
            datiOperatore oggOperatore = new datiOperatore();

            // This method repeats WSAnnullaErogatoRichiesta step for step. It makes the same
            // setAnnullaErogazioneSpec call with the same arguments. The only change is the output
            // section number: "6" here, "4" there.
            ServicePointManager.ServerCertificateValidationCallback =
               new RemoteCertificateValidationCallback((sender, certificate, chain, errors) => { return errors == SslPolicyErrors.None; });

            //create web service istance
            CVPClient myBindingService = new CVPClient(getBinding("cvp"), new EndpointAddress(getEndPointAddress("cvp", _dO.Citta)));
            try
            {
                // attach certificate
                myBindingService.ClientCredentials.ClientCertificate.SetCertificate(StoreLocation.CurrentUser, StoreName.My, X509FindType.FindBySerialNumber, getX509ClientKey().Replace(" ", "").ToUpper());
            }
            catch { reportBlocco(FileIniOutput, new InvalidOperationException("Certificato client non valido. Si prega di controllarlo.")); reportInfo(FileIniOutput); return; }

            try
            {
                myBindingService.ClientCredentials.ServiceCertificate.SetDefaultCertificate(StoreLocation.CurrentUser, StoreName.My, X509FindType.FindBySerialNumber, getX509ServiceKey().Replace(" ", "").ToUpper());
            }
            catch { reportBlocco(FileIniOutput, new InvalidOperationException("Certificato server non valido. Si prega di controllarlo.")); reportInfo(FileIniOutput); return; }

            // USO UN BEHAVIOR PER L'INTESTAZIONE PERSONALIZZATA
            CustomEndpointBehavior myEndpoint = new CustomEndpointBehavior
            {
                _endpoint_to = getEndPointAddress("cvp", _dO.Citta),
                _certificate_sn = getX509ClientKey()
            };
            // As in the other methods, the behavior is attached before the first call on
            // myBindingService so that it takes effect on the channel that call opens.
            myBindingService.ChannelFactory.Endpoint.Behaviors.Add(myEndpoint);

            //creo oggetto dati applicativo
            datiApplicativo oggAppl = new datiApplicativo();


            //leggo i dati dal file input
            IniFile FileIniInput;
            try
            {
                FileIniInput = new IniFile(System.IO.Path.Combine(INIBasePath ?? "", "WsLibInput.ini"));
            }
            catch
            {
                reportBlocco(FileIniOutput, new InvalidOperationException("Errore nel file di input. Si prega di controllare."));
                reportInfo(FileIniOutput);
                return;
            }

            // -------------------------------- recupero dati -------------------------------------------------------
            string Nre = FileIniInput.IniReadWithoutSections("Nre");
            // Only Nre and CodiceSsaErogatore are read. The SSA code is used three ways: it is
            // stored on _dO, passed to getDatiOperatore, and left out of the service call's own
            // arguments.
            string CodiceSsaErogatore = FileIniInput.IniReadWithoutSections("CodiceSsaErogatore");
            // ------------------------------------------------------------------------------------------------------

            _dO.codStruttura = CodiceSsaErogatore;

            // cancello il file se esisteva
            FileIniOutput.deleteFile();

            // Section "6" is written with the prescription number and the reception time in the
            // form "yyyy-MM-dd HH:mm:ss". reportAnomalie and reportNoError below must use the same
            // section number.
            FileIniOutput.IniWriteValue("6", "Nre", Nre);
            FileIniOutput.IniWriteValue("6", "DataRicezione", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));

            try
            {
                // chiamo il metodo
                annullaErogazioneSpecResponse resp = myBindingService.setAnnullaErogazioneSpec(getDatiOperatore(oggOperatore, CodiceSsaErogatore), getDatiApplicativo(oggAppl), Nre, null, versione, null);

                // This uses the same anomaly-then-no-error pairing as the other cancel method,
                // keyed on section 6.
                Boolean isNextStep = reportAnomalie(resp.elencoAnomalie, FileIniOutput, 6);

                // verifico se gli errori ci sono
                reportNoError(isNextStep, FileIniOutput, 6);
            }
            catch (Exception excep)
            {
                // chiamo il metodo di blocco
                reportBlocco(FileIniOutput, excep);
            }


            // report su ini output
            reportInfo(FileIniOutput);
        }

        /// <summary>
        /// Changes the state of a prescription through setCambioStatoPrescrizione and reports the
        /// result under section "2". Besides Nre, it needs the patient tax code and the region, ASL
        /// and SSA codes of the dispensing facility from the input file.
        /// </summary>
        public void WSRilascioErogatoRichiesta()
        {
            //-------------------------------------- output ini -----------------------------------------------------------
            IniFile FileIniOutput = new IniFile(System.IO.Path.Combine(INIBasePath ?? "", "WsLibOutput.ini"));
            //-------------------------------------------------------------------------------------------------------------

            // creo l'oggetto operatore
            datiOperatore oggOperatore = new datiOperatore();

            // This is the same process-wide assignment as in the other methods. The last method to
            // run sets the callback that is in effect for every HTTPS connection in the process.
            ServicePointManager.ServerCertificateValidationCallback =
               new RemoteCertificateValidationCallback((sender, certificate, chain, errors) => { return errors == SslPolicyErrors.None; });

            //create web service istance
            CVPClient myBindingService = new CVPClient(getBinding("cvp"), new EndpointAddress(getEndPointAddress("cvp", _dO.Citta)));
            try
            {
                // attach certificate
                myBindingService.ClientCredentials.ClientCertificate.SetCertificate(StoreLocation.CurrentUser, StoreName.My, X509FindType.FindBySerialNumber, getX509ClientKey().Replace(" ", "").ToUpper());
            }
            catch { reportBlocco(FileIniOutput, new InvalidOperationException("Certificato client non valido. Si prega di controllarlo.")); reportInfo(FileIniOutput); return; }

            try
            {
                myBindingService.ClientCredentials.ServiceCertificate.SetDefaultCertificate(StoreLocation.CurrentUser, StoreName.My, X509FindType.FindBySerialNumber, getX509ServiceKey().Replace(" ", "").ToUpper());
            }
            catch { reportBlocco(FileIniOutput, new InvalidOperationException("Certificato server non valido. Si prega di controllarlo.")); reportInfo(FileIniOutput); return; }


            CustomEndpointBehavior myEndpoint = new CustomEndpointBehavior
            {
                _endpoint_to = getEndPointAddress("cvp", _dO.Citta),
                _certificate_sn = getX509ClientKey()
            };
            // The behavior is added before the setCambioStatoPrescrizione call below, which is the
            // first call made on this client.
            myBindingService.ChannelFactory.Endpoint.Behaviors.Add(myEndpoint);

            //creo oggetto dati applicativo
            datiApplicativo oggAppl = new datiApplicativo();

            //leggo i dati dal file input
            IniFile FileIniInput;
            try
            {
                FileIniInput = new IniFile(System.IO.Path.Combine(INIBasePath ?? "", "WsLibInput.ini"));
            }
            catch
            {
                reportBlocco(FileIniOutput, new InvalidOperationException("Errore nel file di input. Si prega di controllare."));
                reportInfo(FileIniOutput);
                return;
            }

            // -------------------------------- recupero dati -------------------------------------------------------
            string Nre = FileIniInput.IniReadWithoutSections("Nre");
            string CfAssistito = FileIniInput.IniReadWithoutSections("CfAssistito");
            // The region and ASL codes are later joined into a single argument, so each must
            // already carry its full fixed width in the input file. No padding or validation is
            // applied here.
            string CodiceRegioneErogatore = FileIniInput.IniReadWithoutSections("CodiceRegioneErogatore");
            string CodiceAslErogatore = FileIniInput.IniReadWithoutSections("CodiceAslErogatore");
            string CodiceSsaErogatore = FileIniInput.IniReadWithoutSections("CodiceSsaErogatore");
            // The SSA code is stored on _dO here, inside the read block, before the output file is
            // cleared.
            _dO.codStruttura = CodiceSsaErogatore;

            string TipoOperazione = FileIniInput.IniReadWithoutSections("TipoOperazione");
            // ------------------------------------------------------------------------------------------------------

            // cancello il file se esisteva
            FileIniOutput.deleteFile();

            // This writes the "2" section with Nre and the reception time before the call. Those
            // two keys are present even if the call then fails.
            FileIniOutput.IniWriteValue("2", "Nre", Nre);
            FileIniOutput.IniWriteValue("2", "DataRicezione", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));

            // Arguments are passed by position. The SSA code goes in twice: once inside
            // datiOperatore and once as a plain value. The region and ASL codes are concatenated,
            // so "190" and "201" become "190201". The literal "1" is fixed in code. Today's date
            // is sent in "dd/MM/yyyy" form, unlike the "yyyy-MM-dd HH:mm:ss" form written to the
            // INI file.
            try
            {
                // chiamo il metodo
                // DATA-> oggi
                cambioStatoPrescrizioneResponse resp = myBindingService.setCambioStatoPrescrizione(getDatiOperatore(oggOperatore, CodiceSsaErogatore), getDatiApplicativo(oggAppl), CodiceSsaErogatore, CodiceRegioneErogatore + CodiceAslErogatore, "1", DateTime.Now.ToString("dd/MM/yyyy"), Nre, CfAssistito, versione);

                // creazione file
                Boolean isNextStep = reportAnomalie(resp.elencoAnomalie, FileIniOutput, 2);

                // verifico se gli errori ci sono
                reportNoError(isNextStep, FileIniOutput, 2);
            }
            catch (Exception excep)
            {
                // chiamo il metodo di blocco
                reportBlocco(FileIniOutput, excep);
            }


            // report su ini output
            reportInfo(FileIniOutput);
        }

        /// <summary>
        /// Lists the prescriptions found for a patient at a facility through
        /// getPrescrizioniIdentificate. It writes one INI section per result, plus a section "9"
        /// that holds only the reception time.
        /// </summary>
        public void WSElencoRicette()
        {
            //-------------------------------------- output ini -----------------------------------------------------------
            IniFile FileIniOutput = new IniFile(System.IO.Path.Combine(INIBasePath ?? "", "WsLibOutput.ini"));
            //-------------------------------------------------------------------------------------------------------------

            // creo l'oggetto operatore
            datiOperatore oggOperatore = new datiOperatore();

            ServicePointManager.ServerCertificateValidationCallback =
               new RemoteCertificateValidationCallback((sender, certificate, chain, errors) => { return errors == SslPolicyErrors.None; });

            //create web service istance
            CVPClient myBindingService = new CVPClient(getBinding("cvp"), new EndpointAddress(getEndPointAddress("cvp", _dO.Citta)));
            try
            {
                // attach certificate
                myBindingService.ClientCredentials.ClientCertificate.SetCertificate(StoreLocation.CurrentUser, StoreName.My, X509FindType.FindBySerialNumber, getX509ClientKey().Replace(" ", "").ToUpper());
            }
            catch { reportBlocco(FileIniOutput, new InvalidOperationException("Certificato client non valido. Si prega di controllarlo.")); reportInfo(FileIniOutput); return; }

            try
            {
                myBindingService.ClientCredentials.ServiceCertificate.SetDefaultCertificate(StoreLocation.CurrentUser, StoreName.My, X509FindType.FindBySerialNumber, getX509ServiceKey().Replace(" ", "").ToUpper());
            }
            catch { reportBlocco(FileIniOutput, new InvalidOperationException("Certificato server non valido. Si prega di controllarlo.")); reportInfo(FileIniOutput); return; }

            // USO UN BEHAVIOR PER L'INTESTAZIONE PERSONALIZZATA
            CustomEndpointBehavior myEndpoint = new CustomEndpointBehavior
            {
                _endpoint_to = getEndPointAddress("cvp", _dO.Citta),
                _certificate_sn = getX509ClientKey()
            };
            myBindingService.ChannelFactory.Endpoint.Behaviors.Add(myEndpoint);

            //creo oggetto dati applicativo
            datiApplicativo oggAppl = new datiApplicativo();

            //leggo i dati dal file input
            IniFile FileIniInput;
            try
            {
                // As in the other methods, a failure to open the input file is reported with the
                // fixed message, after the certificates have already been attached.
                FileIniInput = new IniFile(System.IO.Path.Combine(INIBasePath ?? "", "WsLibInput.ini"));
            }
            catch
            {
                reportBlocco(FileIniOutput, new InvalidOperationException("Errore nel file di input. Si prega di controllare."));
                reportInfo(FileIniOutput);
                return;
            }

            // -------------------------------- recupero dati -------------------------------------------------------
            string CfAssistito = FileIniInput.IniReadWithoutSections("CfAssistito");
            // Only the patient tax code and the SSA code are read. Every other filter argument of
            // getPrescrizioniIdentificate is passed as null below.
            string CodiceSsaErogatore = FileIniInput.IniReadWithoutSections("CodiceSsaErogatore");
            _dO.codStruttura = CodiceSsaErogatore;
            // ------------------------------------------------------------------------------------------------------

            // cancello il file se esisteva
            FileIniOutput.deleteFile();

            // nessun campo
            FileIniOutput.IniWriteValue("9", "DataRicezione", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));

            // Seven of the filter arguments between CfAssistito and versione are null, so the
            // search is narrowed only by facility and patient. If resp.elenco is null,
            // Enumerable.Count throws ArgumentNullException, which is caught and sent to
            // reportBlocco.
            try
            {
                // chiamo il metodo
                prescrizioniIdentificateResponse resp = myBindingService.getPrescrizioniIdentificate(getDatiOperatore(oggOperatore, CodiceSsaErogatore), getDatiApplicativo(oggAppl), CodiceSsaErogatore, CfAssistito, null, null, null, null, null, null, null, versione);

                // riempio il file di output
                for (int i = 0; i < resp.elenco.Count(); i++)
                {
                    // Section names are "ELENCONRE" plus the zero-based index, so three results
                    // give ELENCONRE0, ELENCONRE1 and ELENCONRE2. The Nre key is filled from the
                    // IUP field of each entry.
                    FileIniOutput.IniWriteValue("ELENCONRE" + Convert.ToString(i), "Nre", resp.elenco[i].IUP);
                    // DataPresaCarico, StatoRicetta and Storico are always written as empty
                    // strings, while DataErogazione takes each entry's dataEmissione. Every result
                    // section therefore has the same five keys.
                    FileIniOutput.IniWriteValue("ELENCONRE" + Convert.ToString(i), "DataPresaCarico", "");
                    FileIniOutput.IniWriteValue("ELENCONRE" + Convert.ToString(i), "DataErogazione", resp.elenco[i].dataEmissione);
                    FileIniOutput.IniWriteValue("ELENCONRE" + Convert.ToString(i), "StatoRicetta", "");
                    FileIniOutput.IniWriteValue("ELENCONRE" + Convert.ToString(i), "Storico", "");
                }

                // non ci sono errori li segnalo
                reportNoError(true, FileIniOutput, 9);
            }
            catch (Exception excep)
            {
                // chiamo il metodo di blocco
                reportBlocco(FileIniOutput, excep);
            }

            // report su ini output
            reportInfo(FileIniOutput);
        }

        /// <summary>
        /// Calls setSospendiErogazioneRilasciaPrescrizione with the prescription number, patient
        /// tax code and an operation type read from the input file. The result is reported under
        /// section "7".
        /// </summary>
        public void WSSospendiErogato()
        {
            //-------------------------------------- output ini -----------------------------------------------------------
            IniFile FileIniOutput = new IniFile(System.IO.Path.Combine(INIBasePath ?? "", "WsLibOutput.ini"));
            //-------------------------------------------------------------------------------------------------------------

            // creo l'oggetto operatore
            datiOperatore oggOperatore = new datiOperatore();

            ServicePointManager.ServerCertificateValidationCallback =
               new RemoteCertificateValidationCallback((sender, certificate, chain, errors) => { return errors == SslPolicyErrors.None; });

            //create web service istance
            CVPClient myBindingService = new CVPClient(getBinding("cvp"), new EndpointAddress(getEndPointAddress("cvp", _dO.Citta)));
            try
            {
                // attach certificate
                myBindingService.ClientCredentials.ClientCertificate.SetCertificate(StoreLocation.CurrentUser, StoreName.My, X509FindType.FindBySerialNumber, getX509ClientKey().Replace(" ", "").ToUpper());
            }
            catch { reportBlocco(FileIniOutput, new InvalidOperationException("Certificato client non valido. Si prega di controllarlo.")); reportInfo(FileIniOutput); return; }

            try
            {
                myBindingService.ClientCredentials.ServiceCertificate.SetDefaultCertificate(StoreLocation.CurrentUser, StoreName.My, X509FindType.FindBySerialNumber, getX509ServiceKey().Replace(" ", "").ToUpper());
            }
            catch { reportBlocco(FileIniOutput, new InvalidOperationException("Certificato server non valido. Si prega di controllarlo.")); reportInfo(FileIniOutput); return; }

            // USO UN BEHAVIOR PER L'INTESTAZIONE PERSONALIZZATA
            CustomEndpointBehavior myEndpoint = new CustomEndpointBehavior
            {
                _endpoint_to = getEndPointAddress("cvp", _dO.Citta),
                _certificate_sn = getX509ClientKey()
            };
            myBindingService.ChannelFactory.Endpoint.Behaviors.Add(myEndpoint);

            //creo oggetto dati applicativo
            datiApplicativo oggAppl = new datiApplicativo();

            //leggo i dati dal file input
            IniFile FileIniInput;

            // -------------------------------- recupero dati -------------------------------------------------------
            string Nre;
            string CfAssistito;
            string TipoOperazione;
            string CodiceSsaErogatore;
            // The four input variables are declared before the try so that the reads after it can
            // assign them. The try itself wraps only the opening of the file.
            try
            {
                FileIniInput = new IniFile(System.IO.Path.Combine(INIBasePath ?? "", "WsLibInput.ini"));
            }
            catch
            {
                reportBlocco(FileIniOutput, new InvalidOperationException("Errore nel file di input. Si prega di controllare."));
                reportInfo(FileIniOutput);
                return;
            }

            // -------------------------------- recupero dati -------------------------------------------------------
            Nre = FileIniInput.IniReadWithoutSections("Nre");
            CfAssistito = FileIniInput.IniReadWithoutSections("CfAssistito");
            TipoOperazione = FileIniInput.IniReadWithoutSections("TipoOperazione");
            CodiceSsaErogatore = FileIniInput.IniReadWithoutSections("CodiceSsaErogatore");
            // Unlike WSVisualizzaDatiInChiaro, TipoOperazione here comes straight from the input
            // file and is passed to the service without any check.
            _dO.codStruttura = CodiceSsaErogatore;
            // ------------------------------------------------------------------------------------------------------

            FileIniOutput.deleteFile();

            // Section "7" gets Nre and the reception time after the old output file is cleared.
            FileIniOutput.IniWriteValue("7", "Nre", Nre);
            FileIniOutput.IniWriteValue("7", "DataRicezione", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));

            try
            {
                // chiamo il metodo
                sospendiErogazioneRilasciaPrescrizioneResponse resp = myBindingService.setSospendiErogazioneRilasciaPrescrizione(getDatiOperatore(oggOperatore, CodiceSsaErogatore), getDatiApplicativo(oggAppl), Nre, CfAssistito, TipoOperazione);

                // This call takes five arguments. Unlike the other service calls in this file, it
                // does not pass versione.
                Boolean isNextStep = reportAnomalie(resp.elencoAnomalie, FileIniOutput, 7 );

                // The flag from reportAnomalie decides what reportNoError records for section 7.
                // No other response field is written.
                reportNoError(isNextStep, FileIniOutput, 7);
            }
            catch (Exception excep)
            {
                // chiamo il metodo di blocco
                reportBlocco(FileIniOutput, excep);
            }


            // report su ini output
            reportInfo(FileIniOutput);
        }

        /// <summary>
        /// Requests the monthly dispensing report for the year-month read from the input file. When
        /// reportAnomalie allows it, the method decodes the base64 fileCSV field of the response
        /// into FileCsv.zip under INIBasePath and records that path under section "8".
        /// </summary>
        public void WSReportErogatoMensile()
        {
            //-------------------------------------- output ini -----------------------------------------------------------
            IniFile FileIniOutput = new IniFile(System.IO.Path.Combine(INIBasePath ?? "", "WsLibOutput.ini"));
            //-------------------------------------------------------------------------------------------------------------

            // creo l'oggetto operatore
            datiOperatore oggOperatore = new datiOperatore();

            ServicePointManager.ServerCertificateValidationCallback =
               new RemoteCertificateValidationCallback((sender, certificate, chain, errors) => { return errors == SslPolicyErrors.None; });

            //create web service istance
            CVPClient myBindingService = new CVPClient(getBinding("cvp"), new EndpointAddress(getEndPointAddress("cvp", _dO.Citta)));
            try
            {
                // attach certificate
                myBindingService.ClientCredentials.ClientCertificate.SetCertificate(StoreLocation.CurrentUser, StoreName.My, X509FindType.FindBySerialNumber, getX509ClientKey().Replace(" ", "").ToUpper());
            }
            catch { reportBlocco(FileIniOutput, new InvalidOperationException("Certificato client non valido. Si prega di controllarlo.")); reportInfo(FileIniOutput); return; }

            try
            {
                myBindingService.ClientCredentials.ServiceCertificate.SetDefaultCertificate(StoreLocation.CurrentUser, StoreName.My, X509FindType.FindBySerialNumber, getX509ServiceKey().Replace(" ", "").ToUpper());
            }
            catch { reportBlocco(FileIniOutput, new InvalidOperationException("Certificato server non valido. Si prega di controllarlo.")); reportInfo(FileIniOutput); return; }

            // USO UN BEHAVIOR PER L'INTESTAZIONE PERSONALIZZATA
            CustomEndpointBehavior myEndpoint = new CustomEndpointBehavior
            {
                _endpoint_to = getEndPointAddress("cvp", _dO.Citta),
                _certificate_sn = getX509ClientKey()
            };
            myBindingService.ChannelFactory.Endpoint.Behaviors.Add(myEndpoint);

            //creo oggetto dati applicativo
            datiApplicativo oggAppl = new datiApplicativo();

            //leggo i dati dal file input
            IniFile FileIniInput;

            

            // If this fails, the method returns before deleteFile. Any FileCsv.zip from a previous
            // run is also left in place.
            try
            {
                FileIniInput = new IniFile(System.IO.Path.Combine(INIBasePath ?? "", "WsLibInput.ini"));
            }
            catch
            {
                reportBlocco(FileIniOutput, new InvalidOperationException("Errore nel file di input. Si prega di controllare."));
                reportInfo(FileIniOutput);
                return;
            }

            // -------------------------------- recupero dati -------------------------------------------------------
            string AnnoMese = FileIniInput.IniReadWithoutSections("AnnoMese");
            // AnnoMese is passed to the service exactly as read. Its format is not checked here.
            string CodiceSsaErogatore = FileIniInput.IniReadWithoutSections("CodiceSsaErogatore");
            _dO.codStruttura = CodiceSsaErogatore;
            // ------------------------------------------------------------------------------------------------------

            // cancello il file se esisteva
            FileIniOutput.deleteFile();

            // nessun campo
            FileIniOutput.IniWriteValue("8", "DataRicezione", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));

            try
            {
                // getReportErogatoMensile returns both the anomaly list and the base64 archive.
                // The archive is used only when reportAnomalie returns true.
                reportErogatoMensileResponse resp = myBindingService.getReportErogatoMensile(getDatiOperatore(oggOperatore, CodiceSsaErogatore), getDatiApplicativo(oggAppl), AnnoMese);

                // The same flag gates both the file write below and the reportNoError call, so a
                // failed check leaves the FileCSV key unwritten.
                Boolean isNextStep = reportAnomalie(resp.elencoAnomalie, FileIniOutput, 8);

                // salvo il file nella cartella di base
                if (isNextStep)
                {
                    // FileMode.Create overwrites any existing FileCsv.zip. If fileCSV is null or
                    // not valid base64, Convert.FromBase64String throws before any bytes are
                    // written, and the exception reaches the catch below. The using block disposes
                    // the stream even then.
                    using (BinaryWriter Writer = new BinaryWriter(System.IO.File.Open(System.IO.Path.Combine(INIBasePath ?? "", "FileCsv.zip"), FileMode.Create)))
                    {
                        // Writer raw data                
                        Writer.Write(Convert.FromBase64String(resp.fileCSV));
                        Writer.Close();
                    }
                    // The full path recorded here is built the same way as the file just written.
                    // When INIBasePath is null, both are the bare "FileCsv.zip".
                    FileIniOutput.IniWriteValue("8", "FileCSV", System.IO.Path.Combine(INIBasePath ?? "", "FileCsv.zip"));
                }

                // reportNoError runs after the file is written. If the write throws, this line is
                // skipped and reportBlocco handles the error instead.
                reportNoError(isNextStep, FileIniOutput, 8);
            }
            catch (Exception excep)
            {
                // chiamo il metodo di blocco
                reportBlocco(FileIniOutput, excep);
            }


            // report su ini output
            reportInfo(FileIniOutput);
        }

        /// <summary>
        /// Retrieves a prescription with getPrescrizioneIdentificata using a fixed operation type.
        /// Only when reportAnomalie allows it does the method write the patient's name and address
        /// from datiAssistitoInChiaro under section "42".
        /// </summary>
        public void WSVisualizzaDatiInChiaro()
        {
            //-------------------------------------- output ini -----------------------------------------------------------
            IniFile FileIniOutput = new IniFile(System.IO.Path.Combine(INIBasePath ?? "", "WsLibOutput.ini"));
            //-------------------------------------------------------------------------------------------------------------

            // creo l'oggetto operatore
            datiOperatore oggOperatore = new datiOperatore();

            ServicePointManager.ServerCertificateValidationCallback =
               new RemoteCertificateValidationCallback((sender, certificate, chain, errors) => { return errors == SslPolicyErrors.None; });

            //create web service istance
            CVPClient myBindingService = new CVPClient(getBinding("cvp"), new EndpointAddress(getEndPointAddress("cvp", _dO.Citta)));
            try
            {
                // attach certificate
                myBindingService.ClientCredentials.ClientCertificate.SetCertificate(StoreLocation.CurrentUser, StoreName.My, X509FindType.FindBySerialNumber, getX509ClientKey().Replace(" ", "").ToUpper());
            }
            catch { reportBlocco(FileIniOutput, new InvalidOperationException("Certificato client non valido. Si prega di controllarlo.")); reportInfo(FileIniOutput); return; }

            try
            {
                myBindingService.ClientCredentials.ServiceCertificate.SetDefaultCertificate(StoreLocation.CurrentUser, StoreName.My, X509FindType.FindBySerialNumber, getX509ServiceKey().Replace(" ", "").ToUpper());
            }
            catch { reportBlocco(FileIniOutput, new InvalidOperationException("Certificato server non valido. Si prega di controllarlo.")); reportInfo(FileIniOutput); return; }

            // USO UN BEHAVIOR PER L'INTESTAZIONE PERSONALIZZATA
            CustomEndpointBehavior myEndpoint = new CustomEndpointBehavior
            {
                _endpoint_to = getEndPointAddress("cvp", _dO.Citta),
                _certificate_sn = getX509ClientKey()
            };
            myBindingService.ChannelFactory.Endpoint.Behaviors.Add(myEndpoint);

            //creo oggetto dati applicativo
            datiApplicativo oggAppl = new datiApplicativo();

            //leggo i dati dal file input
            IniFile FileIniInput;
            try
            {
                FileIniInput = new IniFile(System.IO.Path.Combine(INIBasePath ?? "", "WsLibInput.ini"));
            }
            catch
            {
                reportBlocco(FileIniOutput, new InvalidOperationException("Errore nel file di input. Si prega di controllare."));
                reportInfo(FileIniOutput);
                return;
            }

            // -------------------------------- recupero dati -------------------------------------------------------
            string Nre = FileIniInput.IniReadWithoutSections("Nre");
            string CfAssistito = FileIniInput.IniReadWithoutSections("CfAssistito");
            string CodiceRegioneErogatore = FileIniInput.IniReadWithoutSections("CodiceRegioneErogatore");
            string CodiceAslErogatore = FileIniInput.IniReadWithoutSections("CodiceAslErogatore");
            string CodiceSsaErogatore = FileIniInput.IniReadWithoutSections("CodiceSsaErogatore");
            // The region and ASL codes are read like the others, but only CfAssistito, Nre and the
            // SSA code reach the service call below.
            _dO.codStruttura = CodiceSsaErogatore;
            // This fixed operation type is sent to the service. It cannot be changed
            // from the input file.
            string TipoOperazione = "4";
            // ------------------------------------------------------------------------------------------------------

            // cancello il file se esisteva
            FileIniOutput.deleteFile();

            // Unlike the other methods, no DataRicezione is written before the call. Section 42
            // has content only from what reportAnomalie, the block below and reportNoError write.
            try
            {
                // chiamo il metodo
                prescrizioneIdentificataResponse resp = myBindingService.getPrescrizioneIdentificata(getDatiOperatore(oggOperatore, CodiceSsaErogatore), getDatiApplicativo(oggAppl), CfAssistito, null, Nre, versione, TipoOperazione);

                // The section code here is 42, not a single digit as in the other methods. The
                // same value is used for the INI section name and for both report calls.
                Boolean isNextStep = reportAnomalie(resp.elencoAnomalie, FileIniOutput, 42);

                if (isNextStep) 
                {
                    // Nre is copied from the input, not from the response. If
                    // datiAssistitoInChiaro is null, the next line throws NullReferenceException,
                    // which reaches reportBlocco with only Nre already written.
                    FileIniOutput.IniWriteValue("42", "Nre", Nre);
                    FileIniOutput.IniWriteValue("42", "Cognome", resp.datiAssistitoInChiaro.cognNome);
                    FileIniOutput.IniWriteValue("42", "Indirizzo", resp.datiAssistitoInChiaro.indirizzo);
                }

                // The flag from reportAnomalie also decides what reportNoError records, so the
                // three 42-keyed writes and this call stay consistent.
                reportNoError(isNextStep, FileIniOutput, 42);
            }
            catch (Exception excep)
            {
                // chiamo il metodo di blocco
                reportBlocco(FileIniOutput, excep);
            }

            // report su ini output
            reportInfo(FileIniOutput);
        }

        /// <summary>
        /// Delegates all the work to WSVisualizzaErogatoRicetta, passing true.
        /// </summary>
        public void WSVisualizzaPrescritto()
        {
            WSVisualizzaErogatoRicetta(true);
        }
    }
}
