/*
 * Plain serializable containers that JsonUtility fills: the list of every edition, and the
 * selected edition's name together with its language.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Game.Editions
{
    [System.Serializable]
    public class EditionDataList
    {
        public List<EditionData> listEditionData;
    }

    [System.Serializable]
    public class GameEdition
    {
        public string edition;
        public string lang;
    }
}
