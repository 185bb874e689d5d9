/*
 * Tests for chips on a SquareField built from text rows by GameAssets. Each string is one row and
 * each character is one chip, with "." for an empty slot. Read joins the rows with "|". The
 * layouts use R, G and B for colored chips, N for the neighbor chip, C for the collector and S for
 * the spray. A converted chip reads as X, and types with no letter read as "?". Tests destroy,
 * blast, lock or replace chips, run the engine loop until idle, and then compare the layout, which
 * chip instances survived, chip positions, and the log for sounds and exceptions.
 */
using System;
using System.Collections.Generic;

using UnityEngine;
using Xunit;

using Framework.Types;
using Game.Chips;
using Game.Effects;
using Game.Fields;
using Game.Gameplays;
using Game.Services;
using Game.Types;
using Host;

namespace Game.Tests
{
    public class FieldAndChipTests : EngineTest
    {
        [Fact]
        public void NeighborChipGoesByMatchNearATenthOfASecondAfterAMatchBesideIt()
        {
            // N sits at (1,1), and (1,0) is the chip directly above it.
            SquareField field = CreateField("RGB", "GNB", "RGB");

            field.DoChipDestroy(field.GetSlot(1, 0).Chip, EChipDestroyType.MATCH, null, 0f);
            // After 0.05 s the neighbor is still there but its sound has already played. By 0.15 s
            // it is gone.
            EngineLoop.RunFor(0.05f);
            Assert.Equal("R.B|GNB|RGB", Read(field));
            Assert.Contains("PlayOneShot: Chips/NeighborChip", Log);

            EngineLoop.RunFor(0.1f);
            Assert.Equal("R.B|G.B|RGB", Read(field));
        }

        [Theory]
        [InlineData(2, 1, EChipDestroyType.TRANSFORM, "GBR|G..|RBR|GBR")]
        [InlineData(1, 0, EChipDestroyType.MATCH_NEAR, "G.R|GNG|RBR|GBR")]
        [InlineData(0, 0, EChipDestroyType.MATCH, ".BR|GNG|RBR|GBR")]
        [InlineData(1, 3, EChipDestroyType.MATCH, "GBR|GNG|RBR|G.R")]
        public void NeighborChipGoesOnlyForAMatchOrTransformOfAnOrthogonalNeighbour(int _x, int _y, EChipDestroyType _type, string _expected)
        {
            SquareField field = CreateField("GBR", "GNG", "RBR", "GBR");

            Destroy(field, _x, _y, _type);

            Assert.Equal(_expected, Read(field));
        }

        [Fact]
        public void CollectorFilledByThreeDestroysOfAnyTypeTurnsThreeSuitableChipsOnTheNextBlast()
        {
            // The collector at (1,1) has red neighbors at (1,0), (0,1) and (2,1). Each is
            // destroyed by a different type, and together they fill it.
            SquareField field = CreateField("XRXG", "RCRX", "GXBX");
            IBlastReaction collector = (IBlastReaction)field.GetSlot(1, 1).Chip;

            Destroy(field, 1, 0, EChipDestroyType.MATCH);
            Destroy(field, 0, 1, EChipDestroyType.MATCH_NEAR);
            Destroy(field, 2, 1, EChipDestroyType.TRANSFORM);
            Assert.Equal("X.XG|.C.X|GXBX", Read(field));

            // A non-null result means the blast was accepted. After 0.18 s two chips in the bottom
            // row have turned, and the third, (3,0), turns by idle.
            Assert.NotNull(collector.DoReact());
            EngineLoop.RunFor(0.18f);
            Assert.Equal("X.XG|.C.X|XXXX", Read(field));
            RunIdle();
            Assert.Equal("X.XX|.C.X|XXXX", Read(field));
            // The new chip takes its slot's coordinates as its local position, e.g. slot (3,0) →
            // (3,0,0).
            Assert.Equal(new Vector3(3f, 0f, 0f), field.GetSlot(3, 0).Chip.Transform.localPosition);
            Assert.Contains("PlayOneShot: Chips/CollectorChip", Log);
            Assert.DoesNotContain("Exception", Log);
        }

        [Fact]
        public void SprayTurnsOneSuitableChipAfterItsFlightWhileCrumplingAndPlaysSmokeAtItself()
        {
            SquareField field = CreateField("RSX", "XGX");
            RegisterSmokeProbe();
            Chip spray = field.GetSlot(1, 0).Chip;

            // The loop is not run to idle, so the spray can be checked mid-flight.
            Destroy(field, 0, 0, EChipDestroyType.MATCH_NEAR, false);
            EngineLoop.RunFor(0.25f);
            Assert.Equal(".SX|XGX", Read(field));
            // Between 0.5 and 0.9 scale means the spray is still crumpling. At this point G at
            // (1,1) has not turned yet.
            Assert.InRange(spray.Transform.localScale.x, 0.5f, 0.9f);

            RunIdle();
            Assert.Equal(".SX|XXX", Read(field));
            Assert.Equal(Vector3.one, spray.Transform.localScale);
            Assert.Equal(new Vector3(1f, 1f, 0f), field.GetSlot(1, 1).Chip.Transform.localPosition);
            // Exactly one smoke effect, played at the spray's own position.
            Assert.Equal(new List<Vector3> { spray.Transform.position }, SmokeProbe.Positions);
            Assert.Contains("PlayOneShot: Chips/SprayChip", Log);
            Assert.DoesNotContain("Exception", Log);
        }

        [Fact]
        public void LockedChipsIgnoreDestroysAndBlasts()
        {
            // The collector (1,0), the spray (3,0) and N (2,1) all touch the R at (2,0). Locking
            // them should make the destroy trigger nothing.
            SquareField field = CreateField("GCRSG", "BBNBB");
            Chip[] chips = { field.GetSlot(1, 0).Chip, field.GetSlot(3, 0).Chip, field.GetSlot(2, 1).Chip };
            foreach (Chip chip in chips)
            {
                ((ILockable)chip).Lock();
            }

            Destroy(field, 2, 0, EChipDestroyType.MATCH);

            Assert.Null(((IBlastReaction)chips[0]).DoReact());
            Assert.Null(((IBlastReaction)chips[1]).DoReact());
            RunIdle();
            Assert.Equal("GC.SG|BBNBB", Read(field));
            Assert.DoesNotContain("PlayOneShot", Log);
        }

        [Theory]
        [InlineData("RRRRRRCGBG", 'R', "RRRRRRCXXX")]
        [InlineData("XXXXXXCGBG", 'X', "XXXXXXCXXX")]
        [InlineData("RRRRRRCGBR", 'R', "RRRRRRCXXR")]
        [InlineData("SSSSSSSSSG", 'S', "SSSSSSSSSX")]
        public void UnsuitableChipsAreLeftAlone(string _layout, char _listed, string _expected)
        {
            SquareField field = CreateField(_layout);
            foreach (string path in new[] { "Settings/CollectorChipSettings", "Settings/SprayChipSettings" })
            {
                List<string> assetIds = new List<string> { GameAssets.ASSET_IDS['R'], GameAssets.ASSET_IDS['G'], GameAssets.ASSET_IDS['B'], GameAssets.ASSET_IDS[_listed] };
                SceneLoader.SetField(Resources.Load(path), "m_suitableChipAssetIds", assetIds);
            }
            Chip[] before = Chips(field);
            int index = _layout.IndexOfAny(new[] { 'C', 'S' });
            SceneLoader.SetField(before[index], "m_color", EColor.RED);

            // The collector is blasted four times and the spray once.
            Blast(before[index], _layout[index] == 'C' ? 4 : 1);

            Assert.Equal(_expected, Read(field));
            Chip[] after = Chips(field);
            for (int i = 0; i < _layout.Length; i++)
            {
                // Unchanged letters must keep the very same chip instance. Changed ones must be
                // new objects.
                Assert.Equal(_layout[i] == _expected[i], ReferenceEquals(before[i], after[i]));
            }
            Assert.DoesNotContain("Exception", Log);
        }

        [Theory]
        [InlineData(4, new[] { 0, 1, 2, 3, 3, 1 })]
        [InlineData(3, new[] { 0, 0, 1, 2, 2, 0 })]
        [InlineData(-1, null)]
        public void CollectorSpriteFollowsItsCounterFromZeroToThree(int _spriteCount, int[] _expected)
        {
            GameAssets.Register();
            SquareField field = GameAssets.CreateField(new[] { "XCX" });
            Chip collector = field.GetSlot(1, 0).Chip;
            Sprite[] sprites = null;
            if (_spriteCount >= 0)
            {
                sprites = new Sprite[_spriteCount];
                for (int i = 0; i < _spriteCount; i++)
                {
                    sprites[i] = Sprite.Create(new Texture2D(1, 1), new Rect(0f, 0f, 1f, 1f), new Vector2(0.5f, 0.5f));
                }
            }
            SceneLoader.SetField(collector, "m_spriteArray", sprites);
            EngineLoop.Step(1f / 60f);

            for (int i = 0; i < 6; i++)
            {
                Assert.Same(sprites == null ? null : sprites[_expected[i]], collector.GetSpriteRenderer().sprite);
                Blast(collector, 1);
            }
            Assert.DoesNotContain("Exception", Log);
        }

        [Fact]
        public void OtherChipsAreFoundReplacedAndDestroyedLikeAnyChip()
        {
            // Nine chip types placed across row 0 of a nine-wide field, with N below at (1,1).
            Type[] types = { typeof(SimpleChip), typeof(HorizontalLineBombChip), typeof(VerticalLineBombChip), typeof(DiagonalCrossBombChip), typeof(SquareBombChip), typeof(MagnetChip), typeof(RainbowChip), typeof(SplashChip), typeof(VesselChip) };
            SquareField field = CreateField(".........", ".N.......");
            IContentServiceProvider contentServiceProvider = Singleton<ServiceLocator>.Instance.ContentServiceProvider;
            for (int i = 0; i < types.Length; i++)
            {
                GameObject prefab = new GameObject(types[i].Name);
                prefab.SetActive(false);
                SceneLoader.SetField(prefab.AddComponent(types[i]), "m_assetId", types[i].Name);
                Resources.Register(types[i].Name, prefab);
                field.SetChip(field.GetSlot(i, 0), contentServiceProvider.Create<Chip>(types[i].Name, true));
            }
            Chip[] chips = Chips(field);

            List<Chip> found = new List<Chip>();
            // The filter drops the neighbor chip, so the expected result is the nine row-0 chips
            // in order.
            Assert.True(field.FillEntityList(found, _chip => _chip.GetType() != typeof(NeighborChip)));
            Assert.Equal(new List<Chip>(chips).GetRange(0, 9), found);

            field.DoChipReplace(chips[0], contentServiceProvider.Create<Chip>("Chips/SimpleChipRed", true), EChipReplaceType.SPRAY_CHIP);
            int callbacks = 0;
            // The destroy is delayed 0.5 s, yet the chip must be locked at once. The callback must
            // run exactly once.
            field.DoChipDestroy(chips[1], EChipDestroyType.TRANSFORM, () => callbacks++, 0.5f);
            Assert.True(((ILockable)chips[1]).IsLocked);
            RunIdle();

            // The replaced chip reads R, the destroyed one ".", and the rest "?".
            Assert.Equal("R.???????|.........", Read(field));
            Assert.True(chips[0] == null && chips[1] == null);
            Assert.Equal(1, callbacks);
            Assert.DoesNotContain("Exception", Log);
        }

        /// <summary>
        /// Stands in for the smoke effect. It records where it was played, then destroys itself
        /// straight away.
        /// </summary>
        private sealed class SmokeProbe : Effect
        {
            public static readonly List<Vector3> Positions = new List<Vector3>();

            public override void Play()
            {
                Positions.Add(Transform.position);
                ContentServiceProvider.Destroy(this, false);
            }
        }

        private static void RegisterSmokeProbe()
        {
            // Positions is static, so it is cleared before each use.
            SmokeProbe.Positions.Clear();
            // Registered under the smoke asset id, so the spray's smoke request creates this
            // probe.
            GameObject prefab = new GameObject(GameAssets.SMOKE_EFFECT_ASSET_ID);
            prefab.SetActive(false);
            prefab.AddComponent<SmokeProbe>();
            Resources.Register(GameAssets.SMOKE_EFFECT_ASSET_ID, prefab);
        }

        private static SquareField CreateField(params string[] _layout)
        {
            GameAssets.Register();
            return GameAssets.CreateField(_layout);
        }

        private static void Destroy(SquareField _field, int _x, int _y, EChipDestroyType _type, bool _runIdle = true)
        {
            _field.DoChipDestroy(_field.GetSlot(_x, _y).Chip, _type, null, 0f);
            if (_runIdle)
            {
                RunIdle();
            }
        }

        /// <summary>
        /// The loop runs to idle after each blast, so every reaction completes before the next one.
        /// </summary>
        private static void Blast(Chip _chip, int _count)
        {
            for (int i = 0; i < _count; i++)
            {
                ((IBlastReaction)_chip).DoReact();
                RunIdle();
            }
        }

        private static void RunIdle()
        {
            Assert.True(EngineLoop.RunUntil(() => EngineLoop.IsIdle, 30f));
        }

        private static Chip[] Chips(SquareField _field)
        {
            // Row-major order: index i maps to (i % Width, i / Width); for example, width 10 and i
            // = 6 → (6, 0).
            Chip[] chips = new Chip[_field.Width * _field.Height];
            for (int i = 0; i < chips.Length; i++)
            {
                chips[i] = _field.GetSlot(i % _field.Width, i / _field.Width).Chip;
            }
            return chips;
        }

        private static string Read(SquareField _field)
        {
            return string.Join("|", GameAssets.ReadField(_field));
        }
    }
}
