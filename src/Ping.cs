/*
 * Treats a failed DNS lookup of the URL's host, which is its third '/'-separated piece, as no
 * internet. Any exception returns true.
 */
using System;
using System.Net;

namespace DordaLia
{
    public class Ping
    {
        public static bool SemInternet(string p_urlServico)
        {
            try
            {
                IPHostEntry servicoAcessivel = Dns.GetHostEntry(p_urlServico.Split('/')[2]);
                return false;
            }
            catch (Exception)
            {
                return true;
            }
        }
    }
}
