// Stand-in for Unity's UnityEngine.ParticleSystem: an effect's play state and emission rate; no particles exist.
namespace UnityEngine
{
    /// <summary>
    /// An effect's play state and emission rate. No particles exist and no clock runs: once played,
    /// the effect stays alive.
    /// </summary>
    public class ParticleSystem : Component
    {
        private MinMaxCurve emissionRate = new MinMaxCurve(10f);

        private bool isPlaying;

        public void Play()
        {
            isPlaying = true;
        }

        /// <summary>True while the effect plays.</summary>
        public bool IsAlive()
        {
            return isPlaying;
        }

        /// <summary>A handle on this system's emission: setting its members changes the system.</summary>
        public EmissionModule emission => new EmissionModule(this);

        /// <summary>Handle on a particle system's emission settings.</summary>
        public struct EmissionModule
        {
            private readonly ParticleSystem system;

            internal EmissionModule(ParticleSystem system)
            {
                this.system = system;
            }

            /// <summary>Particles emitted per second.</summary>
            public MinMaxCurve rate
            {
                get => system.emissionRate;
                set => system.emissionRate = value;
            }
        }

        /// <summary>A value that may vary between a minimum and a maximum.</summary>
        public struct MinMaxCurve
        {
            public float constantMax;

            public MinMaxCurve(float constant)
            {
                constantMax = constant;
            }
        }
    }
}
