/*
 * Holds one edition's settings as filled from JSON or the inspector: splash timing, ads flags,
 * gameplay toggles and counters, booster reward rules, and file locations. Besides its getters it
 * offers three coroutines and one action. LoadSplashImageFiles turns each named texture under
 * Resources/Splashes into a sprite in SplashImages, and UnloadSplashImageFiles drops those sprites
 * again. LoadURLFile reads an internet-shortcut file next to the data folder and stores its URL in
 * URL. Calls to RunExecutable exist only in Windows standalone builds, and it launches a
 * configured executable when that file exists. Every file path starts from RootFolder, which is
 * computed once and cached.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using UnityEngine;

namespace Game.Editions
{
    [Serializable]
    public sealed class EditionData
    {
        /// <summary>
        /// Matched exactly against the game resource's edition name in Edition.LoadEdition. It
        /// stays null unless serialized data sets it.
        /// </summary>
        [SerializeField]
        private string m_nameEdition = null;

        [HeaderAttribute("Platform Specific")]
        [SerializeField]
        private SplashData m_splashData;

        [HeaderAttribute("Ads Settings")]

        [SerializeField]
        private AdsData _adsData;

        [SerializeField]
        private PlatformExecutableData m_platformExecutableData;

        /// <summary>
        /// When false, an empty URL file makes LoadURLFile call Application.Quit.
        /// </summary>
        [SerializeField]
        private bool _playWithoutUrl = false;

        [SerializeField]
        private string _storeUrl = null;

        [HeaderAttribute("Game Specific")]

        [SerializeField]
        private bool _isDesktop = false;
        
        [SerializeField]
        private bool _isExitBtnEnable;

        [SerializeField]
        private bool _isUseLivesAndCoins = false;

        [SerializeField]
        private bool _isFreeCoins = false;

        [SerializeField]
        private bool _isBoosterCanDrop;

        [SerializeField]
        private bool _isUsingAppRate = false;

        [SerializeField]
        private int _adPastLevelNumber;

        [SerializeField]
        private int _additionalTime;

        [SerializeField]
        private int _additionalMoves;

        [SerializeField]
        private int _liveCooldown;

        [SerializeField]
        private bool _isPartyUpOnLose = false;

        /// <summary>
        /// Searched by exact name in GetAvalibleBoosterForReward. The first entry with a matching
        /// name decides the result.
        /// </summary>
        [SerializeField]
        private BoosterForReward[] _boosterForReward = null;

        /// <summary>
        /// Appended directly to RootFolder to form URLPath. An empty value makes LoadURLFile return
        /// without loading anything.
        /// </summary>
        [SerializeField]
        private string _urlName = "play.url";

        [SerializeField]
        private string _copyrightText = string.Empty;

        /// <summary>
        /// Edition.LoadEdition overwrites this with the game resource's language, so the default
        /// only holds for instances that method did not select.
        /// </summary>
        [SerializeField]
        private string _forcedLanguageCode = "en-US";

        /// <summary>
        /// Not serialized. RootFolder fills it on first use, and an empty value means it has not
        /// been computed yet.
        /// </summary>
        private string m_rootFolder = string.Empty;        
        /// <summary>
        /// Written only by LoadURLFile, so it stays empty until that coroutine finishes.
        /// </summary>
        private string _url = string.Empty;
        /// <summary>
        /// Starts as an empty array so SplashImages is non-null before loading.
        /// UnloadSplashImageFiles later sets it to null, not back to empty.
        /// </summary>
        private Sprite[] m_splashImages = new Sprite[0];

        public EditionData()
        {
        }

        public bool PlayWithoutUrl { get { return _playWithoutUrl; } }

        public string EditionName { get { return m_nameEdition; } }

        public bool IsExitBtnEnable { get { return _isExitBtnEnable; } }

        public bool IsShowAdsBetweenLevels { get { return _adsData.IsShowAdsBetweenLevels; } }

        public bool IsShowAdsLifeShop { get { return _adsData.IsShowAdsLifeShop; } }

        public float SplashFadeDuration { get { return m_splashData.SplashFadeDuration; } }

        public float SplashShowDuration { get { return m_splashData.SplashShowDuration; } }

        public UnityEngine.Sprite[] SplashImages { get { return m_splashImages; } private set { m_splashImages = value; } }

        public string CopyrightText { get { return _copyrightText; } }

        public string URL { get { return _url; } private set { _url = value; } }

        public string StoreUrl { get { return _storeUrl; } }

        /// <summary>
        /// Public setter so Edition.LoadEdition can impose the language chosen in the game
        /// resource.
        /// </summary>
        public string ForcedLanguageCode { get { return _forcedLanguageCode; } set { _forcedLanguageCode = value; } }

        public bool IsDesktop { get { return _isDesktop; } }

        public bool IsUseLivesAndCoins { get { return _isUseLivesAndCoins; } }

        public bool IsBoosterCanDrop { get{ return _isBoosterCanDrop; } set{ _isBoosterCanDrop = value; } }

        public bool IsUsingAppRate { get { return _isUsingAppRate; } }

        public bool IsFreeCoins { get { return _isFreeCoins; } }

        public int AdditionalTime { get{ return _additionalTime; } }

        public int AdditionalMoves { get { return _additionalMoves; } }

        private string URLPath
        {
            get
            {
                string rootFolder = RootFolder;
                string urlName = URLName;
                string path = string.Format("{0}{1}", rootFolder, urlName);
                return path;
            }
        }

        private string URLName { get { return _urlName; } }

        private string RootFolder
        {
            get
            {
                if (string.IsNullOrEmpty(m_rootFolder))
                {
                    string shemeFile = "file://";

                    string dataAppPath = Application.dataPath;

                    RuntimePlatform platfrom = Application.platform;
                    string rootPath = string.Empty;
                    switch (platfrom)
                    {
                        case RuntimePlatform.OSXPlayer:
                            rootPath = "/";
                            break;
                        default:
                            rootPath = "/../";
                            break;
                    }
                    m_rootFolder = string.Format("{0}{1}{2}", shemeFile, dataAppPath, rootPath);
                }
                return m_rootFolder;
            }
        }

        private string SplashFolderPath
        {
            get
            {
                string rootFolder = RootFolder;
                string splashFolderName = m_splashData.SplashFolderPath;
                string path = string.Format("{0}{1}", rootFolder, splashFolderName);
                return path;
            }
        }

        private string[] SplashNames { get { return m_splashData.SplashNames; } }

        private string PlatformExecutablePath
        {
            get
            {
                string rootFolder = RootFolder.Replace("file://", string.Empty);
                string folderName = m_platformExecutableData.FolderName;
                string path = string.Format("{0}{1}", rootFolder, folderName);
                return path;
            }
        }

        public int AdPastLevelNumber { get{ return _adPastLevelNumber; } }

        public bool IsPartyUpOnLose { get { return _isPartyUpOnLose; } }

        public int LiveCooldown { get { return _liveCooldown; } }

        /// <summary>
        /// Linear search by exact name. It returns the first matching entry's free flag, or false
        /// when no entry has that name.
        /// </summary>
        public bool GetAvalibleBoosterForReward(string _name)
        {
            foreach (var item in _boosterForReward)
            {
                if (_name == item._name)
                    return item._isAvailableFree;
            }
            return false;
        }

        /// <summary>
        /// Replaces SplashImages with a new array sized to the splash name list, then fills each
        /// slot whose texture loads; a slot whose texture is missing stays null. It yields once per
        /// name, so a caller's coroutine spreads the loading over frames.
        /// </summary>
        public IEnumerator LoadSplashImageFiles()
        {
            string[] splashNames = SplashNames;
            int splashNamesCount = splashNames.Length;
            SplashImages = new Sprite[splashNamesCount];
            // Same array reference as SplashImages, so writing into its slots fills the property's
            // array.
            Sprite[] splashImages = SplashImages;

            for (int i = 0; i < splashNamesCount; i++)
            {
                string splashName = splashNames[i];
                // Loads synchronously from Resources/Splashes by name. The as cast gives null when
                // the asset is missing or is not a Texture2D.
                Texture2D splashTexture = Resources.Load("Splashes/" + splashName) as Texture2D;

                yield return splashTexture;

                if (splashTexture != null)
                {
                    // Uses a centred pivot and a rect covering the whole texture. Example: a
                    // 1920x1080 texture gives a sprite spanning 0..1920 by 0..1080 with its pivot
                    // at the middle.
                    Vector2 pivot = new Vector2(0.5f, 0.5f);
                    Rect splashRect = new Rect(0, 0, splashTexture.width, splashTexture.height);
                    Sprite splashSprite = Sprite.Create(splashTexture, splashRect, pivot);
                    splashSprite.name = splashName;
                    splashImages[i] = splashSprite;
                }
                Resources.UnloadAsset(splashTexture);

            }
        }

        /// <summary>
        /// Clears the sprite references first, so the following UnloadUnusedAssets can release
        /// whatever they held. Afterwards SplashImages is null.
        /// </summary>
        public IEnumerator UnloadSplashImageFiles()
        {
            SplashImages = null;
            yield return Resources.UnloadUnusedAssets();
        }

        public IEnumerator LoadURLFile()
        {
            string urlName = URLName;
            // With no file name configured there is nothing to read, and URL keeps its previous
            // value.
            if (string.IsNullOrEmpty(urlName))
            {
                yield break;
            }

            string urlPath = URLPath;
            WWW urlLoader = new WWW(urlPath);
            yield return urlLoader;
     
            // The flag is read from the global Edition.Data, not from this instance.
            if (string.IsNullOrEmpty(urlLoader.text) && !Edition.Data.PlayWithoutUrl)
            {
                Application.Quit();
            }

            string urlText = urlLoader.text;
            urlLoader.Dispose();
            InternetShortcutParser internetShortcutParser = new InternetShortcutParser(urlText);
            URL = internetShortcutParser.URL;
        }

        /// <summary>
        /// The Conditional attribute removes calls to this method from any code compiled without
        /// UNITY_STANDALONE_WIN. An empty executable name makes the method do nothing.
        /// </summary>
        [Conditional("UNITY_STANDALONE_WIN")]
        public void RunExecutable()
        {
            string executableName = m_platformExecutableData.ExecutableName;
            bool isExecutableNameEmpty = string.IsNullOrEmpty(executableName);
            if (isExecutableNameEmpty)
            {
                return;
            }

            string platformExecutablePath = PlatformExecutablePath;
            // Example: a root of "C:/Game/Game_Data/../", folder "Tools" and name "run.exe" give
            // "C:/Game/Game_Data/../Tools/run.exe".
            string path = string.Format("{0}/{1}", platformExecutablePath, executableName);

            // Checking first means a missing file is silently skipped instead of reaching
            // Process.Start.
            bool isExists = File.Exists(path);
            if (isExists)
            {
                Process.Start(path);
            }
        }

        /// <summary>
        /// Serialized splash settings. The durations feed SplashFadeDuration and
        /// SplashShowDuration, and the names drive LoadSplashImageFiles.
        /// </summary>
        [Serializable]
        private struct SplashData
        {
            [SerializeField]
            private float m_splashFadeDuration;

            [SerializeField]
            private float m_splashShowDuration;

            [SerializeField]
            private string m_splashFolderName;

            [SerializeField]
            private string[] m_splashNames;

            public float SplashFadeDuration { get { return m_splashFadeDuration; } }

            public float SplashShowDuration { get { return m_splashShowDuration; } }

            public string SplashFolderPath { get { return m_splashFolderName; } }

            public string[] SplashNames { get { return m_splashNames; } }
        }

        /// <summary>
        /// Folder and file name of the executable that RunExecutable launches.
        /// </summary>
        [Serializable]
        private struct PlatformExecutableData
        {
            [SerializeField]
            private string m_folderName;

            [SerializeField]
            private string m_executableName;

            public string FolderName { get { return m_folderName; } }

            public string ExecutableName { get { return m_executableName; } }
        }

        /// <summary>
        /// Ads flags surfaced through IsShowAdsBetweenLevels and IsShowAdsLifeShop.
        /// </summary>
        [Serializable]
        private struct AdsData
        {
            [SerializeField]
            private bool _isShowAdsBetweenLevels;

            [SerializeField]
            private bool _isShowAdsLifeShop;

            public bool IsShowAdsBetweenLevels { get { return _isShowAdsBetweenLevels; } }

            public bool IsShowAdsLifeShop { get { return _isShowAdsLifeShop; } }
        }

        /// <summary>
        /// Pulls the URL out of shortcut-file text. The content must contain both
        /// "[InternetShortcut]" and "URL=", and the first line containing "URL=" supplies the
        /// value. Example: a line "URL=abc" yields "abc".
        /// </summary>
        private struct InternetShortcutParser
        {
            private static readonly string INTERNET_SHORTCUT_TOKEN = "[InternetShortcut]";
            private static readonly string URL_TOKEN = "URL=";

            private string m_url;

            public InternetShortcutParser(string _urlFileContent)
            {
                m_url = string.Empty;

                bool isDataValid = IsDataValid(_urlFileContent);
                if (isDataValid)
                {
                    m_url = GetURL(_urlFileContent);
                }
            }

            public string URL { get { return m_url; } }

            /// <summary>
            /// Null or empty content is invalid. Otherwise both tokens may appear anywhere in the
            /// text, in any order.
            /// </summary>
            private bool IsDataValid(string _data)
            {
                if (!string.IsNullOrEmpty(_data))
                {
                    bool containsURLToken = _data.Contains(URL_TOKEN);
                    bool containsInternetShortcutToken = _data.Contains(INTERNET_SHORTCUT_TOKEN);
                    return containsURLToken && containsInternetShortcutToken;
                }
                return false;
            }

            private string GetURL(string _data)
            {
                StringReader reader = new StringReader(_data);

                while (true)
                {
                    string line = reader.ReadLine();
                    if (line == null)
                    {
                        break;
                    }

                    bool containsURLToken = line.Contains(URL_TOKEN);
                    if (containsURLToken)
                    {
                        // Replace removes every occurrence of the token in the line, not only a
                        // leading one, and keeps any text before it. Example: " URL=x" gives " x".
                        string url = line.Replace(URL_TOKEN, string.Empty);
                        return url;
                    }
                }
                // Reached only when no line holds the token. The constructor calls this only after
                // IsDataValid has found the token, and the token cannot span lines.
                return null;
            }
        }
    }
}
