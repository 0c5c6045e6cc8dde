/*
 * Defines the data shapes for cloud term libraries, corpus lookups and term matching. TermLibrary
 * and its subclass CloudTermChecked are both marked [Serializable] and mapped by Json.NET in
 * opt-in mode, so only members tagged with JsonProperty reach JSON; CloudTermChecked adds a row
 * number, a checked flag and an untagged Tooltip. The classes in the new api region carry no JSON
 * attributes, so a serializer sees their property names as written.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Valdavia.Common.Data
{
    /// <summary>
    /// The lowercase property name is itself the key a serializer uses.
    /// </summary>
    public class CheckLibData
    {
        public string library_name { get; set; }
    }


    [Serializable]
    [JsonObject(MemberSerialization.OptIn)]
    public class TermLibrary
    {
        /// <summary>
        /// Private fields back each property; opt-in mode means Json.NET ignores them and reads and
        /// writes through the tagged properties instead.
        /// </summary>
        private int _id;
        private int _libraryId;
        private int _libraryServerID;

        private string _libraryName;
        private int _sourceLanguageId;
        private int _targetLanguageId;
        private string _explain;
        /// <summary>
        /// Labels is typed as object, so Json.NET stores whatever token the labels key holds, such
        /// as a JArray or a JObject, and callers must check its runtime type before use.
        /// </summary>
        private object _labels;
        private string _owner;
        private DateTime _createTime;
        /// <summary>
        /// Id and LibraryId are separate values under the separate keys Id and library_id, so code
        /// comparing libraries has to pick the intended one.
        /// </summary>
        [JsonProperty(PropertyName = "Id")]
        public int Id
        {
            get { return this._id; }
            set { this._id = value; }
        }


        [JsonProperty(PropertyName = "library_id")]
        public int LibraryId
        {
            get { return this._libraryId; }
            set { this._libraryId = value; }
        }
        /// <summary>
        /// 当云端术语库被加入到本地时，该值为（正）；当加入本地的云端库被删除时，该值为（负）
        /// </summary>
        /// <returns></returns>
        [JsonProperty(PropertyName = "LibraryServerID")]
        public int LibraryServerID
        {
            get { return this._libraryServerID; }
            set { this._libraryServerID = value; }
        }

        [JsonProperty(PropertyName = "library_name")]
        public string LibraryName
        {
            get { return this._libraryName; }
            set { this._libraryName = value; }
        }

        [JsonProperty(PropertyName = "source_language_id")]
        public int SourceLanguageId
        {
            get { return this._sourceLanguageId; }
            set { this._sourceLanguageId = value; }
        }

        [JsonProperty(PropertyName = "target_language_id")]
        public int TargetLanguageId
        {
            get { return this._targetLanguageId; }
            set { this._targetLanguageId = value; }
        }

        [JsonProperty(PropertyName = "explain")]
        public string Explain
        {
            get { return this._explain; }
            set { this._explain = value; }
        }

        [JsonProperty(PropertyName = "labels")]
        public object Labels
        {
            get { return this._labels; }
            set { this._labels = value; }
        }

        [JsonProperty(PropertyName = "owner")]
        public string Owner
        {
            get { return this._owner; }
            set { this._owner = value; }
        }


        /// <summary>
        /// IsoDateTimeConverter writes the value as an ISO 8601 string and parses such strings
        /// back; an unset value is DateTime.MinValue and is written as that date.
        /// </summary>
        [JsonConverter(typeof(IsoDateTimeConverter))]
        [JsonProperty(PropertyName = "create_time")]
        public DateTime CreateTime { get { return this._createTime; } set { this._createTime = value; } }
        /// <summary>
        /// 库类型（1-公司库、2-项目库、3-专业库）
        /// </summary>
        /// <returns></returns>
        [JsonProperty(PropertyName = "libType")]
        public int LibType { get; set; }
    }

    [Serializable]
    [JsonObject(MemberSerialization.OptIn)]
    public class CloudTermChecked : TermLibrary
    {
        private int _no;
        private bool _isChecked;
        /// <summary>
        /// Starts as an empty string rather than null, and every constructor keeps that value.
        /// </summary>
        private string _tooltip=string.Empty;

        /// <summary>
        /// Leaves every field at its default: No 0, IsChecked false, inherited strings null and
        /// CreateTime DateTime.MinValue; Json.NET uses this parameterless constructor when reading.
        /// </summary>
        public CloudTermChecked()
        {

        }
        /// <summary>
        /// Sets only the row number and checked flag; every inherited library member stays at its
        /// default.
        /// </summary>
        public CloudTermChecked(int no, bool isChecked)
        {
            this._no = no;
            this._isChecked = isChecked;
        }
        /// <summary>
        /// Fills the inherited members through their public setters, the same storage JSON uses;
        /// LibraryServerID is not a parameter and stays 0, and Tooltip stays empty.
        /// </summary>
        public CloudTermChecked(int no, bool isChecked, int id, int libId, int libType, string libName, int srcLangId,
            int tarLangId, string explain, object lables, string owner, DateTime creatTime)
        {
            this._no = no;
            this._isChecked = isChecked;
            this.Id = id;
            this.LibraryId = libId;
            this.LibType = libType;
            this.LibraryName = libName;
            this.SourceLanguageId = srcLangId;
            this.TargetLanguageId = tarLangId;
            this.Explain = explain;
            this.Labels = lables;
            this.Owner = owner;
            this.CreateTime = creatTime;

        }
        /// <summary>
        /// The keys no and isChecked are written beside the inherited library keys when an instance
        /// is serialized.
        /// </summary>
        [JsonProperty(PropertyName = "no")]
        public int No
        {
            get
            {
                return this._no;
            }
            set
            {
                this._no = value;
            }
        }


        [JsonProperty(PropertyName = "isChecked")]
        public bool IsChecked
        {
            get
            {
                return this._isChecked;
            }
            set
            {
                this._isChecked = value;
            }
        }


        /// <summary>
        /// Has no JsonProperty tag, so in opt-in mode it is neither written to nor read from JSON.
        /// </summary>
        public string Tooltip
        {
            get
            {
                return this._tooltip;
            }
            set
            {
                this._tooltip = value;
            }
        }
    }



    #region new api

    /// <summary>
    /// 查询对应译文
    /// </summary>
    public class CorpusData
    {
        /// <summary>
        /// Identifiers here are strings, unlike the int ids in TermLibrary, so values passing
        /// between the two need conversion.
        /// </summary>
        public string libID { get; set; }

        /// <summary>
        /// 标识符
        /// </summary>
        public string serverId { get; set; }

        /// <summary>
        /// 句子id
        /// </summary>
        public string sentId { get; set; }

        /// <summary>
        /// 原文
        /// </summary>
        public string source { get; set; }

        /// <summary>
        /// 译文
        /// </summary>
        public string target { get; set; }

        /// <summary>
        /// 匹配率
        /// </summary>
        public int matchRate { get; set; }

        /// <summary>
        /// 1,共享库手输; 2,个人库手输; 3,共享库匹配; 4,个人库匹配
        /// </summary>
        public int from { get; set; }

        /// <summary>
        /// 创建人
        /// </summary>
        public string creater { get; set; }

        /// <summary>
        /// 创建人id
        /// </summary>
        public string createrID { get; set; }

        /// <summary>
        /// 修改人
        /// </summary>
        public string checker { get; set; }

        /// <summary>
        /// 修改人id
        /// </summary>
        public string checkerID { get; set; }

        /// <summary>
        /// 是否修改过
        /// </summary>
        public string isChecked { get; set; }
    }

    /// <summary>
    /// Keeps UserID, SrcString and both match results as raw byte arrays rather than strings, so
    /// their text encoding is settled by the code that fills and reads them.
    /// </summary>
    public class MatchData
    {
        /// <summary>
        /// 用户ID
        /// </summary>
        public byte[] UserID { get; set; }
        /// <summary>
        /// 匹配ID(匹配成功后保存此值,否则为-1)
        /// </summary>
        public int MatchID { get; set; }
        /// <summary>
        /// 匹配类型:   1  术语库匹配
        /// 2 语料库匹配
        /// 3 自动翻译
        /// </summary>
        public int MatchType { get; set; }
        /// <summary>
        /// 原文
        /// </summary>
        public byte[] SrcString { get; set; }
        /// <summary>
        /// 匹配句子ID
        /// </summary>
        public int SrcID { get; set; }
        /// <summary>
        /// 匹配库类型
        /// </summary>
        public int MatchLibType { get; set; }
        /// <summary>
        /// 术语匹配结果
        /// </summary>
        public byte[] MatchTermJson { get; set; }
        /// <summary>
        /// 当前使用的内存大小
        /// </summary>
        public int BufTLen { get; set; }
        /// <summary>
        /// 句子匹配结果
        /// </summary>
        public byte[] MatchSentJson { get; set; }
        /// <summary>
        /// 当前使用的内存大小
        /// </summary>
        public int BufSLen { get; set; }

        /// <summary>
        /// An int status, unlike the bool Result flags on the JSON reply classes; it is 0 until
        /// set.
        /// </summary>
        public int Result { get; set; }

        /// <summary>
        /// 是否指向结束
        /// </summary>
        public bool IsDone { get; set; }
    }

    /// <summary>
    /// Describes one term library with lowercase property names and int ids, in contrast to
    /// TermLibrary's attribute-tagged properties.
    /// </summary>
    public class PtTermLibInfo
    {
        public int libid { get; set; }

        public string name { get; set; }

        public int slangid { get; set; }

        public int tlangid { get; set; }
        /// <summary>
        /// 库类型：1-公司库 2-项目库 3-专业库
        /// </summary>
        public int type { get; set; }
        /// <summary>
        /// 本地库：serverid = -10005
        /// </summary>
        public int serverid { get; set; }
    }

    /// <summary>
    /// Holds one entry inside TermData; from is an int while isChecked is a string rather than a
    /// bool, so callers test it as text.
    /// </summary>
    public class Term
    {
        /// <summary>
        /// 库id
        /// </summary>
        public int libId { get; set; }

        /// <summary>
        /// 术语id
        /// </summary>
        public int termId { get; set; }

        /// <summary>
        /// 术语标识符
        /// </summary>
        public string serverId { get; set; }

        /// <summary>
        /// 术语译文
        /// </summary>
        public string text { get; set; }

        /// <summary>
        /// 术语来源
        /// </summary>
        public int from { get; set; }

        /// <summary>
        /// 创建人
        /// </summary>
        public string creater { get; set; }

        /// <summary>
        /// 创建人id
        /// </summary>
        public string createrID { get; set; }

        /// <summary>
        /// 修改人
        /// </summary>
        public string checker { get; set; }

        /// <summary>
        /// 修改人id
        /// </summary>
        public string checkerID { get; set; }

        /// <summary>
        /// 是否修改过
        /// </summary>
        public string isChecked { get; set; }
    }

    /// <summary>
    /// Ties a span of the sentence, startPos plus len, to the terms found for it; with startPos 4
    /// and len 3 the span covers positions 4, 5 and 6. The terms list is null until assigned.
    /// </summary>
    public class TermData
    {
        /// <summary>
        /// 术语在句子中的起始
        /// </summary>
        public int startPos { get; set; }

        /// <summary>
        /// 术语的原文长度
        /// </summary>
        public int len { get; set; }

        /// <summary>
        /// 术语操作
        /// </summary>
        public List<Term> terms { get; set; }
    }
    #endregion
}
