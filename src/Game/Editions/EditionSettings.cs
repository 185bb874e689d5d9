/*
 * ScriptableObject asset that wraps one EditionData for editing in the Unity editor, plus
 * JsonUtility helpers. SerializeToJson writes that single edition as indented JSON, while the
 * static methods read a whole edition list or the game's edition selection.
 */
using UnityEngine;

namespace Game.Editions
{
    [CreateAssetMenu(fileName = "New Edition Settings", menuName = "Game/Edition")]
    public sealed class EditionSettings : ScriptableObject
    {
        [SerializeField]
        private EditionData m_data;

        public EditionData Data { get { return m_data; } }

        public string SerializeToJson()
        {
            return JsonUtility.ToJson(m_data, prettyPrint: true);
        }

        public static EditionDataList Deserialize(string _jsondata)
        {
            return JsonUtility.FromJson<EditionDataList>(_jsondata);
        }

        public static GameEdition DeserializeGameEdition(string _jsondata)
        {
            return JsonUtility.FromJson<GameEdition>(_jsondata);
        }
    }
}
