// Stand-in for Unity's UnityEngine.WWW: a download, here without a network.
using System;
using System.IO;

namespace UnityEngine
{
    /// <summary>
    /// A file:// URL reads the file at once; any other URL ends at once with the error
    /// "no network". A coroutine can yield it.
    /// </summary>
    public class WWW : CustomYieldInstruction
    {
        readonly byte[] bytes;
        Texture2D downloadedTexture;

        public WWW(string url)
        {
            bytes = new byte[0];
            if (url.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
            {
                try
                {
                    bytes = File.ReadAllBytes(new Uri(url).LocalPath);
                }
                catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
                {
                    error = e.Message;
                }
            }
            else
            {
                error = "no network";
            }
        }

        /// <summary>Null when the download succeeded.</summary>
        public string error { get; }

        /// <summary>The downloaded image (a blank texture when nothing was downloaded).</summary>
        public Texture2D texture
        {
            get
            {
                if (downloadedTexture == null)
                {
                    downloadedTexture = new Texture2D(2, 2);
                    if (bytes.Length > 0)
                    {
                        downloadedTexture.LoadImage(bytes);
                    }
                }
                return downloadedTexture;
            }
        }

        /// <summary>Done at once.</summary>
        public override bool keepWaiting
        {
            get { return false; }
        }
    }
}
