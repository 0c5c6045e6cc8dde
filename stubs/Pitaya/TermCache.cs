// Stand-in for the translator's desktop client ("Pitaya"): its library and matching API as
// PtTermManager reaches it. Libraries belong to a user and a language pair; a match handle holds a
// set of libraries; GetTermData finds their terms in a sentence and rates their sentence pairs.
using System;
using System.Collections.Generic;
using System.Linq;
using Valdavia.Common.Data;

namespace Valdavia.Common.Service
{
    public static class TermCache
    {
        /// <summary>
        /// The client keeps a library's languages as LCIDs (2052, 1033, ...) and takes the term
        /// version's ids (1, 2, ...) in its matching calls; this maps the ids to the LCIDs.
        /// </summary>
        private static readonly Dictionary<int, int> V2ToLcid = new Dictionary<int, int>
        {
            { 1, 2052 }, { 2, 1033 }, { 3, 1041 }, { 4, 1036 }, { 5, 1031 }, { 6, 1049 }, { 7, 1042 }, { 8, 1028 }, { 11, 3082 }
        };

        private static int Lcid(int v2)
        {
            int lcid;
            return V2ToLcid.TryGetValue(v2, out lcid) ? lcid : v2;
        }

        private static int V2(int lcid)
        {
            foreach (KeyValuePair<int, int> pair in V2ToLcid) if (pair.Value == lcid) return pair.Key;
            return lcid;
        }

        private static readonly Dictionary<int, int[]> matches = new Dictionary<int, int[]>();
        private static int nextMatch = 1;

        public static List<TermLibInfo> termLibList { get; private set; }
        public static List<TermLibInfo> corpusLibList { get; private set; }

        public static void init(string appName)
        {
            PitayaStore ensure = PitayaStore.Current;
        }

        private static string SignedIn(byte[] userID)
        {
            PitayaAccount u = PtTerm.User;
            string uid = PitayaStore.Text(userID);
            return u != null && u.UserId == uid ? uid : null;
        }

        private static int Create(string name, int sid, int tid, byte[] userID, bool corpus)
        {
            lock (PitayaStore.Sync)
            {
                string uid = SignedIn(userID);
                if (uid == null) return -1;
                name = name.TrimEnd('\0');
                PitayaStore store = PitayaStore.Current;
                if (store.Of(uid, corpus).Any(l => l.Name == name)) return -2;
                PitayaLibrary lib = new PitayaLibrary { Id = store.NextLibraryId++, UserId = uid, Name = name, Sid = sid, Tid = tid, IsCorpus = corpus };
                store.Libraries.Add(lib);
                store.Save();
                return lib.Id;
            }
        }

        /// <summary>Creates a term library: its id; -1 not signed in; -2 the name exists.</summary>
        public static int CreatePtLib(string name, int sid, int tid, byte[] userID)
        {
            return Create(name, sid, tid, userID, false);
        }

        /// <summary>Creates a corpus library: its id; -1 not signed in; -2 the name exists.</summary>
        public static int CreateCorpusLib(string name, int sid, int tid, byte[] userID)
        {
            return Create(name, sid, tid, userID, true);
        }

        private static List<TermLibInfo> List(byte[] userID, bool corpus)
        {
            lock (PitayaStore.Sync)
            {
                string uid = PitayaStore.Text(userID);
                return PitayaStore.Current.Of(uid, corpus).Select(l => new TermLibInfo
                {
                    TermLibDBID = l.Id.ToString(),
                    ServerID = l.Id,
                    TermLibName = l.Name,
                    TermCloudID = l.Id.ToString(),
                    SourceLID = l.Sid.ToString(),
                    TargetLID = l.Tid.ToString(),
                    Sign = "",
                    Description = "",
                    LibType = 0
                }).ToList();
            }
        }

        public static List<TermLibInfo> GetTermTypeListData(byte[] userID) { return List(userID, false); }
        public static List<TermLibInfo> GetCorpusTypeListData(byte[] userID) { return List(userID, true); }
        public static void GetTermTypeListPT(byte[] userID) { termLibList = List(userID, false); }
        public static void GetCorpusTypeListPT(byte[] userID) { corpusLibList = List(userID, true); }

        public static int InitTermLibList(byte[] userID)
        {
            GetTermTypeListPT(userID);
            GetCorpusTypeListPT(userID);
            return 0;
        }

        private static bool Pair(PitayaLibrary l, int sid, int tid)
        {
            return l.Sid == sid && l.Tid == tid || l.Sid == tid && l.Tid == sid;
        }

        /// <summary>The user's libraries (terms and corpus) of the language pair (term version ids), either direction.</summary>
        public static List<PtTermLibInfo> GetMatchLibList(byte[] userID, int sid, int tid)
        {
            sid = Lcid(sid);
            tid = Lcid(tid);
            lock (PitayaStore.Sync)
            {
                string uid = PitayaStore.Text(userID);
                return PitayaStore.Current.Libraries.Where(l => l.UserId == uid && Pair(l, sid, tid))
                    .Select(l => new PtTermLibInfo { libid = l.Id, name = l.Name, slangid = l.Sid, tlangid = l.Tid, type = l.IsCorpus ? 1 : 0, serverid = l.Id })
                    .ToList();
            }
        }

        /// <summary>The ids of prepareList that are the user's libraries of the pair.</summary>
        public static List<int> GetMatchLibList(byte[] userID, int sid, int tid, List<int> prepareList)
        {
            HashSet<int> ids = new HashSet<int>(GetMatchLibList(userID, sid, tid).Select(l => l.libid));
            return prepareList.Where(ids.Contains).ToList();
        }

        /// <summary>A match handle over the libraries; -1 when the user is not signed in.</summary>
        public static int GetMatchID(byte[] userID, int[] libids)
        {
            lock (PitayaStore.Sync)
            {
                if (SignedIn(userID) == null) return -1;
                int id = nextMatch++;
                matches[id] = libids.ToArray();
                return id;
            }
        }

        public static void ReleaseMatch(byte[] userID, int matchID)
        {
            lock (PitayaStore.Sync) matches.Remove(matchID);
        }

        /// <summary>0: no library of the list is being updated.</summary>
        public static int IsInUpdate(byte[] userID, int[] libids)
        {
            return 0;
        }

        /// <summary>
        /// For the text: the terms of the handle's term libraries found in it (from 0: the term's
        /// source in a library of the text's language; from 1: its target in a reversed one), grouped
        /// by position; and the sentence pairs of its corpus libraries rated 30 or more, best first.
        /// -4 when the handle is not valid.
        /// </summary>
        public static int GetTermData(byte[] userID, int matchID, string text, int v2Sid, int matchType, ref List<TermData> termList, ref List<CorpusData> corpusList)
        {
            lock (PitayaStore.Sync)
            {
                int[] libids;
                if (!matches.TryGetValue(matchID, out libids) || SignedIn(userID) == null) return -4;
                v2Sid = Lcid(v2Sid);
                termList = termList ?? new List<TermData>();
                corpusList = corpusList ?? new List<CorpusData>();
                text = text ?? "";
                List<CorpusData> found = new List<CorpusData>();
                foreach (int libid in libids)
                {
                    PitayaLibrary lib = PitayaStore.Current.Find(libid);
                    if (lib == null || lib.Sid != v2Sid && lib.Tid != v2Sid) continue;
                    int from = lib.Sid == v2Sid ? 0 : 1;
                    foreach (PitayaEntry e in lib.Entries)
                    {
                        string look = from == 0 ? e.Source : e.Target;
                        if (!lib.IsCorpus)
                        {
                            foreach (int pos in Occurrences(text, look))
                            {
                                TermData td = termList.FirstOrDefault(t => t.startPos == pos && t.len == look.Length);
                                if (td == null) termList.Add(td = new TermData { startPos = pos, len = look.Length, terms = new List<Term>() });
                                td.terms.Add(new Term { libId = lib.Id, termId = e.Id, serverId = e.Id.ToString(), text = from == 0 ? e.Target : e.Source, from = from, creater = e.Creater, createrID = lib.UserId, checker = "", checkerID = "", isChecked = "0" });
                            }
                        }
                        else
                        {
                            int rate = PitayaStore.MatchRate(text, look);
                            if (rate >= 30)
                            {
                                found.Add(new CorpusData { libID = lib.Id.ToString(), serverId = e.Id.ToString(), sentId = e.Id.ToString(), source = e.Source, target = e.Target, matchRate = rate, from = from, creater = e.Creater, createrID = lib.UserId, checker = "", checkerID = "", isChecked = "0" });
                            }
                        }
                    }
                }
                corpusList.AddRange(found.OrderByDescending(c => c.matchRate).Take(20));
                termList.Sort((a, b) => a.startPos.CompareTo(b.startPos));
                return 0;
            }
        }

        /// <summary>Where term stands in text, without case; a Latin term only as a whole word.</summary>
        private static IEnumerable<int> Occurrences(string text, string term)
        {
            if (string.IsNullOrEmpty(term)) yield break;
            for (int i = text.IndexOf(term, StringComparison.OrdinalIgnoreCase); i >= 0; i = text.IndexOf(term, i + 1, StringComparison.OrdinalIgnoreCase))
            {
                bool wordStart = IsLatin(term[0]) && i > 0 && IsLatin(text[i - 1]);
                int after = i + term.Length;
                bool wordEnd = IsLatin(term[term.Length - 1]) && after < text.Length && IsLatin(text[after]);
                if (!wordStart && !wordEnd) yield return i;
            }
        }

        private static bool IsLatin(char c)
        {
            return c < 0x2E80 && char.IsLetterOrDigit(c);
        }

        private static void Classify(int sid, int tid, out List<int> forward, out List<int> reverse, byte[] userID, bool corpus)
        {
            sid = Lcid(sid);
            tid = Lcid(tid);
            lock (PitayaStore.Sync)
            {
                List<PitayaLibrary> libs = PitayaStore.Current.Of(PitayaStore.Text(userID), corpus).ToList();
                forward = libs.Where(l => l.Sid == sid && l.Tid == tid).Select(l => l.Id).ToList();
                reverse = libs.Where(l => l.Sid == tid && l.Tid == sid).Select(l => l.Id).ToList();
            }
        }

        /// <summary>The user's term libraries of the pair (term version ids): forward (sid to tid) and reversed.</summary>
        public static void ClassifyLibIDs(int sid, int tid, out List<int> forward, out List<int> reverse, byte[] userID)
        {
            Classify(sid, tid, out forward, out reverse, userID, false);
        }

        public static void ClassifySentLibIDs(int sid, int tid, out List<int> forward, out List<int> reverse, byte[] userID)
        {
            Classify(sid, tid, out forward, out reverse, userID, true);
        }

        private static PitayaLibrary Lib(int libID)
        {
            lock (PitayaStore.Sync) return PitayaStore.Current.Find(libID);
        }

        public static string GetLibNameByID(int libID) { PitayaLibrary l = Lib(libID); return l != null ? l.Name : ""; }
        public static string GetSentenceLibNameByID(int libID) { return GetLibNameByID(libID); }
        public static int GetLibTypeByID(int libID) { return Lib(libID) != null ? 0 : -1; }
        public static int GetSidByLibId(int libID) { PitayaLibrary l = Lib(libID); return l != null ? V2(l.Sid) : -1; }

        /// <summary>Changes an entry: 1 done; -1 not the signed-in owner; -3 no such library or entry.</summary>
        public static int ModifyTerm(byte[] userID, int libID, int termID, byte[] source, byte[] target)
        {
            lock (PitayaStore.Sync)
            {
                PitayaLibrary lib = Lib(libID);
                if (SignedIn(userID) == null || lib != null && lib.UserId != PitayaStore.Text(userID)) return -1;
                PitayaEntry e = lib == null ? null : lib.Entries.FirstOrDefault(x => x.Id == termID);
                if (e == null) return -3;
                e.Source = PitayaStore.Text(source);
                e.Target = PitayaStore.Text(target);
                PitayaStore.Current.Save();
                return 1;
            }
        }

        /// <summary>Deletes an entry: 1 done; -1 not the signed-in owner; -3 no such library or entry.</summary>
        public static int DeleteTerm(byte[] userID, int libID, int termID)
        {
            lock (PitayaStore.Sync)
            {
                PitayaLibrary lib = Lib(libID);
                if (SignedIn(userID) == null || lib != null && lib.UserId != PitayaStore.Text(userID)) return -1;
                if (lib == null || lib.Entries.RemoveAll(x => x.Id == termID) == 0) return -3;
                PitayaStore.Current.Save();
                return 1;
            }
        }
    }
}
