// Stand-in for the translator's desktop client ("Pitaya"): the client's process and sign-in, as
// PtTermManager reaches them. Starting, relating and finishing only change this process's view of
// the client; sign-in checks the accounts file; terms and sentence pairs go to the store on disk.
using System;
using System.Linq;

namespace Valdavia.Common.Service
{
    public class PtTerm
    {
        private static PtTerm instance;
        private bool open;
        private bool related;
        private PitayaAccount user;
        private string token = "";

        public static PtTerm Instance(string appName)
        {
            lock (PitayaStore.Sync)
            {
                return instance ?? (instance = new PtTerm());
            }
        }

        /// <summary>The signed-in account, or null.</summary>
        internal static PitayaAccount User
        {
            get { return instance != null ? instance.user : null; }
        }

        public bool PtTermLoaded()
        {
            return true;
        }

        /// <summary>1 when the client runs, 0 when not.</summary>
        public int IsOpenPitaya()
        {
            return open ? 1 : 0;
        }

        /// <summary>1 when the client runs and is related to the add-in.</summary>
        public int IsReadyPitaya()
        {
            return open && related ? 1 : 0;
        }

        /// <summary>Starts the client; 0 = started.</summary>
        public int StartPt(byte[] appName)
        {
            PitayaStore ensure = PitayaStore.Current;
            open = true;
            return 0;
        }

        /// <summary>Relates the add-in to the running client; 0 = done, -1 = the client is not running.</summary>
        public int RelatePt(byte[] appName)
        {
            if (!open) return -1;
            related = true;
            return 0;
        }

        public void UnrelatePt()
        {
            related = false;
        }

        /// <summary>Ends the client (and its sign-in); 0 = done.</summary>
        public int FinishService()
        {
            open = related = false;
            user = null;
            return 0;
        }

        /// <summary>Signs in: the user id (UTF-16) when the account and password fit, else null.</summary>
        public byte[] LoginToPt(byte[] userName, byte[] password)
        {
            string account = PitayaStore.Text(userName), pwd = PitayaStore.Text(password);
            PitayaAccount found = PitayaStore.Accounts().FirstOrDefault(a => a.Account == account && a.Password == pwd);
            if (found == null) return null;
            user = found;
            token = Guid.NewGuid().ToString("N");
            return PitayaStore.Bytes(found.UserId);
        }

        /// <summary>The signed-in user's name, password, account, id and token; the name reads "未登录" when nobody is.</summary>
        public void GetPtUserInfo(out byte[] name, out byte[] password, out byte[] account, out byte[] userId, out byte[] userToken)
        {
            PitayaAccount u = user;
            name = PitayaStore.Bytes(u != null ? u.Name : "未登录");
            password = PitayaStore.Bytes(u != null ? u.Password : "");
            account = PitayaStore.Bytes(u != null ? u.Account : "");
            userId = PitayaStore.Bytes(u != null ? u.UserId : "");
            userToken = PitayaStore.Bytes(u != null ? token : "");
        }

        /// <summary>
        /// Adds a term (term library) or a sentence pair (corpus library): its id (&gt;= 1); -1 when
        /// the user is not the signed-in owner; -3 when the library does not exist.
        /// </summary>
        public int AddNewTerm(byte[] userID, int libID, byte[] source, byte[] target)
        {
            lock (PitayaStore.Sync)
            {
                string uid = PitayaStore.Text(userID);
                if (user == null || user.UserId != uid) return -1;
                PitayaLibrary lib = PitayaStore.Current.Find(libID);
                if (lib == null) return -3;
                if (lib.UserId != uid) return -1;
                PitayaEntry entry = new PitayaEntry { Id = lib.NextEntryId++, Source = PitayaStore.Text(source), Target = PitayaStore.Text(target), Creater = user.Name };
                lib.Entries.Add(entry);
                PitayaStore.Current.Save();
                return entry.Id;
            }
        }
    }
}
