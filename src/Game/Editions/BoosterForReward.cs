/*
 * Serialized pair that links a booster name to whether it may be granted free.
 */
using Game.Settings;
using UnityEngine;
using UnityEngine.Events;

namespace Game.Editions
{
    [System.Serializable]
    public class BoosterForReward
    {
        public string _name;
        public bool _isAvailableFree;
    }
}
