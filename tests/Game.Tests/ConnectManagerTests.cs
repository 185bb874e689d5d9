using System.Collections.Generic;

using UnityEngine;
using Xunit;

using Game.Editions;
using PlayFab;

namespace Game.Tests
{
    public class ConnectManagerTests : EngineTest
    {
        /// <summary>
        /// "TRUE" gives true, so case is ignored. With no "DropBoosterEnable" entry (null row), the
        /// flag keeps its earlier value.
        /// </summary>
        [Theory]
        [InlineData("TRUE", false, true)]
        [InlineData("false", true, false)]
        [InlineData(null, true, true)]
        public void LoginReadsTheBoosterDropSwitch(string _value, bool _before, bool _expected)
        {
            EngineLoop.Boot();
            Edition.Data.IsBoosterCanDrop = _before;
            PlayFabServerStandIn.TitleData = new Dictionary<string, string>();
            if (_value != null)
            {
                PlayFabServerStandIn.TitleData["DropBoosterEnable"] = _value;
            }

            new GameObject("ConnectManager").AddComponent<ConnectManager>().LoginWithCustomID();
            // Sign-in and the title-data read finish only as the engine loop runs, so the test
            // runs it until idle, with 10 as the limit.
            EngineLoop.RunUntil(() => EngineLoop.IsIdle, 10f);

            // The title data is read only after sign-in, and always in that order.
            Assert.Equal(new[] { "LoginWithCustomID", "GetTitleData" }, PlayFabServerStandIn.Calls);
            Assert.Equal(_expected, Edition.Data.IsBoosterCanDrop);
        }

        [Theory]
        [InlineData(true, 1)]
        [InlineData(false, 2)]
        public void FailedSignInOrReadLogsCodeAndMessage(bool _isSignInFailed, int _calls)
        {
            EngineLoop.Boot();
            ConnectManager connectManager = new GameObject("ConnectManager").AddComponent<ConnectManager>();

            // A failed sign-in stops the flow before the title data is read, so only one call is
            // made.
            if (_isSignInFailed)
            {
                PlayFabServerStandIn.FailNext(1, PlayFabErrorCode.Unknown);
            }
            connectManager.LoginWithCustomID();
            // Armed only after the sign-in request has gone out, so the failure lands on the
            // title-data read, the second of two calls.
            if (!_isSignInFailed)
            {
                PlayFabServerStandIn.FailNext(1, PlayFabErrorCode.Unknown);
            }
            EngineLoop.RunUntil(() => EngineLoop.IsIdle, 10f);

            Assert.Equal(_calls, PlayFabServerStandIn.Calls.Count);
            Assert.Contains("Error: Unknown : The call failed with Unknown", Log);
            // On either failure the switch is never read.
            Assert.DoesNotContain("DropBooster value", Log);
        }
    }
}
