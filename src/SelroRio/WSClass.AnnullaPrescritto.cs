/*
 * Cancels a prescription through the CVP SOAP service and records the outcome in WsLibOutput.ini
 * beside the assembly. WSAnnullaPrescritto builds the client for the city in _dO, attaches
 * certificates and a CustomEndpointBehavior, reads the inputs from WsLibInput.ini, then calls
 * setAnnullaPrescrizione. reportInfo is written last on every path, early exits included.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using System.Security.Cryptography.X509Certificates;
using System.Xml;
using SelroRio.CVPService;
using System.Net;
using System.Xml.Serialization;
using System.IO;
using System.Security.Cryptography.Xml;
using Microsoft.Web.Services3.Security;

namespace SelroRio
{
    public partial class WSClass
    {
        private static bool pre_coll = true;
        /// <summary>
        /// Directory of the running assembly with a trailing backslash, where both INI files live.
        /// </summary>
        private static string INIBasePath = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + @"\";
        private static bool demo = true;

        public void WSAnnullaPrescritto()
        {
            INI.IniFile ini = new INI.IniFile(Path.Combine((INIBasePath ?? ""), "WsLibOutput.ini"));
            datiOperatore _datioperatore = new datiOperatore();
            // ServicePointManager is process-wide, so this replaces any earlier callback for every
            // later HTTPS connection; only server certificates with no SSL policy errors pass.
            System.Net.ServicePointManager.ServerCertificateValidationCallback = new System.Net.Security.
                RemoteCertificateValidationCallback((obj, certificate, chain, errors) => errors == System.Net.Security.SslPolicyErrors.None);

            CVPClient cvp = new CVPClient(getBinding("cvp"), new EndpointAddress(getEndPointAddress("cvp", this._dO.Citta)));

            //security stuff
            try
            {
                // Spaces are stripped and letters uppercased before the CurrentUser My search, so
                // "0a 1b" looks for "0A1B"; any failure, no match included, ends the call with a
                // fixed message and drops the original exception.
                cvp.ClientCredentials.ClientCertificate.SetCertificate(StoreLocation.CurrentUser, StoreName.My, X509FindType.FindBySerialNumber, getX509ClientKey().Replace(" ", "").ToUpper());
            }
            catch
            {
                reportBlocco(ini, new InvalidOperationException("Certificato client non valido. Si prega di controllarlo."));
                reportInfo(ini);
                return;
            }
            try
            {
                // Same lookup for the service certificate, with its own message.
                cvp.ClientCredentials.ServiceCertificate.SetDefaultCertificate(StoreLocation.CurrentUser, StoreName.My, X509FindType.FindBySerialNumber, getX509ServiceKey().Replace(" ", "").ToUpper());
            }
            catch
            {
                reportBlocco(ini, new InvalidOperationException("Certificato server non valido. Si prega di controllarlo."));
                reportInfo(ini);
                return;
            }
            CustomEndpointBehavior _cebcvp = new CustomEndpointBehavior();

            _cebcvp._endpoint_to = getEndPointAddress("cvp", _dO.Citta);
            // The raw serial is passed on without normalisation. The inspector looks it up again
            // in the CurrentUser store with its own search, which normalises it the same way.
            _cebcvp._certificate_sn = getX509ClientKey();

            // The behavior must be on the endpoint before the first call opens the channel.
            cvp.ChannelFactory.Endpoint.Behaviors.Add(_cebcvp);


            CVPService.datiApplicativo _datiApplicativo = new CVPService.datiApplicativo();

            string xSSAErogatore;
            string xNRE;
            INI.IniFile inp;
            try
            {
                // Only opening the input file is guarded; exceptions from the reads below leave
                // the method.
                inp = new INI.IniFile(Path.Combine((INIBasePath ?? ""), "WsLibInput.ini"));
            }
            catch
            {
                reportBlocco(ini, new InvalidOperationException("Errore nel file di input. Si prega di controllare."));
                reportInfo(ini);
                return;
            }
            xNRE = inp.IniReadWithoutSections("Nre");
            xSSAErogatore = inp.IniReadWithoutSections("CodiceSsaErogatore");
            _dO.codStruttura = xSSAErogatore;

            // Reached only once certificates and input are set up, so earlier failures report into
            // the output file as found; the receipt time goes, in 24-hour form, under section
            // "12", the value of annullaPrescrizione.
            ini.deleteFile();
            ini.IniWriteValue(((int)SoapOperation.annullaPrescrizione).ToString(), "DataRicezione", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));

            try
            {
                CVPService.annullaPrescrizioneResponse resp = cvp.setAnnullaPrescrizione(getDatiOperatore(_datioperatore, xSSAErogatore), getDatiApplicativo(_datiApplicativo), xNRE, versione);

                // reportAnomalie both writes the anomalies and returns whether there were none, and
                // reportNoError uses that flag.
                bool isNextStep = reportAnomalie(resp.elencoAnomalie, ini, (int)SoapOperation.annullaPrescrizione);
                reportNoError(isNextStep, ini, (int)SoapOperation.annullaPrescrizione);
            }
            catch (System.Exception e)
            {
                // Service faults and errors while reporting the result are recorded as blocking,
                // and execution continues to reportInfo.
                reportBlocco(ini, e);
            }

            reportInfo(ini);

        }

        public struct _datiApplicativo
        {
            public string nome;

            public string produttore;

            public string applid;

            public string versione;
        }
        public struct _datiOperatore
        {
            public string codiceFiscale;

            public string codStruttura;

            public string ruoloIstituzionale;

            public string NomeOperatore;

            public string CognomeOperatore;

            public string Citta;
        }


    }
}
