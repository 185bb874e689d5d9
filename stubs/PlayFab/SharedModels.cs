// Stand-in for the PlayFab SDK's shared models: the common bases of every request and result.
namespace PlayFab.SharedModels
{
    /// <summary>The base of every PlayFab request.</summary>
    public class PlayFabRequestCommon
    {
    }

    /// <summary>The base of every PlayFab result.</summary>
    public class PlayFabResultCommon
    {
    }
}
