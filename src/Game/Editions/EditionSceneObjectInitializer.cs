/*
 * Each time this component is enabled, it pushes edition flags into UnityEvents wired in the
 * inspector so scene objects can react. Without edition data it assumes no lives and coins and a
 * desktop build. The lives-and-coins event always fires. If the mobile event has persistent
 * listeners, the mobile event gets the mobile flag and the default event gets the desktop flag;
 * otherwise only the default event fires, with the inverse of the lives-and-coins flag.
 */
using Game.Settings;
using UnityEngine;
using UnityEngine.Events;

namespace Game.Editions
{
    public class EditionSceneObjectInitializer : MonoBehaviour
    {
        [SerializeField]
        private UseLivesAndCoins m_onUseLivesAndCoins;

        [SerializeField]
        private IsDefault m_isDefault;

        [SerializeField]
        private IsMobile m_isMobile;

        private GlobalSettings m_globalSettings;

        /// <summary>
        /// Fetched lazily from the service locator's game service provider and cached once a
        /// non-null value has been stored.
        /// </summary>
        private GlobalSettings GlobalSettings
        {
            get
            {
                if (m_globalSettings == null)
                {
                    Game.Services.IGameServiceProvider gameServiceProvider = Framework.Types.Singleton<Game.Services.ServiceLocator>.Instance.GameServiceProvider;
                    m_globalSettings = gameServiceProvider.GlobalSettings;
                }
                return m_globalSettings;
            }
        }

        private UseLivesAndCoins UseLivesAndCoinsWindows { get { return m_onUseLivesAndCoins; } }

        private IsDefault IsDefaultWindows { get { return m_isDefault; } }

        private IsMobile IsMobileWindows { get { return m_isMobile; } }

        [System.Serializable]
        public class UseLivesAndCoins : UnityEvent<bool>
        {
        }

        [System.Serializable]
        public class IsMobile : UnityEvent<bool>
        {
        }

        [System.Serializable]
        public class IsDefault : UnityEvent<bool>
        {
        }

        private void OnEnable()
        {
            bool isUseLivesAndCoins = false;
            bool isDesktop = true;
            if (Edition.HasData)
            {
                isUseLivesAndCoins = Edition.Data.IsUseLivesAndCoins;
                isDesktop = Edition.Data.IsDesktop;
            }

            UseLivesAndCoinsWindows.Invoke(isUseLivesAndCoins);
            // GetPersistentEventCount counts only listeners assigned in the inspector, not ones
            // added at runtime with AddListener.
            if (IsMobileWindows.GetPersistentEventCount() != 0)
            {
                IsMobileWindows.Invoke(!isDesktop);
                IsDefaultWindows.Invoke(isDesktop);
            }
            else
            {
                // Example: an edition that uses lives and coins sends false here and true to the
                // lives-and-coins event.
                IsDefaultWindows.Invoke(!isUseLivesAndCoins);
            }
        }
    }
}
