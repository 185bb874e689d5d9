// Stand-in for the PlayFab server: it signs the client in, keeps the title data and answers each
// call of PlayFabClientAPI at once. The public members are the controls that tests and the host use.
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace PlayFab
{
    /// <summary>How the server answers a call.</summary>
    internal enum CallKind
    {
        /// <summary>Needs a signed-in client; answers a new result.</summary>
        Plain,
        /// <summary>Signs the client in.</summary>
        SignIn,
        /// <summary>Needs no signed-in client; answers a new result.</summary>
        Open,
        /// <summary>A purchase: answers unpaid.</summary>
        Purchase,
        /// <summary>A receipt validation: answers unpaid.</summary>
        Receipt,
    }

    /// <summary>
    /// The PlayFab server stand-in and its test controls. Title data comes from TitleData (when a
    /// test sets it), else from the JSON file named by the environment variable PLAYFAB_TITLE_DATA,
    /// else from TitleData.json beside the program: a flat object of string values.
    /// </summary>
    public static class PlayFabServerStandIn
    {
        public const string TITLE_DATA_VARIABLE = "PLAYFAB_TITLE_DATA";
        public const string TITLE_DATA_FILE_NAME = "TitleData.json";

        private static IDictionary<string, string> _titleData;
        private static bool _isSignedIn;
        private static int _failCount;
        private static PlayFabErrorCode _failCode;
        private static readonly List<string> _calls = new List<string>();

        /// <summary>
        /// The title data. Null (after Reset) means: read the file at the next use. A test may set
        /// it, or change the entries of the dictionary read.
        /// </summary>
        public static IDictionary<string, string> TitleData
        {
            get
            {
                if (_titleData == null)
                {
                    _titleData = ReadTitleDataFile();
                }
                return _titleData;
            }
            set { _titleData = value; }
        }

        /// <summary>The name of each PlayFabClientAPI call made, in order (IsClientLoggedIn is not a call).</summary>
        public static List<string> Calls { get { return _calls; } }

        internal static bool IsSignedIn { get { return _isSignedIn; } }

        /// <summary>The next count calls, of any kind, answer the error code (count 0 stops it).</summary>
        public static void FailNext(int count, PlayFabErrorCode code)
        {
            _failCount = Math.Max(0, count);
            _failCode = code;
        }

        /// <summary>Signs out, clears failures and the call log, title data from the file again.</summary>
        public static void Reset()
        {
            _isSignedIn = false;
            _failCount = 0;
            _failCode = PlayFabErrorCode.Unknown;
            _titleData = null;
            _calls.Clear();
        }

        /// <summary>Logs the call and serves it: the error it answers, or null when it succeeds.</summary>
        internal static PlayFabError Serve(string call, CallKind kind)
        {
            _calls.Add(call);

            if (_failCount > 0)
            {
                _failCount--;
                return MakeError(_failCode, "The call failed with " + _failCode + " (set by FailNext).");
            }

            if (kind == CallKind.SignIn)
            {
                _isSignedIn = true;
                return null;
            }

            if (!_isSignedIn && kind != CallKind.Open)
            {
                return MakeError(PlayFabErrorCode.NotAuthenticated, "The client is not signed in.");
            }

            if (kind == CallKind.Purchase)
            {
                return MakeError(PlayFabErrorCode.InsufficientFunds, "The purchase is not paid.");
            }

            if (kind == CallKind.Receipt)
            {
                return MakeError(PlayFabErrorCode.InvalidReceipt, "The receipt is not paid.");
            }

            return null;
        }

        /// <summary>The title data entries named in keys (those that exist), or all of them when keys is null.</summary>
        internal static Dictionary<string, string> ReadTitleData(List<string> keys)
        {
            IDictionary<string, string> titleData = TitleData;
            Dictionary<string, string> result = new Dictionary<string, string>();

            if (keys == null)
            {
                foreach (KeyValuePair<string, string> entry in titleData)
                {
                    result[entry.Key] = entry.Value;
                }
            }
            else
            {
                foreach (string key in keys)
                {
                    string value;
                    if (key != null && titleData.TryGetValue(key, out value))
                    {
                        result[key] = value;
                    }
                }
            }

            return result;
        }

        private static PlayFabError MakeError(PlayFabErrorCode code, string message)
        {
            return new PlayFabError
            {
                Error = code,
                ErrorMessage = message,
            };
        }

        /// <summary>Reads the title data file; no file gives no title data.</summary>
        private static IDictionary<string, string> ReadTitleDataFile()
        {
            string path = Environment.GetEnvironmentVariable(TITLE_DATA_VARIABLE);
            if (string.IsNullOrEmpty(path))
            {
                path = Path.Combine(AppContext.BaseDirectory, TITLE_DATA_FILE_NAME);
            }

            Dictionary<string, string> titleData = null;
            if (File.Exists(path))
            {
                try
                {
                    titleData = JsonConvert.DeserializeObject<Dictionary<string, string>>(File.ReadAllText(path));
                }
                catch (JsonException exception)
                {
                    throw new InvalidDataException("The title data file " + path + " is not a flat JSON object of strings.", exception);
                }
            }

            return titleData ?? new Dictionary<string, string>();
        }
    }
}
