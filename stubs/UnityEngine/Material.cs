// Stand-in for Unity's UnityEngine.Material: named shader properties (colours, textures) of a surface.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>A surface's shader properties; here the colour properties by name (textures are not kept).</summary>
    public class Material : Object
    {
        private readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();

        public Material()
        {
        }

        /// <summary>A copy of another material, as Unity makes for a renderer's own instance.</summary>
        public Material(Material source)
        {
            name = source.name;
            colors = new Dictionary<string, Color>(source.colors);
        }

        /// <summary>The main colour ("_Color").</summary>
        public Color color
        {
            get => GetColor("_Color");
            set => SetColor("_Color", value);
        }

        public void SetColor(string name, Color value)
        {
            colors[name] = value;
        }

        /// <summary>The colour set under that name; white when never set.</summary>
        private Color GetColor(string name)
        {
            return colors.TryGetValue(name, out Color value) ? value : Color.white;
        }

        /// <summary>Nothing is drawn and nothing reads a texture back, so it is not kept.</summary>
        public void SetTexture(string name, Texture value)
        {
        }
    }
}
