/*
 * Holds the mutable state of one working session: its code and name, search inputs, flags, page
 * and scroll counters, a settings reference, lists of targets, results, logs and ids, and insert,
 * update and ignored counts. The constructor fills every field with a starting value. Callers then
 * read and write the state through plain properties. SetData swaps in new result and log lists and
 * stamps LastUpdate.
 */
namespace Obsalin
{
    public class AppSession
    {
        private string _code;
        private string _name;
        private string _lastProcess;
        private string _searchKeyword;
        private string _category;
        private int _targetLimit;
        private bool _isDebug;
        private bool _isLoadImage;
        private int _page;
        private int _scrollKe;
        private bool _isProcessing;
        private bool _isStopScroll;
        private AppSettings _cfg;
        private System.Collections.Generic.List<LeadTarget> _targets;
        private System.Collections.Generic.List<Lead> _results;
        private System.Collections.Generic.List<Log> _logs;
        private System.Collections.Generic.List<string> _listIds;
        private System.Collections.Generic.List<string> _listIdsStr;
        private int _jmlInsert;
        private int _jmlUpdate;
        private int _jmlIgnored;
        /// <summary>
        /// Both writers, the constructor and SetData, set this from UtcNow, so it holds UTC and
        /// needs converting before being compared with local times.
        /// </summary>
        private System.DateTime _lastUpdate;
        /// <summary>
        /// Every property below is a plain pass-through with no checks, so null strings, negative
        /// numbers or null lists are stored exactly as given.
        /// </summary>
        public string Code
        {
            get { return _code; }
            set { _code = value; }
        }
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
        public string LastProcess
        {
            get { return _lastProcess; }
            set { _lastProcess = value; }
        }
        public string SearchKeyword
        {
            get { return _searchKeyword; }
            set { _searchKeyword = value; }
        }
        public string Category
        {
            get { return _category; }
            set { _category = value; }
        }
        public int TargetLimit
        {
            get { return _targetLimit; }
            set { _targetLimit = value; }
        }
        public bool IsDebug
        {
            get { return _isDebug; }
            set { _isDebug = value; }
        }
        public bool IsLoadImage
        {
            get { return _isLoadImage; }
            set { _isLoadImage = value; }
        }
        public int Page
        {
            get { return _page; }
            set { _page = value; }
        }
        public int ScrollKe
        {
            get { return _scrollKe; }
            set { _scrollKe = value; }
        }
        public bool IsProcessing
        {
            get { return _isProcessing; }
            set { _isProcessing = value; }
        }
        public bool IsStopScroll
        {
            get { return _isStopScroll; }
            set { _isStopScroll = value; }
        }

        public AppSettings Cfg
        {
            get { return _cfg; }
            set { _cfg = value; }
        }

        /// <summary>
        /// The setter replaces the list reference itself, so code still holding the previous list
        /// keeps working on that old instance, not on the session's new one.
        /// </summary>
        public System.Collections.Generic.List<LeadTarget> Targets
        {
            get { return _targets; }
            set { _targets = value; }
        }

        public System.Collections.Generic.List<Lead> Results
        {
            get { return _results; }
            set { _results = value; }
        }

        public System.Collections.Generic.List<Log> Logs
        {
            get { return _logs; }
            set { _logs = value; }
        }

        public System.Collections.Generic.List<string> ListIds
        {
            get { return _listIds; }
            set { _listIds = value; }
        }

        public System.Collections.Generic.List<string> ListIdsStr
        {
            get { return _listIdsStr; }
            set { _listIdsStr = value; }
        }

        public int JmlInsert
        {
            get { return _jmlInsert; }
            set { _jmlInsert = value; }
        }

        public int JmlUpdate
        {
            get { return _jmlUpdate; }
            set { _jmlUpdate = value; }
        }

        public int JmlIgnored
        {
            get { return _jmlIgnored; }
            set { _jmlIgnored = value; }
        }

        public System.DateTime LastUpdate
        {
            get { return _lastUpdate; }
            set { _lastUpdate = value; }
        }

        /// <summary>
        /// Each list is created empty here, so none is null until a caller assigns null. The cfg
        /// argument is stored as given, with no null check.
        /// </summary>
        public AppSession(string code, string name, AppSettings cfg)
        {
            // LastProcess and SearchKeyword start as empty strings rather than null. Category
            // starts as whatever Module1.SERT returns for the given arguments.
            Code = code; Name = name; LastProcess = ""; SearchKeyword = ""; Category = global::Module1.SERT("ෟ෬෧\u0DFD෬", 1341066633);
            // Page and ScrollKe count from 1 rather than 0. TargetLimit starts at 10 and both
            // boolean modes start off.
            TargetLimit = 10; IsDebug = false; IsLoadImage = false; Page = 1; ScrollKe = 1; IsProcessing = false; IsStopScroll = false; Cfg = cfg;
            Targets = new System.Collections.Generic.List<LeadTarget>(); Results = new System.Collections.Generic.List<Lead>(); Logs = new System.Collections.Generic.List<Log>();
            ListIds = new System.Collections.Generic.List<string>(); ListIdsStr = new System.Collections.Generic.List<string>();
            JmlInsert = 0; JmlUpdate = 0; JmlIgnored = 0; LastUpdate = System.DateTime.UtcNow;
        }
        /// <summary>
        /// The caller's own list instances are stored, not copies, so later changes made through
        /// those references show up in the session. Passing null replaces the constructor's empty
        /// lists with null. LastUpdate is refreshed, and the Jml counters are left unchanged.
        /// </summary>
        public void SetData(System.Collections.Generic.List<Lead> results, System.Collections.Generic.List<Log> logs) { Results = results; Logs = logs; LastUpdate = System.DateTime.UtcNow; }
    }
}
