/*
 * Parses the first argument as a command and, only when the argument count matches that command
 * exactly, calls one library entry point with the remaining arguments. It then prints the returned
 * value and the three ref outputs. Any other input prints the usage text to stderr and exits with
 * 1.
 */
using System;
using System.IO;

namespace DordaLia.Example
{
    /// <summary>
    /// Calls the library the way a COM caller does, from the command line, and prints what comes
    /// back: the returned value and the ref outputs.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Printed to stderr whenever the command name or the argument count does not match a
        /// branch below.
        /// </summary>
        private const string Uso =
            "uso:\n" +
            "  DordaLia.Example.exe sefaz <servico> <uf> <modelo> <homologacao> <contingencia> <serieCertificado> <arquivoXml>\n" +
            "  DordaLia.Example.exe mdfe <servico> <uf> <homologacao> <contingencia> <serieCertificado> <arquivoXml>\n" +
            "  DordaLia.Example.exe qrcode <chMDFe> <homologacao> <contingencia> <serieCertificado>\n" +
            "  DordaLia.Example.exe nfse-emissao|nfse-consulta <url> <homologacao> <usuario> <senha> <arquivoXml>\n" +
            "  DordaLia.Example.exe assinar <elemento|\"\"> <serieCertificado> <ipm: true|false> <arquivoXml>";

        public static int Main(string[] args)
        {
            // With no arguments the command is empty, so no branch matches and the usage text is
            // printed.
            string comando = args.Length > 0 ? args[0] : "";
            // These must be assigned before they can be passed by ref; they are the values printed
            // if a call leaves them untouched.
            bool semInternet = false;
            int codigoErro = 0;
            string mensagemErro = "";
            string retorno;

            // The count includes the command itself, so sefaz takes seven values after it.
            if (comando == "sefaz" && args.Length == 8)
            {
                // bool.Parse accepts only true or false, ignoring case; anything else throws and
                // ends the program unhandled. The XML path in args[7] is passed as given, not read
                // here.
                retorno = new WSSefaz().WSInvocation(args[1], args[2], args[3], bool.Parse(args[4]), bool.Parse(args[5]), args[6],
                    "", "", "", args[7], ref semInternet, ref codigoErro, ref mensagemErro);
            }
            else if (comando == "mdfe" && args.Length == 7)
            {
                // The model is fixed at "58", so mdfe takes one argument fewer than sefaz.
                retorno = new QualelorMDFe3().WSInvocation(args[1], "58", args[2], bool.Parse(args[3]), bool.Parse(args[4]), args[5],
                    "", "", "", args[6], ref semInternet, ref codigoErro, ref mensagemErro);
            }
            else if (comando == "qrcode" && args.Length == 5)
            {
                retorno = QualelorMDFe3.GetCompleteUrl(args[1], bool.Parse(args[2]), bool.Parse(args[3]), args[4], ref semInternet, ref mensagemErro);
            }
            else if (comando == "nfse-emissao" && args.Length == 6)
            {
                // The provider is fixed to IPM, and the XML file's text is read here before the
                // call.
                retorno = new QualelorNFSe().EmissaoNFSe(args[1], bool.Parse(args[2]), (int)ListaEmpresasNFSe.IPM, args[3], args[4],
                    File.ReadAllText(args[5]), ref semInternet, ref codigoErro, ref mensagemErro);
            }
            else if (comando == "nfse-consulta" && args.Length == 6)
            {
                // args[5] is passed as given, not read from disk.
                retorno = new QualelorNFSe().ConsultaNFSe(args[1], bool.Parse(args[2]), (int)ListaEmpresasNFSe.IPM, args[3], args[4],
                    args[5], ref semInternet, ref codigoErro, ref mensagemErro);
            }
            else if (comando == "assinar" && args.Length == 5)
            {
                // This call takes no ref outputs, so the three printed below keep their initial
                // values.
                retorno = SignXml.AddXmlSignatureXmlValue(args[1], args[2], bool.Parse(args[3]), File.ReadAllText(args[4]));
            }
            else
            {
                Console.Error.WriteLine(Uso);
                return 1;
            }

            // A null return value prints as an empty string after the label.
            Console.WriteLine("retorno: " + retorno);
            Console.WriteLine("semInternet: " + semInternet);
            Console.WriteLine("codigoErro: " + codigoErro);
            Console.WriteLine("mensagemErro: " + mensagemErro);
            return 0;
        }
    }
}
