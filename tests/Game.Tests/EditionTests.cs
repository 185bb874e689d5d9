/*
 * Tests for the edition system, run against a fresh temporary data folder. The constructor points
 * UNITY_DATA_PATH at a new "Data" folder, and Dispose puts everything back. Most tests go through
 * BootWith, which clears Edition's static data, registers a "game" JSON naming the edition and
 * language and an "edition" JSON holding a list of editions, and then boots the engine loop. The
 * tests then read Edition.Data: what boot picked, how the settings serialize, what its coroutines
 * load, and what its other members do. Coroutines are driven through Run until the loop is idle.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.Versioning;

using UnityEngine;
using Xunit;

using Game.Editions;

namespace Game.Tests
{
    public class EditionTests : EngineTest, IDisposable
    {
        /// <summary>
        /// Names edition "B" and language "de-DE". The boot tests and the deserialization test
        /// share it.
        /// </summary>
        private const string GAME = """{"edition":"B","lang":"de-DE"}""";

        /// <summary>
        /// Read when the instance is created, before the constructor changes the variable, so
        /// Dispose can restore the value the process had.
        /// </summary>
        private readonly string _dataPath = Environment.GetEnvironmentVariable("UNITY_DATA_PATH");
        /// <summary>
        /// A new GUID in "N" format (32 hex digits, no hyphens) gives each test instance its own
        /// folder.
        /// </summary>
        private readonly string _root = Path.Combine(Path.GetTempPath(), "edition-" + Guid.NewGuid().ToString("N"));

        public EditionTests()
        {
            // The variable points at _root/Data. Files a test writes into _root itself, such as
            // the shortcut in the URL test, sit one level above it.
            Directory.CreateDirectory(Path.Combine(_root, "Data"));
            Environment.SetEnvironmentVariable("UNITY_DATA_PATH", Path.Combine(_root, "Data"));
        }

        /// <summary>
        /// Hides EngineTest.Dispose with new. Because this class lists IDisposable again, the
        /// interface call maps here. base.Dispose restores the console and resets the loop. The
        /// variable is restored before the last Boot so that boot reads the original data path.
        /// </summary>
        public new void Dispose()
        {
            base.Dispose();
            Environment.SetEnvironmentVariable("UNITY_DATA_PATH", _dataPath);
            Directory.Delete(_root, true);
            EngineLoop.Boot();
        }

        [Fact]
        public void BootLoadsTheShippedEdition()
        {
            // Clears Edition's static data so the assertions see only what this boot loaded.
            StartProcess();
            EngineLoop.Boot();

            Assert.True(Edition.HasData);
            Assert.Equal("Default", Edition.Data.EditionName);
            Assert.Equal("en-US", Edition.Data.ForcedLanguageCode);
        }

        [Fact]
        public void BootTakesTheFirstEditionNamedByGameWithItsLanguage()
        {
            // Three editions, two of them named "B". The expected IsDesktop true shows the first
            // "B" wins and the later one is ignored. The language comes from the game JSON, not
            // from the edition.
            BootWith(GAME, """{"m_nameEdition":"A"}""", """{"m_nameEdition":"B","_isDesktop":true}""", """{"m_nameEdition":"B"}""");

            Assert.Equal("B", Edition.Data.EditionName);
            Assert.True(Edition.Data.IsDesktop);
            Assert.Equal("de-DE", Edition.Data.ForcedLanguageCode);
        }

        [Fact]
        public void BootWithNoMatchingEditionLeavesNoData()
        {
            // The only edition is "A" and the game asks for "B", so boot finds no match.
            BootWith(GAME, """{"m_nameEdition":"A"}""");

            Assert.False(Edition.HasData);
        }

        [Fact]
        public void SettingsWriteTheSerializedFieldsThatTheReadersReadBack()
        {
            // Registers no resources and does not clear the statics, so Edition.Data is the
            // "Default" edition.
            EngineLoop.Boot();
            EditionSettings settings = ScriptableObject.CreateInstance<EditionSettings>();
            // Injects the boot's EditionData into the settings' private field so that it gets
            // serialized.
            SceneLoader.SetField(settings, "m_data", Edition.Data);

            string json = settings.SerializeToJson();
            // Wraps the single serialized edition in the same listEditionData shape that BootWith
            // registers, so the round trip goes through the normal reader.
            EditionData data = EditionSettings.Deserialize("{\"listEditionData\":[" + json + "]}").listEditionData[0];
            GameEdition game = EditionSettings.DeserializeGameEdition(GAME);

            Assert.Contains("\"m_splashNames\": [", json);
            Assert.DoesNotContain("m_rootFolder", json);
            // The closing quote means this only matches a key ending in "_url". "_urlName" can
            // still appear.
            Assert.DoesNotContain("_url\"", json);
            Assert.DoesNotContain("m_splashImages", json);
            Assert.Equal("Default", data.EditionName);
            Assert.Equal(0.5f, data.SplashFadeDuration);
            Assert.True(data.GetAvalibleBoosterForReward("Hammer"));
            Assert.Equal("B", game.edition);
            Assert.Equal("de-DE", game.lang);
        }

        [Theory]
        [InlineData("play.url", true, false, "https://example.com/play", false)]
        [InlineData("play.url", false, false, "", true)]
        [InlineData("play.url", false, true, "", false)]
        [InlineData("", true, false, "", false)]
        public void LoadURLFileKeepsTheShortcutsUrl(string _urlName, bool _hasFile, bool _playWithoutUrl, string _url, bool _quits)
        {
            if (_hasFile)
            {
                // Internet-shortcut text with CRLF line endings. The URL= line carries the address
                // the first row expects.
                File.WriteAllText(Path.Combine(_root, "play.url"), "[InternetShortcut]\r\nURL=https://example.com/play\r\n");
            }
            // The flags are written as JSON true/false literals inside a hand-built edition
            // object.
            BootWith(GAME, "{\"m_nameEdition\":\"B\",\"_urlName\":\"" + _urlName + "\",\"_playWithoutUrl\":" + (_playWithoutUrl ? "true" : "false") + "}");

            // LoadURLFile is a coroutine, so it only finishes once the loop runs.
            Run(Edition.Data.LoadURLFile());

            Assert.Equal(_url, Edition.Data.URL);
            Assert.Equal(_quits, Application.QuitRequested);
        }

        [Fact]
        public void SplashImagesAreMadeFromResourcesAndDropped()
        {
            // Two splash names, where only "Splash1" is expected to load. The missing one should
            // leave a null slot, not a shorter array.
            BootWith(GAME, """{"m_nameEdition":"B","m_splashData":{"m_splashFolderName":"Splashes","m_splashNames":["Splash1","Missing"]}}""");

            Run(Edition.Data.LoadSplashImageFiles());
            // Captured between load and unload because unloading sets SplashImages back to null.
            Sprite[] images = Edition.Data.SplashImages;
            Run(Edition.Data.UnloadSplashImageFiles());

            Assert.Equal(2, images.Length);
            Assert.Equal("Splash1", images[0].name);
            Assert.Equal(16f, images[0].rect.width);
            Assert.Null(images[1]);
            Assert.Null(Edition.Data.SplashImages);
        }

        [Fact]
        [UnsupportedOSPlatform("windows")]
        public void RunExecutableStartsThePlatformExecutable()
        {
            string folder = Path.Combine(_root, "Platform");
            string marker = Path.Combine(_root, "started");
            Directory.CreateDirectory(folder);
            // A shell script whose only effect is to create the marker file, so the test can
            // detect that it started.
            File.WriteAllText(Path.Combine(folder, "run.sh"), "#!/bin/sh\ntouch '" + marker + "'\n");
            // The execute bit is needed for the script to be launched directly.
            File.SetUnixFileMode(Path.Combine(folder, "run.sh"), UnixFileMode.UserRead | UnixFileMode.UserWrite | UnixFileMode.UserExecute);
            BootWith(GAME, """{"m_nameEdition":"B","m_platformExecutableData":{"m_folderName":"Platform","m_executableName":"run.sh"}}""");

            Edition.Data.RunExecutable();

            // The child process may run after RunExecutable returns, so the test polls every 20 ms
            // for up to 10 s.
            Stopwatch stopwatch = Stopwatch.StartNew();
            while (!File.Exists(marker) && stopwatch.Elapsed.TotalSeconds < 10)
            {
                System.Threading.Thread.Sleep(20);
            }
            Assert.True(File.Exists(marker));
        }

        [Theory]
        [InlineData("Hammer", true)]
        [InlineData("Bomb", false)]
        [InlineData("Saw", false)]
        public void BoosterForRewardAnswersTheListedFlag(string _name, bool _isAvailable)
        {
            BootWith(GAME, """{"m_nameEdition":"B","_boosterForReward":[{"_name":"Hammer","_isAvailableFree":true},{"_name":"Bomb","_isAvailableFree":false}]}""");

            Assert.Equal(_isAvailable, Edition.Data.GetAvalibleBoosterForReward(_name));
        }

        [Theory]
        [InlineData(true, true, true, "UseLivesAndCoins True, IsMobile True, IsDefault False")]
        [InlineData(true, false, false, "UseLivesAndCoins False, IsDefault True")]
        [InlineData(false, true, true, "UseLivesAndCoins False, IsMobile False, IsDefault True")]
        public void InitializerPassesTheEditionFlagsOnEnable(bool _hasData, bool _usesLives, bool _mobileListens, string _calls)
        {
            BootWith(GAME, "{\"m_nameEdition\":\"" + (_hasData ? "B" : "A") + "\",\"_isDesktop\":false,\"_isUseLivesAndCoins\":" + (_usesLives ? "true}" : "false}"));
            List<string> calls = new List<string>();
            GameObject gameObject = new GameObject("Initializer");
            // Kept inactive so the initializer does not run its enable logic before its private
            // events are injected.
            gameObject.SetActive(false);
            EditionSceneObjectInitializer initializer = gameObject.AddComponent<EditionSceneObjectInitializer>();
            EditionSceneObjectInitializer.UseLivesAndCoins useLivesAndCoins = new EditionSceneObjectInitializer.UseLivesAndCoins();
            EditionSceneObjectInitializer.IsMobile isMobile = new EditionSceneObjectInitializer.IsMobile();
            EditionSceneObjectInitializer.IsDefault isDefault = new EditionSceneObjectInitializer.IsDefault();
            useLivesAndCoins.AddPersistentListener(_value => calls.Add("UseLivesAndCoins " + _value));
            isDefault.AddPersistentListener(_value => calls.Add("IsDefault " + _value));
            if (_mobileListens)
            {
                isMobile.AddPersistentListener(_value => calls.Add("IsMobile " + _value));
            }
            else
            {
                isMobile.AddListener(_value => calls.Add("IsMobile " + _value));
            }
            SceneLoader.SetField(initializer, "m_onUseLivesAndCoins", useLivesAndCoins);
            SceneLoader.SetField(initializer, "m_isMobile", isMobile);
            SceneLoader.SetField(initializer, "m_isDefault", isDefault);

            // Activating the object triggers OnEnable, which is where the initializer invokes the
            // three events in the order they are joined.
            gameObject.SetActive(true);

            Assert.Equal(_calls, string.Join(", ", calls));
        }

        /// <summary>
        /// Uses reflection to null Edition's private static m_data.
        /// </summary>
        private static void StartProcess()
        {
            // A new player process: Edition's statics start empty.
            typeof(Edition).GetField("m_data", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        }

        private static void BootWith(string _game, params string[] _editions)
        {
            StartProcess();
            Resources.Register("game", new TextAsset(_game));
            // Joins the edition objects with commas inside listEditionData, e.g. two objects give
            // {"listEditionData":[{...},{...}]}.
            Resources.Register("edition", new TextAsset("{\"listEditionData\":[" + string.Join(",", _editions) + "]}"));
            EngineLoop.Boot();
        }

        private static void Run(IEnumerator _routine)
        {
            // Coroutines need a MonoBehaviour host, so a throwaway "Runner" object starts the
            // routine. The test fails if the loop is not idle within the 5 given to RunUntil.
            new GameObject("Runner").AddComponent<MonoBehaviour>().StartCoroutine(_routine);
            Assert.True(EngineLoop.RunUntil(() => EngineLoop.IsIdle, 5f));
        }
    }
}
