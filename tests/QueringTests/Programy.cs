using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

namespace QueringTests
{
    /// <summary>
    /// Starts a built program as a user does, with standard input closed, and reads what it prints.
    /// </summary>
    public static class Programy
    {
        public static string[] Uruchom(string katalog, string nazwa)
        {
            // The program's own output folder mirrors this one: bin/<configuration>/net10.0.
            string wyjscie = AppContext.BaseDirectory.Replace(Path.Combine("tests", "QueringTests"), katalog);
            ProcessStartInfo start = new ProcessStartInfo("dotnet", Path.Combine(wyjscie, nazwa + ".dll"))
            {
                RedirectStandardInput = true,
                RedirectStandardOutput = true
            };
            using (Process proces = Process.Start(start))
            {
                proces.StandardInput.Close();
                string tekst = proces.StandardOutput.ReadToEnd();
                proces.WaitForExit();
                Assert.True(proces.ExitCode == 0, tekst);
                return tekst.Split('\n').Select(l => l.TrimEnd('\r')).Where(l => l != "").ToArray();
            }
        }

        /// <summary>
        /// The lines between "n. ----------------" and the next section's header, sorted.
        /// </summary>
        public static IEnumerable<string> Sekcja(string[] linie, int n)
        {
            return linie.SkipWhile(l => l != n + ". ----------------").Skip(1)
                .TakeWhile(l => !l.EndsWith(". ----------------")).OrderBy(l => l, StringComparer.Ordinal);
        }
    }
}
