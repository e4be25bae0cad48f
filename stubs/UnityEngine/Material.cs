// Stand-in for Unity's UnityEngine.Material: named shader properties (colours, textures) of a surface.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>A surface's shader properties; here the colour and texture properties by name.</summary>
    public class Material : Object
    {
        private readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
        private readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();

        public Material()
        {
        }

        /// <summary>A copy of another material, as Unity makes for a renderer's own instance.</summary>
        public Material(Material source)
        {
            name = source.name;
            colors = new Dictionary<string, Color>(source.colors);
            textures = new Dictionary<string, Texture>(source.textures);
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
        public Color GetColor(string name)
        {
            return colors.TryGetValue(name, out Color value) ? value : Color.white;
        }

        public void SetTexture(string name, Texture value)
        {
            textures[name] = value;
        }

        /// <summary>The texture set under that name; null when never set.</summary>
        public Texture GetTexture(string name)
        {
            return textures.TryGetValue(name, out Texture value) ? value : null;
        }
    }
}
