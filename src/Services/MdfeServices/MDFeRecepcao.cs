/*
 * Sends an XML document to a reception web service and holds the gzip and Base64 helpers used for
 * that payload. Recepcao picks the homologation or production URL and checks connectivity. Only
 * for model 58 with a reachable host does it build a SOAP 1.2 proxy, attach the cUF header,
 * certificate and optional proxy, and post the compacted XML. CompactarXml produces the format
 * that DecodeGzip turns back into text.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Web.Services.Protocols;
using System.Xml;

namespace DordaLia.Services.MdfeServices
{
    public class MDFeRecepcao
    {
        /// <summary>
        /// Results come back through the ref parameters. The URL and connectivity flag are always
        /// written. Timeout, response and invoked-method text change only when the request is sent;
        /// otherwise they keep the caller's values.
        /// </summary>
        public static void Recepcao(
            string p_modeloDocumentoFiscal,
            bool p_homologacao,
            string p_uf,
            X509Certificate2 p_certificado,
            WebProxy p_proxy,
            XmlNode p_xmlAEnviar,
            ref string r_urlServico,
            ref bool r_semInternet,
            ref int r_wsTimeOut,
            ref XmlNode r_respostaWS,
            ref string r_metodoInvocado)
        {
            // Convert.ToInt32 throws FormatException for non-numeric text and returns 0 for null,
            // and 0 then skips the send.
            int modeloDocumento = Convert.ToInt32(p_modeloDocumentoFiscal);

            r_urlServico = p_homologacao == true ? Url.Nacional_MDFe_H_MDFeRecepcao : Url.Nacional_MDFe_P_MDFeRecepcao;
            r_semInternet = Ping.SemInternet(r_urlServico);

            if (modeloDocumento == (int)Enums.Modelo.Modelo58 && !r_semInternet)
            {
                var WSServico = new MDFeRecepcaoSincWebReference.MDFeRecepcaoSinc();

                var cabec = new MDFeRecepcaoSincWebReference.mdfeCabecMsg();

                cabec.cUF = p_uf;
                cabec.versaoDados = "3.00";

                WSServico.mdfeCabecMsgValue = cabec;


                WSServico.SoapVersion = SoapProtocolVersion.Soap12;


                WSServico.Url = r_urlServico;

                WSServico.ClientCertificates.Add(p_certificado);

                r_wsTimeOut = WSServico.Timeout;

                if (p_proxy != null)
                {
                    WSServico.Proxy = p_proxy;
                }


                // The payload is the node's OuterXml, UTF-8 encoded, gzipped and then Base64
                // encoded into a string.
                var xmlCompactado = CompactarXml(p_xmlAEnviar.OuterXml);

                r_respostaWS =
                        WSServico.mdfeRecepcao(xmlCompactado);

                r_metodoInvocado = WSServico.ToString();
            }


        }


        public static string DecodeGzip(string str)
        {
            byte[] inputGZipBytes = Convert.FromBase64String(str);
            using (var stream = new MemoryStream())
            {
                // gzip keeps the uncompressed length in its last four bytes.
                var length = BitConverter.ToInt32(inputGZipBytes, inputGZipBytes.Length - 4);
                stream.Write(inputGZipBytes, 0, inputGZipBytes.Length);
                // The buffer is sized from that trailer. For example, a 1,200-byte XML carries
                // 1200 there and gets a 1,200-byte buffer.
                var buffer = new byte[length];
                stream.Position = 0;
                int count = 0;
                int lidos;
                byte[] descompactados;

                // A single Read may return only part of the data, so it reads until the end.
                using (var gzipStream = new GZipStream(stream, CompressionMode.Decompress))
                {
                    while (count < buffer.Length && (lidos = gzipStream.Read(buffer, count, buffer.Length - count)) > 0)
                    {
                        count += lidos;
                    }
                }

                // Trims the result to the bytes actually read, so a stream shorter than the
                // trailer claims still decodes what it holds.
                descompactados = new byte[count];
                Array.Copy(buffer, descompactados, count);
                return Encoding.UTF8.GetString(descompactados);
            }
        }


        public static string CompactarXml(string str)
        {
            byte[] inputStringBytes = Encoding.UTF8.GetBytes(str);
            using (var stream = new MemoryStream())
            {
                // The gzip stream must be disposed before ToArray so that its final block and
                // trailer reach the memory stream. Calling ToArray inside this using would return
                // incomplete data.
                using (var gzipStream = new GZipStream(stream, CompressionMode.Compress))
                {
                    gzipStream.Write(inputStringBytes, 0, inputStringBytes.Length);
                }
                return Convert.ToBase64String(stream.ToArray());
            }
        }

    }
}
