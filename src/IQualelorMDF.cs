/*
 * Declares one call that takes a signed XML document with certificate, proxy and environment
 * flags, returns a string, and reports failures through three ref arguments.
 */
namespace DordaLia
{
    public interface IQualelorMDF
    {
        string WSInvocation(string p_servico,
        string p_modeloDocumentoFiscal,
        string p_UF,
        bool p_homologacao,
        bool p_contingencia,
        string p_numeroSerieCertifDigital,
        string p_proxyServidor,
        string p_proxyUsuario,
        string p_proxySenha,
        string p_arquivoXMLAssinado,
        ref bool r_semInternet,
        ref int r_codigoErro,
        ref string r_mensagemErro);
    }
}
