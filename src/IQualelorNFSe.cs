/*
 * Declares two NFS-e calls, emission and query, with identical signatures that send signed XML to
 * a URL and report errors through ref arguments.
 */
namespace DordaLia
{
    public interface IQualelorNFSe
    {
        string EmissaoNFSe(string url, bool homologacao, int codigoEmpresa, string usuario, string senha,
            string xmlAssinado, ref bool semInternet, ref int codigoErro, ref string mensagemErro);

        string ConsultaNFSe(string url, bool homologacao, int codigoEmpresa, string usuario, string senha,
            string xmlAssinado, ref bool semInternet, ref int codigoErro, ref string mensagemErro);
    }
}
