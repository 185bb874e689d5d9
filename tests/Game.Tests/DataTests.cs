using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

using Newtonsoft.Json.Linq;
using UnityEngine;
using Xunit;

using Framework.Types;
using Game.Data;
using Game.Gameplays;
using Game.Services;
using Game.Slots;

namespace Game.Tests
{
    public class DataTests : EngineTest
    {
        /// <summary>
        /// The payload is joined in the order the dictionary gives its pairs, so each expected
        /// string fixes both the key names and their order.
        /// </summary>
        public static TheoryData<IAnalyticsData, string, string> AnalyticsPayloads = new TheoryData<IAnalyticsData, string, string>
        {
            { new AnalyticsData { EventName = "Level:Start", LevelNum = "3" }, "Level:Start", "level_num=3" },
            { new LevelAnalyticsData { LevelId = 1, LevelVersion = 2, LevelTask = "t", LevelResult = true, LevelMoves = 4, LevelTime = 5.5f, LevelScore = 6, LevelBuy = 7 },
                "Level:Data", "level_id=1 level_version=2 level_task=t level_result=True level_moves=4 level_time=5.5 level_score=6 level_buy=7" },
            { new LevelBoosterAnalyticsData { LevelId = 1, LevelBuyBoosterType = "b", LevelBuyBoosterCount = 2 },
                "Level:Booster:Use", "level_id=1 level_buy_booster_type=b level_buy_booster_count=2" },
            { new PurchaseBoosterAnalyticsData { Type = "b" }, "Resource:Purchase:Booster", "type=b" },
            { new PurchaseCoinsAnalyticsData { Type = "c" }, "Resource:Purchase:Gold", "type=c" },
            { new PurchaseLivesAnalyticsData { Type = "l" }, "Resource:Purchase:Lives", "type=l" },
            { new PurchaseMovesAnalyticsData { LevelId = 8 }, "Resource:Purchase:Moves", "level_id=8" },
            { new PurchaseTimeAnalyticsData { LevelId = 9 }, "Resource:Purchase:Time", "level_id=9" },
            { new RewardBoosterAnalyticsData { Source = "s" }, "Resource:Reward:Booster", "source=s" },
            { new RewardCoinsAnalyticsData { Source = "s" }, "Resource:Reward:Gold", "source=s" },
            { new RatingAnalyticsData { UserId = "u", StarsCount = 5 }, "Screen:Rate:Stars", "user_id=u stars_count=5" },
        };

        [Theory]
        [MemberData(nameof(AnalyticsPayloads))]
        public void AnalyticsDataGivesItsEventNameAndPayload(IAnalyticsData _data, string _eventName, string _payload)
        {
            Assert.Equal(_eventName, _data.EventName);
            // Invariant culture makes 5.5f print as "5.5" and booleans as "True", whatever the
            // machine's locale.
            Assert.Equal(_payload, string.Join(" ", _data.EventDataDictionary.Select(_pair => _pair.Key + "=" + Convert.ToString(_pair.Value, CultureInfo.InvariantCulture))));
        }

        [Fact]
        public void EncryptedValuesAreGivenBackAndSerializedOnlyEncoded()
        {
            EncryptedInt encryptedInt = new EncryptedInt { Value = 42 };
            // -7000000000 lies outside the int range, so a value cut to 32 bits would fail the
            // round trip.
            EncryptedLong encryptedLong = new EncryptedLong { Value = -7000000000L };
            EncryptedFloat encryptedFloat = new EncryptedFloat { Value = 2.5f };

            // The JSON holds one property, m_data, equal to Crypt of the plain value, so the plain
            // number is never written.
            Assert.Equal(EncryptedInt.Crypt(42), OnlyData(encryptedInt).Value<int>());
            Assert.Equal(EncryptedLong.Crypt(-7000000000L), OnlyData(encryptedLong).Value<long>());
            Assert.Equal(EncryptedFloat.Crypt(2.5f), OnlyData(encryptedFloat).Value<float>());
            // Reading the JSON back restores the plain value.
            Assert.Equal(42, JsonUtility.FromJson<EncryptedInt>(JsonUtility.ToJson(encryptedInt)).Value);
            Assert.Equal(-7000000000L, JsonUtility.FromJson<EncryptedLong>(JsonUtility.ToJson(encryptedLong)).Value);
            Assert.Equal(2.5f, JsonUtility.FromJson<EncryptedFloat>(JsonUtility.ToJson(encryptedFloat)).Value);
            // A fresh instance reads as zero without ever being set.
            Assert.Equal(0, new EncryptedInt().Value);
            Assert.Equal(0L, new EncryptedLong().Value);
            Assert.Equal(0f, new EncryptedFloat().Value);
        }

        private static JToken OnlyData(object _encrypted)
        {
            JObject json = JObject.Parse(JsonUtility.ToJson(_encrypted));
            Assert.Equal("m_data", Assert.Single(json.Properties()).Name);
            return json["m_data"];
        }

        [Fact]
        public void CustomerInfoStartsAtOneRandomTargetWithinTheLimitsAndPrintsItsFields()
        {
            List<int> targets = new List<int>();
            // 200 draws make it very unlikely that a random start shows only one value; a fixed
            // start would fail at 732.
            for (int i = 0; i < 200; i++)
            {
                CustomerInfo info = new CustomerInfo();
                // A new customer starts with MinTarget equal to MaxTarget.
                Assert.Equal(info.MinTarget, info.MaxTarget);
                targets.Add(info.MinTarget);
            }

            // The upper bound is MAX - 1, so CUSTOMER_TARGET_LIMIT_VALUE_MAX itself is never
            // drawn.
            Assert.All(targets, _target => Assert.InRange(_target, CustomersGameplayUtility.CUSTOMER_TARGET_LIMIT_VALUE_MIN, CustomersGameplayUtility.CUSTOMER_TARGET_LIMIT_VALUE_MAX - 1));
            Assert.True(targets.Distinct().Count() > 1);
            CustomerInfo customer = new CustomerInfo { TargetAssetId = "Cake", MinTarget = 3, MaxTarget = 9, CustomerAssetId = "Cat" };
            // Fields are joined with ';' in the order target, min, max, customer.
            Assert.Equal("Cake;3;9;Cat", customer.ToString());
        }

        [Fact]
        public void CustomerInfoListCopiesItsSourceAndIsEmptyForNull()
        {
            CustomerInfo first = new CustomerInfo();
            List<CustomerInfo> source = new List<CustomerInfo> { first, new CustomerInfo() };

            CustomerInfoList list = new CustomerInfoList(source);
            // Replacing or adding items in the source after construction leaves the list at two
            // items.
            source[0] = new CustomerInfo();
            source.Add(new CustomerInfo());

            Assert.Equal(2, list.Length);
            // The items themselves are shared, not copied.
            Assert.Same(first, list.CustomerInfoArray[0]);
            // A null source gives an empty array, not null.
            Assert.Empty(new CustomerInfoList(null).CustomerInfoArray);
        }

        [Fact]
        public void AudioServicePlaysTheClipOfAKnownIdOnly()
        {
            // Registering the game assets makes "Chips/SprayChip" a known id.
            Host.GameAssets.Register();
            IAudioServiceProvider audioServiceProvider = Singleton<ServiceLocator>.Instance.AudioServiceProvider;

            audioServiceProvider.PlayEffect("Chips/SprayChip");
            audioServiceProvider.PlayEffect("Chips/Unknown");

            // The unknown id plays nothing, so exactly one PlayOneShot line is logged.
            Assert.Equal(new[] { "AudioSource.PlayOneShot: Chips/SprayChip" }, Log.Split('\n', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries).Where(_line => _line.Contains("PlayOneShot")));
        }

        [Fact]
        public void AudioClipInfoListFindsTheFirstClipWithTheId()
        {
            AudioClipInfoList audioClipInfoList = ScriptableObject.CreateInstance<AudioClipInfoList>();
            // "b" appears twice, so the lookup must return the first match, "b0".
            SceneLoader.SetField(audioClipInfoList, "m_list", new List<AudioClipInfo> { Info("a", "a0"), Info("b", "b0"), Info("b", "b1") });
            AudioClipInfo found;

            Assert.True(audioClipInfoList.TryGet("b", out found));
            Assert.Equal("b0", found.AudioClip.name);
            Assert.False(audioClipInfoList.TryGet("c", out found));
            // On a miss the out value is null.
            Assert.Null(found);
        }

        private static AudioClipInfo Info(string _id, string _clipName)
        {
            AudioClipInfo info = new AudioClipInfo();
            SceneLoader.SetField(info, "m_id", _id);
            SceneLoader.SetField(info, "m_audioClip", AudioClip.Create(_clipName, 1, 1, 44100, false));
            return info;
        }

        [Fact]
        public void AutoListIsHandedBackEmptiedAndHandedOutAgain()
        {
            AutoList<string> list = AutoList<string>.Create();
            list.Add("a");
            using (AutoList<string> other = AutoList<string>.Create())
            {
                // While the first list is still out, Create hands out a different instance.
                Assert.NotSame(list, other);
            }
            ((IDisposable)list).Dispose();

            // Disposing empties the list before it is handed out again.
            Assert.Empty(list);
            using (AutoList<string> again = AutoList<string>.Create())
            {
                // The next Create reuses the disposed instance.
                Assert.Same(list, again);
            }
        }

        [Fact]
        public void AutoLockerLocksUntilDisposedAlsoOnAnException()
        {
            ILockable slot = new Slot(null);

            // Locks nest. Leaving the inner block keeps the slot locked until the outer locker is
            // disposed too.
            using (AutoLocker.Create(slot))
            {
                using (AutoLocker.Create(slot))
                {
                    Assert.True(slot.IsLocked);
                }
                Assert.True(slot.IsLocked);
            }
            Assert.False(slot.IsLocked);
            Action throwing = () =>
            {
                using (AutoLocker.Create(slot))
                {
                    throw new InvalidOperationException();
                }
            };
            // An exception thrown inside the block still releases the lock.
            Assert.Throws<InvalidOperationException>(throwing);
            Assert.False(slot.IsLocked);
        }

        [Fact]
        public void BooleansConvertToTrueOrFalse()
        {
            // The strings are capitalised as bool.ToString gives them, and an empty array gives an
            // empty result.
            Assert.Equal("True", true.ConvertToString());
            Assert.Equal(new[] { "False", "True" }, new[] { false, true }.ConvertToString());
            Assert.Empty(new bool[0].ConvertToString());
        }
    }
}
