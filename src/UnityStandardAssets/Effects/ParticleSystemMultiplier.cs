using UnityEngine;

namespace UnityStandardAssets.Effects
{
    /// <summary>
    /// Scales every child particle system once at start. The multiplier is read only here, so
    /// changing it later has no effect.
    /// </summary>
    public class ParticleSystemMultiplier : MonoBehaviour
    {
        // a simple script to scale the size, speed and lifetime of a particle system

        public float multiplier = 1;


        private void Start()
        {
            var systems = GetComponentsInChildren<ParticleSystem>();
            foreach (ParticleSystem system in systems)
            {
                system.startSize *= multiplier;
                system.startSpeed *= multiplier;
                // Lifetime scales by the midpoint of the multiplier and 1, so a multiplier of 3
                // gives 2x lifetime, not 3x.
                system.startLifetime *= Mathf.Lerp(multiplier, 1, 0.5f);
                // Clear then Play restarts each system so the new values take effect at once.
                system.Clear();
                system.Play();
            }
        }
    }
}
