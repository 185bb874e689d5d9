/*
 * Wraps a delegate that sends one PlayFab request so the request can be polled and sent again.
 * Start clears the last outcome, bumps the counter and calls the delegate with OnResult and
 * OnError, which record the answer and set IsDone. Stop only sets IsFinished, which Start never
 * clears.
 */
using PlayFab;
using PlayFab.SharedModels;
using System;

namespace Cyvatix.PF
{
    /// <summary>
    /// A PlayFab request made from the delegate that sends it: the delegate gets this operation's
    /// result handler and error handler, and runs again on each Start.
    /// </summary>
    public class PlayFabOperation : IPlayFabOperation
    {
        private Action<Action<PlayFabResultCommon>, Action<PlayFabError>> _request;

        private bool _isDone;
        private bool _isError;
        private bool _isFinished;
        private PlayFabResultCommon _playFabResult;
        private PlayFabError _playFabError;
        private int _startCounter;


        #region Constructors

        /// <summary>
        /// The request is not sent here, only on Start.
        /// </summary>
        public PlayFabOperation(Action<Action<PlayFabResultCommon>, Action<PlayFabError>> request)
        {
            _request = request;
        }

        #endregion


        #region IPlayFabOperation Implementation

        public bool IsDone { get { return _isDone; } }
        public bool IsError { get { return _isError; } }
        public bool IsFinished { get { return _isFinished; } }
        public PlayFabResultCommon PlayFabResult { get { return _playFabResult; } }
        public PlayFabError PlayFabError { get { return _playFabError; } }
        /// <summary>
        /// Read this only after IsError is true, since before an error answer _playFabError is
        /// null.
        /// </summary>
        public string ErrorMessage { get { return _playFabError.ErrorMessage; } }
        public int StartCounter { get { return _startCounter; } }

        public void Start()
        {
            _startCounter++;

            // The outcome is cleared before the delegate runs, so an answer delivered inside that
            // call is kept rather than wiped.
            _isDone = false;
            _isError = false;
            _playFabResult = null;
            _playFabError = null;

            _request(OnResult, OnError);
        }

        public void Stop()
        {
            _isFinished = true;
        }

        #endregion


        #region Handlers

        private void OnResult(PlayFabResultCommon result)
        {
            _playFabResult = result;
            // IsError stays false here, so when IsDone is true and IsError is false, PlayFabResult
            // holds the answer.
            _isDone = true;
        }

        private void OnError(PlayFabError error)
        {
            _playFabError = error;
            _isError = true;
            _isDone = true;
        }

        #endregion
    }
}
