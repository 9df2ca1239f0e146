using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Config lists the VFX and offset for each particle kind; spawning plays the kind's VFX at the
/// position plus its offset.
/// </summary>
public class ParticlesManager : MonoBehaviour {
    public static ParticlesManager Instance;

    [SerializeField] private Config[] m_Configs;

    // DYNAMIC VARIABLES
    private Dictionary<Particles, Config> m_ParticlesToConfigDict;

    #region UNITY METHODS :
    private void Awake() {
        Instance = this;
    }

    private void Start() {
        m_ParticlesToConfigDict = new Dictionary<Particles, Config>();
        foreach (Config config in m_Configs) {
            m_ParticlesToConfigDict.Add(config.ParticleName, config);
        }
    }
    #endregion

    #region SPAWN METHODS :
    public void SpawnParticle(Particles particle, Vector3 position) {
        Config config = m_ParticlesToConfigDict[particle];
        config.ParticlesVFX.transform.position = position + config.Offset;
        config.ParticlesVFX.Play();
    }
    #endregion

    [System.Serializable]
    public class Config {
        public Particles ParticleName;
        public ParticleSystem ParticlesVFX;
        public Vector3 Offset;
    }
}
