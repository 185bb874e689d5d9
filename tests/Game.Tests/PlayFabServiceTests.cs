/*
 * Drives PlayFabHelper.Service against PlayFabServerStandIn, which records the name of each call
 * it receives in Calls and can be set with title data or made to fail. Each test initializes the
 * helper, queues requests, and advances EngineLoop either by a time span or until a condition
 * holds. It then checks the call names, the result types delivered, the errors and the log text.
 * Together the tests cover sign-in, sending requests one at a time about a second apart, retries,
 * handling while signed out, and routing by request type.
 */
using System.Collections.Generic;
using System.Linq;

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
            // The 10f caps how long the loop runs if the title data never arrives.
            EngineLoop.RunUntil(() => delivered != null, 10f);

            Assert.True(PlayFabHelper.Service.IsClientLoggedIn);
            Assert.Equal("Value", ((GetTitleDataResult)delivered).Data["Key"]);
        }

        [Fact]
        public void SendsOneRequestAtATimeInCallOrderAnIntervalApart()
        {
            PlayFabHelper.Initialize();
            PlayFabService service = PlayFabHelper.Service;
            List<PlayFabResultCommon> delivered = new List<PlayFabResultCommon>();

            service.Login(new LoginWithCustomIDRequest(), delivered.Add);
            service.GetTime(new GetTimeRequest(), delivered.Add);
            service.GetTitleNews(new GetTitleNewsRequest(), delivered.Add);

            // The first queued request goes out at once, before any loop time passes; the other
            // two wait.
            Assert.Equal(new[] { "LoginWithCustomID" }, PlayFabServerStandIn.Calls);
            // Traced: at 0.95 only the login has gone; by 1.05 GetTime follows; at 1.95 there are
            // still two; by 2.05 GetTitleNews goes. Each send is about one second after the
            // previous one.
            EngineLoop.RunFor(0.95f);
            Assert.Single(PlayFabServerStandIn.Calls);
            EngineLoop.RunFor(0.1f);
            Assert.Equal(new[] { "LoginWithCustomID", "GetTime" }, PlayFabServerStandIn.Calls);
            EngineLoop.RunFor(0.9f);
            Assert.Equal(2, PlayFabServerStandIn.Calls.Count);
            EngineLoop.RunFor(0.1f);
            Assert.Equal(new[] { "LoginWithCustomID", "GetTime", "GetTitleNews" }, PlayFabServerStandIn.Calls);
            // Results come back in the same order as the calls.
            Assert.Equal(new[] { typeof(LoginResult), typeof(GetTimeResult), typeof(GetTitleNewsResult) }, delivered.Select(_result => _result.GetType()));
        }

        [Theory]
        [InlineData(PlayFabErrorCode.ServiceUnavailable, 3, 3f)]
        [InlineData(PlayFabErrorCode.Unknown, 1, 0f)]
        public void RetriesOnlyAListedCodeUntilTheAttemptsRunOutThenReportsTheErrorOnce(PlayFabErrorCode _code, int _calls, float _lastSend)
        {
            // Ten queued failures outnumber the attempts, so every attempt fails.
            PlayFabServerStandIn.FailNext(10, _code);
            PlayFabHelper.Initialize();
            List<PlayFabError> errors = new List<PlayFabError>();
            bool isResult = false;

            // Traced: ServiceUnavailable is retried, giving three calls with the error reported
            // near 3 seconds. Unknown is not retried, giving one call with the error at once.
            IPlayFabOperation operation = PlayFabHelper.Service.Login(new LoginWithCustomIDRequest(), _result => isResult = true, errors.Add);
            EngineLoop.RunUntil(() => errors.Count > 0, 10f);

            // The error is reported within 0.1 of the time given as _lastSend.
            Assert.InRange(Time.realtimeSinceStartup, _lastSend, _lastSend + 0.1f);
            // Running three more seconds shows nothing further is sent once the error is reported.
            EngineLoop.RunFor(3f);
            Assert.Equal(_calls, PlayFabServerStandIn.Calls.Count);
            Assert.Equal(_code, Assert.Single(errors).Error);
            Assert.False(isResult);
            Assert.True(operation.IsFinished);
        }

        [Fact]
        public void CallWhileSignedOutGivesNullAndSendsNothing()
        {
            PlayFabHelper.Initialize();
            bool isCalled = false;
            // Starts as a non-null result so that the null check proves the callback really
            // received null.
            PlayFabResultCommon delivered = new GetTimeResult();

            PlayFabHelper.Service.GetTime(new GetTimeRequest(), _result => { isCalled = true; delivered = _result; });
            // No login was made, so the request is answered without reaching the server.
            EngineLoop.RunFor(0.1f);

            Assert.True(isCalled);
            Assert.Null(delivered);
            Assert.Empty(PlayFabServerStandIn.Calls);
            Assert.Contains("You need to login.", Log);
        }

        [Fact]
        public void RegistrationAndRecoveryEmailAreSentWhileSignedOut()
        {
            PlayFabHelper.Initialize();
            List<PlayFabResultCommon> delivered = new List<PlayFabResultCommon>();

            // Recovery email and registration go out even though nobody is signed in.
            PlayFabHelper.Service.SendAccountRecoveryEmail(new SendAccountRecoveryEmailRequest(), delivered.Add);
            PlayFabHelper.Service.RegisterPlayFabUser(new RegisterPlayFabUserRequest(), delivered.Add);
            EngineLoop.RunUntil(() => delivered.Count == 2, 5f);

            Assert.Equal(new[] { "SendAccountRecoveryEmail", "RegisterPlayFabUser" }, PlayFabServerStandIn.Calls);
            Assert.IsType<SendAccountRecoveryEmailResult>(delivered[0]);
            Assert.IsType<RegisterPlayFabUserResult>(delivered[1]);
            // A successful registration leaves the client signed in.
            Assert.True(PlayFabHelper.Service.IsClientLoggedIn);
        }

        [Fact]
        public void RoutesSignInAndLinkRequestsByTheirType()
        {
            PlayFabHelper.Initialize();
            List<PlayFabResultCommon> delivered = new List<PlayFabResultCommon>();

            // The request's type picks the server call: an email sign-in becomes
            // LoginWithEmailAddress, and a Kongregate link becomes LinkKongregate.
            PlayFabHelper.Service.Login(new LoginWithEmailAddressRequest(), delivered.Add);
            PlayFabHelper.Service.Link(new LinkKongregateAccountRequest(), delivered.Add);
            EngineLoop.RunUntil(() => delivered.Count == 2, 5f);

            Assert.Equal(new[] { "LoginWithEmailAddress", "LinkKongregate" }, PlayFabServerStandIn.Calls);
            Assert.IsType<LoginResult>(delivered[0]);
            Assert.IsType<LinkKongregateAccountResult>(delivered[1]);
        }

        [Fact]
        public void UnknownRequestLogsInvalidAndAnswersNull()
        {
            PlayFabHelper.Initialize();
            bool isCalled = false;
            PlayFabResultCommon delivered = new GetTimeResult();

            // Signing in first means the null answer comes from the request type, not from being
            // signed out.
            PlayFabHelper.Service.Login(new LoginWithCustomIDRequest());
            // GetTimeRequest is not a link request, so Link cannot route it.
            IPlayFabOperation operation = PlayFabHelper.Service.Link(new GetTimeRequest(), _result => { isCalled = true; delivered = _result; });
            EngineLoop.RunUntil(() => operation.IsFinished, 5f);

            Assert.True(isCalled);
            Assert.Null(delivered);
            Assert.Contains("Invalid request.", Log);
            // Only the sign-in reached the server; the invalid request was never sent.
            Assert.Equal(new[] { "LoginWithCustomID" }, PlayFabServerStandIn.Calls);
        }

        [Fact]
        public void DataCallReachesTheCallOfItsNameAndBringsItsResultBack()
        {
            PlayFabHelper.Initialize();
            PlayFabResultCommon delivered = null;

            PlayFabHelper.Service.Login(new LoginWithCustomIDRequest());
            // The data call is named by its request and reaches GetUserData after the login.
            PlayFabHelper.Service.GetUserData(new GetUserDataRequest(), _result => delivered = _result);
            EngineLoop.RunUntil(() => delivered != null, 5f);

            Assert.Equal(new[] { "LoginWithCustomID", "GetUserData" }, PlayFabServerStandIn.Calls);
            Assert.IsType<GetUserDataResult>(delivered);
        }
    }
}
