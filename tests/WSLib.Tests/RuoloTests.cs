/*
 * Runs WSRecuperaRuolo through Job against the StandIn service and checks what it writes to
 * WsLibOutput.ini. With the default client serial, section 40 holds the role data and ERRORI0
 * holds the outcome. With another serial, only BLOCCO and the library information section are
 * written.
 */
using Xunit;

namespace WSLib.Tests
{
    [Collection("stand-in")]
    public class RuoloTests
    {
        [Fact]
        public void RecuperaRuoloWritesTheOperatorsRolesFromTheService()
        {
            var output = Job.Run(ws => ws.WSRecuperaRuolo());

            Assert.Equal("0000", output["40"]["CodEsitoVisualizzazione"]);
            Assert.Equal("MED", output["40"]["Ruolo"]);
            Assert.Equal("123456", output["40"]["codStruttura"]);
            Assert.Equal("EROG", output["40"]["codRuoloIstituzionale1"]);
            Assert.Equal("Laboratorio analisi Bari", output["40"]["descStruttura1"]);
            // Only one structure is expected, so no key with a 2 suffix is written.
            Assert.False(output["40"].ContainsKey("codStruttura2"));
            Assert.Equal("0000", output["ERRORI0"]["CodEsito"]);
            Assert.Equal("Precollaudo", output["Informazioni sulla Libreria WSLib.dll"]["Ambiente"]);
        }

        [Fact]
        public void UnknownClientCertificateEndsInBlocco()
        {
            var output = Job.RunAs("0BADC0DE", ws => ws.WSRecuperaRuolo());

            Assert.StartsWith("Certificato client non valido", output["BLOCCO"]["Messaggio"]);
            Assert.False(output.ContainsKey("40"));
            Assert.Equal("1.0", output["Informazioni sulla Libreria WSLib.dll"]["Versione"]);
        }
    }
}
