/*
 * Tests the dispensing operations of WSClass, each run through Job.Run and checked through the
 * returned sections of key and value pairs. Preconditions are built in stages:
 * PrescrizioneTests.Invia sends a new prescription and yields its NRE, PresaInCarico takes it in
 * charge, and Erogata dispenses it. A test starts from the stage it needs, so each test works on
 * its own fresh prescription. The checks expect 0000 where an operation should go through, 9999
 * with a Bloccante entry in ERRORI0 where it should be refused, and a BLOCCO section in place of
 * the result section where the input is rejected outright.
 */
using System;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Threading;
using System.Xml;
using Xunit;

namespace WSLib.Tests
{
    /// <summary>
    /// Classes that share one named collection are never run in parallel with each other by xUnit.
    /// These tests read and write the same files in Job.Dir, such as WsLibInput.ini, Temp.xml and
    /// FileCsv.zip.
    /// </summary>
    [Collection("stand-in")]
    public class ErogazioneTests
    {
        /// <summary>
        /// These are input lines in key=value form, passed as they are to several calls. The
        /// patient code is the one PrescrizioneTests expects back as CodiceAss.
        /// </summary>
        private const string Assistito = "CfAssistito=BNCGNN70B02A662Y";
        private const string Struttura = "CodiceSsaErogatore=654321";

        /// <summary>
        /// The asserts in this helper stop the calling test if taking the prescription in charge
        /// fails. Later asserts then judge only the step under test. It returns the NRE of the
        /// prescription now in charge.
        /// </summary>
        private static string PresaInCarico()
        {
            string nre = PrescrizioneTests.Invia();
            var output = Job.Run(ws => ws.WSVisualizzaErogatoRicetta(), "Nre=" + nre, Assistito, Struttura, "CodiceRegioneErogatore=160", "CodiceAslErogatore=114");
            Assert.Equal("0000", output["1"]["CodEsitoVisualizzazione"]);
            return nre;
        }

        /// <summary>
        /// This helper also dispenses, using erogazione.ini with the NRE put in, and requires 0000
        /// in section 3. It serves tests that need an already dispensed prescription.
        /// </summary>
        private static string Erogata()
        {
            string nre = PresaInCarico();
            Assert.Equal("0000", Job.Run(ws => ws.WSInviaErogato(), Job.Input("erogazione.ini", "Nre=" + nre))["3"]["CodEsitoInserimento"]);
            return nre;
        }

        [Fact]
        public void VisualizzaErogatoRicettaTakesThePrescriptionInCharge()
        {
            string nre = PresaInCarico();

            var output = Job.Run(ws => ws.WSElencoRicette(), Assistito, Struttura);

            // Each section whose name starts with ELENCONRE holds one listed prescription. The one
            // just taken in charge must be among them.
            Assert.Contains(output.Where(s => s.Key.StartsWith("ELENCONRE")), s => s.Value["Nre"] == nre);
            Assert.Equal("0000", output["9"]["CodEsitoElencoRicette"]);
        }

        [Fact]
        public void InviaErogatoSendsTheSignedDispensing()
        {
            string nre = PresaInCarico();

            var output = Job.Run(ws => ws.WSInviaErogato(), Job.Input("erogazione.ini", "Nre=" + nre));

            Assert.Equal("0000", output["3"]["CodEsitoInserimento"]);
            Assert.Equal("0000", output["ERRORI0"]["CodEsito"]);
        }

        [Fact]
        public void InviaErogatoSignsTheAmountsAndTheIncomeExemptionUnderAnyCulture()
        {
            string nre = PresaInCarico();
            // The culture is switched to en-US, and the finally block restores the saved one so
            // that later tests run under it again.
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
            try
            {
                // The input adds Reddito=1 and a note holding a '<'. Temp.xml must still load as
                // XML afterwards, so the '<' has to come out escaped.
                var output = Job.Run(ws => { ws.setParameter(Job.Operatore, 0, Job.SerialeClient, "MED", 1); ws.WSInviaErogato(); },
                    Job.Input("erogazione.ini", "Nre=" + nre, "Reddito=1", "DescrTestoLiberoNote=dose < 2"));
                Assert.Equal("0000", output["3"]["CodEsitoInserimento"]);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }

            var document = new XmlDocument();
            document.Load(Path.Combine(Job.Dir, "Temp.xml"));
            var ns = new XmlNamespaceManager(document.NameTable);
            ns.AddNamespace("h", "urn:hl7-org:v3");
            // The TICKET section must hold an amount other than 10.00, and its value must be
            // exactly 26.15, with a dot as the decimal separator. The ?. turns a missing node into
            // null, so the test fails the Equal check instead of throwing.
            Assert.Equal("26.15", document.SelectSingleNode("//h:section[@ID='TICKET']//h:amt[not(@value='10.00')]/@value", ns)?.Value);
            Assert.NotNull(document.SelectSingleNode("//h:section[@ID='REDDITO']", ns));
        }

        [Fact]
        public void InviaErogatoWithABadShippingDateEndsInBlocco()
        {
            // The NRE returned here is not used. The next input is erogazione.ini with only
            // DataSpedizione overridden.
            Erogata();

            var output = Job.Run(ws => ws.WSInviaErogato(), Job.Input("erogazione.ini", "DataSpedizione=05/03/2024"));

            // The BLOCCO section appears, and result section 3 is never written.
            Assert.True(output.ContainsKey("BLOCCO"));
            Assert.False(output.ContainsKey("3"));
        }

        [Fact]
        public void InviaErogatoOfAPrescriptionNotInChargeIsRefused()
        {
            // The prescription is sent but never taken in charge, so dispensing it must be
            // refused.
            string nre = PrescrizioneTests.Invia();

            var output = Job.Run(ws => ws.WSInviaErogato(), Job.Input("erogazione.ini", "Nre=" + nre));

            Assert.Equal("9999", output["3"]["CodEsitoInserimento"]);
            Assert.Equal("Bloccante", output["ERRORI0"]["TipoErrore"]);
        }

        [Fact]
        public void InviaErogatoDiffSendsWithTheTicketId()
        {
            string nre = PresaInCarico();

            var output = Job.Run(ws => ws.WSInviaErogatoDiff(), Job.Input("erogazione.ini", "Nre=" + nre, "NumSegnalazioneAnomalia=SEG1"));

            Assert.Equal("0000", output["5"]["CodEsitoInserimento"]);
        }

        [Fact]
        public void DiffNoPresaInCaricoThenAnnullaErogatoDiff()
        {
            string nre = PrescrizioneTests.Invia();

            var sent = Job.Run(ws => ws.WSInviaErogatoDiffNoPresaInCarico(), Job.Input("erogazione.ini", "Nre=" + nre, "NumSegnalazioneAnomalia=SEG2"));
            var cancelled = Job.Run(ws => ws.WSAnnullaErogatoDiffRichiesta(), "Nre=" + nre, Struttura);

            Assert.Equal("0000", sent["5"]["CodEsitoInserimento"]);
            Assert.Equal("0000", cancelled["6"]["CodEsitoAnnullamento"]);
        }

        [Fact]
        public void InviaErogatoDiffOfAnUnknownNreRegistersThePatientsUnit()
        {
            // This builds an NRE that was never issued. Example: Ticks % 1000000000 = 42 is padded
            // to 000000042, which gives 1600A9000000042. That has the 1600A-plus-ten-digits shape
            // PrescrizioneTests checks.
            string nre = "1600A9" + (DateTime.Now.Ticks % 1000000000).ToString("000000000");

            var sent = Job.Run(ws => ws.WSInviaErogatoDiffNoPresaInCarico(), Job.Input("erogazione.ini", "Nre=" + nre, "AslAssistito=115", "NumSegnalazioneAnomalia=SEG3"));
            var output = Job.Run(ws => ws.WSVisualizzaPrescritto(), "Nre=" + nre, Assistito, Struttura);

            Assert.Equal("0000", sent["5"]["CodEsitoInserimento"]);
            // The patient unit sent as AslAssistito must be read back from section 10.
            Assert.Equal("115", output["10"]["AslAssistito"]);
        }

        [Fact]
        public void AnnullaErogatoCancelsTheDispensing()
        {
            string nre = Erogata();

            var output = Job.Run(ws => ws.WSAnnullaErogatoRichiesta(), "Nre=" + nre, Struttura);

            Assert.Equal("0000", output["4"]["CodEsitoAnnullamento"]);
            // Cancelling the same dispensing a second time must be refused.
            Assert.Equal("9999", Job.Run(ws => ws.WSAnnullaErogatoRichiesta(), "Nre=" + nre, Struttura)["4"]["CodEsitoAnnullamento"]);
        }

        [Fact]
        public void RilascioReleasesThePrescription()
        {
            string nre = PresaInCarico();

            var output = Job.Run(ws => ws.WSRilascioErogatoRichiesta(), "Nre=" + nre, Assistito, Struttura, "CodiceRegioneErogatore=160", "CodiceAslErogatore=114", "TipoOperazione=1");

            Assert.Equal("0000", output["2"]["CodEsitoVisualizzazione"]);
            // Once released, the same prescription can no longer be dispensed.
            Assert.Equal("9999", Job.Run(ws => ws.WSInviaErogato(), Job.Input("erogazione.ini", "Nre=" + nre))["3"]["CodEsitoInserimento"]);
        }

        [Fact]
        public void SospendiErogatoSuspendsTheDispensing()
        {
            string nre = PresaInCarico();

            var output = Job.Run(ws => ws.WSSospendiErogato(), "Nre=" + nre, Assistito, Struttura, "TipoOperazione=1");

            Assert.Equal("0000", output["7"]["CodEsitoSospensione"]);
        }

        [Fact]
        public void ReportErogatoMensileWritesTheZippedCsv()
        {
            string nre = Erogata();

            var output = Job.Run(ws => ws.WSReportErogatoMensile(), "AnnoMese=202403", Struttura);

            Assert.Equal("0000", output["8"]["CodEsitoVisualizzazione"]);
            // FileCsv.zip must hold exactly one entry, because Single throws otherwise. The text
            // of that entry must contain the NRE dispensed above.
            using (ZipArchive zip = ZipFile.OpenRead(Path.Combine(Job.Dir, "FileCsv.zip")))
            using (var csv = new StreamReader(zip.Entries.Single().Open()))
                Assert.Contains(nre, csv.ReadToEnd());
        }

        [Fact]
        public void MissingInputFileEndsInBlocco()
        {
            // WsLibInput.ini is replaced by a directory of the same name so that it cannot be read
            // as a file. File.Delete does nothing when the file is absent. The finally block
            // removes the directory so that later tests can write their input again.
            string input = Path.Combine(Job.Dir, "WsLibInput.ini");
            File.Delete(input);
            Directory.CreateDirectory(input);
            try
            {
                var ws = new SelroRio.WSClass();
                ws.setParameter(Job.Operatore, 0, Job.SerialeClient, "MED", 0);
                ws.WSSospendiErogato();
            }
            finally
            {
                Directory.Delete(input);
            }

            // No exception may escape the call. The failure must be reported in the BLOCCO
            // section, which Job.Output reads with no further run.
            Assert.StartsWith("Errore nel file di input", Job.Output()["BLOCCO"]["Messaggio"]);
        }
    }
}
