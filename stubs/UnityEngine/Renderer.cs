// Stand-in for Unity's UnityEngine.Renderer: what draws an object (its switch and materials); nothing is drawn.
using System;

namespace UnityEngine
{
    /// <summary>What draws an object: its switch and materials. Nothing is drawn.</summary>
    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;

        /// <summary>The materials as assigned, shared with whatever else uses them.</summary>
        public Material[] sharedMaterials = new Material[0];

        private bool ownsMaterials;

        /// <summary>
        /// This renderer's own materials: the first read swaps the shared ones for copies, as Unity
        /// does, so changing them leaves other renderers alone.
        /// </summary>
        public Material[] materials
        {
            get
            {
                if (!ownsMaterials)
                {
                    sharedMaterials = Array.ConvertAll(sharedMaterials, m => m == null ? null : new Material(m));
                    ownsMaterials = true;
                }
                return sharedMaterials;
            }
            set
            {
                sharedMaterials = value;
                ownsMaterials = true;
            }
        }

        /// <summary>This renderer's own first material; one is made when it has none.</summary>
        public Material material
        {
            get
            {
                if (sharedMaterials.Length == 0)
                {
                    materials = new[] { new Material() };
                }
                return materials[0];
            }
        }
    }
}
