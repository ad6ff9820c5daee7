// WSLib's example: does what the calling program does with the WsLibInput.ini put beside WSLib.dll.
// Usage: mono Example.exe WSMethod [CodiceFiscaleOperatore] [SerialeCertificatoClient] [Ruolo]
using System;
using System.IO;
using System.Linq;
using SelroRio;

public static class Program
{
    public static int Main(string[] args)
    {
        if (args.Length == 0)
        {
            Console.Error.WriteLine("Usage: Example.exe WSMethod [CodiceFiscaleOperatore] [SerialeCertificatoClient] [Ruolo]");
            return 1;
        }
        WSClass ws = new WSClass();
        ws.setParameter(args.Length > 1 ? args[1] : "RSSMRA80A01A662X", 0, args.Length > 2 ? args[2] : "1C2D3E4F", args.Length > 3 ? args[3] : "MED", 0);
        System.Reflection.MethodInfo job = typeof(WSClass).GetMethod(args[0]);
        job.Invoke(ws, job.GetParameters().Select(p => p.DefaultValue).ToArray());
        Console.Write(File.ReadAllText(Path.Combine(Path.GetDirectoryName(typeof(WSClass).Assembly.Location), "WsLibOutput.ini")));
        return 0;
    }
}
