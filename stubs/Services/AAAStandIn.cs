// Stand-in for the regional AAA service for WSLib's tests and example: the operator's roles and
// structures come from ruoli.txt beside the program.
using System;
using System.IO;
using System.Linq;
using System.ServiceModel;
using SelroRio.AAAService;

namespace Services
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class AAAStandIn : AAA
    {
        public getRuoliStruttureOperatoreResponse getRuoliStruttureOperatore(getRuoliStruttureOperatoreRequest request)
        {
            // codiceFiscale|codRuoloIstituzionale|descRuoloIstituzionale|codAmministrazione|descAmministrazione|codStruttura|descStruttura
            elencoIncarichi incarichi = new elencoIncarichi();
            foreach (string[] r in File.ReadAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ruoli.txt"))
                .Where(l => !l.StartsWith("#")).Select(l => l.Split('|'))
                .Where(r => r.Length == 7 && r[0].Equals(request.Body.codiceFiscale, StringComparison.OrdinalIgnoreCase)))
            {
                incarichi.Add(new incarico
                {
                    codRuoloIstituzionale = r[1], descRuoloIstituzionale = r[2],
                    codAmministrazione = r[3], descAmministrazione = r[4],
                    codStruttura = r[5], descStruttura = r[6]
                });
            }
            return new getRuoliStruttureOperatoreResponse
            {
                Body = new getRuoliStruttureOperatoreResponseBody { @return = new ruoliStruttureOperatoreResponse { elencoIncarichi = incarichi } }
            };
        }
    }
}
