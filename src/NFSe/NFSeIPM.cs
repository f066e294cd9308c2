using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Xml;

namespace DordaLia.NFSe
{
    /// <summary>
    /// IPM's NFS-e service: an HTTP POST to the caller's URL with HTTP Basic authentication and the
    /// XML as the multipart/form-data file field f1. Emission and query go the same way; the XML
    /// tells them apart.
    /// </summary>
    internal class NFSeIPM
    {
        /// <summary>
        /// When Ping.SemInternet reports no connection, nothing is sent and null comes back. In
        /// homologation an nfse root without nfse_teste gets &lt;nfse_teste&gt;1&lt;/nfse_teste&gt; as
        /// its first child (IPM's test mode). An HTTP error from the server is thrown.
        /// </summary>
        public static string EmissaoOuConsultaNFSe(string url, bool homologacao, string usuario, string senha, string xml, ref bool semInternet)
        {
            semInternet = Ping.SemInternet(url);
            if (semInternet)
            {
                return null;
            }

            if (homologacao)
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(xml);
                XmlElement raiz = doc.DocumentElement;
                if (raiz.Name == "nfse" && raiz["nfse_teste"] == null)
                {
                    XmlElement teste = doc.CreateElement("nfse_teste", raiz.NamespaceURI);
                    teste.InnerText = "1";
                    raiz.PrependChild(teste);
                    xml = doc.OuterXml;
                }
            }

            using (HttpClient cliente = new HttpClient())
            using (MultipartFormDataContent conteudo = new MultipartFormDataContent())
            {
                cliente.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Basic", Convert.ToBase64String(Encoding.UTF8.GetBytes(usuario + ":" + senha)));
                ByteArrayContent arquivo = new ByteArrayContent(Encoding.UTF8.GetBytes(xml));
                arquivo.Headers.ContentType = new MediaTypeHeaderValue("text/xml") { CharSet = "utf-8" };
                arquivo.Headers.ContentDisposition = new ContentDispositionHeaderValue("form-data") { Name = "\"f1\"", FileName = "\"nfse.xml\"" };
                conteudo.Add(arquivo);

                HttpResponseMessage resposta = cliente.PostAsync(url, conteudo).Result;
                resposta.EnsureSuccessStatusCode();
                return resposta.Content.ReadAsStringAsync().Result;
            }
        }
    }
}
