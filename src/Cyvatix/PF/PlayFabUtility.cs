/*
 * Routes a PlayFab client request, passed as the base type PlayFabRequestCommon, to the
 * PlayFabClientAPI call that matches its runtime type. The methods are grouped by operation: ID
 * lookup, account linking, account unlinking, event writing, login and registration. Each public
 * method tests the request against a fixed chain of request classes and forwards it together with
 * the caller's error callback. Most methods wrap the typed success result in a lambda and pass it
 * on as PlayFabResultCommon through SafeInvoke, so each operation exposes one callback signature.
 * Login and WriteEvent pass their typed callbacks straight through. Results arrive later through
 * the callbacks, not as return values.
 */
using PlayFab;
using PlayFab.ClientModels;
using PlayFab.SharedModels;
using System;
using UnityEngine;

namespace Cyvatix.PF
{
    /// <summary>
    /// Holds no state; every method is static and only dispatches, so calls may come in any order.
    /// The one exception is WriteEvent, which makes no PlayFab call and reports null unless a
    /// client is logged in.
    /// </summary>
    internal static class PlayFabUtility
    {
        /// <summary>
        /// Maps platform IDs (Facebook, Game Center, generic, Google, Kongregate, Steam, Twitch) to
        /// PlayFab IDs, choosing the API call from the request's runtime type. The caller receives
        /// the typed result upcast to PlayFabResultCommon and must cast it back to the matching
        /// class; for example, a GetPlayFabIDsFromSteamIDsRequest yields a
        /// GetPlayFabIDsFromSteamIDsResult. A null request fails every is test and lands in the
        /// final else branch.
        /// </summary>
        public static void GetPlayFabIDs(PlayFabRequestCommon request, Action<PlayFabResultCommon> resultCallback, Action<PlayFabError> errorCallback)
        {
            // Each branch tests with is and then casts with as; the as cast cannot yield null here
            // because the is test has just passed for the same reference.
            if (request is GetPlayFabIDsFromFacebookIDsRequest)
            {
                GetPlayFabIDsFromFacebookIDsRequest targetRequest = request as GetPlayFabIDsFromFacebookIDsRequest;
                // The error callback is handed to PlayFab unchanged, so a failure skips SafeInvoke
                // and reaches the caller directly as a PlayFabError.
                PlayFabClientAPI.GetPlayFabIDsFromFacebookIDs
                (
                    targetRequest,
                    (GetPlayFabIDsFromFacebookIDsResult result) =>
                    {
                        // This lambda is what PlayFab receives as its success callback, so it is
                        // never null even when resultCallback is; SafeInvoke then drops the result
                        // if the caller gave no callback.
                        SafeInvoke(resultCallback, result);
                    },
                    errorCallback
                );
            }
            else if (request is GetPlayFabIDsFromGameCenterIDsRequest)
            {
                GetPlayFabIDsFromGameCenterIDsRequest targetRequest = request as GetPlayFabIDsFromGameCenterIDsRequest;
                PlayFabClientAPI.GetPlayFabIDsFromGameCenterIDs
                (
                    targetRequest,
                    (GetPlayFabIDsFromGameCenterIDsResult result) =>
                    {
                        // Same wrapper shape as the other branches: only the typed result class
                        // differs, and the caller sees it as PlayFabResultCommon.
                        SafeInvoke(resultCallback, result);
                    },
                    errorCallback
                );
            }
            else if (request is GetPlayFabIDsFromGenericIDsRequest)
            {
                GetPlayFabIDsFromGenericIDsRequest targetRequest = request as GetPlayFabIDsFromGenericIDsRequest;
                PlayFabClientAPI.GetPlayFabIDsFromGenericIDs
                (
                    targetRequest,
                    (GetPlayFabIDsFromGenericIDsResult result) =>
                    {
                        SafeInvoke(resultCallback, result);
                    },
                    errorCallback
                );
            }
            else if (request is GetPlayFabIDsFromGoogleIDsRequest)
            {
                GetPlayFabIDsFromGoogleIDsRequest targetRequest = request as GetPlayFabIDsFromGoogleIDsRequest;
                PlayFabClientAPI.GetPlayFabIDsFromGoogleIDs
                (
                    targetRequest,
                    (GetPlayFabIDsFromGoogleIDsResult result) =>
                    {
                        SafeInvoke(resultCallback, result);
                    },
                    errorCallback
                );
            }
            else if (request is GetPlayFabIDsFromKongregateIDsRequest)
            {
                GetPlayFabIDsFromKongregateIDsRequest targetRequest = request as GetPlayFabIDsFromKongregateIDsRequest;
                PlayFabClientAPI.GetPlayFabIDsFromKongregateIDs
                (
                    targetRequest,
                    (GetPlayFabIDsFromKongregateIDsResult result) =>
                    {
                        SafeInvoke(resultCallback, result);
                    },
                    errorCallback
                );
            }
            else if (request is GetPlayFabIDsFromSteamIDsRequest)
            {
                GetPlayFabIDsFromSteamIDsRequest targetRequest = request as GetPlayFabIDsFromSteamIDsRequest;
                PlayFabClientAPI.GetPlayFabIDsFromSteamIDs
                (
                    targetRequest,
                    (GetPlayFabIDsFromSteamIDsResult result) =>
                    {
                        SafeInvoke(resultCallback, result);
                    },
                    errorCallback
                );
            }
            else if (request is GetPlayFabIDsFromTwitchIDsRequest)
            {
                GetPlayFabIDsFromTwitchIDsRequest targetRequest = request as GetPlayFabIDsFromTwitchIDsRequest;
                PlayFabClientAPI.GetPlayFabIDsFromTwitchIDs
                (
                    targetRequest,
                    (GetPlayFabIDsFromTwitchIDsResult result) =>
                    {
                        SafeInvoke(resultCallback, result);
                    },
                    errorCallback
                );
            }
            else
            {
                // An unrecognised or null request still completes: the error is logged and
                // resultCallback receives null, but errorCallback is never called, so callers must
                // treat a null result as a failure.
                Debug.LogError("Invalid request.");
                // Going through SafeInvoke keeps the null-callback guard on this fallback path as
                // well.
                SafeInvoke(resultCallback, null);
            }
        }

        /// <summary>
        /// Links one more identity (Android or iOS device ID, custom ID, or a Facebook, Game
        /// Center, Google, Kongregate, Steam, Twitch or Windows Hello account) to the current
        /// player account. Dispatch and fallback work as in GetPlayFabIDs. The result passed on is
        /// the specific Link result class for that identity, upcast to PlayFabResultCommon.
        /// </summary>
        public static void Link(PlayFabRequestCommon request, Action<PlayFabResultCommon> resultCallback, Action<PlayFabError> errorCallback)
        {
            if (request is LinkAndroidDeviceIDRequest)
            {
                LinkAndroidDeviceIDRequest targetRequest = request as LinkAndroidDeviceIDRequest;
                PlayFabClientAPI.LinkAndroidDeviceID
                (
                    targetRequest,
                    (LinkAndroidDeviceIDResult result) =>
                    {
                        SafeInvoke(resultCallback, result);
                    },
                    errorCallback
                );
            }
            else if (request is LinkCustomIDRequest)
            {
                LinkCustomIDRequest targetRequest = request as LinkCustomIDRequest;
                PlayFabClientAPI.LinkCustomID
                (
                    targetRequest,
                    (LinkCustomIDResult result) =>
                    {
                        SafeInvoke(resultCallback, result);
                    },
                    errorCallback
                );
            }
            else if (request is LinkFacebookAccountRequest)
            {
                LinkFacebookAccountRequest targetRequest = request as LinkFacebookAccountRequest;
                PlayFabClientAPI.LinkFacebookAccount
                (
                    targetRequest,
                    (LinkFacebookAccountResult result) =>
                    {
                        SafeInvoke(resultCallback, result);
                    },
                    errorCallback
                );
            }
            else if (request is LinkGameCenterAccountRequest)
            {
                LinkGameCenterAccountRequest targetRequest = request as LinkGameCenterAccountRequest;
                PlayFabClientAPI.LinkGameCenterAccount
                (
                    targetRequest,
                    (LinkGameCenterAccountResult result) =>
                    {
                        SafeInvoke(resultCallback, result);
                    },
                    errorCallback
                );
            }
            else if (request is LinkGoogleAccountRequest)
            {
                LinkGoogleAccountRequest targetRequest = request as LinkGoogleAccountRequest;
                PlayFabClientAPI.LinkGoogleAccount
                (
                    targetRequest,
                    (LinkGoogleAccountResult result) =>
                    {
                        SafeInvoke(resultCallback, result);
                    },
                    errorCallback
                );
            }
            else if (request is LinkIOSDeviceIDRequest)
            {
                LinkIOSDeviceIDRequest targetRequest = request as LinkIOSDeviceIDRequest;
                PlayFabClientAPI.LinkIOSDeviceID
                (
                    targetRequest,
                    (LinkIOSDeviceIDResult result) =>
                    {
                        SafeInvoke(resultCallback, result);
                    },
                    errorCallback
                );
            }
            else if (request is LinkKongregateAccountRequest)
            {
                LinkKongregateAccountRequest targetRequest = request as LinkKongregateAccountRequest;
                // The Kongregate and Twitch API calls are named LinkKongregate and LinkTwitch,
                // without the Account suffix that their request and result classes carry.
                PlayFabClientAPI.LinkKongregate
                (
                    targetRequest,
                    (LinkKongregateAccountResult result) =>
                    {
                        SafeInvoke(resultCallback, result);
                    },
                    errorCallback
                );
            }
            else if (request is LinkSteamAccountRequest)
            {
                LinkSteamAccountRequest targetRequest = request as LinkSteamAccountRequest;
                PlayFabClientAPI.LinkSteamAccount
                (
                    targetRequest,
                    (LinkSteamAccountResult result) =>
                    {
                        SafeInvoke(resultCallback, result);
                    },
                    errorCallback
                );
            }
            else if (request is LinkTwitchAccountRequest)
            {
                LinkTwitchAccountRequest targetRequest = request as LinkTwitchAccountRequest;
                PlayFabClientAPI.LinkTwitch
                (
                    targetRequest,
                    (LinkTwitchAccountResult result) =>
                    {
                        SafeInvoke(resultCallback, result);
                    },
                    errorCallback
                );
            }
            else if (request is LinkWindowsHelloAccountRequest)
            {
                LinkWindowsHelloAccountRequest targetRequest = request as LinkWindowsHelloAccountRequest;
                // Windows Hello is the one case whose success type is
                // LinkWindowsHelloAccountResponse rather than a Result class, so callers casting
                // the result must use that name.
                PlayFabClientAPI.LinkWindowsHello
                (
                    targetRequest,
                    (LinkWindowsHelloAccountResponse result) =>
                    {
                        SafeInvoke(resultCallback, result);
                    },
                    errorCallback
                );
            }
            else
            {
                // Same fallback as GetPlayFabIDs: log the error and report a null result through
                // SafeInvoke.
                Debug.LogError("Invalid request.");
                SafeInvoke(resultCallback, null);
            }
        }

        /// <summary>
        /// Mirrors Link for the same ten identity kinds: each request class goes to its Unlink
        /// call, and the result is upcast to PlayFabResultCommon. Anything else, null included,
        /// gets the logged error and a null result.
        /// </summary>
        public static void Unlink(PlayFabRequestCommon request, Action<PlayFabResultCommon> resultCallback, Action<PlayFabError> errorCallback)
        {
            if (request is UnlinkAndroidDeviceIDRequest)
            {
                UnlinkAndroidDeviceIDRequest targetRequest = request as UnlinkAndroidDeviceIDRequest;
                PlayFabClientAPI.UnlinkAndroidDeviceID
                (
                    targetRequest,
                    (UnlinkAndroidDeviceIDResult result) =>
                    {
                        SafeInvoke(resultCallback, result);
                    },
                    errorCallback
                );
            }
            else if (request is UnlinkCustomIDRequest)
            {
                UnlinkCustomIDRequest targetRequest = request as UnlinkCustomIDRequest;
                PlayFabClientAPI.UnlinkCustomID
                (
                    targetRequest,
                    (UnlinkCustomIDResult result) =>
                    {
                        SafeInvoke(resultCallback, result);
                    },
                    errorCallback
                );
            }
            else if (request is UnlinkFacebookAccountRequest)
            {
                UnlinkFacebookAccountRequest targetRequest = request as UnlinkFacebookAccountRequest;
                PlayFabClientAPI.UnlinkFacebookAccount
                (
                    targetRequest,
                    (UnlinkFacebookAccountResult result) =>
                    {
                        SafeInvoke(resultCallback, result);
                    },
                    errorCallback
                );
            }
            else if (request is UnlinkGameCenterAccountRequest)
            {
                UnlinkGameCenterAccountRequest targetRequest = request as UnlinkGameCenterAccountRequest;
                PlayFabClientAPI.UnlinkGameCenterAccount
                (
                    targetRequest,
                    (UnlinkGameCenterAccountResult result) =>
                    {
                        SafeInvoke(resultCallback, result);
                    },
                    errorCallback
                );
            }
            else if (request is UnlinkGoogleAccountRequest)
            {
                UnlinkGoogleAccountRequest targetRequest = request as UnlinkGoogleAccountRequest;
                PlayFabClientAPI.UnlinkGoogleAccount
                (
                    targetRequest,
                    (UnlinkGoogleAccountResult result) =>
                    {
                        SafeInvoke(resultCallback, result);
                    },
                    errorCallback
                );
            }
            else if (request is UnlinkIOSDeviceIDRequest)
            {
                UnlinkIOSDeviceIDRequest targetRequest = request as UnlinkIOSDeviceIDRequest;
                PlayFabClientAPI.UnlinkIOSDeviceID
                (
                    targetRequest,
                    (UnlinkIOSDeviceIDResult result) =>
                    {
                        SafeInvoke(resultCallback, result);
                    },
                    errorCallback
                );
            }
            else if (request is UnlinkKongregateAccountRequest)
            {
                UnlinkKongregateAccountRequest targetRequest = request as UnlinkKongregateAccountRequest;
                PlayFabClientAPI.UnlinkKongregate
                (
                    targetRequest,
                    (UnlinkKongregateAccountResult result) =>
                    {
                        SafeInvoke(resultCallback, result);
                    },
                    errorCallback
                );
            }
            else if (request is UnlinkSteamAccountRequest)
            {
                UnlinkSteamAccountRequest targetRequest = request as UnlinkSteamAccountRequest;
                PlayFabClientAPI.UnlinkSteamAccount
                (
                    targetRequest,
                    (UnlinkSteamAccountResult result) =>
                    {
                        SafeInvoke(resultCallback, result);
                    },
                    errorCallback
                );
            }
            else if (request is UnlinkTwitchAccountRequest)
            {
                UnlinkTwitchAccountRequest targetRequest = request as UnlinkTwitchAccountRequest;
                PlayFabClientAPI.UnlinkTwitch
                (
                    targetRequest,
                    (UnlinkTwitchAccountResult result) =>
                    {
                        SafeInvoke(resultCallback, result);
                    },
                    errorCallback
                );
            }
            else if (request is UnlinkWindowsHelloAccountRequest)
            {
                UnlinkWindowsHelloAccountRequest targetRequest = request as UnlinkWindowsHelloAccountRequest;
                PlayFabClientAPI.UnlinkWindowsHello
                (
                    targetRequest,
                    (UnlinkWindowsHelloAccountResponse result) =>
                    {
                        SafeInvoke(resultCallback, result);
                    },
                    errorCallback
                );
            }
            else
            {
                Debug.LogError("Invalid request.");
                SafeInvoke(resultCallback, null);
            }
        }

        /// <summary>
        /// Sends a character, player or title event. The login check comes first, so while no
        /// client is logged in the request type is never examined and resultCallback receives null
        /// without any PlayFab call. On both the not-logged-in and unknown-request paths,
        /// errorCallback is never used.
        /// </summary>
        public static void WriteEvent(PlayFabRequestCommon request, Action<WriteEventResponse> resultCallback, Action<PlayFabError> errorCallback)
        {
            // IsClientLoggedIn is answered on the client from its stored session state, before any
            // request is sent.
            if (PlayFabClientAPI.IsClientLoggedIn() == true)
            {
                // The typed callbacks go straight to PlayFab because all three event calls already
                // report WriteEventResponse, so no wrapping lambda is needed.
                if (request is WriteClientCharacterEventRequest)
                {
                    WriteClientCharacterEventRequest targetRequest = request as WriteClientCharacterEventRequest;
                    PlayFabClientAPI.WriteCharacterEvent(targetRequest, resultCallback, errorCallback);
                }
                else if (request is WriteClientPlayerEventRequest)
                {
                    WriteClientPlayerEventRequest targetRequest = request as WriteClientPlayerEventRequest;
                    PlayFabClientAPI.WritePlayerEvent(targetRequest, resultCallback, errorCallback);
                }
                else if (request is WriteTitleEventRequest)
                {
                    WriteTitleEventRequest targetRequest = request as WriteTitleEventRequest;
                    PlayFabClientAPI.WriteTitleEvent(targetRequest, resultCallback, errorCallback);
                }
                else
                {
                    Debug.LogError("Invalid request.");
                    // The callback is checked by hand here because SafeInvoke takes the common
                    // result type, not WriteEventResponse.
                    if (resultCallback != null)
                    {
                        resultCallback(null);
                    }
                }
            }
            else
            {
                // Not being logged in produces only a warning plus a null result, the same
                // callback shape as an unknown request, so a caller cannot tell the two apart from
                // the callback alone.
                Debug.LogWarning("Must be logged in to call this method Unlink.");
                if (resultCallback != null)
                {
                    resultCallback(null);
                }
            }
        }

        /// <summary>
        /// Signs in with one of twelve identity kinds, passing both callbacks to PlayFab unchanged
        /// because every login call already reports LoginResult. There is no else branch, so a null
        /// or unrecognised request is ignored silently: neither callback is called and nothing is
        /// logged.
        /// </summary>
        public static void Login(PlayFabRequestCommon request, Action<LoginResult> resultCallback, Action<PlayFabError> errorCallback)
        {
            if (request is LoginWithAndroidDeviceIDRequest)
            {
                LoginWithAndroidDeviceIDRequest targetRequest = request as LoginWithAndroidDeviceIDRequest;
                // Unlike the wrapped methods, resultCallback is neither wrapped nor null-checked
                // here; PlayFab receives it exactly as given.
                PlayFabClientAPI.LoginWithAndroidDeviceID(targetRequest, resultCallback, errorCallback);
            }
            else if (request is LoginWithCustomIDRequest)
            {
                LoginWithCustomIDRequest targetRequest = request as LoginWithCustomIDRequest;
                PlayFabClientAPI.LoginWithCustomID(targetRequest, resultCallback, errorCallback);
            }
            else if (request is LoginWithEmailAddressRequest)
            {
                LoginWithEmailAddressRequest targetRequest = request as LoginWithEmailAddressRequest;
                PlayFabClientAPI.LoginWithEmailAddress(targetRequest, resultCallback, errorCallback);
            }
            else if (request is LoginWithFacebookRequest)
            {
                LoginWithFacebookRequest targetRequest = request as LoginWithFacebookRequest;
                PlayFabClientAPI.LoginWithFacebook(targetRequest, resultCallback, errorCallback);
            }
            else if (request is LoginWithGameCenterRequest)
            {
                LoginWithGameCenterRequest targetRequest = request as LoginWithGameCenterRequest;
                PlayFabClientAPI.LoginWithGameCenter(targetRequest, resultCallback, errorCallback);
            }
            else if (request is LoginWithGoogleAccountRequest)
            {
                LoginWithGoogleAccountRequest targetRequest = request as LoginWithGoogleAccountRequest;
                PlayFabClientAPI.LoginWithGoogleAccount(targetRequest, resultCallback, errorCallback);
            }
            else if (request is LoginWithIOSDeviceIDRequest)
            {
                LoginWithIOSDeviceIDRequest targetRequest = request as LoginWithIOSDeviceIDRequest;
                PlayFabClientAPI.LoginWithIOSDeviceID(targetRequest, resultCallback, errorCallback);
            }
            else if (request is LoginWithKongregateRequest)
            {
                LoginWithKongregateRequest targetRequest = request as LoginWithKongregateRequest;
                PlayFabClientAPI.LoginWithKongregate(targetRequest, resultCallback, errorCallback);
            }
            else if (request is LoginWithPlayFabRequest)
            {
                LoginWithPlayFabRequest targetRequest = request as LoginWithPlayFabRequest;
                PlayFabClientAPI.LoginWithPlayFab(targetRequest, resultCallback, errorCallback);
            }
            else if (request is LoginWithSteamRequest)
            {
                LoginWithSteamRequest targetRequest = request as LoginWithSteamRequest;
                PlayFabClientAPI.LoginWithSteam(targetRequest, resultCallback, errorCallback);
            }
            else if (request is LoginWithTwitchRequest)
            {
                LoginWithTwitchRequest targetRequest = request as LoginWithTwitchRequest;
                PlayFabClientAPI.LoginWithTwitch(targetRequest, resultCallback, errorCallback);
            }
            else if (request is LoginWithWindowsHelloRequest)
            {
                LoginWithWindowsHelloRequest targetRequest = request as LoginWithWindowsHelloRequest;
                PlayFabClientAPI.LoginWithWindowsHello(targetRequest, resultCallback, errorCallback);
            }
        }

        /// <summary>
        /// Creates a new account, either as a plain PlayFab user or through Windows Hello, with
        /// each result upcast to PlayFabResultCommon. A request of neither class is ignored with no
        /// callback and no log, unlike the fallback in Link and Unlink.
        /// </summary>
        public static void RegisterNewUser(PlayFabRequestCommon request, Action<PlayFabResultCommon> resultCallback, Action<PlayFabError> errorCallback)
        {
            if (request is RegisterPlayFabUserRequest)
            {
                RegisterPlayFabUserRequest targetRequest = request as RegisterPlayFabUserRequest;
                PlayFabClientAPI.RegisterPlayFabUser
                (
                    targetRequest,
                    (RegisterPlayFabUserResult result) =>
                    {
                        SafeInvoke(resultCallback, result);
                    },
                    errorCallback
                );
            }
            if (request is RegisterWithWindowsHelloRequest)
            {
                RegisterWithWindowsHelloRequest targetRequest = request as RegisterWithWindowsHelloRequest;
                // Windows Hello registration answers with a LoginResult, which reaches the caller
                // upcast like the other results. The caller must therefore cast to LoginResult,
                // not RegisterPlayFabUserResult.
                PlayFabClientAPI.RegisterWithWindowsHello
                (
                    targetRequest,
                    (LoginResult result) =>
                    {
                        SafeInvoke(resultCallback, result);
                    },
                    errorCallback
                );
            }
        }

        /// <summary>
        /// The single guard used by the common-result methods: it calls resultCallback with result,
        /// which is null on the fallback paths, and does nothing when no callback was given.
        /// Exceptions thrown inside the callback are not caught here.
        /// </summary>
        private static void SafeInvoke(Action<PlayFabResultCommon> resultCallback, PlayFabResultCommon result)
        {
            if (resultCallback != null)
            {
                resultCallback(result);
            }
        }
    } 
}
