// Stand-in for the translator's desktop client ("Pitaya"): its data on disk. The data folder is
// the client's (%APPDATA%\Pitaya; ~/.config/Pitaya under Mono): accounts.txt (the sign-in stand-in),
// store.json (every user's term and corpus libraries with their entries; seeded from the store.json
// beside this assembly), Startup.ini and sys.ini.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Newtonsoft.Json;

namespace Valdavia.Common.Service
{
    internal class PitayaLibrary
    {
        public int Id;
        public string UserId;
        public string Name;
        public int Sid;
        public int Tid;
        public bool IsCorpus;
        public int NextEntryId = 1;
        public List<PitayaEntry> Entries = new List<PitayaEntry>();
    }

    internal class PitayaEntry
    {
        public int Id;
        public string Source;
        public string Target;
        public string Creater;
    }

    internal class PitayaAccount
    {
        public string Account;
        public string Password;
        public string Name;
        public string UserId;
    }

    internal class PitayaStore
    {
        public int NextLibraryId = 1;
        public List<PitayaLibrary> Libraries = new List<PitayaLibrary>();

        internal static readonly object Sync = new object();
        private static PitayaStore current;

        internal static string DataFolder
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Pitaya"); }
        }

        private static string StorePath { get { return Path.Combine(DataFolder, "store.json"); } }

        /// <summary>The store, read from disk once, with the client's files made when missing.</summary>
        internal static PitayaStore Current
        {
            get
            {
                lock (Sync)
                {
                    if (current != null) return current;
                    Directory.CreateDirectory(DataFolder);
                    string here = Path.GetDirectoryName(typeof(PitayaStore).Assembly.Location);
                    foreach (string seed in new[] { "accounts.txt", "store.json" })
                    {
                        string target = Path.Combine(DataFolder, seed);
                        if (!File.Exists(target) && File.Exists(Path.Combine(here, seed)))
                        {
                            File.Copy(Path.Combine(here, seed), target);
                        }
                    }
                    string startup = Path.Combine(DataFolder, "Startup.ini");
                    if (!File.Exists(startup)) File.WriteAllText(startup, "[App]\nPath=" + here + "\n");
                    string sys = Path.Combine(DataFolder, "sys.ini");
                    if (!File.Exists(sys)) File.WriteAllText(sys, "[Server]\nUPDATER_SERVER_HOST=127.0.0.1:8765\n[Client]\nVersion=V_2.1.0\n");
                    current = File.Exists(StorePath)
                        ? JsonConvert.DeserializeObject<PitayaStore>(File.ReadAllText(StorePath, Encoding.UTF8))
                        : new PitayaStore();
                    return current;
                }
            }
        }

        internal void Save()
        {
            lock (Sync)
            {
                File.WriteAllText(StorePath, JsonConvert.SerializeObject(this, Formatting.Indented), new UTF8Encoding(false));
            }
        }

        internal static List<PitayaAccount> Accounts()
        {
            PitayaStore ensure = Current;
            string path = Path.Combine(DataFolder, "accounts.txt");
            List<PitayaAccount> list = new List<PitayaAccount>();
            if (!File.Exists(path)) return list;
            foreach (string line in File.ReadAllLines(path, Encoding.UTF8))
            {
                if (line.StartsWith("#")) continue;
                string[] f = line.Split('\t');
                if (f.Length < 4) continue;
                list.Add(new PitayaAccount { Account = f[0], Password = f[1], Name = f[2], UserId = f[3] });
            }
            return list;
        }

        internal PitayaLibrary Find(int id)
        {
            return Libraries.FirstOrDefault(l => l.Id == id);
        }

        internal IEnumerable<PitayaLibrary> Of(string userId, bool corpus)
        {
            return Libraries.Where(l => l.UserId == userId && l.IsCorpus == corpus);
        }

        /// <summary>UTF-16 bytes, ending at the first '\0'.</summary>
        internal static string Text(byte[] buffer)
        {
            if (buffer == null) return "";
            string s = Encoding.Unicode.GetString(buffer);
            int zero = s.IndexOf('\0');
            return zero >= 0 ? s.Substring(0, zero) : s;
        }

        internal static byte[] Bytes(string text)
        {
            return Encoding.Unicode.GetBytes((text ?? "") + "\0");
        }

        /// <summary>
        /// Similarity of two sentences, 0-100: one less the edit distance over the longer length,
        /// compared without case and surrounding spaces.
        /// </summary>
        internal static int MatchRate(string a, string b)
        {
            a = (a ?? "").Trim().ToLowerInvariant();
            b = (b ?? "").Trim().ToLowerInvariant();
            int n = a.Length, m = b.Length;
            if (n == 0 && m == 0) return 100;
            int[] prev = new int[m + 1], cur = new int[m + 1];
            for (int j = 0; j <= m; j++) prev[j] = j;
            for (int i = 1; i <= n; i++)
            {
                cur[0] = i;
                for (int j = 1; j <= m; j++)
                {
                    int cost = a[i - 1] == b[j - 1] ? 0 : 1;
                    cur[j] = Math.Min(Math.Min(cur[j - 1] + 1, prev[j] + 1), prev[j - 1] + cost);
                }
                int[] t = prev; prev = cur; cur = t;
            }
            return (int)Math.Round(100.0 * (1 - (double)prev[m] / Math.Max(n, m)));
        }
    }
}
