// Stand-in for the PlayFab SDK's error: what a failed call hands to its error callback, and the
// error codes that the project and the PlayFab server stand-in use.
namespace PlayFab
{
    /// <summary>The codes of the errors that the stand-in answers.</summary>
    public enum PlayFabErrorCode
    {
        Unknown,
        ServiceUnavailable,
        APIClientRequestRateLimitExceeded,
        NotAuthenticated,
        InsufficientFunds,
        InvalidReceipt,
    }

    /// <summary>A failed call: its code and its message.</summary>
    public class PlayFabError
    {
        public PlayFabErrorCode Error;
        public string ErrorMessage;
    }
}
