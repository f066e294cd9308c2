// Stand-in: starts the local replacement of the tax services (see StubServer.cs).
using System;
using System.Threading;

namespace DordaLia.Stubs
{
    /// <summary>
    /// Starts StubServer when given exactly two arguments, then blocks forever.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length != 2)
            {
                Console.Error.WriteLine("uso: DordaLia.Stubs.exe <usuario IPM> <senha IPM>");
                return 1;
            }
            var server = new StubServer(args[0], args[1]);
            server.Start();
            Console.WriteLine("Stand-in em http://localhost/ (IPM em /ipm, NFS-e SOAP em /nfse, SEFAZ nos demais caminhos).");
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
