// Stand-in: IPM's NFS-e service. A multipart POST with the XML in the file field f1 and HTTP Basic
// authentication (checked against the user and password it was started with; wrong ones get 401).
// An nfse with pesquisa is a query and gets back the kept NFS-e with that number and/or
// verification code, or a not-found message; any other nfse is an emission, which gets the next
// number and a verification code computed from the request, and is kept.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;

namespace DordaLia.Stubs
{
    internal class IpmStub
    {
        private readonly string credencial;
        private readonly List<string[]> emitidas = new List<string[]>(); // numero, codigo, retorno
        private int ultimo;

        public IpmStub(string usuario, string senha)
        {
            credencial = "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(usuario + ":" + senha));
        }

        public void Handle(HttpListenerContext ctx)
        {
            if (ctx.Request.Headers["Authorization"] != credencial)
            {
                ctx.Response.AddHeader("WWW-Authenticate", "Basic realm=\"ipm\"");
                StubServer.Write(ctx, 401, "text/plain", "Usuário ou senha inválidos.");
                return;
            }
            // The f1 part: its headers, a blank line, the file, then CRLF and the next boundary.
            string limite = "--" + Regex.Match(ctx.Request.ContentType ?? "", "boundary=\"?([^\";]+)").Groups[1].Value;
            string parte = StubServer.ReadBody(ctx).Split(new[] { limite }, StringSplitOptions.None)
                .First(p => Regex.IsMatch(p, "name=\"?f1\"?[;\\r]"));
            int inicio = parte.IndexOf("\r\n\r\n") + 4;
            var nfse = new XmlDocument();
            nfse.LoadXml(parte.Substring(inicio, parte.LastIndexOf("\r\n") - inicio));

            string resposta;
            lock (emitidas)
            {
                XmlElement pesquisa = nfse.DocumentElement["pesquisa"];
                if (pesquisa != null)
                {
                    string numero = pesquisa["numero"]?.InnerText, codigo = pesquisa["codigo_autenticidade"]?.InnerText;
                    string[] nota = emitidas.FirstOrDefault(n => (numero ?? codigo) != null && (numero == null || n[0] == numero) && (codigo == null || n[1] == codigo));
                    resposta = nota?[2] ?? "<retorno><mensagem><codigo>00002 - NFS-e não encontrada para os dados informados.</codigo></mensagem></retorno>";
                }
                else
                {
                    string numero = (++ultimo).ToString();
                    byte[] hash = SHA1.Create().ComputeHash(Encoding.UTF8.GetBytes(numero + nfse.OuterXml));
                    string codigo = BitConverter.ToString(hash, 0, 8).Replace("-", "");
                    XmlElement nf = nfse.DocumentElement["nf"];
                    resposta = "<retorno><mensagem><codigo>00001 - Sucesso</codigo></mensagem>"
                        + "<numero_nfse>" + numero + "</numero_nfse><serie_nfse>" + (nf?["serie_nfse"]?.InnerText ?? "1") + "</serie_nfse>"
                        + DateTime.Now.ToString("'<data_nfse>'dd/MM/yyyy'</data_nfse><hora_nfse>'HH:mm:ss'</hora_nfse>'")
                        + "<valor_nfse>" + nf?["valor_total"]?.InnerText + "</valor_nfse>"
                        + "<cod_verificador_autenticidade>" + codigo + "</cod_verificador_autenticidade>"
                        + (nfse.DocumentElement["nfse_teste"]?.InnerText == "1" ? "<nfse_teste>1</nfse_teste>" : "")
                        + "</retorno>";
                    emitidas.Add(new[] { numero, codigo, resposta });
                }
            }
            StubServer.Write(ctx, 200, "text/xml; charset=utf-8", "<?xml version=\"1.0\" encoding=\"UTF-8\"?>" + resposta);
        }
    }
}
