/*
 * Checks the two static reports of WSClass. reportBlocco, given an exception with an inner cause,
 * must remove section 40 written earlier to WsLibOutput.ini and put the inner message in BLOCCO,
 * with its line break turned into a space. reportInfo(null) must add code 0500 in COMUNICAZIONI0
 * and a section describing the library.
 */
using System;
using System.IO;
using SelroRio;
using Xunit;

namespace WSLib.Tests
{
    [Collection("stand-in")]
    public class InfoTests
    {
        [Fact]
        public void BloccoReplacesTheOutputAndInfoDescribesTheLibrary()
        {
            var outini = new INI.IniFile(Path.Combine(Job.Dir, "WsLibOutput.ini"));
            outini.IniWriteValue("40", "Ruolo", "MED");

            WSClass.reportBlocco(outini, new InvalidOperationException("esterno", new Exception("causa\ninterna")));
            WSClass.reportInfo(null);

            var output = Job.Output();
            Assert.False(output.ContainsKey("40"));
            Assert.Equal("causa interna", output["BLOCCO"]["Messaggio"]);
            Assert.Equal("0500", output["COMUNICAZIONI0"]["Codice"]);
            Assert.Equal("Specialistica", output["Informazioni sulla Libreria WSLib.dll"]["Tipologia"]);
        }
    }
}
