using System.Collections.Generic;

using UnityEngine;
using Xunit;

using Cyvatix.PF;
using PlayFab;
using PlayFab.ClientModels;
using PlayFab.SharedModels;

namespace Game.Tests
{
    public class PlayFabServiceTests : EngineTest
    {
        [Fact]
        public void SignsInThenDeliversTitleDataToItsCallback()
        {
            PlayFabServerStandIn.TitleData = new Dictionary<string, string> { { "Key", "Value" } };
            PlayFabHelper.Initialize();
            PlayFabResultCommon delivered = null;

            PlayFabHelper.Service.Login(new LoginWithCustomIDRequest { CustomId = "id", CreateAccount = true });
            PlayFabHelper.Service.GetTitleData(new GetTitleDataRequest { Keys = new List<string> { "Key" } }, _result => delivered = _result);
            EngineLoop.RunUntil(() => delivered != null, 10f);

            Assert.True(PlayFabHelper.Service.IsClientLoggedIn);
            Assert.Equal("Value", ((GetTitleDataResult)delivered).Data["Key"]);
        }
    }
}
