/*
 * Defines the JSON shapes of translated text. A Clause pairs a source and a target text with a
 * number. TransRecordExt ties a source/target pair to a sheet ID, cell address, time and
 * translating flag, and nests its clause pairs as a list under "Clauses".
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Valdavia.Common.Data;

namespace Valdavia.VstoAddin.Data
{
    /// <summary>
    /// With opt-in serialization, only members marked JsonProperty are written or read; the private
    /// backing fields stay out of the JSON.
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public class Clause
    {
        /// <summary>
        /// Leaves both texts null and ClauseNo at 1.
        /// </summary>
        public Clause()
        { }
        public Clause(string clauseSource, string clauseTarget, int clauseNo)
        {
            _clauseSource = clauseSource;
            _clauseTarget = clauseTarget;
            _clauseNo = clauseNo;
        }
        private string _clauseSource;
        [JsonProperty(PropertyName = "ClauseSource")]
        public string ClauseSource
        {
            get { return _clauseSource; }
            set { _clauseSource = value; }
        }
        private string _clauseTarget;
        [JsonProperty(PropertyName = "ClauseTarget")]
        public string ClauseTarget
        {
            get { return _clauseTarget; }
            set { _clauseTarget = value; }
        }
        private int _clauseNo = 1;
        [JsonProperty(PropertyName = "ClauseNo")]
        public int ClauseNo
        {
            get { return _clauseNo; }
            set { _clauseNo = value; }
        }
    }
    [JsonObject(MemberSerialization.OptIn)]
    public class TransRecordExt : ITransRecord
    {
        private string _RecordId;
        /// <summary>
        /// RecordId has no JsonProperty, so under opt-in serialization it is never written to or
        /// read from JSON.
        /// </summary>
        public string RecordId
        {
            get { return _RecordId; }
            set { _RecordId = value; }
        }
        private string _SourceText;
        [JsonProperty(PropertyName = "Src")]
        public string SourceText
        {
            get { return _SourceText; }
            set { _SourceText = value; }
        }
        /// <summary>
        /// TargetText starts as an empty string, not null, so a new record serializes "Target" as
        /// empty text.
        /// </summary>
        public string _TargetText = string.Empty;
        [JsonProperty(PropertyName = "Target")]
        public string TargetText
        {
            get { return _TargetText; }
            set { _TargetText = value; }
        }

        private string _SheetID;
        [JsonProperty(PropertyName = "SheetID")]
        public string SheetID
        {
            get { return _SheetID; }
            set { _SheetID = value; }
        }
        private string _CellAddr;
        [JsonProperty(PropertyName = "CellAddr")]
        public string CellAddr
        {
            get { return _CellAddr; }
            set { _CellAddr = value; }
        }
        private DateTime _Time;
        /// <summary>
        /// IsoDateTimeConverter writes Time as an ISO 8601 string and parses that form back.
        /// </summary>
        [JsonConverter(typeof(IsoDateTimeConverter))]
        [JsonProperty(PropertyName = "Time")]
        public DateTime Time
        {
            get { return _Time; }
            set { _Time = value; }
        }
        /// <summary>
        /// A new record starts at 1 until the value is set or read from JSON.
        /// </summary>
        private int _IsTranslating = 1;
        [JsonProperty(PropertyName = "IsTranslating")]
        public int IsTranslating
        {
            get { return _IsTranslating; }
            set { _IsTranslating = value; }
        }
        /// <summary>
        /// Stays null until a list is assigned, so callers must check it before adding clauses.
        /// </summary>
        private List<Clause> _Clauses;
        /// <summary>
        /// 每个条款与条款目标将会以JSON的格式保存
        /// </summary>
        [JsonProperty(PropertyName = "Clauses")]
        public List<Clause> Clauses
        {
            get { return _Clauses; }
            set { _Clauses = value; }
        }
    }
}
