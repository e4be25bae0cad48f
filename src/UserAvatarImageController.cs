/*
 * Shows a user's avatar in a raw image. The picture is downloaded from the avatar URL once per
 * controller and kept for later calls. When there is no URL, the image is hidden and the stored
 * texture is cleared.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class UserAvatarImageController : BaseMonoBehaviour
{
    #region PROPERTIES
    [SerializeField]
    RawImage avatarImage;
    Texture avatarTexture;
    #endregion

    #region METHODS
    public void Show(User user)
    {
        avatarImage.enabled = !string.IsNullOrEmpty(user.AvatarURL);
        if(!string.IsNullOrEmpty(user.AvatarURL))
        {
            // A new download starts only when no texture is stored and the object is active,
            // because coroutines do not start on an inactive object. A new URL does not replace an
            // avatar that is already loaded.
            if (avatarTexture == null && gameObject.activeInHierarchy)
            {
                StartCoroutine(ShowPlayerAvatarRoutine(user.AvatarURL));
            }
        }
        else
        {
            avatarTexture = null;
            avatarImage.texture = avatarTexture;
        }
    }

    IEnumerator ShowPlayerAvatarRoutine(string avatarURL)
    {
        // The yield waits until the download finishes, then the downloaded texture is stored and
        // shown.
        WWW www = new WWW(avatarURL);
        yield return www;

        avatarTexture = www.texture;
        avatarImage.texture = avatarTexture;
    }
    #endregion
}
