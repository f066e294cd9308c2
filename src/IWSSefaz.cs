/*
 * Exposes a fiscal web-service call to COM clients and declares two single-member enums.
 */
using System;
using System.Runtime.InteropServices;

namespace DordaLia
{
    /// <summary>
    /// The fixed GUID and the IDispatch type let late-bound COM callers bind to this interface by
    /// name.
    /// </summary>
    [Guid("E18C3088-ABDE-4CA0-BB0A-053FF98505B4")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IWSSefaz
    {
        /// <summary>
        /// Here the UF argument comes before the document model, the reverse of the order in
        /// IQualelorMDF.
        /// </summary>
        [DispId(1)]
        string WSInvocation(
        string p_servico,
        string p_uf,
        string p_modeloDocumentoFiscal,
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

    /// <summary>
    /// Members start at 1, so the enum's default value 0 has no name.
    /// </summary>
    public enum TypeOfXmlSign
    {
        Default = 1,
    }

    public enum ListaEmpresasNFSe {
    IPM = 1,
    }
}
