/*
 * Extends TransRecord with the matches found for one record: term matches, remote sentence matches
 * and local sentence matches. It also holds the record's time, auditor state, TM type, author,
 * match rate and translation source. The three match lists are created lazily, so reading them
 * never yields null.
 */
using System;
using System.Collections.Generic;

namespace Valdavia.Common.Data
{
    public class TRecord : TransRecord
    {
        /// <summary>
        /// New records start with an empty target, no translation source (utNone) and TmType
        /// "prjnew".
        /// </summary>
        public TRecord()
        {
            TargetText = string.Empty;
            UseTranslateType = TUseTranslate.utNone;
            TmType = "prjnew";
        }
        private List<MatchTerm> _MatchTerms;
        public List<MatchTerm> MatchTerms
        {
            get 
            { 
                // Creates and keeps an empty list on first read. After MatchTerms is set to null,
                // the next read creates a fresh empty list again.
                return _MatchTerms??(_MatchTerms= new List<MatchTerm>());
            }
            set { _MatchTerms = value; }
        }

        private List<MatchSent> _MatchSents;
        public List<MatchSent> MatchSents
        {
            get
            {
                return _MatchSents ?? (_MatchSents = new List<MatchSent>());
            }
            set { _MatchSents = value; }
        }

        private List<MatchSent> _LocaMatchSents;
        public List<MatchSent> LocaMatchSents
        {
            get
            {
                return _LocaMatchSents ?? (_LocaMatchSents = new List<MatchSent>());
            }
            set { _LocaMatchSents = value; }
        }

        /// <summary>
        /// Builds a new list on each call with local matches first. For example, 2 local and 3
        /// remote matches give 5 items, with the local ones at indices 0 and 1. Adding to or
        /// removing from the result does not change either stored list, but the MatchSent objects
        /// themselves are shared.
        /// </summary>
        public List<MatchSent> AllMatchSents
        {
            get
            {
                var allMatch = new List<MatchSent>();
                allMatch.AddRange(LocaMatchSents);
                allMatch.AddRange(MatchSents);
                return allMatch;
            }
        }
        private DateTime _AddTime;
        public DateTime AddTime
        {
            get;
            set;
        }
        public string AuditStatus { get; set; }

        public string TmType { get; set; }

        private string _AddUser;
        public string AddUser
        {
            get;
            set;
        }
        private int _MatchRate;
        public int MatchRate
        {
            get;
            set;
        }
        private TUseTranslate _UseTranslateType;
        public TUseTranslate UseTranslateType
        {
            get;
            set;
        }
    }
}
