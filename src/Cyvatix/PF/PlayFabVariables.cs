/*
 * Holds process-wide request settings as static fields behind read-write properties: a request
 * interval, a separate interval for use after errors, an attempt count, and a list of error codes
 * that by default holds rate limiting and service unavailable.
 */
using PlayFab;

namespace Cyvatix.PF
{
    public static class PlayFabVariables
    {
        /// <summary>
        /// The defaults are 1.0 and 2.0 for the two intervals and 3 attempts. The setters store any
        /// value unchecked, so negative, zero or null values pass through to whatever reads them.
        /// </summary>
        private static float      _requestsInterval      = 1.0f;
        private static float      _requestsIntervalError = 2.0f;
        private static int        _numberOfAttempts      = 3;
        private static PlayFabErrorCode[] _restartErrorCodeArray = new PlayFabErrorCode[]
        {
            PlayFabErrorCode.APIClientRequestRateLimitExceeded,
            PlayFabErrorCode.ServiceUnavailable,
        };

        public static float RequestsInterval
        {
            get { return _requestsInterval; }
            set { _requestsInterval = value; }
        }
        public static float RequestsIntervalError
        {
            get { return _requestsIntervalError; }
            set { _requestsIntervalError = value; }
        }
        public static int NumberOfAttempts
        {
            get { return _numberOfAttempts; }
            set { _numberOfAttempts = value; }
        }
        /// <summary>
        /// The getter returns the stored array itself, so changing its elements changes the shared
        /// setting for every reader.
        /// </summary>
        public static PlayFabErrorCode[] RestartErrorCodeArray
        {
            get { return _restartErrorCodeArray; }
            set { _restartErrorCodeArray = value; }
        }
    }
}
