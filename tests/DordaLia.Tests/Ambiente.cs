using System;
using System.Diagnostics;
using System.IO;
using DordaLia.Stubs;
using Xunit;

// The tests share the stand-in and the DORDALIA_URL_BASE setting, which some of them change.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DordaLia.Tests
{
    /// <summary>
    /// What every test runs against: the test certificate in the user's store (made by
    /// stubs/make-test-cert.sh), the stand-in of stubs/ started in-process, and the library
    /// pointed at it.
    /// </summary>
    internal static class Ambiente
    {
        public const string UsuarioIpm = "ipm";
        public const string SenhaIpm = "senha-ipm";
        public const string UrlBase = "http://localhost";

        private static readonly Lazy<string> serie = new Lazy<string>(Preparar);
        private static StubServer servidor;

        /// <summary>Serial number of the test certificate; the first use starts everything.</summary>
        public static string Serie => serie.Value;

        public static string Raiz
        {
            get
            {
                var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
                while (!File.Exists(Path.Combine(dir.FullName, "DordaLia.slnx"))) dir = dir.Parent;
                return dir.FullName;
            }
        }

        private static string Preparar()
        {
            var script = new ProcessStartInfo("bash", "\"" + Path.Combine(Raiz, "stubs", "make-test-cert.sh") + "\"")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
            };
            string serial;
            using (var p = Process.Start(script))
            {
                serial = p.StandardOutput.ReadToEnd().Trim();
                p.WaitForExit();
                if (p.ExitCode != 0) throw new InvalidOperationException("make-test-cert.sh falhou");
            }
            servidor = new StubServer(UsuarioIpm, SenhaIpm);
            servidor.Start();
            Environment.SetEnvironmentVariable("DORDALIA_URL_BASE", UrlBase);
            return serial;
        }

        /// <summary>Writes text to a new file in a folder of its own and returns its path.</summary>
        public static string Arquivo(string nome, string conteudo)
        {
            string dir = Path.Combine(Path.GetTempPath(), "dordalia-testes", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string caminho = Path.Combine(dir, nome);
            File.WriteAllText(caminho, conteudo);
            return caminho;
        }
    }
}
