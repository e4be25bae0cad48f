// Stand-in for Unity's UnityEngine.Texture2D: an image that keeps the encoded file it was loaded from.
namespace UnityEngine
{
    /// <summary>
    /// An image that keeps the encoded file (PNG or JPG) it was loaded from. No pixels are decoded:
    /// the encoders hand those bytes back.
    /// </summary>
    public class Texture2D : Texture
    {
        private byte[] encoded = new byte[0];

        public Texture2D(int width, int height)
        {
            this.width = width;
        }

        /// <summary>The format and mip chain change nothing here, as no pixels are kept.</summary>
        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain) : this(width, height)
        {
        }

        /// <summary>
        /// Takes a PNG or JPG file. A PNG sets the width from its header; a JPG keeps the width.
        /// Other data is refused (false).
        /// </summary>
        public bool LoadImage(byte[] data)
        {
            bool png = data != null && data.Length >= 24 && data[0] == 0x89 && data[1] == 'P' && data[2] == 'N' && data[3] == 'G';
            bool jpg = data != null && data.Length >= 3 && data[0] == 0xFF && data[1] == 0xD8 && data[2] == 0xFF;
            if (!png && !jpg)
            {
                return false;
            }
            if (png)
            {
                width = (data[16] << 24) | (data[17] << 16) | (data[18] << 8) | data[19];
            }
            encoded = (byte[])data.Clone();
            return true;
        }

        /// <summary>The file this texture was loaded from (empty when none was).</summary>
        public byte[] EncodeToPNG()
        {
            return (byte[])encoded.Clone();
        }

        /// <summary>The file this texture was loaded from (empty when none was).</summary>
        public byte[] EncodeToJPG()
        {
            return (byte[])encoded.Clone();
        }
    }
}
