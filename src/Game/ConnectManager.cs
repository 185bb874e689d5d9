/*
 * Logs the device into PlayFab and then reads one title-data flag into
 * Edition.Data.IsBoosterCanDrop. LoginWithCustomID is the entry point: it initializes the PlayFab
 * helper if needed, starts the login and hands the operation to a coroutine that waits for it.
 * Only a successful login leads to CheckBoosterSettings, whose own coroutine waits for the title
 * data and applies the flag. A failure at either step is logged and ends the chain.
 */
using System.Collections;
using System.Linq;
using UnityEngine;
using Cyvatix.PF;
using Game.Editions;
using PlayFab;
using PlayFab.ClientModels;

namespace Game
{
    public class ConnectManager : MonoBehaviour
    {
        [Header("[PlayFab]")]
        [SerializeField] private string _titleId = "YOUR_PLAYFAB_TITLE_ID";
        [SerializeField] private string _dropBoosterKey = "DropBoosterEnable";

        public void LoginWithCustomID()
        {
            // The device's unique identifier is the login key, and CreateAccount true makes the
            // first login from a device create its account.
            var customId = SystemInfo.deviceUniqueIdentifier;
            LoginWithCustomIDRequest requestLoginWith = new LoginWithCustomIDRequest
            {
                CustomId = customId,
                CreateAccount = true,
                TitleId = _titleId,
            };

            if(!Cyvatix.PF.PlayFabHelper.IsInitialized)
            {
                Cyvatix.PF.PlayFabHelper.Initialize();
            }

            var operationPlayFab = Cyvatix.PF.PlayFabHelper.Service.Login(requestLoginWith);
            StartCoroutine(LoginOperationRoutine(operationPlayFab));
        }

        private void CheckBoosterSettings()
        {
            GetTitleDataRequest getTitleDataRequest = new GetTitleDataRequest
            {
                Keys = new System.Collections.Generic.List<string> {_dropBoosterKey}
            };

            var operationPlayFab = Cyvatix.PF.PlayFabHelper.Service.GetTitleData(getTitleDataRequest);
            StartCoroutine(GetTitleDataOperationRoutine(operationPlayFab));
        }

        // Coroutine Login
        private IEnumerator LoginOperationRoutine(Cyvatix.PF.IPlayFabOperation operation)
        {
            // The loop body runs once: it waits until the operation reports finished, handles the
            // result and breaks.
            while (true)
            {
                yield return new WaitWhile(() => !operation.IsFinished);
                if (!operation.IsError)
                {
                    CheckBoosterSettings();
                }
                else
                {
                    Debug.LogErrorFormat("{0} : {1}", operation.PlayFabError.Error, operation.ErrorMessage);
                }
                break;
            }
        }

        // Coroutine GetTitleData
        private IEnumerator GetTitleDataOperationRoutine(IPlayFabOperation operation)
        {
            while (true)
            {
                yield return new WaitWhile(() => !operation.IsFinished);
                if(!operation.IsError)
                {
                    GetTitleDataResult titleDataResult = operation.PlayFabResult as GetTitleDataResult;

                    string dropBoosterValue = null;
                    // If the key is absent, the flag is left unchanged. Only a case-insensitive
                    // "true" sets it to true; any other value, such as "1" or "yes", sets it to
                    // false.
                    if (titleDataResult.Data.TryGetValue(_dropBoosterKey, out dropBoosterValue))
                    {
                        bool value = dropBoosterValue.Equals("true", System.StringComparison.OrdinalIgnoreCase);
                        // Without loaded edition data, the value read is discarded.
                        if (Edition.HasData)
                        {
                            Edition.Data.IsBoosterCanDrop = value;
                            Debug.Log("DropBooster value from PlayFab is: " + Edition.Data.IsBoosterCanDrop);
                        }
                    }
                }
                else
                {
                    Debug.LogErrorFormat("{0} : {1}", operation.PlayFabError.Error, operation.ErrorMessage);
                }
                break;
            }
        }
    }
}
