/*
 * Routes NFS-e consultation and issuance to a provider helper chosen by company code. Only the IPM
 * code is handled; any other code returns null and leaves the error fields as they were. Both
 * methods pass the signed XML text to NFSeIPM.EmissaoOuConsultaNFSe and turn any exception into
 * code 500 with the exception text.
 */
using DordaLia.NFSe;
using System;
using System.Security.Cryptography.X509Certificates;
using System.Web.Services.Protocols;
using System.Xml;

namespace DordaLia
{
    public class QualelorNFSe : IQualelorNFSe
    {
        

        /// <summary>
        /// Reads the request from the file at caminhoXml. A missing or malformed file throws into
        /// the catch below.
        /// </summary>
        public string ConsultaNFSe(string url, bool homologacao, int codigoEmpresa, string usuario, string senha, string caminhoXml, ref bool semInternet, ref int codigoErro, ref string mensagemErro)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(caminhoXml);
                var xmlAssinado = doc.OuterXml;

                string retorno = null;
                if (codigoEmpresa == (int)ListaEmpresasNFSe.IPM)
                {
                    retorno = NFSeIPM.EmissaoOuConsultaNFSe(url, homologacao, usuario, senha, xmlAssinado, ref semInternet);

                }
                return retorno;
            }
            catch (Exception ex)
            {
                codigoErro = 500;
                mensagemErro = "Consulta terminada com erro: " + ex.ToString();
                return null;

            }
        }

        public string EmissaoNFSe(string url, bool homologacao, int codigoEmpresa, string usuario, string senha, string xmlAssinado, ref bool semInternet,ref int codigoErro, ref string mensagemErro)
        {

            try
            {
                // Issuance is skipped, returning null, when the caller passes a nonzero
                // codigoErro, so the field must be zero on entry for a call to happen.
                if (codigoErro != 0)
                {
                    return null;
                }
                string retorno = null;
                if (codigoEmpresa == (int)ListaEmpresasNFSe.IPM)
                {
                    retorno = NFSeIPM.EmissaoOuConsultaNFSe(url, homologacao, usuario, senha, xmlAssinado, ref semInternet);                    
                    
                }

                return retorno;
            }
            catch (Exception ex)
            {
                mensagemErro = ex.ToString();
                codigoErro = 500;

                return null;
            }
            
        }
    }
}
