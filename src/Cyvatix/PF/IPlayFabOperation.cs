using PlayFab;
using PlayFab.SharedModels;

namespace Cyvatix.PF
{
    /// <summary>
    /// One queued PlayFab request as PlayFabService runs it: each Start sends it once, its outcome
    /// is recorded when the answer comes, and Stop marks it reported to the caller.
    /// </summary>
    public interface IPlayFabOperation
    {
        /// <summary>The last attempt has been answered, with a result or an error.</summary>
        bool IsDone { get; }

        /// <summary>The last attempt was answered with an error.</summary>
        bool IsError { get; }

        /// <summary>The operation is over and has been handed to the caller.</summary>
        bool IsFinished { get; }

        /// <summary>The result of the last attempt, or null.</summary>
        PlayFabResultCommon PlayFabResult { get; }

        /// <summary>The error of the last attempt, or null.</summary>
        PlayFabError PlayFabError { get; }

        /// <summary>The message of the error of the last attempt.</summary>
        string ErrorMessage { get; }

        /// <summary>How many times the request has been sent.</summary>
        int StartCounter { get; }

        /// <summary>Sends the request (again), forgetting the outcome of the last attempt.</summary>
        void Start();

        /// <summary>Marks the operation finished.</summary>
        void Stop();
    }
}
