/*
 * Editor-creatable asset holding a serialized list of Config entries, each describing one upgrade
 * target: its cost, growth settings and maximum level.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu]
public class UpgradeData : ScriptableObject
{
        public List<Config> UpgradeConfigs;
        /// <summary>
        /// Serializable lets Unity save and show Config items inside the UpgradeConfigs list.
        /// </summary>
        [Serializable]
        public class Config
        {
                public Upgradable Upgradable;
                
                public bool HasCost;
                
                public int StartingCost;
                
                public GrowthFunction GrowthFunction;
                
                public float GrowthRate;
                
                public int LinearRate;
                
                public int MaxUpgradeLevel;

        }
}
