/*
 * Calls QualelorNFSe's emission and query methods against the stub's /ipm endpoint with the
 * ListaEmpresasNFSe.IPM provider, using a fixed note worth 150,00. Emission returns the reply text
 * directly. The query test extracts the number and verification code from an emission and feeds
 * them back in through a file. The last test shows three different outcomes: a wrong password
 * gives an HTTP error code, another provider number gives a silent null, and a URL with a port
 * sets the no-internet flag.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace DordaLia.Tests
{
    public class NFSeTests
    {
        private static readonly string Url = Ambiente.UrlBase + "/ipm";
        private const string Nota = "<?xml version=\"1.0\" encoding=\"UTF-8\"?><nfse><nf><serie_nfse>1</serie_nfse><valor_total>150,00</valor_total></nf>"
            + "<prestador><cpfcnpj>12345678000195</cpfcnpj></prestador><tomador><cpfcnpj>98765432000198</cpfcnpj></tomador>"
            + "<itens><lista><descritivo>Consultoria</descritivo><valor_tributavel>150,00</valor_tributavel></lista></itens></nfse>";

        private static string Emitir(int empresa, string url, string senha, out bool semInternet, out int erro, out string mensagem)
        {
            // Reading Serie starts the stub and sets the base URL. NFS-e calls take no
            // certificate, so nothing else here would trigger that setup.
            _ = Ambiente.Serie;
            semInternet = false; erro = 0; mensagem = null;
            return new QualelorNFSe().EmissaoNFSe(url, true, empresa, Ambiente.UsuarioIpm, senha, Nota, ref semInternet, ref erro, ref mensagem);
        }

        [Fact]
        public void EmissaoNFSe_devolve_numero_da_nota_emitida_em_teste()
        {
            string retorno = Emitir((int)ListaEmpresasNFSe.IPM, Url, Ambiente.SenhaIpm, out bool semInternet, out int erro, out _);
            Assert.Equal(0, erro);
            Assert.False(semInternet);
            Assert.Contains("<codigo>00001 - Sucesso</codigo>", retorno);
            Assert.Matches("<numero_nfse>\\d+</numero_nfse>", retorno);
            Assert.Contains("<valor_nfse>150,00</valor_nfse>", retorno);
            Assert.Contains("<nfse_teste>1</nfse_teste>", retorno); // homologacao asked for IPM's test mode
        }

        [Fact]
        public void ConsultaNFSe_devolve_a_nota_emitida()
        {
            string emitida = Emitir((int)ListaEmpresasNFSe.IPM, Url, Ambiente.SenhaIpm, out _, out _, out _);
            // The lazy match stops at the next '<'. If the tag is absent, Groups[1].Value is an
            // empty string.
            string numero = Regex.Match(emitida, "<numero_nfse>(.*?)<").Groups[1].Value;
            string codigo = Regex.Match(emitida, "<cod_verificador_autenticidade>(.*?)<").Groups[1].Value;
            string caminho = Ambiente.Arquivo("consulta.xml", "<nfse><pesquisa><numero>" + numero + "</numero><codigo_autenticidade>" + codigo + "</codigo_autenticidade></pesquisa></nfse>");

            bool semInternet = false; int erro = 0; string mensagem = null;
            // The query goes in as a file path, not as text, and its homologation flag is false,
            // unlike in Emitir.
            string retorno = new QualelorNFSe().ConsultaNFSe(Url, false, (int)ListaEmpresasNFSe.IPM, Ambiente.UsuarioIpm, Ambiente.SenhaIpm, caminho, ref semInternet, ref erro, ref mensagem);
            Assert.Equal(0, erro);
            Assert.Contains("<numero_nfse>" + numero + "</numero_nfse>", retorno);
            Assert.Contains("<cod_verificador_autenticidade>" + codigo + "</cod_verificador_autenticidade>", retorno);
        }

        [Fact]
        public void Senha_errada_outra_empresa_e_sem_internet()
        {
            Assert.Null(Emitir((int)ListaEmpresasNFSe.IPM, Url, "errada", out _, out int erro, out string mensagem));
            // The server's 401 reaches the caller only inside mensagem, while erro is set to 500.
            Assert.Equal(500, erro);
            Assert.Contains("401", mensagem);

            // Another provider sends nothing: the wrong password would have been refused.
            Assert.Null(Emitir(2, Url, "errada", out _, out erro, out mensagem));
            Assert.Equal(0, erro);
            Assert.Null(mensagem);

            // A host with a port counts as no internet: nothing is sent.
            Assert.Null(Emitir((int)ListaEmpresasNFSe.IPM, "http://localhost:80/ipm", "errada", out bool semInternet, out erro, out _));
            Assert.True(semInternet);
            Assert.Equal(0, erro);
        }
    }
}
