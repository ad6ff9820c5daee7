/*
 * Tests the prescription operations of WSClass: sending, reading back, reading the patient's data
 * in plain form, and cancelling. Input comes from prescrizione.ini, with single lines overridden
 * through Job.Input. Results are read by section and key from what Job.Run returns. Invia is
 * shared with ErogazioneTests as the first stage of every dispensing test.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace WSLib.Tests
{
    [Collection("stand-in")]
    public class PrescrizioneTests
    {
        /// <summary>
        /// Sends prescrizione.ini unchanged, requires 0000 in section 11, and returns the NRE
        /// issued there.
        /// </summary>
        public static string Invia()
        {
            var output = Job.Run(ws => ws.WSInvioPrescritto(), Job.Input("prescrizione.ini"));
            Assert.Equal("0000", output["11"]["CodEsitoInserimento"]);
            return output["11"]["NRE"];
        }

        [Fact]
        public void InvioPrescrittoRegistersTheSignedPrescription()
        {
            var output = Job.Run(ws => ws.WSInvioPrescritto(), Job.Input("prescrizione.ini"));

            Assert.Equal("0000", output["11"]["CodEsitoInserimento"]);
            // The NRE must be 1600A followed by ten digits, and the authentication code must be
            // ten digits.
            Assert.Matches("^1600A[0-9]{10}$", output["11"]["NRE"]);
            Assert.Matches("^[0-9]{10}$", output["11"]["codAutenticazione"]);
            Assert.Equal("0000", output["ERRORI0"]["CodEsito"]);
        }

        [Theory]
        [InlineData("CognNome=BIANCHI")]
        [InlineData("DescrTestoLiberoNote=dose < 2", "DescrProdPrest=RX <TORACE>")]
        [InlineData("CodiceAss=AB", "NumTessSasn=SASN123")]
        [InlineData("OscuramDati")]
        public void InvioPrescrittoTakesPlainPatientData(params string[] values)
        {
            // Values holding '=' override lines of prescrizione.ini. A bare name removes every
            // input line whose key equals it. Example: with "OscuramDati" nothing is overridden
            // and the OscuramDati line is dropped. With "CognNome=BIANCHI" no key equals the whole
            // string, so all lines stay and only the override applies.
            string[] input = Job.Input("prescrizione.ini", values.Where(v => v.Contains("=")).ToArray()).Where(l => !values.Contains(l.Split('=')[0])).ToArray();

            var output = Job.Run(ws => ws.WSInvioPrescritto(), input);

            Assert.Equal("0000", output["11"]["CodEsitoInserimento"]);
        }

        [Fact]
        public void InvioPrescrittoWithABadCompilationDateEndsInBlocco()
        {
            // The compilation date in this input must end in a BLOCCO section, and section 11 must
            // not be written.
            var output = Job.Run(ws => ws.WSInvioPrescritto(), Job.Input("prescrizione.ini", "DataCompilazione=01/12/2026"));

            Assert.True(output.ContainsKey("BLOCCO"));
            Assert.False(output.ContainsKey("11"));
        }

        [Fact]
        public void ClientSerialWithSpacesAndLowerCaseIsFound()
        {
            // The client serial is given with a space and in lower case. The send succeeding shows
            // it was still matched.
            var output = Job.RunAs("1c2d 3e4f", ws => ws.WSInvioPrescritto(), Job.Input("prescrizione.ini"));

            Assert.Equal("0000", output["11"]["CodEsitoInserimento"]);
        }

        [Fact]
        public void VisualizzaPrescrittoShowsTheForeignPatient()
        {
            // A prescription for a foreign patient is sent. StatoEstero and NumIdentTess must then
            // be read back unchanged in section 10.
            var sent = Job.Run(ws => ws.WSInvioPrescritto(), Job.Input("prescrizione.ini", "StatoEstero=DE", "NumIdentTess=80276001"));

            var output = Job.Run(ws => ws.WSVisualizzaPrescritto(), "Nre=" + sent["11"]["NRE"], "CfAssistito=BNCGNN70B02A662Y", "CodiceSsaErogatore=654321");

            Assert.Equal("DE", output["10"]["StatoEstero"]);
            Assert.Equal("80276001", output["10"]["NumIdentTess"]);
        }

        [Fact]
        public void VisualizzaPrescrittoShowsTheSentPrescription()
        {
            string nre = Invia();

            var output = Job.Run(ws => ws.WSVisualizzaPrescritto(), "Nre=" + nre, "CfAssistito=BNCGNN70B02A662Y", "CodiceSsaErogatore=654321");

            Dictionary<string, string> prescrizione = output["10"];
            Assert.Equal("0000", prescrizione["CodEsitoVisualizzazione"]);
            Assert.Equal("RSSMRA80A01A662X", prescrizione["CfMedico1"]);
            Assert.Equal("BNCGNN70B02A662Y", prescrizione["CodiceAss"]);
            Assert.Equal("BIANCHI GIOVANNI", prescrizione["Cognome"]);
            // Indirizzo joins street, postcode, city and province with '|'.
            Assert.Equal("Via Roma 1|70100|Bari|BA", prescrizione["Indirizzo"]);
            Assert.Equal("BA", prescrizione["ProvAssistito"]);
            // DETTAGLIO0 is the first detail row of the prescription. Its product code must be the
            // one sent in prescrizione.ini.
            Assert.Equal("89.7", output["DETTAGLIO0"]["CodProdPrest"]);
        }

        [Fact]
        public void VisualizzaDatiInChiaroShowsThePatient()
        {
            string nre = Invia();

            var output = Job.Run(ws => ws.WSVisualizzaDatiInChiaro(), "Nre=" + nre, "CfAssistito=BNCGNN70B02A662Y", "CodiceSsaErogatore=654321");

            Assert.Equal("0000", output["42"]["CodEsitoVisualizzazione"]);
            Assert.Contains("BIANCHI", output["42"]["Cognome"]);
            Assert.Equal("Via Roma 1|70100|Bari|BA", output["42"]["Indirizzo"]);
        }

        [Fact]
        public void AnnullaPrescrittoCancelsOnlyOnce()
        {
            string nre = Invia();
            // Both cancellations below use this same input.
            string[] input = { "Nre=" + nre, "CodiceSsaErogatore=123456" };

            Assert.Equal("0000", Job.Run(ws => ws.WSAnnullaPrescritto(), input)["12"]["CodEsitoAnnullamento"]);
            var again = Job.Run(ws => ws.WSAnnullaPrescritto(), input);

            // The second cancellation must be refused as a blocking anomaly.
            Assert.Equal("9999", again["12"]["CodEsitoAnnullamento"]);
            Assert.Equal("Bloccante", again["ERRORI0"]["TipoErrore"]);
        }

        [Fact]
        public void BlockingAnomalyOfTheCheckRegistersNothing()
        {
            // Emptying CfMedico1 must fail the check. The result is 9999 with a blocking error,
            // and section 11 gets no NRE key.
            var output = Job.Run(ws => ws.WSInvioPrescritto(), Job.Input("prescrizione.ini", "CfMedico1="));

            Assert.Equal("9999", output["11"]["CodEsitoInserimento"]);
            Assert.Equal("Bloccante", output["ERRORI0"]["TipoErrore"]);
            Assert.False(output["11"].ContainsKey("NRE"));
        }

        [Fact]
        public void UnknownNreIsABlockingAnomaly()
        {
            // This NRE has the issued shape but was never sent, so reading it must give 9999 and a
            // blocking error.
            var output = Job.Run(ws => ws.WSVisualizzaPrescritto(), "Nre=1600A9999999999", "CfAssistito=BNCGNN70B02A662Y", "CodiceSsaErogatore=654321");

            Assert.Equal("9999", output["10"]["CodEsitoVisualizzazione"]);
            Assert.Equal("Bloccante", output["ERRORI0"]["TipoErrore"]);
        }
    }
}
