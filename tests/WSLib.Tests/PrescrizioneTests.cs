using System.Collections.Generic;
using Xunit;

namespace WSLib.Tests
{
    [Collection("stand-in")]
    public class PrescrizioneTests
    {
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
            Assert.Matches("^1600A[0-9]{10}$", output["11"]["NRE"]);
            Assert.Matches("^[0-9]{10}$", output["11"]["codAutenticazione"]);
            Assert.Equal("0000", output["ERRORI0"]["CodEsito"]);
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
            Assert.Equal("Via Roma 1|70100|Bari|BA", prescrizione["Indirizzo"]);
            Assert.Equal("BA", prescrizione["ProvAssistito"]);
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
            string[] input = { "Nre=" + nre, "CodiceSsaErogatore=123456" };

            Assert.Equal("0000", Job.Run(ws => ws.WSAnnullaPrescritto(), input)["12"]["CodEsitoAnnullamento"]);
            var again = Job.Run(ws => ws.WSAnnullaPrescritto(), input);

            Assert.Equal("9999", again["12"]["CodEsitoAnnullamento"]);
            Assert.Equal("Bloccante", again["ERRORI0"]["TipoErrore"]);
        }

        [Fact]
        public void BlockingAnomalyOfTheCheckRegistersNothing()
        {
            var output = Job.Run(ws => ws.WSInvioPrescritto(), Job.Input("prescrizione.ini", "CfMedico1="));

            Assert.Equal("9999", output["11"]["CodEsitoInserimento"]);
            Assert.Equal("Bloccante", output["ERRORI0"]["TipoErrore"]);
            Assert.False(output["11"].ContainsKey("NRE"));
        }

        [Fact]
        public void UnknownNreIsABlockingAnomaly()
        {
            var output = Job.Run(ws => ws.WSVisualizzaPrescritto(), "Nre=1600A9999999999", "CfAssistito=BNCGNN70B02A662Y", "CodiceSsaErogatore=654321");

            Assert.Equal("9999", output["10"]["CodEsitoVisualizzazione"]);
            Assert.Equal("Bloccante", output["ERRORI0"]["TipoErrore"]);
        }
    }
}
