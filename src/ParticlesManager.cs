using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Config lists the VFX and offset for each particle kind; the lookup dictionary is never filled
/// and spawning does nothing.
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
    }
    #endregion

    #region SPAWN METHODS :
    public void SpawnParticle(Particles particle, Vector3 position) {
    }
    #endregion

    [System.Serializable]
    public class Config {
        public Particles ParticleName;
        public ParticleSystem ParticlesVFX;
        public Vector3 Offset;
    }
}
