/*
 * Sends a service-status request to the web service picked by a server code string, and returns
 * what happened through ref parameters. The model code and the homologation flag choose one of
 * four URLs from the Url class. A connectivity check runs against that URL, and the SOAP call is
 * made only if the check reports a connection. When it does, the client gets the URL, the
 * certificate and an optional proxy, then the request XML is sent. Each branch creates its own
 * generated SOAP client and releases it through the matching DisposeWS overload before returning.
 */
using System;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Xml;

namespace DordaLia.Services {
	/// <summary>
	/// Has no fields and only static members, so calls share no state and need no instance or call
	/// order.
	/// </summary>
	internal class NFeStatusServico {
		/// <summary>
		/// NFe - Status de serviço
		/// </summary>
		/// <param name="p_servidor">Identificador do Estado para recuperar a URL do serviço</param>
		/// <param name="p_modeloDocumentoFiscal">Modelo do documento fiscal 55=NFe; 65=NFCe</param>
		/// <param name="p_homologacao">Identifica se é ambiente de homologação ou não</param>
		/// <param name="p_certificado">Certificado A1 para conexão</param>
		/// <param name="p_proxy">Proxy para conexão</param>
		/// <param name="p_xmlAEnviar">XML a ser enviado</param>
		/// <param name="r_urlServico">Retorna a URL do serviço consultado</param>
		/// <param name="r_semInternet">Indica se foi possível conectar na Internet através da URL do serviço consultado</param>
		/// <param name="r_wsTimeOut">Retorna o TimeOut da WebService</param>
		/// <param name="r_respostaWS">Retorna a resposta da WebService</param>
		public static void NFeStatusServico4(string p_servidor, string p_modeloDocumentoFiscal, bool p_homologacao, X509Certificate2 p_certificado, WebProxy p_proxy, XmlNode p_xmlAEnviar, ref string r_urlServico, ref bool r_semInternet, ref Int32 r_wsTimeOut, ref XmlNode r_respostaWS, ref string r_metodoInvocado) {
			// Server codes are compared by exact, case-sensitive equality, so "am" or "AM " match
			// no branch. Every branch ends in return or throw, so at most one runs. A code that
			// matches none falls out of the method with every ref argument left as the caller
			// passed it.
			if (p_servidor == "AM") {
				// The AM client class is spelled NfeStatusServico4Soap, unlike most other
				// branches, so it needs its own DisposeWS overload.
				WebReferences.NFeStatusServico.AM.NfeStatusServico4Soap ws = new WebReferences.NFeStatusServico.AM.NfeStatusServico4Soap();
				// SOAP 1.2 is set on the new client before anything else is configured or sent.
				ws.SoapVersion = System.Web.Services.Protocols.SoapProtocolVersion.Soap12;

				// Any model other than exactly "55" takes the else path, so "65", an empty string
				// or an unexpected value all get an NFCe URL. Example: model "65" with
				// p_homologacao false gives Url.AM_NFCe_P_NFeStatusServico.
				if (p_modeloDocumentoFiscal == "55") {
					if (p_homologacao) {
						r_urlServico = Url.AM_NFe_H_NFeStatusServico;
					} else {
						r_urlServico = Url.AM_NFe_P_NFeStatusServico;
					}
				} else {
					if (p_homologacao) {
						r_urlServico = Url.AM_NFCe_H_NFeStatusServico;
					} else {
						r_urlServico = Url.AM_NFCe_P_NFeStatusServico;
					}
				}

				// The check targets the URL just chosen. r_urlServico is written before the check,
				// so the caller learns which endpoint was tried even when there is no connection.
				r_semInternet = Ping.SemInternet(r_urlServico);
				// When the check reports no connection, r_wsTimeOut, r_respostaWS and
				// r_metodoInvocado keep their incoming values. Callers must read r_semInternet to
				// tell this case from a real reply.
				if (!r_semInternet) {
					// Assigning Url sends the request to the endpoint selected above rather than
					// to any address the client held when it was created.
					ws.Url = r_urlServico;
					// The certificate is added to the client's certificate collection so it can be
					// offered to the server during the HTTPS handshake.
					ws.ClientCertificates.Add(p_certificado);

					// When no proxy is given, the client keeps its default proxy setting.
					if (p_proxy != null) {
						ws.Proxy = p_proxy;
					}

					// Reads the client's Timeout, in milliseconds, before the call. The value is
					// only reported to the caller and is never changed here.
					r_wsTimeOut = ws.Timeout;
					// The request node is passed as given, and the returned node becomes
					// r_respostaWS. If the call throws, the exception reaches the caller and the
					// lines after it in this branch do not run.
					r_respostaWS = ws.nfeStatusServicoNF(p_xmlAEnviar);
					// Set only after a call that returned normally. It holds whatever the
					// generated client's ToString produces.
					r_metodoInvocado = ws.ToString();
				}

				// Called on both the connected and the unconnected path, since the client was
				// created before the connectivity check.
				DisposeWS(ref ws);
				return;
			}

			// BA follows the same sequence as AM with its own client class and URL constants.
			if (p_servidor == "BA") {
				WebReferences.NFeStatusServico.BA.NFeStatusServico4 ws = new WebReferences.NFeStatusServico.BA.NFeStatusServico4();
				ws.SoapVersion = System.Web.Services.Protocols.SoapProtocolVersion.Soap12;

				if (p_modeloDocumentoFiscal == "55") {
					if (p_homologacao) {
						r_urlServico = Url.BA_NFe_H_NFeStatusServico;
					} else {
						r_urlServico = Url.BA_NFe_P_NFeStatusServico;
					}
				} else {
					if (p_homologacao) {
						r_urlServico = Url.BA_NFCe_H_NFeStatusServico;
					} else {
						r_urlServico = Url.BA_NFCe_P_NFeStatusServico;
					}
				}

				r_semInternet = Ping.SemInternet(r_urlServico);
				if (!r_semInternet) {
					ws.Url = r_urlServico;
					ws.ClientCertificates.Add(p_certificado);

					if (p_proxy != null) {
						ws.Proxy = p_proxy;
					}

					r_wsTimeOut = ws.Timeout;
					r_respostaWS = ws.nfeStatusServicoNF(p_xmlAEnviar);
					r_metodoInvocado = ws.ToString();
				}

				DisposeWS(ref ws);
				return;
			}

			// CE: same sequence as AM, with its own client class and URL constants.
			if (p_servidor == "CE") {
				WebReferences.NFeStatusServico.CE.NFeStatusServico4 ws = new WebReferences.NFeStatusServico.CE.NFeStatusServico4();
				ws.SoapVersion = System.Web.Services.Protocols.SoapProtocolVersion.Soap12;

				if (p_modeloDocumentoFiscal == "55") {
					if (p_homologacao) {
						r_urlServico = Url.CE_NFe_H_NFeStatusServico;
					} else {
						r_urlServico = Url.CE_NFe_P_NFeStatusServico;
					}
				} else {
					if (p_homologacao) {
						r_urlServico = Url.CE_NFCe_H_NFeStatusServico;
					} else {
						r_urlServico = Url.CE_NFCe_P_NFeStatusServico;
					}
				}

				r_semInternet = Ping.SemInternet(r_urlServico);
				if (!r_semInternet) {
					ws.Url = r_urlServico;
					ws.ClientCertificates.Add(p_certificado);

					if (p_proxy != null) {
						ws.Proxy = p_proxy;
					}

					r_wsTimeOut = ws.Timeout;
					r_respostaWS = ws.nfeStatusServicoNF(p_xmlAEnviar);
					r_metodoInvocado = ws.ToString();
				}

				DisposeWS(ref ws);
				return;
			}

			// GO: same sequence as AM, with its own client class and URL constants.
			if (p_servidor == "GO") {
				WebReferences.NFeStatusServico.GO.NFeStatusServico4 ws = new WebReferences.NFeStatusServico.GO.NFeStatusServico4();
				ws.SoapVersion = System.Web.Services.Protocols.SoapProtocolVersion.Soap12;

				if (p_modeloDocumentoFiscal == "55") {
					if (p_homologacao) {
						r_urlServico = Url.GO_NFe_H_NFeStatusServico;
					} else {
						r_urlServico = Url.GO_NFe_P_NFeStatusServico;
					}
				} else {
					if (p_homologacao) {
						r_urlServico = Url.GO_NFCe_H_NFeStatusServico;
					} else {
						r_urlServico = Url.GO_NFCe_P_NFeStatusServico;
					}
				}

				r_semInternet = Ping.SemInternet(r_urlServico);
				if (!r_semInternet) {
					ws.Url = r_urlServico;
					ws.ClientCertificates.Add(p_certificado);

					if (p_proxy != null) {
						ws.Proxy = p_proxy;
					}

					r_wsTimeOut = ws.Timeout;
					r_respostaWS = ws.nfeStatusServicoNF(p_xmlAEnviar);
					r_metodoInvocado = ws.ToString();
				}

				DisposeWS(ref ws);
				return;
			}

			// MG: same selection and setup as the others, but the operation it invokes has a
			// different name.
			if (p_servidor == "MG") {
				WebReferences.NFeStatusServico.MG.NFeStatusServico4 ws = new WebReferences.NFeStatusServico.MG.NFeStatusServico4();
				ws.SoapVersion = System.Web.Services.Protocols.SoapProtocolVersion.Soap12;

				if (p_modeloDocumentoFiscal == "55") {
					if (p_homologacao) {
						r_urlServico = Url.MG_NFe_H_NFeStatusServico;
					} else {
						r_urlServico = Url.MG_NFe_P_NFeStatusServico;
					}
				} else {
					if (p_homologacao) {
						r_urlServico = Url.MG_NFCe_H_NFeStatusServico;
					} else {
						r_urlServico = Url.MG_NFCe_P_NFeStatusServico;
					}
				}

				r_semInternet = Ping.SemInternet(r_urlServico);
				if (!r_semInternet) {
					ws.Url = r_urlServico;
					ws.ClientCertificates.Add(p_certificado);

					if (p_proxy != null) {
						ws.Proxy = p_proxy;
					}

					r_wsTimeOut = ws.Timeout;
					// MG calls nfeStatusServico4, while every other implemented branch calls
					// nfeStatusServicoNF.
					r_respostaWS = ws.nfeStatusServico4(p_xmlAEnviar);
					r_metodoInvocado = ws.ToString();
				}

				DisposeWS(ref ws);
				return;
			}

			// MS creates no client and makes no connectivity check or call. It only selects the
			// URL and then throws.
			if (p_servidor == "MS") {
				if (p_modeloDocumentoFiscal == "55") {
					if (p_homologacao) {
						r_urlServico = Url.MS_NFe_H_NFeStatusServico;
					} else {
						r_urlServico = Url.MS_NFe_P_NFeStatusServico;
					}
				} else {
					if (p_homologacao) {
						r_urlServico = Url.MS_NFCe_H_NFeStatusServico;
					} else {
						r_urlServico = Url.MS_NFCe_P_NFeStatusServico;
					}
				}
				// Since r_urlServico is a ref parameter, the chosen MS URL is already visible to
				// the caller when this exception propagates. The message includes the server code.
				throw new Exception("Servidor não implementado (" + p_servidor + ")");
			}

			if (p_servidor == "MT") {
				// MT uses the NfeStatusServico4 spelling, like AM, and has its own DisposeWS
				// overload.
				WebReferences.NFeStatusServico.MT.NfeStatusServico4 ws = new WebReferences.NFeStatusServico.MT.NfeStatusServico4();
				ws.SoapVersion = System.Web.Services.Protocols.SoapProtocolVersion.Soap12;

				if (p_modeloDocumentoFiscal == "55") {
					if (p_homologacao) {
						r_urlServico = Url.MT_NFe_H_NFeStatusServico;
					} else {
						r_urlServico = Url.MT_NFe_P_NFeStatusServico;
					}
				} else {
					if (p_homologacao) {
						r_urlServico = Url.MT_NFCe_H_NFeStatusServico;
					} else {
						r_urlServico = Url.MT_NFCe_P_NFeStatusServico;
					}
				}

				r_semInternet = Ping.SemInternet(r_urlServico);
				if (!r_semInternet) {
					ws.Url = r_urlServico;
					ws.ClientCertificates.Add(p_certificado);

					if (p_proxy != null) {
						ws.Proxy = p_proxy;
					}

					r_wsTimeOut = ws.Timeout;
					r_respostaWS = ws.nfeStatusServicoNF(p_xmlAEnviar);
					r_metodoInvocado = ws.ToString();
				}

				DisposeWS(ref ws);
				return;
			}

			// PE: same sequence as AM, with its own client class and URL constants.
			if (p_servidor == "PE") {
				WebReferences.NFeStatusServico.PE.NFeStatusServico4 ws = new WebReferences.NFeStatusServico.PE.NFeStatusServico4();
				ws.SoapVersion = System.Web.Services.Protocols.SoapProtocolVersion.Soap12;

				if (p_modeloDocumentoFiscal == "55") {
					if (p_homologacao) {
						r_urlServico = Url.PE_NFe_H_NFeStatusServico;
					} else {
						r_urlServico = Url.PE_NFe_P_NFeStatusServico;
					}
				} else {
					if (p_homologacao) {
						r_urlServico = Url.PE_NFCe_H_NFeStatusServico;
					} else {
						r_urlServico = Url.PE_NFCe_P_NFeStatusServico;
					}
				}

				r_semInternet = Ping.SemInternet(r_urlServico);
				if (!r_semInternet) {
					ws.Url = r_urlServico;
					ws.ClientCertificates.Add(p_certificado);

					if (p_proxy != null) {
						ws.Proxy = p_proxy;
					}

					r_wsTimeOut = ws.Timeout;
					r_respostaWS = ws.nfeStatusServicoNF(p_xmlAEnviar);
					r_metodoInvocado = ws.ToString();
				}

				DisposeWS(ref ws);
				return;
			}

			// PR: same sequence as AM, with its own client class and URL constants.
			if (p_servidor == "PR") {
				WebReferences.NFeStatusServico.PR.NFeStatusServico4 ws = new WebReferences.NFeStatusServico.PR.NFeStatusServico4();
				ws.SoapVersion = System.Web.Services.Protocols.SoapProtocolVersion.Soap12;

				if (p_modeloDocumentoFiscal == "55") {
					if (p_homologacao) {
						r_urlServico = Url.PR_NFe_H_NFeStatusServico;
					} else {
						r_urlServico = Url.PR_NFe_P_NFeStatusServico;
					}
				} else {
					if (p_homologacao) {
						r_urlServico = Url.PR_NFCe_H_NFeStatusServico;
					} else {
						r_urlServico = Url.PR_NFCe_P_NFeStatusServico;
					}
				}

				r_semInternet = Ping.SemInternet(r_urlServico);
				if (!r_semInternet) {
					ws.Url = r_urlServico;
					ws.ClientCertificates.Add(p_certificado);

					if (p_proxy != null) {
						ws.Proxy = p_proxy;
					}

					r_wsTimeOut = ws.Timeout;
					r_respostaWS = ws.nfeStatusServicoNF(p_xmlAEnviar);
					r_metodoInvocado = ws.ToString();
				}

				DisposeWS(ref ws);
				return;
			}

			// RS: same sequence as AM, with its own client class and URL constants.
			if (p_servidor == "RS") {
				WebReferences.NFeStatusServico.RS.NFeStatusServico4 ws = new WebReferences.NFeStatusServico.RS.NFeStatusServico4();
				ws.SoapVersion = System.Web.Services.Protocols.SoapProtocolVersion.Soap12;

				if (p_modeloDocumentoFiscal == "55") {
					if (p_homologacao) {
						r_urlServico = Url.RS_NFe_H_NFeStatusServico;
					} else {
						r_urlServico = Url.RS_NFe_P_NFeStatusServico;
					}
				} else {
					if (p_homologacao) {
						r_urlServico = Url.RS_NFCe_H_NFeStatusServico;
					} else {
						r_urlServico = Url.RS_NFCe_P_NFeStatusServico;
					}
				}

				r_semInternet = Ping.SemInternet(r_urlServico);
				if (!r_semInternet) {
					ws.Url = r_urlServico;
					ws.ClientCertificates.Add(p_certificado);

					if (p_proxy != null) {
						ws.Proxy = p_proxy;
					}

					r_wsTimeOut = ws.Timeout;
					r_respostaWS = ws.nfeStatusServicoNF(p_xmlAEnviar);
					r_metodoInvocado = ws.ToString();
				}

				DisposeWS(ref ws);
				return;
			}

			// SP: same sequence as AM, with its own client class and URL constants.
			if (p_servidor == "SP") {
				WebReferences.NFeStatusServico.SP.NFeStatusServico4 ws = new WebReferences.NFeStatusServico.SP.NFeStatusServico4();
				ws.SoapVersion = System.Web.Services.Protocols.SoapProtocolVersion.Soap12;

				if (p_modeloDocumentoFiscal == "55") {
					if (p_homologacao) {
						r_urlServico = Url.SP_NFe_H_NFeStatusServico;
					} else {
						r_urlServico = Url.SP_NFe_P_NFeStatusServico;
					}
				} else {
					if (p_homologacao) {
						r_urlServico = Url.SP_NFCe_H_NFeStatusServico;
					} else {
						r_urlServico = Url.SP_NFCe_P_NFeStatusServico;
					}
				}

				r_semInternet = Ping.SemInternet(r_urlServico);
				if (!r_semInternet) {
					ws.Url = r_urlServico;
					ws.ClientCertificates.Add(p_certificado);

					if (p_proxy != null) {
						ws.Proxy = p_proxy;
					}

					r_wsTimeOut = ws.Timeout;
					r_respostaWS = ws.nfeStatusServicoNF(p_xmlAEnviar);
					r_metodoInvocado = ws.ToString();
				}

				DisposeWS(ref ws);
				return;
			}

			// SVAN: same sequence as the state branches, with its own client class and URL
			// constants.
			if (p_servidor == "SVAN") {
				WebReferences.NFeStatusServico.SVAN.NFeStatusServico4 ws = new WebReferences.NFeStatusServico.SVAN.NFeStatusServico4();
				ws.SoapVersion = System.Web.Services.Protocols.SoapProtocolVersion.Soap12;

				if (p_modeloDocumentoFiscal == "55") {
					if (p_homologacao) {
						r_urlServico = Url.SVAN_NFe_H_NFeStatusServico;
					} else {
						r_urlServico = Url.SVAN_NFe_P_NFeStatusServico;
					}
				} else {
					if (p_homologacao) {
						r_urlServico = Url.SVAN_NFCe_H_NFeStatusServico;
					} else {
						r_urlServico = Url.SVAN_NFCe_P_NFeStatusServico;
					}
				}

				r_semInternet = Ping.SemInternet(r_urlServico);
				if (!r_semInternet) {
					ws.Url = r_urlServico;
					ws.ClientCertificates.Add(p_certificado);

					if (p_proxy != null) {
						ws.Proxy = p_proxy;
					}

					r_wsTimeOut = ws.Timeout;
					r_respostaWS = ws.nfeStatusServicoNF(p_xmlAEnviar);
					r_metodoInvocado = ws.ToString();
				}

				DisposeWS(ref ws);
				return;
			}

			// SVRS: same sequence as the state branches, with its own client class and URL
			// constants.
			if (p_servidor == "SVRS") {
				WebReferences.NFeStatusServico.SVRS.NFeStatusServico4 ws = new WebReferences.NFeStatusServico.SVRS.NFeStatusServico4();
				ws.SoapVersion = System.Web.Services.Protocols.SoapProtocolVersion.Soap12;

				if (p_modeloDocumentoFiscal == "55") {
					if (p_homologacao) {
						r_urlServico = Url.SVRS_NFe_H_NFeStatusServico;
					} else {
						r_urlServico = Url.SVRS_NFe_P_NFeStatusServico;
					}
				} else {
					if (p_homologacao) {
						r_urlServico = Url.SVRS_NFCe_H_NFeStatusServico;
					} else {
						r_urlServico = Url.SVRS_NFCe_P_NFeStatusServico;
					}
				}

				r_semInternet = Ping.SemInternet(r_urlServico);
				if (!r_semInternet) {
					ws.Url = r_urlServico;
					ws.ClientCertificates.Add(p_certificado);

					if (p_proxy != null) {
						ws.Proxy = p_proxy;
					}

					r_wsTimeOut = ws.Timeout;
					r_respostaWS = ws.nfeStatusServicoNF(p_xmlAEnviar);
					r_metodoInvocado = ws.ToString();
				}

				DisposeWS(ref ws);
				return;
			}

			// SVCAN: same sequence as the state branches, with its own client class and URL
			// constants.
			if (p_servidor == "SVCAN") {
				WebReferences.NFeStatusServico.SVCAN.NFeStatusServico4 ws = new WebReferences.NFeStatusServico.SVCAN.NFeStatusServico4();
				ws.SoapVersion = System.Web.Services.Protocols.SoapProtocolVersion.Soap12;

				if (p_modeloDocumentoFiscal == "55") {
					if (p_homologacao) {
						r_urlServico = Url.SVCAN_NFe_H_NFeStatusServico;
					} else {
						r_urlServico = Url.SVCAN_NFe_P_NFeStatusServico;
					}
				} else {
					if (p_homologacao) {
						r_urlServico = Url.SVCAN_NFCe_H_NFeStatusServico;
					} else {
						r_urlServico = Url.SVCAN_NFCe_P_NFeStatusServico;
					}
				}

				r_semInternet = Ping.SemInternet(r_urlServico);
				if (!r_semInternet) {
					ws.Url = r_urlServico;
					ws.ClientCertificates.Add(p_certificado);

					if (p_proxy != null) {
						ws.Proxy = p_proxy;
					}

					r_wsTimeOut = ws.Timeout;
					r_respostaWS = ws.nfeStatusServicoNF(p_xmlAEnviar);
					r_metodoInvocado = ws.ToString();
				}

				DisposeWS(ref ws);
				return;
			}

			// SVCRS is the last branch checked. A code that does not match here leaves the method
			// without touching any ref argument.
			if (p_servidor == "SVCRS") {
				WebReferences.NFeStatusServico.SVCRS.NFeStatusServico4 ws = new WebReferences.NFeStatusServico.SVCRS.NFeStatusServico4();
				ws.SoapVersion = System.Web.Services.Protocols.SoapProtocolVersion.Soap12;

				if (p_modeloDocumentoFiscal == "55") {
					if (p_homologacao) {
						r_urlServico = Url.SVCRS_NFe_H_NFeStatusServico;
					} else {
						r_urlServico = Url.SVCRS_NFe_P_NFeStatusServico;
					}
				} else {
					if (p_homologacao) {
						r_urlServico = Url.SVCRS_NFCe_H_NFeStatusServico;
					} else {
						r_urlServico = Url.SVCRS_NFCe_P_NFeStatusServico;
					}
				}

				r_semInternet = Ping.SemInternet(r_urlServico);
				if (!r_semInternet) {
					ws.Url = r_urlServico;
					ws.ClientCertificates.Add(p_certificado);

					if (p_proxy != null) {
						ws.Proxy = p_proxy;
					}

					r_wsTimeOut = ws.Timeout;
					r_respostaWS = ws.nfeStatusServicoNF(p_xmlAEnviar);
					r_metodoInvocado = ws.ToString();
				}

				DisposeWS(ref ws);
				return;
			}
		}

		/// <summary>
		/// One overload exists per generated client type because C# requires a ref argument's type
		/// to match the parameter type exactly. Each overload skips null, disposes, then clears the
		/// caller's variable. Any exception from Dispose is swallowed, so a failure while releasing
		/// the client never replaces the results already written to the ref outputs.
		/// </summary>
		private static void DisposeWS(ref WebReferences.NFeStatusServico.AM.NfeStatusServico4Soap wsObj) {
			try {
				if (wsObj != null) {
					wsObj.Dispose();
					// Because the parameter is ref, this nulls the caller's local variable, not
					// just a copy.
					wsObj = null;
				}
			} catch {
				// Ignora o erro
			}
		}

		/// <summary>
		/// Same behaviour as the AM overload, for the BA client type.
		/// </summary>
		private static void DisposeWS(ref WebReferences.NFeStatusServico.BA.NFeStatusServico4 wsObj) {
			try {
				if (wsObj != null) {
					wsObj.Dispose();
					wsObj = null;
				}
			} catch {
				// Ignora o erro
			}
		}

		/// <summary>
		/// Same behaviour as the AM overload, for the CE client type.
		/// </summary>
		private static void DisposeWS(ref WebReferences.NFeStatusServico.CE.NFeStatusServico4 wsObj) {
			try {
				if (wsObj != null) {
					wsObj.Dispose();
					wsObj = null;
				}
			} catch {
				// Ignora o erro
			}
		}

		/// <summary>
		/// Same behaviour as the AM overload, for the GO client type.
		/// </summary>
		private static void DisposeWS(ref WebReferences.NFeStatusServico.GO.NFeStatusServico4 wsObj) {
			try {
				if (wsObj != null) {
					wsObj.Dispose();
					wsObj = null;
				}
			} catch {
				// Ignora o erro
			}
		}

		/// <summary>
		/// Same behaviour as the AM overload, for the MG client type.
		/// </summary>
		private static void DisposeWS(ref WebReferences.NFeStatusServico.MG.NFeStatusServico4 wsObj) {
			try {
				if (wsObj != null) {
					wsObj.Dispose();
					wsObj = null;
				}
			} catch {
				// Ignora o erro
			}
		}

		/// <summary>
		/// Same behaviour as the AM overload, for the MT client type.
		/// </summary>
		private static void DisposeWS(ref WebReferences.NFeStatusServico.MT.NfeStatusServico4 wsObj) {
			try {
				if (wsObj != null) {
					wsObj.Dispose();
					wsObj = null;
				}
			} catch {
				// Ignora o erro
			}
		}

		/// <summary>
		/// Same behaviour as the AM overload, for the PE client type.
		/// </summary>
		private static void DisposeWS(ref WebReferences.NFeStatusServico.PE.NFeStatusServico4 wsObj) {
			try {
				if (wsObj != null) {
					wsObj.Dispose();
					wsObj = null;
				}
			} catch {
				// Ignora o erro
			}
		}

		/// <summary>
		/// Same behaviour as the AM overload, for the PR client type.
		/// </summary>
		private static void DisposeWS(ref WebReferences.NFeStatusServico.PR.NFeStatusServico4 wsObj) {
			try {
				if (wsObj != null) {
					wsObj.Dispose();
					wsObj = null;
				}
			} catch {
				// Ignora o erro
			}
		}

		/// <summary>
		/// Same behaviour as the AM overload, for the RS client type.
		/// </summary>
		private static void DisposeWS(ref WebReferences.NFeStatusServico.RS.NFeStatusServico4 wsObj) {
			try {
				if (wsObj != null) {
					wsObj.Dispose();
					wsObj = null;
				}
			} catch {
				// Ignora o erro
			}
		}

		/// <summary>
		/// Same behaviour as the AM overload, for the SP client type.
		/// </summary>
		private static void DisposeWS(ref WebReferences.NFeStatusServico.SP.NFeStatusServico4 wsObj) {
			try {
				if (wsObj != null) {
					wsObj.Dispose();
					wsObj = null;
				}
			} catch {
				// Ignora o erro
			}
		}

		/// <summary>
		/// Same behaviour as the AM overload, for the SVAN client type.
		/// </summary>
		private static void DisposeWS(ref WebReferences.NFeStatusServico.SVAN.NFeStatusServico4 wsObj) {
			try {
				if (wsObj != null) {
					wsObj.Dispose();
					wsObj = null;
				}
			} catch {
				// Ignora o erro
			}
		}

		/// <summary>
		/// Same behaviour as the AM overload, for the SVRS client type.
		/// </summary>
		private static void DisposeWS(ref WebReferences.NFeStatusServico.SVRS.NFeStatusServico4 wsObj) {
			try {
				if (wsObj != null) {
					wsObj.Dispose();
					wsObj = null;
				}
			} catch {
				// Ignora o erro
			}
		}

		/// <summary>
		/// Same behaviour as the AM overload, for the SVCAN client type.
		/// </summary>
		private static void DisposeWS(ref WebReferences.NFeStatusServico.SVCAN.NFeStatusServico4 wsObj) {
			try {
				if (wsObj != null) {
					wsObj.Dispose();
					wsObj = null;
				}
			} catch {
				// Ignora o erro
			}
		}

		/// <summary>
		/// Same behaviour as the AM overload, for the SVCRS client type. No overload exists for MS
		/// because that branch never creates a client.
		/// </summary>
		private static void DisposeWS(ref WebReferences.NFeStatusServico.SVCRS.NFeStatusServico4 wsObj) {
			try {
				if (wsObj != null) {
					wsObj.Dispose();
					wsObj = null;
				}
			} catch {
				// Ignora o erro
			}
		}
	}
}
