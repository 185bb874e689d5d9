/*
 * Selects this build's edition once, before the first scene loads. It reads a "game" text resource
 * that names the edition and language, then reads the "edition" resource that lists every edition,
 * and keeps the entry whose name matches. The match's forced language is overwritten with the game
 * file's language. Other code reads the result through HasData and Data, and HasData stays false
 * when no entry matches.
 */
using UnityEngine;
using Framework;
using Game.Settings;
using UnityEngine.Events;
using Game.Services;

namespace Game.Editions
{
    public static class Edition
    {
        private static readonly string EDITION_FILE_NAME = "edition";
        private static readonly string GAME_EDITION_FILE_NAME = "game.bin";

        private static EditionDataList m_allData;
        private static GameEdition m_gameEdition;

        private static EditionData m_data;

        public static bool HasData { get { return m_data != null; } }

        public static EditionData Data { get { return m_data; } }

        [RuntimeInitializeOnLoadMethod(RuntimeInitializeLoadType.BeforeSceneLoad)]
        private static void LoadEdition()
        {
            TextAsset gameTextAsset = (TextAsset)Resources.Load("game", typeof(TextAsset));
            if (gameTextAsset != null)
            {
                string gameEditionJson = gameTextAsset.text;
                m_gameEdition = EditionSettings.DeserializeGameEdition(gameEditionJson);
                Debug.Log("Success prepeare edition");
            }

            TextAsset editionTextAsset = (TextAsset)Resources.Load(EDITION_FILE_NAME, typeof(TextAsset));
            if (editionTextAsset != null)
            {
                string json = editionTextAsset.text;
                m_allData = EditionSettings.Deserialize(json);
            }

            foreach(EditionData data in m_allData.listEditionData)
            {
                // Names are compared with exact, case-sensitive equality, and the break makes the
                // first matching entry win.
                if (data.EditionName == m_gameEdition.edition)
                {
                    m_data = data;
                    m_data.ForcedLanguageCode = m_gameEdition.lang;
                    break;
                }
            }
        }
    }
}
