using System;
using System.IO;
using System.Reflection;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BrareLor.Tests
{
    /// <summary>
    /// Points the program's data folder at a new temporary folder, since the tests' executable is
    /// the test host; the shipped data files are copied into it.
    /// </summary>
    public static class Dossier
    {
        /// <summary>
        /// What the start does once, before any catalogue is read.
        /// </summary>
        static Dossier()
        {
            cVersion.mInit();
            cCalc.mInit();
            cT.Init("Fra");
        }

        public static string mNouveau()
        {
            string dossier = Path.Combine(Path.GetTempPath(), "BrareLorTests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dossier);
            string livre = AppDomain.CurrentDomain.BaseDirectory;
            foreach (string fichier in Directory.GetFiles(livre, "*.*", SearchOption.AllDirectories))
            {
                string relatif = fichier.Substring(livre.Length).TrimStart('/');
                if (relatif.EndsWith(".xml") || relatif.EndsWith(".ini") || relatif.StartsWith(cVersion._DossierImages))
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(dossier, relatif)));
                    File.Copy(fichier, Path.Combine(dossier, relatif));
                }
            }
            typeof(cParameters).GetField("_Dossier", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, dossier);
            return dossier;
        }
    }
}
