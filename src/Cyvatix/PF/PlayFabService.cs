/*
 * Queues PlayFab client requests and sends them one at a time, paced, from a single Unity
 * component that survives scene loads, then reports each outcome through callbacks given per call.
 * Every public wrapper builds a PlayFabOperation around a lambda that, for most calls, tests the
 * client session and then forwards the request to PlayFabClientAPI or PlayFabUtility; it hands the
 * operation to StartOperation and returns it. StartOperation enqueues it and starts UpdateRoutine
 * if none is running, and that coroutine dequeues, starts, moves each operation into the running
 * list and waits between starts. Update polls the running list each frame, sends finished
 * operations with a retryable error code back to the queue while under the attempt limit, and
 * otherwise stops them and calls the caller's error or result callback. The queue, the running
 * list and the coroutine handle are the state these steps share.
 */
using PlayFab;
using PlayFab.ClientModels;
using PlayFab.SharedModels;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Cyvatix.PF
{
    /// <summary>
    /// PlayFab 서비스.
    /// </summary>
    [DisallowMultipleComponent]
    public class PlayFabService : MonoBehaviour
    {
        /// <summary>외부에서 함수를 호출하면 바로 실행되는 대신에 큐에 쌓여서 순차적으로 호출됨. 업데이트 코루틴.</summary>
        private Coroutine _updateRoutine;

        /// <summary>외부에서 호출한 대기 중인 오퍼레이션 큐.</summary>
        private Queue<OperationInfo> _operationsQueue = new Queue<OperationInfo>();

        /// <summary>결과 대기 중인 오퍼레이션 리스트.</summary>
        private List<OperationInfo> _runningOperationsList = new List<OperationInfo>();


        /// <summary>
        /// Pairs one operation with the caller's two callbacks, so that Update can pick the right
        /// callback once the operation is done; on a retry this same instance is queued again, so
        /// the callbacks survive retries.
        /// </summary>
        private class OperationInfo
        {
            /// <summary>
            /// Drives every decision in Update and UpdateRoutine through IsDone, IsError,
            /// StartCounter, PlayFabError and PlayFabResult.
            /// </summary>
            private IPlayFabOperation _operation;
            /// <summary>
            /// May be null, since every wrapper defaults it to null; StartResultCallback checks it
            /// before calling.
            /// </summary>
            private Action<PlayFabResultCommon> _resultCallback;
            /// <summary>
            /// Reached only through StartErrorCallBack, once Update has decided not to retry; null
            /// is allowed.
            /// </summary>
            private Action<PlayFabError> _errorCallBack;


            /// <summary>
            /// Stores references only and validates nothing; the wrappers always pass a freshly
            /// built PlayFabOperation, and a null operation would throw once UpdateRoutine calls
            /// Start on it.
            /// </summary>
            public OperationInfo(IPlayFabOperation operation, Action<PlayFabResultCommon> resultCallback, Action<PlayFabError> errorCallBack)
            {
                _operation = operation;
                _resultCallback = resultCallback;
                _errorCallBack = errorCallBack;
            }


            /// <summary>
            /// The three fields are set only in the constructor, so an OperationInfo keeps the same
            /// operation and callbacks for its whole life, across retries too.
            /// </summary>
            public IPlayFabOperation Operation { get { return _operation; } }
            public Action<PlayFabResultCommon> ResultCallback { get { return _resultCallback; } }
            public Action<PlayFabError> ErrorCallBack { get { return _errorCallBack; } }
        }


        /// <summary>클라이언트가 로그인이 되었는지 확인. true: 로그인 되었음.</summary>
        public bool IsClientLoggedIn { get { return PlayFabClientAPI.IsClientLoggedIn(); } }


        #region PlayFabClientAPI

        /// <summary>계정에 일반 서비스 ID를 추가함.</summary>
        public IPlayFabOperation AddGenericID(AddGenericIDRequest request,
            Action<PlayFabResultCommon> resultCallback = null,
            Action<PlayFabError> errorCallBack = null)
        {
            // The lambda is the whole job of the operation. It receives result, which SafeInvoke's
            // signature fixes as an Action<PlayFabResultCommon>, and error, which is handed to the
            // SDK as its failure callback. Building the operation sends nothing by itself; every
            // wrapper in both regions follows this shape.
            IPlayFabOperation operation = new PlayFabOperation(
                (result, error) =>
                {
                    // IsLoggedIn is given the caller's resultCallback, not the operation's result
                    // handler. With no session the caller hears null at once, the SDK call is
                    // skipped, and the lambda returns without touching result or error.
                    if (IsLoggedIn(resultCallback))
                    {
                        // The SDK replies with its own typed result, and the small lambda forwards
                        // it through SafeInvoke. There it widens to PlayFabResultCommon, the only
                        // type the operation's handler accepts.
                        PlayFabClientAPI.AddGenericID(request,
                                                     serverRes => SafeInvoke(result, serverRes),
                                                     error);
                    }
                });

            // Wraps both callbacks with the operation in an OperationInfo and enqueues it. If no
            // UpdateRoutine is running, StartCoroutine runs the new one up to its first yield, so
            // Start may already have been called before this method returns.
            StartOperation(operation, resultCallback, errorCallBack);

            // The returned object is the same instance that sits in the queue and later in the
            // running list, so a caller may poll IsDone and IsError on it as well as wait for a
            // callback.
            return operation;
        }

        /// <summary>지정된 사용자 이름 및 암호로 계정에 대한 로그인 방법을 더 추가시킴.</summary>
        public IPlayFabOperation AddUsernamePassword(
            AddUsernamePasswordRequest request,
            Action<PlayFabResultCommon> resultCallback = null,
            Action<PlayFabError> errorCallBack = null)
        {
            // The lambda captures request by reference, not as a copy. Any run of the lambda
            // therefore sends whatever this object holds at that moment, including changes made
            // after this method has returned.
            IPlayFabOperation operation = new PlayFabOperation(
                (result, error) =>
                {
                    // The null from the no-session path goes to resultCallback, not errorCallBack,
                    // so a caller that listens only for errors sees nothing when it is not logged
                    // in.
                    if (IsLoggedIn(resultCallback))
                    {
                        PlayFabClientAPI.AddUsernamePassword(request,
                                                            serverRes => SafeInvoke(result, serverRes),
                                                            error);
                    }
                });

            // On success the caller receives operation.PlayFabResult from StartResultCallback, not
            // serverRes directly; what that property holds is up to the operation.
            StartOperation(operation, resultCallback, errorCallBack);

            return operation;
        }

        /// <summary>계정 정보를 가져옴.</summary>
        public IPlayFabOperation GetAccountInfo(
            GetAccountInfoRequest request,
            Action<PlayFabResultCommon> resultCallback = null,
            Action<PlayFab.PlayFabError> errorCallBack = null)
        {
            // errorCallBack is typed here with the qualified name PlayFab.PlayFabError. Through
            // the using directive, this is the same class as the plain PlayFabError used
            // elsewhere.
            IPlayFabOperation operation = new PlayFabOperation(
                (result, error) =>
                {
                    // With no session, IsClientLoggedIn returns false, a warning is logged with
                    // this component as context, resultCallback(null) runs, IsLoggedIn returns
                    // false, and GetAccountInfo is never sent.
                    if (IsLoggedIn(resultCallback))
                    {
                        PlayFabClientAPI.GetAccountInfo(request,
                                                       serverRes => SafeInvoke(result, serverRes),
                                                       error);
                    }
                });

            // Takes its place behind any calls still queued. With three earlier calls waiting,
            // each of them is started and followed by its wait before this one starts.
            StartOperation(operation, resultCallback, errorCallBack);

            return operation;
        }

        /// <summary>플레이어의 여러 정보를 한번에 가져옴.</summary>
        public IPlayFabOperation GetPlayerCombinedInfo(
            GetPlayerCombinedInfoRequest request,
            Action<PlayFabResultCommon> resultCallback = null,
            Action<PlayFabError> errorCallBack = null)
        {
            // The session test sits inside the lambda, so it is evaluated when the operation runs
            // the lambda, not when this method is called. A session lost while the call waits in
            // the queue is still caught.
            IPlayFabOperation operation = new PlayFabOperation(
                (result, error) =>
                {
                    if (IsLoggedIn(resultCallback))
                    {
                        PlayFabClientAPI.GetPlayerCombinedInfo(request,
                                                              serverRes => SafeInvoke(result, serverRes),
                                                              error);
                    }
                });

            // Both callbacks default to null. Without an errorCallBack, a final error only
            // triggers Stop on the operation and is not reported anywhere else.
            StartOperation(operation, resultCallback, errorCallBack);

            return operation;
        }

        /// <summary>사용자의 PlayFabPlayerID에 대한 공개 프로필.</summary>
        public IPlayFabOperation GetPlayerProfile(
            GetPlayerProfileRequest request,
            Action<PlayFabResultCommon> resultCallback = null,
            Action<PlayFabError> errorCallBack = null)
        {
            // SDK failures go to the operation's error handler, not to errorCallBack. The caller's
            // errorCallBack is called later from Update through StartErrorCallBack, and only when
            // the error code is not retried.
            IPlayFabOperation operation = new PlayFabOperation(
                (result, error) =>
                {
                    if (IsLoggedIn(resultCallback))
                    {
                        PlayFabClientAPI.GetPlayerProfile(request,
                                                         serverRes => SafeInvoke(result, serverRes),
                                                         error);
                    }
                });

            StartOperation(operation, resultCallback, errorCallBack);

            return operation;
        }

        /// <summary>PlayFab ID 검색.</summary>
        public IPlayFabOperation GetPlayFabIDs(
            PlayFabRequestCommon request,
            Action<PlayFabResultCommon> resultCallback = null,
            Action<PlayFabError> errorCallBack = null)
        {
            // Takes the base PlayFabRequestCommon, so any request class compiles here; what is
            // looked up is left to PlayFabUtility.GetPlayFabIDs.
            IPlayFabOperation operation = new PlayFabOperation(
                (result, error) =>
                {
                    // Same session gate as the typed wrappers. Without a session the utility is
                    // never called, and the caller gets null.
                    if (IsLoggedIn(resultCallback))
                    {
                        // The operation's result handler is passed straight to PlayFabUtility
                        // here, without the SafeInvoke wrapper.
                        PlayFabUtility.GetPlayFabIDs(request,
                                                    result,
                                                    error);
                    }
                });

            StartOperation(operation, resultCallback, errorCallBack);

            return operation;
        }

        /// <summary>다른 로그인 방법을 계정에 연결함.</summary>
        public IPlayFabOperation Link(
            PlayFabRequestCommon request,
            Action<PlayFabResultCommon> resultCallback = null,
            Action<PlayFabError> errorCallBack = null)
        {
            // Like GetPlayFabIDs, Link takes the base request type and hands the operation's
            // result handler on without the widening lambda.
            IPlayFabOperation operation = new PlayFabOperation(
                (result, error) =>
                {
                    if (IsLoggedIn(resultCallback))
                    {
                        // result goes to PlayFabUtility.Link as is, not through SafeInvoke, so any
                        // call of the operation's handler on this path comes from the utility.
                        PlayFabUtility.Link(request,
                                                result,
                                                error);
                    }
                });

            StartOperation(operation, resultCallback, errorCallBack);

            return operation;
        }

        /// <summary>계정에서 일반 서비스 ID를 제거함.</summary>
        public IPlayFabOperation RemoveGenericID(
            RemoveGenericIDRequest request,
            Action<PlayFabResultCommon> resultCallback = null,
            Action<PlayFabError> errorCallBack = null)
        {
            // When an error is retried, the same OperationInfo is queued again. The caller's
            // callbacks therefore fire for the final attempt only, never for attempts that were
            // retried.
            IPlayFabOperation operation = new PlayFabOperation(
                (result, error) =>
                {
                    if (IsLoggedIn(resultCallback))
                    {
                        PlayFabClientAPI.RemoveGenericID(request,
                                                        serverRes => SafeInvoke(result, serverRes),
                                                        error);
                    }
                });

            StartOperation(operation, resultCallback, errorCallBack);

            return operation;
        }

        /// <summary>클라이언트를 통해 플레이어를 신고합니다.</summary>
        public IPlayFabOperation ReportPlayer(
           ReportPlayerClientRequest request,
           Action<PlayFabResultCommon> resultCallback = null,
           Action<PlayFabError> errorCallBack = null)
        {
            // On a retry, the lambda still holds the same request, so a repeated run sends the
            // report with whatever fields that object holds then.
            IPlayFabOperation operation = new PlayFabOperation(
                (result, error) =>
                {
                    if (IsLoggedIn(resultCallback))
                    {
                        PlayFabClientAPI.ReportPlayer(request,
                                                    serverRes => SafeInvoke(result, serverRes),
                                                    error);
                    }
                });

            StartOperation(operation, resultCallback, errorCallBack);

            return operation;
        }

        /// <summary>플레이어가 계정에 연결된 이메일 주소를 가지고 있는 경우 계정 복구 이메일을 보낸다.</summary>
        public IPlayFabOperation SendAccountRecoveryEmail(
           SendAccountRecoveryEmailRequest request,
           Action<PlayFabResultCommon> resultCallback = null,
           Action<PlayFabError> errorCallBack = null)
        {
            // Even without a session test, this call goes through the same queue, pacing and retry
            // rule. It can wait behind queued calls that do require a session.
            IPlayFabOperation operation = new PlayFabOperation(
                (result, error) =>
                {
                    // No login check here: the recovery email is for players who cannot log in.
                    PlayFabClientAPI.SendAccountRecoveryEmail(request,
                                                             serverRes => SafeInvoke(result, serverRes),
                                                             error);
                });

            StartOperation(operation, resultCallback, errorCallBack);

            return operation;
        }

        /// <summary>연결된 로그인 방법 중 한가지를 해제함.</summary>
        public IPlayFabOperation Unlink(
            PlayFabRequestCommon request,
            Action<PlayFabResultCommon> resultCallback = null,
            Action<PlayFabError> errorCallBack = null)
        {
            // Unlink also takes the base request type and gives the operation's result handler
            // straight to PlayFabUtility.Unlink, as Link does.
            IPlayFabOperation operation = new PlayFabOperation(
                (result, error) =>
                {
                    if (IsLoggedIn(resultCallback))
                    {
                        PlayFabUtility.Unlink(request,
                                             result,
                                             error);
                    }
                });

            StartOperation(operation, resultCallback, errorCallBack);

            return operation;
        }

        /// <summary>아바타 URL 갱신.</summary>
        public IPlayFabOperation UpdateAvatarUrl(
            UpdateAvatarUrlRequest request,
            Action<PlayFabResultCommon> resultCallback = null,
            Action<PlayFabError> errorCallBack = null)
        {
            // Completion of a sent request is noticed by Update polling IsDone. The caller's
            // callback therefore runs from Update, not from inside the SDK's reply handler.
            IPlayFabOperation operation = new PlayFabOperation(
                (result, error) =>
                {
                    if (IsLoggedIn(resultCallback))
                    {
                        PlayFabClientAPI.UpdateAvatarUrl(request,
                                                        serverRes => SafeInvoke(result, serverRes),
                                                        error);
                    }
                });

            StartOperation(operation, resultCallback, errorCallBack);

            return operation;
        }

        /// <summary>타이틀에 표시되는 이름 갱신.</summary>
        public IPlayFabOperation UpdateUserTitleDisplayName(
            UpdateUserTitleDisplayNameRequest request,
            Action<PlayFabResultCommon> resultCallback = null,
            Action<PlayFabError> errorCallBack = null)
        {
            // Two calls made back to back start in call order. A retried one goes to the back of
            // the queue, though, so the later call can reach the server first.
            IPlayFabOperation operation = new PlayFabOperation(
                (result, error) =>
                {
                    if (IsLoggedIn(resultCallback))
                    {
                        PlayFabClientAPI.UpdateUserTitleDisplayName(request,
                                                                   serverRes => SafeInvoke(result, serverRes),
                                                                   error);
                    }
                });

            StartOperation(operation, resultCallback, errorCallBack);

            return operation;
        }

        /// <summary>설치 기여 정보 전송.</summary>
        public IPlayFabOperation AttributeInstall(
            AttributeInstallRequest request,
            Action<PlayFabResultCommon> resultCallback = null,
            Action<PlayFabError> errorCallBack = null)
        {
            // request is not checked here; it is queued exactly as given, and the SDK receives it
            // when the lambda runs.
            IPlayFabOperation operation = new PlayFabOperation(
                (result, error) =>
                {
                    if (IsLoggedIn(resultCallback))
                    {
                        PlayFabClientAPI.AttributeInstall(request,
                                                         serverRes => SafeInvoke(result, serverRes),
                                                         error);
                    }
                });

            StartOperation(operation, resultCallback, errorCallBack);

            return operation;
        }

        /// <summary>이벤트 기록.</summary>
        public IPlayFabOperation WriteEvent(
            PlayFabRequestCommon request,
            Action<PlayFabResultCommon> resultCallback = null,
            Action<PlayFabError> errorCallBack = null)
        {
            // WriteEvent takes the base request type and goes through PlayFabUtility, yet its
            // result passes through SafeInvoke. GetPlayFabIDs, Link and Unlink instead pass result
            // on unwrapped.
            IPlayFabOperation operation = new PlayFabOperation(
                (result, error) =>
                {
                    if (IsLoggedIn(resultCallback))
                    {
                        PlayFabUtility.WriteEvent(request,
                                                 serverRes => SafeInvoke(result, serverRes),
                                                 error);
                    }
                });

            StartOperation(operation, resultCallback, errorCallBack);

            return operation;
        }

        /// <summary>Photon 인증 토큰을 가져옴.</summary>
        public IPlayFabOperation GetPhotonAuthenticationToken(
            GetPhotonAuthenticationTokenRequest request,
            Action<PlayFabResultCommon> resultCallback = null,
            Action<PlayFabError> errorCallBack = null)
        {
            // Checked wrappers like this need a session. The five in this class that skip the test
            // are SendAccountRecoveryEmail, GetTitlePublicKey, GetWindowsHelloChallenge, Login and
            // RegisterPlayFabUser.
            IPlayFabOperation operation = new PlayFabOperation(
                (result, error) =>
                {
                    if (IsLoggedIn(resultCallback))
                    {
                        PlayFabClientAPI.GetPhotonAuthenticationToken(request,
                                                                     serverRes => SafeInvoke(result, serverRes),
                                                                     error);
                    }
                });

            StartOperation(operation, resultCallback, errorCallBack);

            return operation;
        }

        /// <summary>타이틀 공개키를 가져옴.</summary>
        public IPlayFabOperation GetTitlePublicKey(
            GetTitlePublicKeyRequest request,
            Action<PlayFabResultCommon> resultCallback = null,
            Action<PlayFabError> errorCallBack = null)
        {
            // Failures follow the same retry rule as every other call. A listed error code below
            // the attempt limit puts the operation back in the queue before errorCallBack sees
            // anything.
            IPlayFabOperation operation = new PlayFabOperation(
                (result, error) =>
                {
                    // No login check here, so the key can be fetched before login.
                    PlayFabClientAPI.GetTitlePublicKey(request,
                                                      serverRes => SafeInvoke(result, serverRes),
                                                      error);
                });

            StartOperation(operation, resultCallback, errorCallBack);

            return operation;
        }

        /// <summary>Windows Hello 챌린지를 가져옴.</summary>
        public IPlayFabOperation GetWindowsHelloChallenge(
            GetWindowsHelloChallengeRequest request,
            Action<PlayFabResultCommon> resultCallback = null,
            Action<PlayFabError> errorCallBack = null)
        {
            // This lambda never calls IsLoggedIn, so the caller's callbacks are reached only
            // through Update's polling, never through the early null from the no-session path.
            IPlayFabOperation operation = new PlayFabOperation(
                (result, error) =>
                {
                    // No login check here: the challenge is signed to log in with Windows Hello.
                    PlayFabClientAPI.GetWindowsHelloChallenge(request,
                                                             serverRes => SafeInvoke(result, serverRes),
                                                             error);
                });

            StartOperation(operation, resultCallback, errorCallBack);

            return operation;
        }

        /// <summary>로그인. 로그인 여부는 확인하지 않음.</summary>
        public IPlayFabOperation Login(
            PlayFabRequestCommon request,
            Action<PlayFabResultCommon> resultCallback = null,
            Action<PlayFabError> errorCallBack = null)
        {
            // Login gets no special place in the queue. A checked call queued ahead of it is
            // started first, so its session test can run before this login finishes and report
            // null.
            IPlayFabOperation operation = new PlayFabOperation(
                (result, error) =>
                {
                    // The request is the base type, and PlayFabUtility.Login receives it unchanged
                    // together with the widening lambda and the operation's error handler.
                    PlayFabUtility.Login(request,
                                        serverRes => SafeInvoke(result, serverRes),
                                        error);
                });

            StartOperation(operation, resultCallback, errorCallBack);

            return operation;
        }

        /// <summary>새로운 PlayFab 유저 등록.</summary>
        public IPlayFabOperation RegisterPlayFabUser(
            PlayFabRequestCommon request,
            Action<PlayFabResultCommon> resultCallback = null,
            Action<PlayFabError> errorCallBack = null)
        {
            // The public name differs from the utility method it calls, RegisterNewUser. The
            // request is the base type and is passed through as is.
            IPlayFabOperation operation = new PlayFabOperation(
                (result, error) =>
                {
                    // No login check here: a new user has no session yet.
                    PlayFabUtility.RegisterNewUser(request,
                                                  serverRes => SafeInvoke(result, serverRes),
                                                  error);
                });

            StartOperation(operation, resultCallback, errorCallBack);

            return operation;
        }

        /// <summary>플레이어 시크릿 설정.</summary>
        public IPlayFabOperation SetPlayerSecret(
            SetPlayerSecretRequest request,
            Action<PlayFabResultCommon> resultCallback = null,
            Action<PlayFabError> errorCallBack = null)
        {
            // A retry resends the captured request, so the secret sent on a repeat is whatever the
            // request object holds at that run.
            IPlayFabOperation operation = new PlayFabOperation(
                (result, error) =>
                {
                    if (IsLoggedIn(resultCallback))
                    {
                        PlayFabClientAPI.SetPlayerSecret(request,
                                                        serverRes => SafeInvoke(result, serverRes),
                                                        error);
                    }
                });

            StartOperation(operation, resultCallback, errorCallBack);

            return operation;
        }

        /// <summary>캐릭터 데이터를 가져옴.</summary>
        public IPlayFabOperation GetCharacterData(
            GetCharacterDataRequest request,
            Action<PlayFabResultCommon> resultCallback = null,
            Action<PlayFabError> errorCallBack = null)
        {
            // GetCharacterData and GetCharacterReadOnlyData take the same request type and differ
            // only in the SDK method the lambda calls.
            IPlayFabOperation operation = new PlayFabOperation(
                (result, error) =>
                {
                    if (IsLoggedIn(resultCallback))
                    {
                        PlayFabClientAPI.GetCharacterData(request,
                                                         serverRes => SafeInvoke(result, serverRes),
                                                         error);
                    }
                });

            StartOperation(operation, resultCallback, errorCallBack);

            return operation;
        }

        /// <summary>캐릭터의 읽기전용 데이터를 가져옴.</summary>
        public IPlayFabOperation GetCharacterReadOnlyData(
            GetCharacterDataRequest request,
            Action<PlayFabResultCommon> resultCallback = null,
            Action<PlayFabError> errorCallBack = null)
        {
            // Because the request type is shared, one request object can be passed to both
            // methods; each lambda then holds the same reference.
            IPlayFabOperation operation = new PlayFabOperation(
                (result, error) =>
                {
                    if (IsLoggedIn(resultCallback))
                    {
                        PlayFabClientAPI.GetCharacterReadOnlyData(request,
                                                                 serverRes => SafeInvoke(result, serverRes),
                                                                 error);
                    }
                });

            StartOperation(operation, resultCallback, errorCallBack);

            return operation;
        }

        /// <summary>캐릭터 데이터 갱신.</summary>
        public IPlayFabOperation UpdateCharacterData(
            UpdateCharacterDataRequest request,
            Action<PlayFabResultCommon> resultCallback = null,
            Action<PlayFabError> errorCallBack = null)
        {
            // Reads and updates of the same character start in the order they were queued. Their
            // callbacks come in the order Update finds them done, which follows the server
            // replies.
            IPlayFabOperation operation = new PlayFabOperation(
                (result, error) =>
                {
                    if (IsLoggedIn(resultCallback))
                    {
                        PlayFabClientAPI.UpdateCharacterData(request,
                                                            serverRes => SafeInvoke(result, serverRes),
                                                            error);
                    }
                });

            StartOperation(operation, resultCallback, errorCallBack);

            return operation;
        }

        /// <summary>유저의 모든 캐릭터 목록을 가져옴.</summary>
        public IPlayFabOperation GetAllUsersCharacters(
            ListUsersCharactersRequest request,
            Action<PlayFabResultCommon> resultCallback = null,
            Action<PlayFabError> errorCallBack = null)
        {
            // The callback receives PlayFabResultCommon, so reading the character list takes a
            // cast to the SDK's result type; the no-session path passes null instead.
            IPlayFabOperation operation = new PlayFabOperation(
                (result, error) =>
                {
                    if (IsLoggedIn(resultCallback))
                    {
                        PlayFabClientAPI.GetAllUsersCharacters(request,
                                                              serverRes => SafeInvoke(result, serverRes),
                                                              error);
                    }
                });

            StartOperation(operation, resultCallback, errorCallBack);

            return operation;
        }

        /// <summary>안드로이드 기기를 푸시 알림에 등록.</summary>
        public IPlayFabOperation AndroidDevicePushNotificationRegistration(
            AndroidDevicePushNotificationRegistrationRequest request,
           Action<PlayFabResultCommon> resultCallback = null,
           Action<PlayFabError> errorCallBack = null)
        {
            // Device registration needs a session like the other checked calls. The closure holds
            // the request until the operation runs the lambda.
            IPlayFabOperation operation = new PlayFabOperation(
                (result, error) =>
                {
                    if (IsLoggedIn(resultCallback))
                    {
                        PlayFabClientAPI.AndroidDevicePushNotificationRegistration(request,
                                                                                       serverRes => SafeInvoke(result, serverRes),
                                                                                       error);
                    }
                });

            StartOperation(operation, resultCallback, errorCallBack);

            return operation;
        }

        /// <summary>iOS 푸시 알림을 이 계정에 등록.</summary>
        public IPlayFabOperation RegisterForIOSPushNotification(
           RegisterForIOSPushNotificationRequest request,
           Action<PlayFabResultCommon> resultCallback = null,
           Action<PlayFabError> errorCallBack = null)
        {
            // An SDK failure whose code is not in the restart list reaches errorCallBack on the
            // frame when Update sees the operation done, after Stop has been called on it.
            IPlayFabOperation operation = new PlayFabOperation(
                (result, error) =>
                {
                    if (IsLoggedIn(resultCallback))
                    {
                        PlayFabClientAPI.RegisterForIOSPushNotification(request,
                                                                       serverRes => SafeInvoke(result, serverRes),
                                                                       error);
                    }
                });

            StartOperation(operation, resultCallback, errorCallBack);

            return operation;
        }

        /// <summary>iOS 구매 복원.</summary>
        public IPlayFabOperation RestoreIOSPurchases(
            RestoreIOSPurchasesRequest request,
           Action<PlayFabResultCommon> resultCallback = null,
           Action<PlayFabError> errorCallBack = null)
        {
            // With both callbacks left null, the call is fire-and-forget. The operation is still
            // queued, paced and retried, and Stop is still called when it ends.
            IPlayFabOperation operation = new PlayFabOperation(
                (result, error) =>
                {
                    if (IsLoggedIn(resultCallback))
                    {
                       PlayFabClientAPI.RestoreIOSPurchases(request,
                                                               serverRes => SafeInvoke(result, serverRes),
                                                                error);
                    }
                });

            StartOperation(operation, resultCallback, errorCallBack);

            return operation;
        }

        /// <summary>아마존 IAP의 영수증을 확인.</summary>
        public IPlayFabOperation ValidateAmazonIAPReceipt(
            ValidateAmazonReceiptRequest request,
           Action<PlayFabResultCommon> resultCallback = null,
           Action<PlayFab.PlayFabError> errorCallBack = null)
        {
            // Receipt validations share the one FIFO queue with every other call. A burst of them
            // is spread out by the request interval rather than sent together.
            IPlayFabOperation operation = new PlayFabOperation(
                (result, error) =>
                {
                    if (IsLoggedIn(resultCallback))
                    {
                        PlayFabClientAPI.ValidateAmazonIAPReceipt(request,
                                                                serverRes => SafeInvoke(result, serverRes),
                                                                error);
                    }
                });

            StartOperation(operation, resultCallback, errorCallBack);

            return operation;
        }

        /// <summary>구글 플레이 영수증을 확인.</summary>
        public IPlayFabOperation ValidateGooglePlayPurchase(
            ValidateGooglePlayPurchaseRequest request,
           Action<PlayFabResultCommon> resultCallback = null,
           Action<PlayFab.PlayFabError> errorCallBack = null)
        {
            // The limit compares StartCounter with PlayFabVariables.NumberOfAttempts. With a limit
            // of 3 and a listed error, a run that leaves StartCounter at 1 or 2 is queued again,
            // while one at 3 goes to errorCallBack.
            IPlayFabOperation operation = new PlayFabOperation(
              (result, error) =>
              {
                  if (IsLoggedIn(resultCallback))
                  {
                      PlayFabClientAPI.ValidateGooglePlayPurchase(request,
                                                                serverRes => SafeInvoke(result, serverRes),
                                                                error);
                  }
              });

            StartOperation(operation, resultCallback, errorCallBack);

            return operation;
        }

        /// <summary>iOS 영수증을 확인.</summary>
        public IPlayFabOperation ValidateIOSReceipt(
            ValidateIOSReceiptRequest request,
           Action<PlayFabResultCommon> resultCallback = null,
           Action<PlayFab.PlayFabError> errorCallBack = null)
        {
            // After a start that leaves StartCounter above 1, UpdateRoutine waits
            // RequestsIntervalError, not RequestsInterval, before starting the next queued call.
            IPlayFabOperation operation = new PlayFabOperation(
              (result, error) =>
              {
                  if (IsLoggedIn(resultCallback))
                  {
                      PlayFabClientAPI.ValidateIOSReceipt(request,
                                                                serverRes => SafeInvoke(result, serverRes),
                                                                error);
                  }
              });

            StartOperation(operation, resultCallback, errorCallBack);

            return operation;
        }

        /// <summary>윈도우 영수증을 확인.</summary>
        public IPlayFabOperation ValidateWindowsStoreReceipt(
            ValidateWindowsReceiptRequest request,
          Action<PlayFabResultCommon> resultCallback = null,
          Action<PlayFab.PlayFabError> errorCallBack = null)
        {
            // A validation whose error code is in RestartErrorCodeArray is retried without telling
            // the caller; only the final error or success is reported.
            IPlayFabOperation operation = new PlayFabOperation(
              (result, error) =>
              {
                  if (IsLoggedIn(resultCallback))
                  {
                      PlayFabClientAPI.ValidateWindowsStoreReceipt(request,
                                                                  serverRes => SafeInvoke(result, serverRes),
                                                                  error);
                  }
              });

            StartOperation(operation, resultCallback, errorCallBack);

            return operation;
        }

        /// <summary>플레이어의 전체 인벤토리 컬렉션을 검색.</summary>
        public IPlayFabOperation GetUserInventory(
            GetUserInventoryRequest request,
            Action<PlayFabResultCommon> resultCallback = null,
            Action<PlayFabError> errorCallBack = null)
        {
            // Each call creates a fresh PlayFabOperation and OperationInfo. Two inventory requests
            // in a row are therefore two queued operations, both sent, and nothing merges
            // duplicates.
            IPlayFabOperation operation = new PlayFabOperation(
                (result, error) =>
                {
                    if (IsLoggedIn(resultCallback))
                    {
                        PlayFabClientAPI.GetUserInventory(request,
                                                        serverRes => SafeInvoke(result, serverRes),
                                                        error);
                    }
                });

            StartOperation(operation, resultCallback, errorCallBack);

            return operation;
        }

        /// <summary>시작한 구매의 결제를 진행.</summary>
        public IPlayFabOperation PayForPurchase(
            PayForPurchaseRequest request,
           Action<PlayFabResultCommon> resultCallback = null,
           Action<PlayFabError> errorCallBack = null)
        {
            // Start, pay and confirm are separate operations. The queue starts them in call order,
            // but a retried step moves to the back, so a step queued meanwhile can start first.
            IPlayFabOperation operation = new PlayFabOperation(
                (result, error) =>
                {
                    if (IsLoggedIn(resultCallback))
                    {
                        PlayFabClientAPI.PayForPurchase(request,
                                                      serverRes => SafeInvoke(result, serverRes),
                                                      error);
                    }
                });

            StartOperation(operation, resultCallback, errorCallBack);

            return operation;
        }

        /// <summary>스토어에서 아이템을 구매.</summary>
        public IPlayFabOperation PurchaseItem(
            PurchaseItemRequest request,
           Action<PlayFabResultCommon> resultCallback = null,
           Action<PlayFabError> errorCallBack = null)
        {
            // If a failed purchase has a restart-listed code, the same captured request is sent
            // again, up to the attempt limit. Whether the earlier try had any effect is not
            // checked here.
            IPlayFabOperation operation = new PlayFabOperation(
                (result, error) =>
                {
                    if (IsLoggedIn(resultCallback))
                    {
                        PlayFabClientAPI.PurchaseItem(request,
                                                    serverRes => SafeInvoke(result, serverRes),
                                                    error);
                    }
                });

            StartOperation(operation, resultCallback, errorCallBack);

            return operation;
        }

        /// <summary>쿠폰을 사용함.</summary>
        public IPlayFabOperation RedeemCoupon(
            RedeemCouponRequest request,
           Action<PlayFabResultCommon> resultCallback = null,
           Action<PlayFabError> errorCallBack = null)
        {
            // Without a session, the callback gets null and the coupon request is never sent.
            IPlayFabOperation operation = new PlayFabOperation(
                (result, error) =>
                {
                    if (IsLoggedIn(resultCallback))
                    {
                        PlayFabClientAPI.RedeemCoupon(request,
                                                    serverRes => SafeInvoke(result, serverRes),
                                                    error);
                    }
                });

            StartOperation(operation, resultCallback, errorCallBack);

            return operation;
        }

        /// <summary>구매 시작.</summary>
        public IPlayFabOperation StartPurchase(
            StartPurchaseRequest request,
           Action<PlayFabResultCommon> resultCallback = null,
           Action<PlayFabError> errorCallBack = null)
        {
            // This step's outcome reaches the caller only through a callback run after Update sees
            // the operation done. A PayForPurchase queued from that callback therefore starts
            // after this one has finished.
            IPlayFabOperation operation = new PlayFabOperation(
                (result, error) =>
                {
                    if (IsLoggedIn(resultCallback))
                    {
                        PlayFabClientAPI.StartPurchase(request,
                                                     serverRes => SafeInvoke(result, serverRes),
                                                     error);
                    }
                });

            StartOperation(operation, resultCallback, errorCallBack);

            return operation;
        }

        /// <summary>가상 화폐 차감.</summary>
        public IPlayFabOperation SubtractUserVirtualCurrency(
            SubtractUserVirtualCurrencyRequest request,
           Action<PlayFabResultCommon> resultCallback = null,
           Action<PlayFabError> errorCallBack = null)
        {
            // Subtractions and additions queued together start in call order. Each gets its own
            // callback, arriving when Update finds that operation done.
            IPlayFabOperation operation = new PlayFabOperation(
                (result, error) =>
                {
                    if (IsLoggedIn(resultCallback))
                    {
                        PlayFabClientAPI.SubtractUserVirtualCurrency(request,
                                                                   serverRes => SafeInvoke(result, serverRes),
                                                                   error);
                    }
                });

            StartOperation(operation, resultCallback, errorCallBack);

            return operation;
        }

        /// <summary>가상 화폐 획득.</summary>
        public IPlayFabOperation AddUserVirtualCurrency(
            AddUserVirtualCurrencyRequest request,
           Action<PlayFabResultCommon> resultCallback = null,
           Action<PlayFabError> errorCallBack = null)
        {
            // A retried add resends the same request instance, so the amount sent is whatever the
            // object holds at that run.
            IPlayFabOperation operation = new PlayFabOperation(
                (result, error) =>
                {
                    if (IsLoggedIn(resultCallback))
                    {
                        PlayFabClientAPI.AddUserVirtualCurrency(request,
                                                              serverRes => SafeInvoke(result, serverRes),
                                                              error);
                    }
                });

            StartOperation(operation, resultCallback, errorCallBack);

            return operation;
        }

        /// <summary>시작한 구매를 확정함.</summary>
        public IPlayFabOperation ConfirmPurchase(
            ConfirmPurchaseRequest request,
           Action<PlayFabResultCommon> resultCallback = null,
           Action<PlayFab.PlayFabError> errorCallBack = null)
        {
            // errorCallBack receives operation.PlayFabError read after Stop, from the same
            // property whose Error code Update checked before deciding against a retry.
            IPlayFabOperation operation = new PlayFabOperation(
                (result, error) =>
                {
                    if (IsLoggedIn(resultCallback))
                    {
                        PlayFabClientAPI.ConfirmPurchase(request,
                                                       serverRes => SafeInvoke(result, serverRes),
                                                       error);
                    }
                });

            StartOperation(operation, resultCallback, errorCallBack);

            return operation;
        }

        /// <summary>인벤토리에서 아이템을 소비합니다.</summary>
        public IPlayFabOperation ConsumeItem(
            ConsumeItemRequest request,
           Action<PlayFabResultCommon> resultCallback = null,
           Action<PlayFab.PlayFabError> errorCallBack = null)
        {
            // This class keeps no copy of the inventory. The lambda only forwards the request, and
            // the result comes back through the callback.
            IPlayFabOperation operation = new PlayFabOperation(
                (result, error) =>
                {
                    if (IsLoggedIn(resultCallback))
                    {
                        PlayFabClientAPI.ConsumeItem(request,
                                                   serverRes => SafeInvoke(result, serverRes),
                                                   error);
                    }
                });

            StartOperation(operation, resultCallback, errorCallBack);

            return operation;
        }

        /// <summary>주어진 캐릭터 ID의 캐릭터 인벤토리를 가져옵니다.</summary>
        public IPlayFabOperation GetCharacterInventory(
            GetCharacterInventoryRequest request,
           Action<PlayFabResultCommon> resultCallback = null,
           Action<PlayFab.PlayFabError> errorCallBack = null)
        {
            // Inside the lambda, result and error are the operation's handlers. They are distinct
            // from resultCallback and errorCallBack, which are stored in OperationInfo and called
            // from Update.
            IPlayFabOperation operation = new PlayFabOperation(
                (result, error) =>
                {
                    if (IsLoggedIn(resultCallback))
                    {
                        PlayFabClientAPI.GetCharacterInventory(request,
                                                              serverRes => SafeInvoke(result, serverRes),
                                                              error);
                    }
                });

            StartOperation(operation, resultCallback, errorCallBack);

            return operation;
        }

        /// <summary>플레이어가 전에 구매한 특정 트랜잭션을 얻습니다. </summary>
        public IPlayFabOperation GetPurchase(
            GetPurchaseRequest request,
           Action<PlayFabResultCommon> resultCallback = null,
           Action<PlayFab.PlayFabError> errorCallBack = null)
        {
            // Without a session, IsLoggedIn logs one warning per skipped call, with this component
            // as the context object of the log entry.
            IPlayFabOperation operation = new PlayFabOperation(
                (result, error) =>
                {
                    if (IsLoggedIn(resultCallback))
                    {
                        PlayFabClientAPI.GetPurchase(request,
                                                   serverRes => SafeInvoke(result, serverRes),
                                                   error);
                    }
                });

            StartOperation(operation, resultCallback, errorCallBack);

            return operation;
        }

        /// <summary>인벤토리의 컨테이너 인스턴스를 엽니다.</summary>
        public IPlayFabOperation UnlockContainerInstance(
            UnlockContainerInstanceRequest request,
           Action<PlayFabResultCommon> resultCallback = null,
           Action<PlayFab.PlayFabError> errorCallBack = null)
        {
            // Calls queued after this one wait only for its start and interval, not for its reply,
            // so several operations can be in the running list at once.
            IPlayFabOperation operation = new PlayFabOperation(
                (result, error) =>
                {
                    if (IsLoggedIn(resultCallback))
                    {
                        PlayFabClientAPI.UnlockContainerInstance(request,
                                                               serverRes => SafeInvoke(result, serverRes),
                                                               error);
                    }
                });

            StartOperation(operation, resultCallback, errorCallBack);

            return operation;
        }

        /// <summary>인벤토리의 컨테이너 아이템을 엽니다.</summary>
        public IPlayFabOperation UnlockContainerItem(
            UnlockContainerItemRequest request,
           Action<PlayFabResultCommon> resultCallback = null,
           Action<PlayFab.PlayFabError> errorCallBack = null)
        {
            // The two unlock methods differ only in request type and SDK method; their queueing,
            // session test and reporting are identical.
            IPlayFabOperation operation = new PlayFabOperation(
                (result, error) =>
                {
                    if (IsLoggedIn(resultCallback))
                    {
                        PlayFabClientAPI.UnlockContainerItem(request,
                                                           serverRes => SafeInvoke(result, serverRes),
                                                           error);
                    }
                });

            StartOperation(operation, resultCallback, errorCallBack);

            return operation;
        }

        /// <summary>플레이어가 속한 세그먼트를 가져옴.</summary>
        public IPlayFabOperation GetPlayerSegments(
            GetPlayerSegmentsRequest request,
           Action<PlayFabResultCommon> resultCallback = null,
           Action<PlayFab.PlayFabError> errorCallBack = null)
        {
            // The returned operation exposes the same IsDone and PlayFabResult that Update reads,
            // so polling it sees the same outcome the callback would receive.
            IPlayFabOperation operation = new PlayFabOperation(
                (result, error) =>
                {
                    if (IsLoggedIn(resultCallback))
                    {
                        PlayFabClientAPI.GetPlayerSegments(request,
                                                          serverRes => SafeInvoke(result, serverRes),
                                                          error);
                    }
                });

            StartOperation(operation, resultCallback, errorCallBack);

            return operation;
        }

        /// <summary>플레이어의 태그를 가져옴.</summary>
        public IPlayFabOperation GetPlayerTags(
            GetPlayerTagsRequest request,
           Action<PlayFabResultCommon> resultCallback = null,
           Action<PlayFab.PlayFabError> errorCallBack = null)
        {
            // Tags come back typed as PlayFabResultCommon. A caller reading them casts to the SDK
            // result type and must handle the null sent when no session exists.
            IPlayFabOperation operation = new PlayFabOperation(
                (result, error) =>
                {
                    if (IsLoggedIn(resultCallback))
                    {
                        PlayFabClientAPI.GetPlayerTags(request,
                                                      serverRes => SafeInvoke(result, serverRes),
                                                      error);
                    }
                });

            StartOperation(operation, resultCallback, errorCallBack);

            return operation;
        }

        /// <summary>캐릭터의 통계를 가져옵니다.</summary>
        public IPlayFabOperation GetCharacterStatisticsRequest(
            GetCharacterStatisticsRequest request,
           Action<PlayFabResultCommon> resultCallback = null,
           Action<PlayFab.PlayFabError> errorCallBack = null)
        {
            // The public method carries a Request suffix, while the SDK method it calls is
            // GetCharacterStatistics; both names refer to the same call here.
            IPlayFabOperation operation = new PlayFabOperation(
                (result, error) =>
                {
                    if (IsLoggedIn(resultCallback))
                    {
                        PlayFabClientAPI.GetCharacterStatistics(request,
                                                              serverRes => SafeInvoke(result, serverRes),
                                                              error);
                    }
                });

            StartOperation(operation, resultCallback, errorCallBack);

            return operation;
        }

        /// <summary>지정된 통계의 캐릭터 리더보드를 가져옵니다.</summary>
        public IPlayFabOperation GetCharacterLeaderboard(
            GetCharacterLeaderboardRequest request,
           Action<PlayFabResultCommon> resultCallback = null,
           Action<PlayFab.PlayFabError> errorCallBack = null)
        {
            // Leaderboard reads are queued like writes. There is no priority, so a read waits
            // behind any earlier calls.
            IPlayFabOperation operation = new PlayFabOperation(
                (result, error) =>
                {
                    if (IsLoggedIn(resultCallback))
                    {
                        PlayFabClientAPI.GetCharacterLeaderboard(request,
                                                               serverRes => SafeInvoke(result, serverRes),
                                                               error);
                    }
                });

            StartOperation(operation, resultCallback, errorCallBack);

            return operation;
        }

        /// <summary>지정된 통계의 리더보드에서 캐릭터 주변의 순위를 가져옵니다.</summary>
        public IPlayFabOperation GetLeaderboardAroundCharacter(
            GetLeaderboardAroundCharacterRequest request,
           Action<PlayFabResultCommon> resultCallback = null,
           Action<PlayFab.PlayFabError> errorCallBack = null)
        {
            // StartOperation is the only way into the queue, shared by all wrappers and by
            // Update's retry, so every operation gets the same pacing.
            IPlayFabOperation operation = new PlayFabOperation(
                (result, error) =>
                {
                    if (IsLoggedIn(resultCallback))
                    {
                        PlayFabClientAPI.GetLeaderboardAroundCharacter(request,
                                                                     serverRes => SafeInvoke(result, serverRes),
                                                                     error);
                    }
                });

            StartOperation(operation, resultCallback, errorCallBack);

            return operation;
        }

        /// <summary>유저 캐릭터들의 지정 통계 리더보드를 가져옵니다.</summary>
        public IPlayFabOperation GetLeaderboardForUserCharacters(
            GetLeaderboardForUsersCharactersRequest request,
           Action<PlayFabResultCommon> resultCallback = null,
           Action<PlayFab.PlayFabError> errorCallBack = null)
        {
            // The SDK method GetLeaderboardForUserCharacters takes the
            // GetLeaderboardForUsersCharactersRequest given here; the wrapper passes it through
            // unchanged.
            IPlayFabOperation operation = new PlayFabOperation(
                (result, error) =>
                {
                    if (IsLoggedIn(resultCallback))
                    {
                        PlayFabClientAPI.GetLeaderboardForUserCharacters(request,
                                                                        serverRes => SafeInvoke(result, serverRes),
                                                                        error);
                    }
                });

            StartOperation(operation, resultCallback, errorCallBack);

            return operation;
        }

        /// <summary>유저에게 캐릭터를 부여합니다.</summary>
        public IPlayFabOperation GrantCharacterToUser(
            GrantCharacterToUserRequest request,
           Action<PlayFabResultCommon> resultCallback = null,
           Action<PlayFab.PlayFabError> errorCallBack = null)
        {
            // Granting is a write. Under the restart list, a retry resends the same request, so
            // one call can send the grant more than once.
            IPlayFabOperation operation = new PlayFabOperation(
                (result, error) =>
                {
                    if (IsLoggedIn(resultCallback))
                    {
                        PlayFabClientAPI.GrantCharacterToUser(request,
                                                             serverRes => SafeInvoke(result, serverRes),
                                                             error);
                    }
                });

            StartOperation(operation, resultCallback, errorCallBack);

            return operation;
        }

        /// <summary>기존 캐릭터의 통계를 업데이트. </summary>
        public IPlayFabOperation UpdateCharacterStatistics(
            UpdateCharacterStatisticsRequest request,
           Action<PlayFabResultCommon> resultCallback = null,
           Action<PlayFab.PlayFabError> errorCallBack = null)
        {
            // Statistic updates queued back to back each get their own operation. The later one
            // can start before the earlier finishes, since the routine waits only the interval,
            // not for replies.
            IPlayFabOperation operation = new PlayFabOperation(
                (result, error) =>
                {
                    if (IsLoggedIn(resultCallback))
                    {
                        PlayFabClientAPI.UpdateCharacterStatistics(request,
                                                                  serverRes => SafeInvoke(result, serverRes),
                                                                  error);
                    }
                });

            StartOperation(operation, resultCallback, errorCallBack);

            return operation;
        }

        /// <summary>콘텐츠 다운로드 URL을 가져옴.</summary>
        public IPlayFabOperation GetContentDownloadUrl(
            GetContentDownloadUrlRequest request,
           Action<PlayFabResultCommon> resultCallback = null,
           Action<PlayFab.PlayFabError> errorCallBack = null)
        {
            // The URL arrives inside the result object. Without a session the callback gets null
            // and no URL is requested.
            IPlayFabOperation operation = new PlayFabOperation(
                (result, error) =>
                {
                    if (IsLoggedIn(resultCallback))
                    {
                        PlayFabClientAPI.GetContentDownloadUrl(request,
                                                             serverRes => SafeInvoke(result, serverRes),
                                                             error);
                    }
                });

            StartOperation(operation, resultCallback, errorCallBack);

            return operation;
        }

        /// <summary>친구 추가.</summary>
        public IPlayFabOperation AddFriend(
            AddFriendRequest request,
           Action<PlayFabResultCommon> resultCallback = null,
           Action<PlayFab.PlayFabError> errorCallBack = null)
        {
            // Adding and then listing friends in two calls starts them in that order, but the list
            // call can still start before the add has a reply.
            IPlayFabOperation operation = new PlayFabOperation(
                (result, error) =>
                {
                    if (IsLoggedIn(resultCallback))
                    {
                        PlayFabClientAPI.AddFriend(request,
                                                 serverRes => SafeInvoke(result, serverRes),
                                                 error);
                    }
                });

            StartOperation(operation, resultCallback, errorCallBack);

            return operation;
        }

        /// <summary>친구 가져오기.</summary>
        public IPlayFabOperation GetFriendsList(
            GetFriendsListRequest request,
           Action<PlayFabResultCommon> resultCallback = null,
           Action<PlayFab.PlayFabError> errorCallBack = null)
        {
            // Only the add's callback runs after the add has completed, so a read issued from
            // there is the one ordered after it.
            IPlayFabOperation operation = new PlayFabOperation(
                (result, error) =>
                {
                    if (IsLoggedIn(resultCallback))
                    {
                        PlayFabClientAPI.GetFriendsList(request,
                                                      serverRes => SafeInvoke(result, serverRes),
                                                      error);
                    }
                });

            StartOperation(operation, resultCallback, errorCallBack);

            return operation;
        }

        /// <summary>지정된 유저의 친구목록에서 FriendPlayFabId의 지정된 플레이어를 제거합니다.</summary>
        public IPlayFabOperation RemoveFriend(
            RemoveFriendRequest request,
           Action<PlayFabResultCommon> resultCallback = null,
           Action<PlayFab.PlayFabError> errorCallBack = null)
        {
            // Removals are not tracked here. A second RemoveFriend for the same friend is queued
            // and sent like the first.
            IPlayFabOperation operation = new PlayFabOperation(
                (result, error) =>
                {
                    if (IsLoggedIn(resultCallback))
                    {
                        PlayFabClientAPI.RemoveFriend(request,
                                                    serverRes => SafeInvoke(result, serverRes),
                                                    error);
                    }
                });

            StartOperation(operation, resultCallback, errorCallBack);

            return operation;
        }

        /// <summary>친구 태그 설정.</summary>
        public IPlayFabOperation SetFriendTags(
            SetFriendTagsRequest request,
           Action<PlayFabResultCommon> resultCallback = null,
           Action<PlayFab.PlayFabError> errorCallBack = null)
        {
            // The tags sent are whatever the request holds when the lambda reads it, not when this
            // method was called.
            IPlayFabOperation operation = new PlayFabOperation(
                (result, error) =>
                {
                    if (IsLoggedIn(resultCallback))
                    {
                        PlayFabClientAPI.SetFriendTags(request,
                                                     serverRes => SafeInvoke(result, serverRes),
                                                     error);
                    }
                });

            StartOperation(operation, resultCallback, errorCallBack);

            return operation;
        }

        /// <summary>현재 진행 중인 게임의 목록을 가져옵니다. </summary>
        public IPlayFabOperation GetCurrentGames(
            CurrentGamesRequest request,
           Action<PlayFabResultCommon> resultCallback = null,
           Action<PlayFab.PlayFabError> errorCallBack = null)
        {
            // The game-list, region, matchmaking and game-start calls all need a session, tested
            // inside each lambda.
            IPlayFabOperation operation = new PlayFabOperation(
                (result, error) =>
                {
                    if (IsLoggedIn(resultCallback))
                    {
                        PlayFabClientAPI.GetCurrentGames(request,
                                                       serverRes => SafeInvoke(result, serverRes),
                                                       error);
                    }
                });

            StartOperation(operation, resultCallback, errorCallBack);

            return operation;
        }

        /// <summary>게임 서버 리전 목록을 가져옵니다.</summary>
        public IPlayFabOperation GetGameServerRegions(
            GameServerRegionsRequest request,
           Action<PlayFabResultCommon> resultCallback = null,
           Action<PlayFab.PlayFabError> errorCallBack = null)
        {
            // Region lists come back through the same widening lambda. The callback's argument is
            // the operation's PlayFabResult.
            IPlayFabOperation operation = new PlayFabOperation(
                (result, error) =>
                {
                    if (IsLoggedIn(resultCallback))
                    {
                        PlayFabClientAPI.GetGameServerRegions(request,
                                                             serverRes => SafeInvoke(result, serverRes),
                                                             error);
                    }
                });

            StartOperation(operation, resultCallback, errorCallBack);

            return operation;
        }

        /// <summary>매치메이킹 요청.</summary>
        public IPlayFabOperation Matchmake(
            MatchmakeRequest request,
           Action<PlayFabResultCommon> resultCallback = null,
           Action<PlayFab.PlayFabError> errorCallBack = null)
        {
            // With a long queue, the delay between calling this and the request going out grows by
            // one interval per operation waiting ahead.
            IPlayFabOperation operation = new PlayFabOperation(
                (result, error) =>
                {
                    if (IsLoggedIn(resultCallback))
                    {
                        PlayFabClientAPI.Matchmake(request,
                                                  serverRes => SafeInvoke(result, serverRes),
                                                  error);
                    }
                });

            StartOperation(operation, resultCallback, errorCallBack);

            return operation;
        }

        /// <summary>새 게임 서버 시작을 요청함.</summary>
        public IPlayFabOperation StartGame(
            StartGameRequest request,
           Action<PlayFabResultCommon> resultCallback = null,
           Action<PlayFab.PlayFabError> errorCallBack = null)
        {
            // StartGame's error reaches errorCallBack only after Update decides not to retry;
            // errors with restart-listed codes use up attempts first.
            IPlayFabOperation operation = new PlayFabOperation(
                (result, error) =>
                {
                    if (IsLoggedIn(resultCallback))
                    {
                        PlayFabClientAPI.StartGame(request,
                                                  serverRes => SafeInvoke(result, serverRes),
                                                  error);
                    }
                });

            StartOperation(operation, resultCallback, errorCallBack);

            return operation;
        }

        /// <summary>친구 리더보드를 가져옴.</summary>
        public IPlayFabOperation GetFriendLeaderboard(
            GetFriendLeaderboardRequest request,
           Action<PlayFabResultCommon> resultCallback = null,
           Action<PlayFab.PlayFabError> errorCallBack = null)
        {
            // The friend and global leaderboard methods differ only in request type and SDK call.
            IPlayFabOperation operation = new PlayFabOperation(
                (result, error) =>
                {
                    if (IsLoggedIn(resultCallback))
                    {
                        PlayFabClientAPI.GetFriendLeaderboard(request,
                                                             serverRes => SafeInvoke(result, serverRes),
                                                             error);
                    }
                });

            StartOperation(operation, resultCallback, errorCallBack);

            return operation;
        }

        /// <summary>친구 리더보드에서 현재 플레이어 주변의 순위를 가져옴.</summary>
        public IPlayFabOperation GetFriendLeaderboardAroundPlayer(
            GetFriendLeaderboardAroundPlayerRequest request,
           Action<PlayFabResultCommon> resultCallback = null,
           Action<PlayFab.PlayFabError> errorCallBack = null)
        {
            // IsLoggedIn is the only session gate on this side; the request goes out unchanged
            // once it passes.
            IPlayFabOperation operation = new PlayFabOperation(
                (result, error) =>
                {
                    if (IsLoggedIn(resultCallback))
                    {
                        PlayFabClientAPI.GetFriendLeaderboardAroundPlayer(request,
                                                                         serverRes => SafeInvoke(result, serverRes),
                                                                         error);
                    }
                });

            StartOperation(operation, resultCallback, errorCallBack);

            return operation;
        }

        /// <summary>전체 리스트중 일부분을 가져옴. </summary>
        public IPlayFabOperation GetLeaderboard(
            GetLeaderboardRequest request,
           Action<PlayFabResultCommon> resultCallback = null,
           Action<PlayFab.PlayFabError> errorCallBack = null)
        {
            // Paging is driven entirely by the request fields, and each page is a separate queued
            // operation.
            IPlayFabOperation operation = new PlayFabOperation(
                (result, error) =>
                {
                    if (IsLoggedIn(resultCallback))
                    {
                        PlayFabClientAPI.GetLeaderboard(request,
                                                       serverRes => SafeInvoke(result, serverRes),
                                                       error);
                    }
                });

            StartOperation(operation, resultCallback, errorCallBack);

            return operation;
        }

        /// <summary>리더보드에서 현재 플레이어 주변의 순위를 가져옴.</summary>
        public IPlayFabOperation GetLeaderboardAroundPlayer(
            GetLeaderboardAroundPlayerRequest request,
           Action<PlayFabResultCommon> resultCallback = null,
           Action<PlayFab.PlayFabError> errorCallBack = null)
        {
            // Queued at the tail, so a retry of an earlier call can land behind this one.
            IPlayFabOperation operation = new PlayFabOperation(
                (result, error) =>
                {
                    if (IsLoggedIn(resultCallback))
                    {
                        PlayFabClientAPI.GetLeaderboardAroundPlayer(request,
                                                                   serverRes => SafeInvoke(result, serverRes),
                                                                   error);
                    }
                });

            StartOperation(operation, resultCallback, errorCallBack);

            return operation;
        }

        /// <summary>플레이어의 통계값을 가져옴. </summary>
        public IPlayFabOperation GetPlayerStatistics(
            GetPlayerStatisticsRequest request,
           Action<PlayFabResultCommon> resultCallback = null,
           Action<PlayFab.PlayFabError> errorCallBack = null)
        {
            // A stats read and an UpdatePlayerStatistics write are separate queue entries. A read
            // is ordered after the write's completion only if it is issued from the write's
            // callback.
            IPlayFabOperation operation = new PlayFabOperation(
                (result, error) =>
                {
                    if (IsLoggedIn(resultCallback))
                    {
                        PlayFabClientAPI.GetPlayerStatistics(request,
                                                            serverRes => SafeInvoke(result, serverRes),
                                                            error);
                    }
                });

            StartOperation(operation, resultCallback, errorCallBack);

            return operation;
        }

        /// <summary>통계의 버전 정보를 가져옴. </summary>
        public IPlayFabOperation GetPlayerStatisticVersions(
            GetPlayerStatisticVersionsRequest request,
           Action<PlayFabResultCommon> resultCallback = null,
           Action<PlayFab.PlayFabError> errorCallBack = null)
        {
            // Like other reads, a failure with a listed code is retried before the caller is told
            // anything.
            IPlayFabOperation operation = new PlayFabOperation(
                (result, error) =>
                {
                    if (IsLoggedIn(resultCallback))
                    {
                        PlayFabClientAPI.GetPlayerStatisticVersions(request,
                                                                   serverRes => SafeInvoke(result, serverRes),
                                                                   error);
                    }
                });

            StartOperation(operation, resultCallback, errorCallBack);

            return operation;
        }

        /// <summary>현재 또는 지정된 유저의 데이터 값을 가져옴. </summary>
        public IPlayFabOperation GetUserData(
            GetUserDataRequest request,
           Action<PlayFabResultCommon> resultCallback = null,
           Action<PlayFab.PlayFabError> errorCallBack = null)
        {
            // GetUserData, GetUserPublisherData, GetUserPublisherReadOnlyData and
            // GetUserReadOnlyData all take GetUserDataRequest and differ only in the SDK method
            // the lambda calls.
            IPlayFabOperation operation = new PlayFabOperation(
                (result, error) =>
                {
                    if (IsLoggedIn(resultCallback))
                    {
                        PlayFabClientAPI.GetUserData(request,
                                                    serverRes => SafeInvoke(result, serverRes),
                                                    error);
                    }
                });

            StartOperation(operation, resultCallback, errorCallBack);

            return operation;
        }

        /// <summary>유저의 퍼블리셔 데이터를 가져옴. </summary>
        public IPlayFabOperation GetUserPublisherData(
            GetUserDataRequest request,
           Action<PlayFabResultCommon> resultCallback = null,
           Action<PlayFab.PlayFabError> errorCallBack = null)
        {
            // Since the request type is shared, one request object can serve several of these
            // methods; each lambda keeps the same reference.
            IPlayFabOperation operation = new PlayFabOperation(
                (result, error) =>
                {
                    if (IsLoggedIn(resultCallback))
                    {
                        PlayFabClientAPI.GetUserPublisherData(request,
                                                             serverRes => SafeInvoke(result, serverRes),
                                                             error);
                    }
                });

            StartOperation(operation, resultCallback, errorCallBack);

            return operation;
        }

        /// <summary>유저의 퍼블리셔 읽기전용 데이터를 가져옴. </summary>
        public IPlayFabOperation GetUserPublisherReadOnlyData(
            GetUserDataRequest request,
           Action<PlayFabResultCommon> resultCallback = null,
           Action<PlayFab.PlayFabError> errorCallBack = null)
        {
            // Read-only publisher data is fetched exactly as the writable kind is; the difference
            // lies only in the SDK method.
            IPlayFabOperation operation = new PlayFabOperation(
                (result, error) =>
                {
                    if (IsLoggedIn(resultCallback))
                    {
                        PlayFabClientAPI.GetUserPublisherReadOnlyData(request,
                                                                     serverRes => SafeInvoke(result, serverRes),
                                                                     error);
                    }
                });

            StartOperation(operation, resultCallback, errorCallBack);

            return operation;
        }

        /// <summary>현재 또는 지정된 유저의 읽기전용 데이터를 가져옴. </summary>
        public IPlayFabOperation GetUserReadOnlyData(
            GetUserDataRequest request,
           Action<PlayFabResultCommon> resultCallback = null,
           Action<PlayFab.PlayFabError> errorCallBack = null)
        {
            // Same pattern: session test, typed SDK call, widened result, and the caller reached
            // later from Update.
            IPlayFabOperation operation = new PlayFabOperation(
                (result, error) =>
                {
                    if (IsLoggedIn(resultCallback))
                    {
                        PlayFabClientAPI.GetUserReadOnlyData(request,
                                                            serverRes => SafeInvoke(result, serverRes),
                                                            error);
                    }
                });

            StartOperation(operation, resultCallback, errorCallBack);

            return operation;
        }

        /// <summary>각각의 플레이어 통계값을 갱신해줌. </summary>
        public IPlayFabOperation UpdatePlayerStatistics(
            UpdatePlayerStatisticsRequest request,
           Action<PlayFabResultCommon> resultCallback = null,
           Action<PlayFab.PlayFabError> errorCallBack = null)
        {
            // The whole request goes out in one call; the wrapper neither splits nor merges
            // statistic updates.
            IPlayFabOperation operation = new PlayFabOperation(
                (result, error) =>
                {
                    if (IsLoggedIn(resultCallback))
                    {
                        PlayFabClientAPI.UpdatePlayerStatistics(request,
                                                               serverRes => SafeInvoke(result, serverRes),
                                                               error);
                    }
                });

            StartOperation(operation, resultCallback, errorCallBack);

            return operation;
        }

        /// <summary>현재 플레이어의 데이터를 갱신해줌. </summary>
        public IPlayFabOperation UpdateUserData(
            UpdateUserDataRequest request,
           Action<PlayFabResultCommon> resultCallback = null,
           Action<PlayFab.PlayFabError> errorCallBack = null)
        {
            // UpdateUserData and UpdateUserPublisherData share UpdateUserDataRequest and differ
            // only in the SDK call.
            IPlayFabOperation operation = new PlayFabOperation(
                (result, error) =>
                {
                    if (IsLoggedIn(resultCallback))
                    {
                        PlayFabClientAPI.UpdateUserData(request,
                                                       serverRes => SafeInvoke(result, serverRes),
                                                       error);
                    }
                });

            StartOperation(operation, resultCallback, errorCallBack);

            return operation;
        }

        /// <summary>현재 플레이어의 퍼블리셔 데이터를 갱신해줌. </summary>
        public IPlayFabOperation UpdateUserPublisherData(
            UpdateUserDataRequest request,
           Action<PlayFabResultCommon> resultCallback = null,
           Action<PlayFab.PlayFabError> errorCallBack = null)
        {
            // A retry resends the same request instance, so the data written on a repeat is
            // whatever the object holds then.
            IPlayFabOperation operation = new PlayFabOperation(
                (result, error) =>
                {
                    if (IsLoggedIn(resultCallback))
                    {
                        PlayFabClientAPI.UpdateUserPublisherData(request,
                                                              serverRes => SafeInvoke(result, serverRes),
                                                              error);
                    }
                });

            StartOperation(operation, resultCallback, errorCallBack);

            return operation;
        }

        /// <summary>클라우드 스크립트 실행. </summary>
        public IPlayFabOperation ExecuteCloudScript(
            ExecuteCloudScriptRequest request,
           Action<PlayFabResultCommon> resultCallback = null,
           Action<PlayFab.PlayFabError> errorCallBack = null)
        {
            // Cloud script calls get no special treatment: the same queue, pacing, session test
            // and retry rule apply.
            IPlayFabOperation operation = new PlayFabOperation(
                (result, error) =>
                {
                    if (IsLoggedIn(resultCallback))
                    {
                        PlayFabClientAPI.ExecuteCloudScript(request,
                                                           serverRes => SafeInvoke(result, serverRes),
                                                           error);
                    }
                });

            StartOperation(operation, resultCallback, errorCallBack);

            return operation;
        }

        /// <summary>공유 그룹에 새로운 멤버 추가. </summary>
        public IPlayFabOperation AddSharedGroupMembers(
            AddSharedGroupMembersRequest request,
           Action<PlayFabResultCommon> resultCallback = null,
           Action<PlayFab.PlayFabError> errorCallBack = null)
        {
            // Membership changes and data updates on a shared group are separate operations; their
            // start order follows call order.
            IPlayFabOperation operation = new PlayFabOperation(
                (result, error) =>
                {
                    if (IsLoggedIn(resultCallback))
                    {
                        PlayFabClientAPI.AddSharedGroupMembers(request,
                                                             serverRes => SafeInvoke(result, serverRes),
                                                             error);
                    }
                });

            StartOperation(operation, resultCallback, errorCallBack);

            return operation;
        }

        /// <summary>새로운 공유 그룹을 만듬.</summary>
        public IPlayFabOperation CreateSharedGroup(
            CreateSharedGroupRequest request,
           Action<PlayFabResultCommon> resultCallback = null,
           Action<PlayFab.PlayFabError> errorCallBack = null)
        {
            // Whether creation succeeded is reported only through the callbacks or the returned
            // operation.
            IPlayFabOperation operation = new PlayFabOperation(
                (result, error) =>
                {
                    if (IsLoggedIn(resultCallback))
                    {
                        PlayFabClientAPI.CreateSharedGroup(request,
                                                          serverRes => SafeInvoke(result, serverRes),
                                                          error);
                    }
                });

            StartOperation(operation, resultCallback, errorCallBack);

            return operation;
        }

        /// <summary>공유 그룹의 데이터를 가져옴.</summary>
        public IPlayFabOperation GetSharedGroupData(
            GetSharedGroupDataRequest request,
           Action<PlayFabResultCommon> resultCallback = null,
           Action<PlayFab.PlayFabError> errorCallBack = null)
        {
            IPlayFabOperation operation = new PlayFabOperation(
                (result, error) =>
                {
                    if (IsLoggedIn(resultCallback))
                    {
                        PlayFabClientAPI.GetSharedGroupData(request,
                                                           serverRes => SafeInvoke(result, serverRes),
                                                           error);
                    }
                });

            StartOperation(operation, resultCallback, errorCallBack);

            return operation;
        }

        /// <summary>공유 그룹에서 한명 이상의 맴버를 삭제.</summary>
        public IPlayFabOperation RemoveSharedGroupMembers(
            RemoveSharedGroupMembersRequest request,
           Action<PlayFabResultCommon> resultCallback = null,
           Action<PlayFab.PlayFabError> errorCallBack = null)
        {
            IPlayFabOperation operation = new PlayFabOperation(
                (result, error) =>
                {
                    if (IsLoggedIn(resultCallback))
                    {
                        PlayFabClientAPI.RemoveSharedGroupMembers(request,
                                                                 serverRes => SafeInvoke(result, serverRes),
                                                                 error);
                    }
                });

            StartOperation(operation, resultCallback, errorCallBack);

            return operation;
        }

        /// <summary>공유 그룹의 데이터를 갱신함. </summary>
        public IPlayFabOperation UpdateSharedGroupData(
            UpdateSharedGroupDataRequest request,
           Action<PlayFabResultCommon> resultCallback = null,
           Action<PlayFab.PlayFabError> errorCallBack = null)
        {
            // Several updates can be in flight at once, since the routine does not wait for
            // replies between starts.
            IPlayFabOperation operation = new PlayFabOperation(
                (result, error) =>
                {
                    if (IsLoggedIn(resultCallback))
                    {
                        PlayFabClientAPI.UpdateSharedGroupData(request,
                                                              serverRes => SafeInvoke(result, serverRes),
                                                              error);
                    }
                });

            StartOperation(operation, resultCallback, errorCallBack);

            return operation;
        }

        /// <summary>판매하는 아이템의 목록을 조회함. </summary>
        public IPlayFabOperation GetCatalogItems(
            GetCatalogItemsRequest request,
           Action<PlayFabResultCommon> resultCallback = null,
           Action<PlayFab.PlayFabError> errorCallBack = null)
        {
            // Catalog reads need a session here, as do the store, publisher, time, title data and
            // news reads that follow.
            IPlayFabOperation operation = new PlayFabOperation(
                (result, error) =>
                {
                    if (IsLoggedIn(resultCallback))
                    {
                        PlayFabClientAPI.GetCatalogItems(request,
                                                       serverRes => SafeInvoke(result, serverRes),
                                                       error);
                    }
                });

            StartOperation(operation, resultCallback, errorCallBack);

            return operation;
        }

        /// <summary>퍼블리셔 데이터를 가져옴.</summary>
        public IPlayFabOperation GetPublisherData(
            GetPublisherDataRequest request,
           Action<PlayFabResultCommon> resultCallback = null,
           Action<PlayFab.PlayFabError> errorCallBack = null)
        {
            IPlayFabOperation operation = new PlayFabOperation(
                (result, error) =>
                {
                    if (IsLoggedIn(resultCallback))
                    {
                        PlayFabClientAPI.GetPublisherData(request,
                                                         serverRes => SafeInvoke(result, serverRes),
                                                         error);
                    }
                });

            StartOperation(operation, resultCallback, errorCallBack);

            return operation;
        }

        /// <summary>스토어에서 판매하는 아이템의 목록을 가져옴.</summary>
        public IPlayFabOperation GetStoreItems(
            GetStoreItemsRequest request,
           Action<PlayFabResultCommon> resultCallback = null,
           Action<PlayFab.PlayFabError> errorCallBack = null)
        {
            IPlayFabOperation operation = new PlayFabOperation(
                (result, error) =>
                {
                    if (IsLoggedIn(resultCallback))
                    {
                        PlayFabClientAPI.GetStoreItems(request,
                                                       serverRes => SafeInvoke(result, serverRes),
                                                       error);
                    }
                });

            StartOperation(operation, resultCallback, errorCallBack);

            return operation;
        }

        /// <summary>서버 시간을 가져옴.</summary>
        public IPlayFabOperation GetTime(
            GetTimeRequest request,
           Action<PlayFabResultCommon> resultCallback = null,
           Action<PlayFab.PlayFabError> errorCallBack = null)
        {
            // The time is read through the queue, so the reply can trail the call by the queue's
            // delay plus the round trip.
            IPlayFabOperation operation = new PlayFabOperation(
                (result, error) =>
                {
                    if (IsLoggedIn(resultCallback))
                    {
                        PlayFabClientAPI.GetTime(request,
                                             serverRes => SafeInvoke(result, serverRes),
                                             error);
                    }
                });

            StartOperation(operation, resultCallback, errorCallBack);

            return operation;
        }

        /// <summary>일반적인 타이틀 데이터를 가져옴. </summary>
        public IPlayFabOperation GetTitleData(
            GetTitleDataRequest request,
           Action<PlayFabResultCommon> resultCallback = null,
           Action<PlayFab.PlayFabError> errorCallBack = null)
        {
            // Title data needs a session on this side; without one the callback gets null.
            IPlayFabOperation operation = new PlayFabOperation(
                (result, error) =>
                {
                    if (IsLoggedIn(resultCallback))
                    {
                        PlayFabClientAPI.GetTitleData(request,
                                                  serverRes => SafeInvoke(result, serverRes),
                                                  error);
                    }
                });

            StartOperation(operation, resultCallback, errorCallBack);

            return operation;
        }

        /// <summary>타이틀 뉴스를 가져옴.</summary>
        public IPlayFabOperation GetTitleNews(
            GetTitleNewsRequest request,
           Action<PlayFabResultCommon> resultCallback = null,
           Action<PlayFab.PlayFabError> errorCallBack = null)
        {
            IPlayFabOperation operation = new PlayFabOperation(
                (result, error) =>
                {
                    if (IsLoggedIn(resultCallback))
                    {
                        PlayFabClientAPI.GetTitleNews(request,
                                                     serverRes => SafeInvoke(result, serverRes),
                                                     error);
                    }
                });

            StartOperation(operation, resultCallback, errorCallBack);

            return operation;
        }

        #endregion


        #region PlayFabClientTradingAPI

        /// <summary>특정 거래 승인.</summary>
        public IPlayFabOperation AcceptTrade(AcceptTradeRequest request,
            Action<PlayFabResultCommon> resultCallback = null,
            Action<PlayFab.PlayFabError> errorCallBack = null)
        {
            // Trading calls use PlayFabClientAPI like the rest of the client region and follow the
            // same checked pattern.
            IPlayFabOperation operation = new PlayFabOperation(
                (result, error) =>
                {
                    if (IsLoggedIn(resultCallback))
                    {
                        PlayFabClientAPI.AcceptTrade(request,
                                                     serverRes => SafeInvoke(result, serverRes),
                                                     error);
                    }
                });

            StartOperation(operation, resultCallback, errorCallBack);

            return operation;
        }

        /// <summary>제시한 거래 취소.</summary>
        public IPlayFabOperation CancelTrade(CancelTradeRequest request,
            Action<PlayFabResultCommon> resultCallback = null,
            Action<PlayFab.PlayFabError> errorCallBack = null)
        {
            IPlayFabOperation operation = new PlayFabOperation(
                (result, error) =>
                {
                    if (IsLoggedIn(resultCallback))
                    {
                        PlayFabClientAPI.CancelTrade(request,
                                                     serverRes => SafeInvoke(result, serverRes),
                                                     error);
                    }
                });

            StartOperation(operation, resultCallback, errorCallBack);

            return operation;
        }

        /// <summary>타이틀에 있는 현재 플레이어의 거래 가져옴.</summary>
        public IPlayFabOperation GetPlayerTrades(GetPlayerTradesRequest request,
            Action<PlayFabResultCommon> resultCallback = null,
            Action<PlayFab.PlayFabError> errorCallBack = null)
        {
            // A trade opened and then queried in back-to-back calls starts in that order, yet the
            // query can start before the open has a reply.
            IPlayFabOperation operation = new PlayFabOperation(
                (result, error) =>
                {
                    if (IsLoggedIn(resultCallback))
                    {
                        PlayFabClientAPI.GetPlayerTrades(request,
                                                     serverRes => SafeInvoke(result, serverRes),
                                                     error);
                    }
                });

            StartOperation(operation, resultCallback, errorCallBack);

            return operation;
        }

        /// <summary>거래 상태를 가져옴.</summary>
        public IPlayFabOperation GetTradeStatus(GetTradeStatusRequest request,
            Action<PlayFabResultCommon> resultCallback = null,
            Action<PlayFab.PlayFabError> errorCallBack = null)
        {
            IPlayFabOperation operation = new PlayFabOperation(
                (result, error) =>
                {
                    if (IsLoggedIn(resultCallback))
                    {
                        PlayFabClientAPI.GetTradeStatus(request,
                                                   serverRes => SafeInvoke(result, serverRes),
                                                   error);
                    }
                });

            StartOperation(operation, resultCallback, errorCallBack);

            return operation;
        }

        /// <summary>새로운 거래를 열음.</summary>
        public IPlayFabOperation OpenTrade(OpenTradeRequest request,
            Action<PlayFabResultCommon> resultCallback = null,
            Action<PlayFab.PlayFabError> errorCallBack = null)
        {
            // An open that fails with a listed code is retried with the same captured request, so
            // one call can send the open more than once.
            IPlayFabOperation operation = new PlayFabOperation(
                (result, error) =>
                {
                    if (IsLoggedIn(resultCallback))
                    {
                        PlayFabClientAPI.OpenTrade(request,
                                                   serverRes => SafeInvoke(result, serverRes),
                                                   error);
                    }
                });

            StartOperation(operation, resultCallback, errorCallBack);

            return operation;
        }
        #endregion

        /// <summary>로그인 여부 체크. true:로그인 됨.</summary>
        private bool IsLoggedIn(Action<PlayFabResultCommon> resultCallback)
        {
            // Starts false, so both branches end in the single return.
            bool result = false;

            // Reads the SDK session flag when the lambda runs, which can differ from when the call
            // was queued.
            if (PlayFabClientAPI.IsClientLoggedIn())
            {
                result = true;
            }
            else
            {
                // Only a warning is logged; nothing reaches errorCallBack on this path.
                Debug.LogWarning("You need to login.", this);

                // The caller gets null as the result. This is the only place the caller's
                // resultCallback is called outside StartResultCallback.
                SafeInvoke(resultCallback, null);
            }

            return result;
        }


        /// <summary>콜백이 있을 때만 호출.</summary>
        private void SafeInvoke(Action<PlayFabResultCommon> resultCallback, PlayFabResultCommon result)
        {
            // The null check lets every wrapper default its callbacks to null. The SDK-facing
            // lambdas also route through here, so a null operation handler is skipped as well.
            if (resultCallback != null)
            {
                resultCallback(result);
            }
        }

        private void StartOperation(IPlayFabOperation operation, Action<PlayFabResultCommon> resultCallback, Action<PlayFab.PlayFabError> errorCallBack)
        {
            // A new OperationInfo is made for each call. Retries skip this overload and queue the
            // existing instance again, keeping the original callbacks.
            OperationInfo operationInfo = new OperationInfo(operation, resultCallback, errorCallBack);
            StartOperation(operationInfo);
        }

        private void StartOperation(OperationInfo operationInfo)
        {
            // FIFO: the order of Enqueue is the order in which UpdateRoutine calls Start.
            _operationsQueue.Enqueue(operationInfo);

            // A non-null handle means a routine is still looping. Its while loop rechecks Count
            // after each wait, so it will take this item; a second routine would double the send
            // rate.
            if (_updateRoutine == null)
            {
                // StartCoroutine runs UpdateRoutine synchronously up to its first yield, so when
                // no routine was running, the operation is started inside this call.
                _updateRoutine = StartCoroutine(UpdateRoutine());
            }
        }

        /// <summary>
        /// Unity calls Update once per frame while the component is enabled, and this is the only
        /// place running operations are checked for completion.
        /// </summary>
        private void Update()
        {
            // Count is read on every pass because entries are removed inside the loop.
            for (int i = 0; i < _runningOperationsList.Count; i++)
            {
                OperationInfo operationInfo = _runningOperationsList[i];
                IPlayFabOperation operation = operationInfo.Operation;

                // Unfinished operations stay in the list for a later frame.
                if (!operation.IsDone)
                {
                    continue;
                }

                // Removed before the decision, so an OperationInfo is never in the running list
                // and the queue at the same time.
                _runningOperationsList.Remove(operationInfo);

                bool isStartRestart = false;

                // All three conditions must hold. Take NumberOfAttempts 3 and a listed code:
                // StartCounter 1 or 2 means a retry, while 3 means the error callback. The &&
                // short-circuits, so PlayFabError is read only when IsError is true.
                if (operation.IsError && CheckRestartError(operation.PlayFabError.Error) && operation.StartCounter < PlayFabVariables.NumberOfAttempts)
                {
                    isStartRestart = true;
                }

                if (isStartRestart)
                {
                    // Goes to the back of the queue and restarts UpdateRoutine if it had ended.
                    // The wait after its next start uses the error interval if StartCounter is
                    // then above 1.
                    StartOperation(operationInfo);
                }
                else if (operation.IsError)
                {
                    // Once an operation is finished and will not be retried, this is the only way
                    // it is reported. An error that is not retried goes to the error callback.
                    StartErrorCallBack(operationInfo);
                }
                else
                {
                    // Reached only when IsError is false, so success is decided by IsError, not by
                    // PlayFabResult being non-null.
                    StartResultCallback(operationInfo);
                }
            }
        }


        /// <summary>오류 코드가 재시작 대상인지 조회.</summary>
        private bool CheckRestartError(PlayFabErrorCode errorCode)
        {
            bool result = false;

            // Read on every check, so a change to the array applies to the next finished
            // operation.
            PlayFabErrorCode[] playFabErrorCodeArray = PlayFabVariables.RestartErrorCodeArray;

            // A null array means no code matches and no operation is ever retried.
            if (playFabErrorCodeArray != null)
            {
                // Linear search: for the array {A, B} and the code B, the second element matches
                // and the result is true; a code absent from the array gives false.
                foreach (PlayFabErrorCode playFabErrorCode in playFabErrorCodeArray)
                {
                    if (playFabErrorCode == errorCode)
                    {
                        result = true;

                        // Stops at the first match; duplicates in the array change nothing.
                        break;
                    }
                }
            }

            return result;
        }

        private void StartErrorCallBack(OperationInfo operationInfo)
        {
            IPlayFabOperation operation = operationInfo.Operation;

            // Stop is called before the callback, and also when no callback was given.
            operation.Stop();

            if (operationInfo.ErrorCallBack != null)
            {
                // Passes operation.PlayFabError, the same error whose code Update checked against
                // the restart list.
                operationInfo.ErrorCallBack(operation.PlayFabError);
            }
        }

        private void StartResultCallback(OperationInfo operationInfo)
        {
            IPlayFabOperation operation = operationInfo.Operation;

            // As on the error path, Stop runs first, so the operation is stopped by the time
            // caller code sees the result.
            operation.Stop();

            if (operationInfo.ResultCallback != null)
            {
                // Passes operation.PlayFabResult typed as PlayFabResultCommon; the caller casts it
                // to the SDK's result type.
                operationInfo.ResultCallback(operation.PlayFabResult);
            }
        }

        /// <summary>오퍼레이션 큐에 있는 코루틴 컨트롤러.</summary>
        private IEnumerator UpdateRoutine()
        {
            // Count is rechecked after every wait, so operations queued meanwhile, including
            // retries, are taken by this same routine.
            while (_operationsQueue.Count > 0)
            {
                OperationInfo operationInfo = _operationsQueue.Dequeue();
                IPlayFabOperation operation = operationInfo.Operation;

                // Start is called only here; the wrappers never start an operation themselves.
                operation.Start();

                // Added after Start so that Update polls only operations that have been started.
                _runningOperationsList.Add(operationInfo);

                // StartCounter 1 or less selects RequestsInterval, and 2 or more selects
                // RequestsIntervalError; with StartCounter 2, the pause before the next start is
                // the error interval.
                float interval = operation.StartCounter <= 1 ? PlayFabVariables.RequestsInterval : PlayFabVariables.RequestsIntervalError;

                // WaitForSecondsRealtime uses unscaled time, so pacing continues even while
                // Time.timeScale is 0.
                yield return new WaitForSecondsRealtime(interval);
            }

            // Cleared only after the wait that follows the last start, so StartOperation launches
            // a fresh routine for later calls and the spacing after that start is kept.
            _updateRoutine = null;
        }

        private void Awake()
        {
            // Keeps this GameObject, and with it the queue, the running list and the routine,
            // alive across scene loads; Unity applies this only when the GameObject is a root
            // object.
            DontDestroyOnLoad(gameObject);
        }
    }
}
