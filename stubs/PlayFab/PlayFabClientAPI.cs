// Stand-in for the PlayFab client SDK: the client calls that src/Cyvatix/PF makes, in the form it
// makes them. Each call is answered at once through its callbacks by the stand-in for the PlayFab
// server (PlayFabServerStandIn); nothing goes over the network.
using System;
using System.Runtime.CompilerServices;
using PlayFab.ClientModels;
using PlayFab.SharedModels;

namespace PlayFab
{
    /// <summary>
    /// The PlayFab client API. A Login or Register call signs the client in; other calls need a
    /// signed-in client, except the title's public key, the Windows Hello challenge and the
    /// recovery email.
    /// </summary>
    public static class PlayFabClientAPI
    {
        /// <summary>True once a Login or Register call has succeeded (until PlayFabServerStandIn.Reset).</summary>
        public static bool IsClientLoggedIn()
        {
            return PlayFabServerStandIn.IsSignedIn;
        }

        // The calls, by name: a Login or Register call signs in; purchases and receipt validations
        // answer unpaid; GetTitleData answers title data; the rest answer a new result of their type.
        public static void AcceptTrade(AcceptTradeRequest request, Action<AcceptTradeResult> resultCallback, Action<PlayFabError> errorCallback) { Send(resultCallback, errorCallback); }
        /// <summary>
        /// Every call here ignores its request, except GetTitleData, which reads only the request's
        /// keys. Each one answers inside the call, before it returns. The PlayFab SDK instead sends
        /// the request over HTTP and runs the callback once the reply arrives, in a later frame, so
        /// code that works here may depend on an order the real SDK does not give.
        /// </summary>
        public static void AddFriend(AddFriendRequest request, Action<AddFriendResult> resultCallback, Action<PlayFabError> errorCallback) { Send(resultCallback, errorCallback); }
        public static void AddGenericID(AddGenericIDRequest request, Action<AddGenericIDResult> resultCallback, Action<PlayFabError> errorCallback) { Send(resultCallback, errorCallback); }
        public static void AddSharedGroupMembers(AddSharedGroupMembersRequest request, Action<AddSharedGroupMembersResult> resultCallback, Action<PlayFabError> errorCallback) { Send(resultCallback, errorCallback); }
        public static void AddUserVirtualCurrency(AddUserVirtualCurrencyRequest request, Action<AddUserVirtualCurrencyResult> resultCallback, Action<PlayFabError> errorCallback) { Send(resultCallback, errorCallback); }
        public static void AddUsernamePassword(AddUsernamePasswordRequest request, Action<AddUsernamePasswordResult> resultCallback, Action<PlayFabError> errorCallback) { Send(resultCallback, errorCallback); }
        public static void AndroidDevicePushNotificationRegistration(AndroidDevicePushNotificationRegistrationRequest request, Action<AndroidDevicePushNotificationRegistrationResult> resultCallback, Action<PlayFabError> errorCallback) { Send(resultCallback, errorCallback); }
        public static void AttributeInstall(AttributeInstallRequest request, Action<AttributeInstallResult> resultCallback, Action<PlayFabError> errorCallback) { Send(resultCallback, errorCallback); }
        public static void CancelTrade(CancelTradeRequest request, Action<CancelTradeResult> resultCallback, Action<PlayFabError> errorCallback) { Send(resultCallback, errorCallback); }
        public static void ConfirmPurchase(ConfirmPurchaseRequest request, Action<ConfirmPurchaseResult> resultCallback, Action<PlayFabError> errorCallback) { Send(resultCallback, errorCallback, CallKind.Purchase); }
        public static void ConsumeItem(ConsumeItemRequest request, Action<ConsumeItemResult> resultCallback, Action<PlayFabError> errorCallback) { Send(resultCallback, errorCallback); }
        public static void CreateSharedGroup(CreateSharedGroupRequest request, Action<CreateSharedGroupResult> resultCallback, Action<PlayFabError> errorCallback) { Send(resultCallback, errorCallback); }
        public static void ExecuteCloudScript(ExecuteCloudScriptRequest request, Action<ExecuteCloudScriptResult> resultCallback, Action<PlayFabError> errorCallback) { Send(resultCallback, errorCallback); }
        public static void GetAccountInfo(GetAccountInfoRequest request, Action<GetAccountInfoResult> resultCallback, Action<PlayFabError> errorCallback) { Send(resultCallback, errorCallback); }
        public static void GetAllUsersCharacters(ListUsersCharactersRequest request, Action<ListUsersCharactersResult> resultCallback, Action<PlayFabError> errorCallback) { Send(resultCallback, errorCallback); }
        public static void GetCatalogItems(GetCatalogItemsRequest request, Action<GetCatalogItemsResult> resultCallback, Action<PlayFabError> errorCallback) { Send(resultCallback, errorCallback); }
        public static void GetCharacterData(GetCharacterDataRequest request, Action<GetCharacterDataResult> resultCallback, Action<PlayFabError> errorCallback) { Send(resultCallback, errorCallback); }
        public static void GetCharacterInventory(GetCharacterInventoryRequest request, Action<GetCharacterInventoryResult> resultCallback, Action<PlayFabError> errorCallback) { Send(resultCallback, errorCallback); }
        public static void GetCharacterLeaderboard(GetCharacterLeaderboardRequest request, Action<GetCharacterLeaderboardResult> resultCallback, Action<PlayFabError> errorCallback) { Send(resultCallback, errorCallback); }
        public static void GetCharacterReadOnlyData(GetCharacterDataRequest request, Action<GetCharacterDataResult> resultCallback, Action<PlayFabError> errorCallback) { Send(resultCallback, errorCallback); }
        public static void GetCharacterStatistics(GetCharacterStatisticsRequest request, Action<GetCharacterStatisticsResult> resultCallback, Action<PlayFabError> errorCallback) { Send(resultCallback, errorCallback); }
        public static void GetContentDownloadUrl(GetContentDownloadUrlRequest request, Action<GetContentDownloadUrlResult> resultCallback, Action<PlayFabError> errorCallback) { Send(resultCallback, errorCallback); }
        public static void GetCurrentGames(CurrentGamesRequest request, Action<CurrentGamesResult> resultCallback, Action<PlayFabError> errorCallback) { Send(resultCallback, errorCallback); }
        public static void GetFriendLeaderboard(GetFriendLeaderboardRequest request, Action<GetFriendLeaderboardResult> resultCallback, Action<PlayFabError> errorCallback) { Send(resultCallback, errorCallback); }
        public static void GetFriendLeaderboardAroundPlayer(GetFriendLeaderboardAroundPlayerRequest request, Action<GetFriendLeaderboardAroundPlayerResult> resultCallback, Action<PlayFabError> errorCallback) { Send(resultCallback, errorCallback); }
        public static void GetFriendsList(GetFriendsListRequest request, Action<GetFriendsListResult> resultCallback, Action<PlayFabError> errorCallback) { Send(resultCallback, errorCallback); }
        public static void GetGameServerRegions(GameServerRegionsRequest request, Action<GameServerRegionsResult> resultCallback, Action<PlayFabError> errorCallback) { Send(resultCallback, errorCallback); }
        public static void GetLeaderboard(GetLeaderboardRequest request, Action<GetLeaderboardResult> resultCallback, Action<PlayFabError> errorCallback) { Send(resultCallback, errorCallback); }
        public static void GetLeaderboardAroundCharacter(GetLeaderboardAroundCharacterRequest request, Action<GetLeaderboardAroundCharacterResult> resultCallback, Action<PlayFabError> errorCallback) { Send(resultCallback, errorCallback); }
        public static void GetLeaderboardAroundPlayer(GetLeaderboardAroundPlayerRequest request, Action<GetLeaderboardAroundPlayerResult> resultCallback, Action<PlayFabError> errorCallback) { Send(resultCallback, errorCallback); }
        public static void GetLeaderboardForUserCharacters(GetLeaderboardForUsersCharactersRequest request, Action<GetLeaderboardForUsersCharactersResult> resultCallback, Action<PlayFabError> errorCallback) { Send(resultCallback, errorCallback); }
        public static void GetPhotonAuthenticationToken(GetPhotonAuthenticationTokenRequest request, Action<GetPhotonAuthenticationTokenResult> resultCallback, Action<PlayFabError> errorCallback) { Send(resultCallback, errorCallback); }
        public static void GetPlayFabIDsFromFacebookIDs(GetPlayFabIDsFromFacebookIDsRequest request, Action<GetPlayFabIDsFromFacebookIDsResult> resultCallback, Action<PlayFabError> errorCallback) { Send(resultCallback, errorCallback); }
        public static void GetPlayFabIDsFromGameCenterIDs(GetPlayFabIDsFromGameCenterIDsRequest request, Action<GetPlayFabIDsFromGameCenterIDsResult> resultCallback, Action<PlayFabError> errorCallback) { Send(resultCallback, errorCallback); }
        public static void GetPlayFabIDsFromGenericIDs(GetPlayFabIDsFromGenericIDsRequest request, Action<GetPlayFabIDsFromGenericIDsResult> resultCallback, Action<PlayFabError> errorCallback) { Send(resultCallback, errorCallback); }
        public static void GetPlayFabIDsFromGoogleIDs(GetPlayFabIDsFromGoogleIDsRequest request, Action<GetPlayFabIDsFromGoogleIDsResult> resultCallback, Action<PlayFabError> errorCallback) { Send(resultCallback, errorCallback); }
        public static void GetPlayFabIDsFromKongregateIDs(GetPlayFabIDsFromKongregateIDsRequest request, Action<GetPlayFabIDsFromKongregateIDsResult> resultCallback, Action<PlayFabError> errorCallback) { Send(resultCallback, errorCallback); }
        public static void GetPlayFabIDsFromSteamIDs(GetPlayFabIDsFromSteamIDsRequest request, Action<GetPlayFabIDsFromSteamIDsResult> resultCallback, Action<PlayFabError> errorCallback) { Send(resultCallback, errorCallback); }
        public static void GetPlayFabIDsFromTwitchIDs(GetPlayFabIDsFromTwitchIDsRequest request, Action<GetPlayFabIDsFromTwitchIDsResult> resultCallback, Action<PlayFabError> errorCallback) { Send(resultCallback, errorCallback); }
        public static void GetPlayerCombinedInfo(GetPlayerCombinedInfoRequest request, Action<GetPlayerCombinedInfoResult> resultCallback, Action<PlayFabError> errorCallback) { Send(resultCallback, errorCallback); }
        public static void GetPlayerProfile(GetPlayerProfileRequest request, Action<GetPlayerProfileResult> resultCallback, Action<PlayFabError> errorCallback) { Send(resultCallback, errorCallback); }
        public static void GetPlayerSegments(GetPlayerSegmentsRequest request, Action<GetPlayerSegmentsResult> resultCallback, Action<PlayFabError> errorCallback) { Send(resultCallback, errorCallback); }
        public static void GetPlayerStatisticVersions(GetPlayerStatisticVersionsRequest request, Action<GetPlayerStatisticVersionsResult> resultCallback, Action<PlayFabError> errorCallback) { Send(resultCallback, errorCallback); }
        public static void GetPlayerStatistics(GetPlayerStatisticsRequest request, Action<GetPlayerStatisticsResult> resultCallback, Action<PlayFabError> errorCallback) { Send(resultCallback, errorCallback); }
        public static void GetPlayerTags(GetPlayerTagsRequest request, Action<GetPlayerTagsResult> resultCallback, Action<PlayFabError> errorCallback) { Send(resultCallback, errorCallback); }
        public static void GetPlayerTrades(GetPlayerTradesRequest request, Action<GetPlayerTradesResult> resultCallback, Action<PlayFabError> errorCallback) { Send(resultCallback, errorCallback); }
        public static void GetPublisherData(GetPublisherDataRequest request, Action<GetPublisherDataResult> resultCallback, Action<PlayFabError> errorCallback) { Send(resultCallback, errorCallback); }
        public static void GetPurchase(GetPurchaseRequest request, Action<GetPurchaseResult> resultCallback, Action<PlayFabError> errorCallback) { Send(resultCallback, errorCallback); }
        public static void GetSharedGroupData(GetSharedGroupDataRequest request, Action<GetSharedGroupDataResult> resultCallback, Action<PlayFabError> errorCallback) { Send(resultCallback, errorCallback); }
        public static void GetStoreItems(GetStoreItemsRequest request, Action<GetStoreItemsResult> resultCallback, Action<PlayFabError> errorCallback) { Send(resultCallback, errorCallback); }
        public static void GetTime(GetTimeRequest request, Action<GetTimeResult> resultCallback, Action<PlayFabError> errorCallback) { Send(resultCallback, errorCallback); }
        public static void GetTitleData(GetTitleDataRequest request, Action<GetTitleDataResult> resultCallback, Action<PlayFabError> errorCallback) { Send(resultCallback, errorCallback, answer: () => new GetTitleDataResult { Data = PlayFabServerStandIn.ReadTitleData(request != null ? request.Keys : null) }); }
        public static void GetTitleNews(GetTitleNewsRequest request, Action<GetTitleNewsResult> resultCallback, Action<PlayFabError> errorCallback) { Send(resultCallback, errorCallback); }
        public static void GetTitlePublicKey(GetTitlePublicKeyRequest request, Action<GetTitlePublicKeyResult> resultCallback, Action<PlayFabError> errorCallback) { Send(resultCallback, errorCallback, CallKind.Open); }
        public static void GetTradeStatus(GetTradeStatusRequest request, Action<GetTradeStatusResult> resultCallback, Action<PlayFabError> errorCallback) { Send(resultCallback, errorCallback); }
        public static void GetUserData(GetUserDataRequest request, Action<GetUserDataResult> resultCallback, Action<PlayFabError> errorCallback) { Send(resultCallback, errorCallback); }
        public static void GetUserInventory(GetUserInventoryRequest request, Action<GetUserInventoryResult> resultCallback, Action<PlayFabError> errorCallback) { Send(resultCallback, errorCallback); }
        public static void GetUserPublisherData(GetUserDataRequest request, Action<GetUserDataResult> resultCallback, Action<PlayFabError> errorCallback) { Send(resultCallback, errorCallback); }
        public static void GetUserPublisherReadOnlyData(GetUserDataRequest request, Action<GetUserDataResult> resultCallback, Action<PlayFabError> errorCallback) { Send(resultCallback, errorCallback); }
        public static void GetUserReadOnlyData(GetUserDataRequest request, Action<GetUserDataResult> resultCallback, Action<PlayFabError> errorCallback) { Send(resultCallback, errorCallback); }
        public static void GetWindowsHelloChallenge(GetWindowsHelloChallengeRequest request, Action<GetWindowsHelloChallengeResult> resultCallback, Action<PlayFabError> errorCallback) { Send(resultCallback, errorCallback, CallKind.Open); }
        public static void GrantCharacterToUser(GrantCharacterToUserRequest request, Action<GrantCharacterToUserResult> resultCallback, Action<PlayFabError> errorCallback) { Send(resultCallback, errorCallback); }
        public static void LinkAndroidDeviceID(LinkAndroidDeviceIDRequest request, Action<LinkAndroidDeviceIDResult> resultCallback, Action<PlayFabError> errorCallback) { Send(resultCallback, errorCallback); }
        public static void LinkCustomID(LinkCustomIDRequest request, Action<LinkCustomIDResult> resultCallback, Action<PlayFabError> errorCallback) { Send(resultCallback, errorCallback); }
        public static void LinkFacebookAccount(LinkFacebookAccountRequest request, Action<LinkFacebookAccountResult> resultCallback, Action<PlayFabError> errorCallback) { Send(resultCallback, errorCallback); }
        public static void LinkGameCenterAccount(LinkGameCenterAccountRequest request, Action<LinkGameCenterAccountResult> resultCallback, Action<PlayFabError> errorCallback) { Send(resultCallback, errorCallback); }
        public static void LinkGoogleAccount(LinkGoogleAccountRequest request, Action<LinkGoogleAccountResult> resultCallback, Action<PlayFabError> errorCallback) { Send(resultCallback, errorCallback); }
        public static void LinkIOSDeviceID(LinkIOSDeviceIDRequest request, Action<LinkIOSDeviceIDResult> resultCallback, Action<PlayFabError> errorCallback) { Send(resultCallback, errorCallback); }
        public static void LinkKongregate(LinkKongregateAccountRequest request, Action<LinkKongregateAccountResult> resultCallback, Action<PlayFabError> errorCallback) { Send(resultCallback, errorCallback); }
        public static void LinkSteamAccount(LinkSteamAccountRequest request, Action<LinkSteamAccountResult> resultCallback, Action<PlayFabError> errorCallback) { Send(resultCallback, errorCallback); }
        public static void LinkTwitch(LinkTwitchAccountRequest request, Action<LinkTwitchAccountResult> resultCallback, Action<PlayFabError> errorCallback) { Send(resultCallback, errorCallback); }
        public static void LinkWindowsHello(LinkWindowsHelloAccountRequest request, Action<LinkWindowsHelloAccountResponse> resultCallback, Action<PlayFabError> errorCallback) { Send(resultCallback, errorCallback); }
        /// <summary>
        /// The LoginResult passed back holds only what a newly constructed LoginResult holds. The
        /// SDK's result carries the player's id and session ticket from the server.
        /// </summary>
        public static void LoginWithAndroidDeviceID(LoginWithAndroidDeviceIDRequest request, Action<LoginResult> resultCallback, Action<PlayFabError> errorCallback) { Send(resultCallback, errorCallback, CallKind.SignIn); }
        public static void LoginWithCustomID(LoginWithCustomIDRequest request, Action<LoginResult> resultCallback, Action<PlayFabError> errorCallback) { Send(resultCallback, errorCallback, CallKind.SignIn); }
        public static void LoginWithEmailAddress(LoginWithEmailAddressRequest request, Action<LoginResult> resultCallback, Action<PlayFabError> errorCallback) { Send(resultCallback, errorCallback, CallKind.SignIn); }
        public static void LoginWithFacebook(LoginWithFacebookRequest request, Action<LoginResult> resultCallback, Action<PlayFabError> errorCallback) { Send(resultCallback, errorCallback, CallKind.SignIn); }
        public static void LoginWithGameCenter(LoginWithGameCenterRequest request, Action<LoginResult> resultCallback, Action<PlayFabError> errorCallback) { Send(resultCallback, errorCallback, CallKind.SignIn); }
        public static void LoginWithGoogleAccount(LoginWithGoogleAccountRequest request, Action<LoginResult> resultCallback, Action<PlayFabError> errorCallback) { Send(resultCallback, errorCallback, CallKind.SignIn); }
        public static void LoginWithIOSDeviceID(LoginWithIOSDeviceIDRequest request, Action<LoginResult> resultCallback, Action<PlayFabError> errorCallback) { Send(resultCallback, errorCallback, CallKind.SignIn); }
        public static void LoginWithKongregate(LoginWithKongregateRequest request, Action<LoginResult> resultCallback, Action<PlayFabError> errorCallback) { Send(resultCallback, errorCallback, CallKind.SignIn); }
        public static void LoginWithPlayFab(LoginWithPlayFabRequest request, Action<LoginResult> resultCallback, Action<PlayFabError> errorCallback) { Send(resultCallback, errorCallback, CallKind.SignIn); }
        public static void LoginWithSteam(LoginWithSteamRequest request, Action<LoginResult> resultCallback, Action<PlayFabError> errorCallback) { Send(resultCallback, errorCallback, CallKind.SignIn); }
        public static void LoginWithTwitch(LoginWithTwitchRequest request, Action<LoginResult> resultCallback, Action<PlayFabError> errorCallback) { Send(resultCallback, errorCallback, CallKind.SignIn); }
        public static void LoginWithWindowsHello(LoginWithWindowsHelloRequest request, Action<LoginResult> resultCallback, Action<PlayFabError> errorCallback) { Send(resultCallback, errorCallback, CallKind.SignIn); }
        public static void Matchmake(MatchmakeRequest request, Action<MatchmakeResult> resultCallback, Action<PlayFabError> errorCallback) { Send(resultCallback, errorCallback); }
        public static void OpenTrade(OpenTradeRequest request, Action<OpenTradeResult> resultCallback, Action<PlayFabError> errorCallback) { Send(resultCallback, errorCallback); }
        public static void PayForPurchase(PayForPurchaseRequest request, Action<PayForPurchaseResult> resultCallback, Action<PlayFabError> errorCallback) { Send(resultCallback, errorCallback, CallKind.Purchase); }
        public static void PurchaseItem(PurchaseItemRequest request, Action<PurchaseItemResult> resultCallback, Action<PlayFabError> errorCallback) { Send(resultCallback, errorCallback, CallKind.Purchase); }
        public static void RedeemCoupon(RedeemCouponRequest request, Action<RedeemCouponResult> resultCallback, Action<PlayFabError> errorCallback) { Send(resultCallback, errorCallback); }
        public static void RegisterForIOSPushNotification(RegisterForIOSPushNotificationRequest request, Action<RegisterForIOSPushNotificationResult> resultCallback, Action<PlayFabError> errorCallback) { Send(resultCallback, errorCallback); }
        public static void RegisterPlayFabUser(RegisterPlayFabUserRequest request, Action<RegisterPlayFabUserResult> resultCallback, Action<PlayFabError> errorCallback) { Send(resultCallback, errorCallback, CallKind.SignIn); }
        public static void RegisterWithWindowsHello(RegisterWithWindowsHelloRequest request, Action<LoginResult> resultCallback, Action<PlayFabError> errorCallback) { Send(resultCallback, errorCallback, CallKind.SignIn); }
        public static void RemoveFriend(RemoveFriendRequest request, Action<RemoveFriendResult> resultCallback, Action<PlayFabError> errorCallback) { Send(resultCallback, errorCallback); }
        public static void RemoveGenericID(RemoveGenericIDRequest request, Action<RemoveGenericIDResult> resultCallback, Action<PlayFabError> errorCallback) { Send(resultCallback, errorCallback); }
        public static void RemoveSharedGroupMembers(RemoveSharedGroupMembersRequest request, Action<RemoveSharedGroupMembersResult> resultCallback, Action<PlayFabError> errorCallback) { Send(resultCallback, errorCallback); }
        public static void ReportPlayer(ReportPlayerClientRequest request, Action<ReportPlayerClientResult> resultCallback, Action<PlayFabError> errorCallback) { Send(resultCallback, errorCallback); }
        public static void RestoreIOSPurchases(RestoreIOSPurchasesRequest request, Action<RestoreIOSPurchasesResult> resultCallback, Action<PlayFabError> errorCallback) { Send(resultCallback, errorCallback, CallKind.Purchase); }
        public static void SendAccountRecoveryEmail(SendAccountRecoveryEmailRequest request, Action<SendAccountRecoveryEmailResult> resultCallback, Action<PlayFabError> errorCallback) { Send(resultCallback, errorCallback, CallKind.Open); }
        public static void SetFriendTags(SetFriendTagsRequest request, Action<SetFriendTagsResult> resultCallback, Action<PlayFabError> errorCallback) { Send(resultCallback, errorCallback); }
        public static void SetPlayerSecret(SetPlayerSecretRequest request, Action<SetPlayerSecretResult> resultCallback, Action<PlayFabError> errorCallback) { Send(resultCallback, errorCallback); }
        public static void StartGame(StartGameRequest request, Action<StartGameResult> resultCallback, Action<PlayFabError> errorCallback) { Send(resultCallback, errorCallback); }
        public static void StartPurchase(StartPurchaseRequest request, Action<StartPurchaseResult> resultCallback, Action<PlayFabError> errorCallback) { Send(resultCallback, errorCallback, CallKind.Purchase); }
        public static void SubtractUserVirtualCurrency(SubtractUserVirtualCurrencyRequest request, Action<SubtractUserVirtualCurrencyResult> resultCallback, Action<PlayFabError> errorCallback) { Send(resultCallback, errorCallback); }
        public static void UnlinkAndroidDeviceID(UnlinkAndroidDeviceIDRequest request, Action<UnlinkAndroidDeviceIDResult> resultCallback, Action<PlayFabError> errorCallback) { Send(resultCallback, errorCallback); }
        public static void UnlinkCustomID(UnlinkCustomIDRequest request, Action<UnlinkCustomIDResult> resultCallback, Action<PlayFabError> errorCallback) { Send(resultCallback, errorCallback); }
        public static void UnlinkFacebookAccount(UnlinkFacebookAccountRequest request, Action<UnlinkFacebookAccountResult> resultCallback, Action<PlayFabError> errorCallback) { Send(resultCallback, errorCallback); }
        public static void UnlinkGameCenterAccount(UnlinkGameCenterAccountRequest request, Action<UnlinkGameCenterAccountResult> resultCallback, Action<PlayFabError> errorCallback) { Send(resultCallback, errorCallback); }
        public static void UnlinkGoogleAccount(UnlinkGoogleAccountRequest request, Action<UnlinkGoogleAccountResult> resultCallback, Action<PlayFabError> errorCallback) { Send(resultCallback, errorCallback); }
        public static void UnlinkIOSDeviceID(UnlinkIOSDeviceIDRequest request, Action<UnlinkIOSDeviceIDResult> resultCallback, Action<PlayFabError> errorCallback) { Send(resultCallback, errorCallback); }
        public static void UnlinkKongregate(UnlinkKongregateAccountRequest request, Action<UnlinkKongregateAccountResult> resultCallback, Action<PlayFabError> errorCallback) { Send(resultCallback, errorCallback); }
        public static void UnlinkSteamAccount(UnlinkSteamAccountRequest request, Action<UnlinkSteamAccountResult> resultCallback, Action<PlayFabError> errorCallback) { Send(resultCallback, errorCallback); }
        public static void UnlinkTwitch(UnlinkTwitchAccountRequest request, Action<UnlinkTwitchAccountResult> resultCallback, Action<PlayFabError> errorCallback) { Send(resultCallback, errorCallback); }
        public static void UnlinkWindowsHello(UnlinkWindowsHelloAccountRequest request, Action<UnlinkWindowsHelloAccountResponse> resultCallback, Action<PlayFabError> errorCallback) { Send(resultCallback, errorCallback); }
        public static void UnlockContainerInstance(UnlockContainerInstanceRequest request, Action<UnlockContainerInstanceResult> resultCallback, Action<PlayFabError> errorCallback) { Send(resultCallback, errorCallback); }
        public static void UnlockContainerItem(UnlockContainerItemRequest request, Action<UnlockContainerItemResult> resultCallback, Action<PlayFabError> errorCallback) { Send(resultCallback, errorCallback); }
        public static void UpdateAvatarUrl(UpdateAvatarUrlRequest request, Action<UpdateAvatarUrlResult> resultCallback, Action<PlayFabError> errorCallback) { Send(resultCallback, errorCallback); }
        public static void UpdateCharacterData(UpdateCharacterDataRequest request, Action<UpdateCharacterDataResult> resultCallback, Action<PlayFabError> errorCallback) { Send(resultCallback, errorCallback); }
        public static void UpdateCharacterStatistics(UpdateCharacterStatisticsRequest request, Action<UpdateCharacterStatisticsResult> resultCallback, Action<PlayFabError> errorCallback) { Send(resultCallback, errorCallback); }
        public static void UpdatePlayerStatistics(UpdatePlayerStatisticsRequest request, Action<UpdatePlayerStatisticsResult> resultCallback, Action<PlayFabError> errorCallback) { Send(resultCallback, errorCallback); }
        public static void UpdateSharedGroupData(UpdateSharedGroupDataRequest request, Action<UpdateSharedGroupDataResult> resultCallback, Action<PlayFabError> errorCallback) { Send(resultCallback, errorCallback); }
        public static void UpdateUserData(UpdateUserDataRequest request, Action<UpdateUserDataResult> resultCallback, Action<PlayFabError> errorCallback) { Send(resultCallback, errorCallback); }
        public static void UpdateUserPublisherData(UpdateUserDataRequest request, Action<UpdateUserDataResult> resultCallback, Action<PlayFabError> errorCallback) { Send(resultCallback, errorCallback); }
        public static void UpdateUserTitleDisplayName(UpdateUserTitleDisplayNameRequest request, Action<UpdateUserTitleDisplayNameResult> resultCallback, Action<PlayFabError> errorCallback) { Send(resultCallback, errorCallback); }
        public static void ValidateAmazonIAPReceipt(ValidateAmazonReceiptRequest request, Action<ValidateAmazonReceiptResult> resultCallback, Action<PlayFabError> errorCallback) { Send(resultCallback, errorCallback, CallKind.Receipt); }
        public static void ValidateGooglePlayPurchase(ValidateGooglePlayPurchaseRequest request, Action<ValidateGooglePlayPurchaseResult> resultCallback, Action<PlayFabError> errorCallback) { Send(resultCallback, errorCallback, CallKind.Receipt); }
        public static void ValidateIOSReceipt(ValidateIOSReceiptRequest request, Action<ValidateIOSReceiptResult> resultCallback, Action<PlayFabError> errorCallback) { Send(resultCallback, errorCallback, CallKind.Receipt); }
        public static void ValidateWindowsStoreReceipt(ValidateWindowsReceiptRequest request, Action<ValidateWindowsReceiptResult> resultCallback, Action<PlayFabError> errorCallback) { Send(resultCallback, errorCallback, CallKind.Receipt); }
        public static void WriteCharacterEvent(WriteClientCharacterEventRequest request, Action<WriteEventResponse> resultCallback, Action<PlayFabError> errorCallback) { Send(resultCallback, errorCallback); }
        public static void WritePlayerEvent(WriteClientPlayerEventRequest request, Action<WriteEventResponse> resultCallback, Action<PlayFabError> errorCallback) { Send(resultCallback, errorCallback); }
        public static void WriteTitleEvent(WriteTitleEventRequest request, Action<WriteEventResponse> resultCallback, Action<PlayFabError> errorCallback) { Send(resultCallback, errorCallback); }

        /// <summary>
        /// Sends one call to the server stand-in and answers through the callbacks: its error, or
        /// the result that answer makes (a new result of its type when answer is null). The call is
        /// named after the API method that sends it.
        /// </summary>
        private static void Send<TResult>(Action<TResult> resultCallback, Action<PlayFabError> errorCallback, CallKind kind = CallKind.Plain, Func<TResult> answer = null, [CallerMemberName] string call = null)
            where TResult : PlayFabResultCommon, new()
        {
            PlayFabError error = PlayFabServerStandIn.Serve(call, kind);
            if (error != null)
            {
                if (errorCallback != null)
                {
                    // This runs synchronously, before the API method returns to its caller, unlike
                    // the SDK, where the error callback runs after the web request ends.
                    errorCallback(error);
                }
                return;
            }

            TResult result = answer != null ? answer() : new TResult();
            if (resultCallback != null)
            {
                // Like the error path, this runs before the API method returns, so state that the
                // caller sets after making the call is not yet set when the callback reads it.
                resultCallback(result);
            }
        }
    }
}
