/*
 * Holds a serialized default LocalizableSprite and an array of further LocalizableSprite entries,
 * both filled by Unity serialization and exposed only through read-only getters.
 */
using UnityEngine;

namespace Game.Data
{
    [System.Serializable]
    public class LocalizableSpritesContainer
    {
        [SerializeField]
        private LocalizableSprite m_default;

        [SerializeField]
        private LocalizableSprite[] m_languages = null;

        public LocalizableSprite Default
        {
            get { return m_default; }
        }

        public LocalizableSprite[] Languages
        {
            get { return m_languages; }
        }
    }
}
