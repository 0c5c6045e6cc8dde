/*
 * Holds the application settings as one root object split into nested section classes, each
 * reached through a property whose setter is private, so outside code edits a section's members
 * but never swaps the section itself. The constructor creates all ten sections up front, so none
 * of these properties is null on a new instance. Two marker attributes tag which properties take
 * part in loading and saving, and Clone produces a copy by converting the object to bytes and back
 * through SerializableHelper.
 */
using System;
using Valdavia.Framework.Utility;

namespace Valdavia.Common.Data
{
    [Serializable]
    public class SystemConfigData
    {

        /// <summary>
        /// Each section picks up its own field defaults when created here, for example a MatchRate
        /// of 70 in TranslationOption and a Width of 450 in PicWordOption.
        /// </summary>
        public SystemConfigData()
        {
            this.Infomation = new SCInfomation();
            this.SysInfo = new SCSysInfo();
            this.Update = new SCUpdate();
            this.FunctionShortcuts = new SCFunctionShortcuts();
            this.TranslationEngine = new SCTranslationEngine();
            this.Other = new SCOther();
            this.TranslationOption = new SCTranslationOption();
            this.PicWordOption = new SCPicWordOption();
            this.TCloudTerm = new SCTCloudTerm();
            this.ExcelOption = new SCExcelOption();
            this.IsSkipTranslated = true;
        }

        /// <summary>
        /// Round-trips this instance through SerializableHelper's ObjectToByte and ByteToObject and
        /// returns whatever comes back; the root class and each of the ten section types it holds
        /// are marked [Serializable].
        /// </summary>
        public SystemConfigData Clone()
        {
            var arraybuf = SerializableHelper.ObjectToByte(this);
            var result = SerializableHelper.ByteToObject<SystemConfigData>(arraybuf);
            return result;
        }

        /// <summary>
        /// Set to true by the constructor, so it reads true on a new instance unless a caller
        /// clears it.
        /// </summary>
        public bool IsSkipTranslated
        {
            get;
            set;
        }

        /// <summary>
        /// This root-level value is stored apart from the PicWordOption property of the same name;
        /// setting one does not change the other.
        /// </summary>
        public int NextSentKeyboardShortcutType
        {
            get;
            set;
        }

        /// <summary>
        /// Infomation carries LoadConfigAttribute only, while sections such as SysInfo carry both
        /// markers; the markers hold no data, so their meaning comes entirely from the code that
        /// reflects over them.
        /// </summary>
        [LoadConfigAttribute()]
        public SCInfomation Infomation { private set; get; }

        [LoadConfigAttribute()]
        [SaveConfigAttribute()]
        public SCSysInfo SysInfo { private set; get; }

        [LoadConfigAttribute()]
        public SCUpdate Update { private set; get; }

        [LoadConfigAttribute()]
        public SCFunctionShortcuts FunctionShortcuts { private set; get; }

        [LoadConfigAttribute()]
        [SaveConfigAttribute()]
        public SCTranslationEngine TranslationEngine { private set; get; }

        [LoadConfigAttribute()]
        [SaveConfigAttribute()]
        public SCOther Other { private set; get; }

        [LoadConfigAttribute()]
        [SaveConfigAttribute()]
        public SCTranslationOption TranslationOption { private set; get; }

        [LoadConfigAttribute()]
        [SaveConfigAttribute()]
        public SCPicWordOption PicWordOption { private set; get; }

        [LoadConfigAttribute()]
        public SCTCloudTerm TCloudTerm { private set; get; }

        [LoadConfigAttribute()]
        [SaveConfigAttribute()]
        public SCExcelOption ExcelOption { private set; get; }

        /// <summary>
        /// Targets properties only; because SaveConfigAttribute derives from this class, a
        /// reflection lookup for LoadConfigAttribute also returns SaveConfigAttribute instances, so
        /// Save-marked properties match it too.
        /// </summary>
        [AttributeUsage(AttributeTargets.Property)]
        public class LoadConfigAttribute : Attribute
        {
        }

        /// <summary>
        /// A property with this marker therefore counts for both loading and saving, while a lookup
        /// for SaveConfigAttribute alone skips properties marked only with LoadConfigAttribute.
        /// </summary>
        [AttributeUsage(AttributeTargets.Property)]
        public class SaveConfigAttribute : LoadConfigAttribute
        {
        }

        /// <summary>
        /// Holds a URL string plus a Width and Height that start at 0.
        /// </summary>
        [Serializable]
        public class SCInfomation
        {
            public string ShowInfoUrl { get; set; }

            public int Width { get; set; }
            public int Height { get; set; }
        }

        [Serializable]
        public class SCFeedBack
        {
            public string FeedBackUrl { get; set; }

            public int Width { get; set; }
            public int Height { get; set; }

        }

        /// <summary>
        /// HangYeVer and IsTeamWork carry no marker, while SystemVer and the seven properties below
        /// it carry SaveConfigAttribute, which also counts as LoadConfigAttribute.
        /// </summary>
        [Serializable]
        public class SCSysInfo
        {
            public int HangYeVer { get; set; }

            /// <summary>
            /// Public field backing UserName; reading it directly bypasses the fallback in the
            /// getter and can give null or an empty string.
            /// </summary>
            public string _UserName;

            private int _SrcLanID;

            private int _TarLanID;

            private bool _FixLan;

            private string _LocalTermLibrary;

            private string _LocalCorpusLibrary;

            private string _PrimaryCorpusLibID;

            [SaveConfigAttribute()]
            public string SystemVer { get; set; }


            public int IsTeamWork { get; set; }

            /// <summary>
            /// Returns the stored name unless it is null or empty, in which case it returns me;
            /// setting an empty string and reading back therefore yields me, not the empty string.
            /// </summary>
            [SaveConfigAttribute()]
            public string UserName
            {
                get
                {
                    if (!string.IsNullOrEmpty(this._UserName))
                    {
                        return this._UserName;
                    }
                    return "me";
                }
                set
                {
                    this._UserName = value;
                }
            }

            [SaveConfigAttribute()]
            public int SrcLanID
            {
                get
                {
                    return this._SrcLanID;
                }
                set
                {
                    this._SrcLanID = value;
                }
            }

            [SaveConfigAttribute()]
            public int TarLanID
            {
                get
                {
                    return this._TarLanID;
                }
                set
                {
                    this._TarLanID = value;
                }
            }

            [SaveConfigAttribute()]
            public bool FixLan
            {
                get
                {
                    return this._FixLan;
                }
                set
                {
                    this._FixLan = value;
                }
            }

            [SaveConfigAttribute()]
            public string LocalTermLibrary
            {
                get
                {
                    return this._LocalTermLibrary;
                }
                set
                {
                    this._LocalTermLibrary = value;
                }
            }

            [SaveConfigAttribute()]
            public string LocalCorpusLibrary
            {
                get
                {
                    return this._LocalCorpusLibrary;
                }
                set
                {
                    this._LocalCorpusLibrary = value;
                }
            }

            [SaveConfigAttribute()]
            public string PrimaryCorpusLibID
            {
                get
                {
                    return this._PrimaryCorpusLibID;
                }
                set
                {
                    this._PrimaryCorpusLibID = value;
                }
            }
        }

        [Serializable]
        public class SCUpdate
        {
            [SaveConfigAttribute()]
            public string CurrVer { get; set; }

        }


        [Serializable]
        public class SCWTM
        {
            public string MiniWtmHost
            {
                get;
                set;
            }

        }
        /// <summary>
        /// The setters are protected, so only this class or a subclass can assign these strings and
        /// outside code can only read them; each starts null.
        /// </summary>
        [Serializable]
        public class SCAidedTranslationShortcuts
        {
            public string MatchingContrast { get; protected set; }
            public string ResizeWindow { get; protected set; }
            public string ChangeFontSize { get; protected set; }
            public string CopyText { get; protected set; }
            public string FreeBrokenLines { get; protected set; }
            public string HideAidedTransWindow { get; protected set; }
            public string AddTerm { get; protected set; }
            public string UndoTranslate { get; protected set; }

        }

        /// <summary>
        /// Holds five strings, all null on a new instance and tagged by neither marker attribute.
        /// </summary>
        [Serializable]
        public class SCFunctionShortcuts
        {
            public string AddTerms { get; set; }

            public string BeginTran { get; set; }

            public string CancelTransed { get; set; }

            public string StartLessTran { get; set; }

            public string SaveLessTran { get; set; }

        }

        [Serializable]
        public class SCTranslationEngine
        {
            private bool _IsAutoSearch;

            private int _HtmlMark;

            /// <summary>
            /// A new instance starts with MachineTranslation 1, NetworkMeaning 2 and
            /// ReferenceExample 2, the initial values of the backing fields their properties read
            /// and write.
            /// </summary>
            private int _MachineTranslation = 1;

            private int _NetworkMeaning = 2;

            private int _ReferenceExample = 2;

            [SaveConfigAttribute()]
            public bool IsAutoSearch { get; set; }

            [SaveConfigAttribute()]
            public int HtmlMark { get; set; }

            [SaveConfigAttribute()]
            public int MachineTranslation { get { return this._MachineTranslation; } set { this._MachineTranslation = value; } }

            [SaveConfigAttribute()]
            public int NetworkMeaning { get { return this._NetworkMeaning; } set { this._NetworkMeaning = value; } }

            [SaveConfigAttribute()]
            public int ReferenceExample { get { return this._ReferenceExample; } set { this._ReferenceExample = value; } }
        }

        /// <summary>
        /// Only LibraryId carries SaveConfigAttribute and HideButtonNames carries
        /// LoadConfigAttribute; the other three ints carry no marker and start at 0.
        /// </summary>
        [Serializable]
        public class SCOther
        {
            private int _LibraryId;

            public int AutosaveInterval { get; set; }

            public int AllowStartSync { get; set; }

            public int LocalLibraryWordMaxResult { get; set; }

            [LoadConfigAttribute()]
            public string HideButtonNames { get; set; }

            [SaveConfigAttribute()]
            public int LibraryId { get; set; }

        }

        [Serializable]
        public class SCTranslationOption
        {
            private bool _IsAutoBackupFile;

            private bool _IsUseMachineTranslate;

            private bool _IsUseAssociableInput;

            /// <summary>
            /// MatchRate reads and writes this field, so a new instance has a rate of 70; nothing
            /// here limits the value to any range.
            /// </summary>
            private int _MatchRate = 70;

            private int _TransMode;

            [SaveConfigAttribute()]
            public bool IsAutoBackupFile { get; set; }

            [SaveConfigAttribute()]
            public bool IsUseMachineTranslate { get; set; }

            [SaveConfigAttribute()]
            public bool IsUseAssociableInput { get; set; }

            [SaveConfigAttribute()]
            public int MatchRate { get { return this._MatchRate; } set { this._MatchRate = value; } }

            [SaveConfigAttribute()]
            public int TransMode { get; set; }

        }

        /// <summary>
        /// A new instance starts with AllowCheckError true, Width 450, Opacity 1, an eight-digit
        /// hex Background string, both font sizes at 12, and Left and Top at 0, taken from the
        /// backing field initialisers where they exist.
        /// </summary>
        [Serializable]
        public class SCPicWordOption
        {
            private int _NextSentKeyboardShortcutType;

            private bool _AllowCheckError = true;

            private double _Width = 450d;

            private double _Opacity = 1d;

            private string _Background = "#FFFFFFFF";

            private string _SrcFontFamilyName = "宋体";

            private double _SrcFontSize = 12d;

            private string _TarFontFamilyName = "宋体";

            private double _TarFontSize = 12d;

            [SaveConfigAttribute()]
            public bool AllowCheckError { get { return this._AllowCheckError; } set { this._AllowCheckError = value; } }

            [SaveConfigAttribute()]
            public double Width { get { return this._Width; } set { this._Width = value; } }

            [SaveConfigAttribute()]
            public double Opacity { get { return this._Opacity; } set { this._Opacity = value; } }

            [SaveConfigAttribute()]
            public string Background { get { return this._Background; } set { this._Background = value; } }

            [SaveConfigAttribute()]
            public string SrcFontFamilyName { get { return this._SrcFontFamilyName; } set { this._SrcFontFamilyName = value; } }

            [SaveConfigAttribute()]
            public double SrcFontSize { get { return this._SrcFontSize; } set { this._SrcFontSize = value; } }

            [SaveConfigAttribute()]
            public string TarFontFamilyName { get { return this._TarFontFamilyName; } set { this._TarFontFamilyName = value; } }

            [SaveConfigAttribute()]
            public double TarFontSize { get { return this._TarFontSize; } set { this._TarFontSize = value; } }

            [SaveConfigAttribute()]
            public double Left { get; set; }

            [SaveConfigAttribute()]
            public double Top { get; set; }

            [SaveConfigAttribute()]
            public int NextSentKeyboardShortcutType
            {
                get
                {
                    return this._NextSentKeyboardShortcutType;
                }
                set
                {
                    this._NextSentKeyboardShortcutType = value;
                }
            }

        }

        /// <summary>
        /// The five properties from IsLoggedInTermCloud down carry LoadConfigAttribute only, while
        /// PitayaVersion, HostUrl and RegisterUrl carry neither marker.
        /// </summary>
        [Serializable]
        public class SCTCloudTerm
        {
            public string PitayaVersion { get; set; }
            public string HostUrl { get; set; }
            private bool _IsRecord;

            private bool _AutoLogin;

            private string _UserName;

            private string _Password;

            public string RegisterUrl { get; set; }

            [LoadConfigAttribute()]
            public bool IsLoggedInTermCloud { get; set; }

            [LoadConfigAttribute()]
            public bool IsRecord { get; set; }

            [LoadConfigAttribute()]
            public bool AutoLogin { get; set; }

            [LoadConfigAttribute()]
            public string UserName { get; set; }

            [LoadConfigAttribute()]
            public string Password { get; set; }
        }

        /// <summary>
        /// A new instance starts with TranslationPlacement 1, TranslationDirection 2 and
        /// TranslationMode 1 from the backing field initialisers; each is a plain int with no range
        /// check.
        /// </summary>
        [Serializable]
        public class SCExcelOption
        {
            private int _TranslationPlacement = 1;

            private int _TranslationDirection = 2;

            private int _TranslationMode = 1;

            [SaveConfigAttribute()]
            public int TranslationPlacement { get { return this._TranslationPlacement; } set { this._TranslationPlacement = value; } }

            [SaveConfigAttribute()]
            public int TranslationDirection { get { return this._TranslationDirection; } set { this._TranslationDirection = value; } }

            [SaveConfigAttribute()]
            public int TranslationMode { get { return this._TranslationMode; } set { this._TranslationMode = value; } }
        }
    }

}
