/*
 * A ScriptableObject asset that holds sprite, texture and mesh lists and looks entries up by asset
 * name. Thumb, texture and mesh lookups return null when nothing matches. Most sprite and icon
 * lookups fall back to the first entry in their list instead. Promo title images are kept as files
 * under the app's persistent data folder; SetPromoTitleTexture writes them and
 * GetPromoTitleTextureByID reads them back.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;

using UnityEngine;

[CreateAssetMenu(fileName = "ResourcesSystem", menuName = "ScriptableObject/ResourcesSystem", order = 1)]
public class ResourcesSystem : ScriptableObject {

    /// <summary>
    /// Cache for Instance, set on the first access that finds it null.
    /// </summary>
    public static ResourcesSystem instance;

    public const string PROMO_TITLE_IMAGES_PATH = "/PromoTitleImages/";

    /// <summary>
    /// Serialized lists filled in the asset; each lookup matches an entry's name against an id.
    /// </summary>
    public List<Sprite> iapItemThumbs;

    public List<Sprite> vehicleThumbs;

    public List<Texture> tireTextures;
    public List<Mesh> spoilerMeshes;
    public List<Texture> vinylTextures;
    public List<Mesh> rimMeshes;
    public List<Sprite> spoilerSprites;
    public List<Sprite> tireSprites;
    public List<Sprite> vinylSprites;
    public List<Sprite> rimSprites;

    public List<Sprite> partIcons;

    public List<Sprite> licenseSprites;
    public List<Sprite> currencyIcons;
    public List<Sprite> statBundleIcons;
    public List<Sprite> trackIcons;
    public List<Sprite> tutorialIcons;
    public List<Sprite> notificationIcons;

    /// <summary>
    /// Loads the asset named ResourcesSystem from a Resources folder on first use; if no such asset
    /// exists, the field stays null and every later access retries the load.
    /// </summary>
    public static ResourcesSystem Instance { 
    
        get { 
        
            if (instance == null) { instance = Resources.Load(nameof(ResourcesSystem)) as ResourcesSystem; }

            return instance; 
        } 
    }

    public Sprite GetIAPItemThumbByID (string id) {

        return iapItemThumbs.FirstOrDefault(thumb => thumb.name == id);
    }

    public Sprite GetVehicleThumbByID (string id) {

        return vehicleThumbs.FirstOrDefault(thumb => thumb.name == id);
    }

    public Texture GetTireTextureByID (string id) { 
    
        return tireTextures.FirstOrDefault(texture => texture.name == id); 
    }

    public Mesh GetSpoilerMeshByID (string id) { 
    
        return spoilerMeshes.FirstOrDefault(mesh => mesh.name == id); 
    }

    public Texture GetVinylTextureByID (string id) { 
    
        return vinylTextures.FirstOrDefault(texture => texture.name == id); 
    }

    public Mesh GetRimMeshByID (string id) { 
    
        return rimMeshes.FirstOrDefault(mesh => mesh.name == id); 
    }

    public Texture GetPromoTitleTextureByID (string id) {

        // The file name is the id itself, so ids carry their extension: banner.png reads
        // PromoTitleImages/banner.png under persistentDataPath. A missing file gives null.
        if (File.Exists($"{Application.persistentDataPath}{PROMO_TITLE_IMAGES_PATH}{id}")) {

            byte[] fileData = File.ReadAllBytes($"{Application.persistentDataPath}{PROMO_TITLE_IMAGES_PATH}{id}");

            // LoadImage replaces the 4×4 size with the decoded image's dimensions.
            Texture2D texture2D = new Texture2D(4, 4, TextureFormat.RGBA32, false);
            texture2D.LoadImage(fileData);

            return texture2D;
        }

        return null;
    }

    public void SetPromoTitleTexture (string id, Texture texture) {
    
        // Creates the folder on the first write so WriteAllBytes has a target.
        if (!Directory.Exists($"{Application.persistentDataPath}{PROMO_TITLE_IMAGES_PATH}")) { Directory.CreateDirectory($"{Application.persistentDataPath}{PROMO_TITLE_IMAGES_PATH}"); }

        // The encoding follows the id's extension: PNG only for ids ending in .png, JPG for
        // anything else. The texture must be a Texture2D for the cast to yield one.
        byte[] bytes = id.EndsWith(".png") 
            ? (texture as Texture2D).EncodeToPNG() 
            : (texture as Texture2D).EncodeToJPG();

        // Overwrites any earlier file with the same id.
        File.WriteAllBytes($"{Application.persistentDataPath}{PROMO_TITLE_IMAGES_PATH}{id}", bytes); 
    }

    /// <summary>
    /// Dispatches on the PartID member name; any other partID returns null rather than a fallback
    /// sprite.
    /// </summary>
    public Sprite GetPartSpriteByID (string partID, string id) {

        if (partID == PartID.Spoiler.ToString()) {

            return GetSpoilerSpriteByID(id); 
        }
        else if (partID == PartID.Tire.ToString()) { return GetTireSpriteByID(id); }
        else if (partID == PartID.Vinyl.ToString()) { return GetVinylSpriteByID(id); }
        else if (partID == PartID.Rim.ToString()) { return GetRimSpriteByID(id); }

        return null;
    }


    public Sprite GetSpoilerSpriteByID (string id) { 
    
        Sprite spriteToReturn = spoilerSprites.FirstOrDefault(s => s.name == id);

        // With no match, the first spoiler sprite is returned; an empty list yields null.
        spriteToReturn = spriteToReturn == null ? spoilerSprites.FirstOrDefault() : spriteToReturn;

        return spriteToReturn;
    }

    public Sprite GetTireSpriteByID (string id) {

        Sprite spriteToReturn = tireSprites.FirstOrDefault(s => s.name == id);

        spriteToReturn = spriteToReturn == null ? tireSprites.FirstOrDefault() : spriteToReturn;

        return spriteToReturn;
    }

    public Sprite GetVinylSpriteByID (string id) { 
    
        Sprite spriteToReturn = vinylSprites.FirstOrDefault(s => s.name == id);

        spriteToReturn = spriteToReturn == null ? vinylSprites.FirstOrDefault() : spriteToReturn;

        return spriteToReturn;
    }

    public Sprite GetRimSpriteByID (string id) {

        Sprite spriteToReturn = rimSprites.FirstOrDefault(s => s.name == id);

        spriteToReturn = spriteToReturn == null ? rimSprites.FirstOrDefault() : spriteToReturn;

        return spriteToReturn;
    }

    public Sprite GetPartIconByID (string id) {

        // Icons carry an Icon prefix, so id 3 matches a sprite named Icon3.
        Sprite spriteToReturn = partIcons.FirstOrDefault(s => s.name.Equals("Icon" + id));

        spriteToReturn = spriteToReturn == null ? partIcons.FirstOrDefault() : spriteToReturn;

        return spriteToReturn;
    }

    public Sprite GetLicenseSpriteByID (string id) {

        Sprite spriteToReturn = licenseSprites.FirstOrDefault(s => s.name.Equals("Icon" + id));

        spriteToReturn = spriteToReturn == null ? licenseSprites.FirstOrDefault() : spriteToReturn;

        return spriteToReturn;
    }

    public Sprite GetCurrencyIconByCurrencyCode (CurrencyCode currencyCode) {

        // Matches Icon plus the currency code's enum name, and the first icon covers codes with no
        // match.
        Sprite spriteToReturn = currencyIcons.FirstOrDefault(s => s.name.Equals("Icon" + currencyCode.ToString()));

        spriteToReturn = spriteToReturn == null ? currencyIcons.FirstOrDefault() : spriteToReturn;

        return spriteToReturn;
    }

    public Sprite GetStatBundleIconByID (string statBundleID) {

        Sprite spriteToReturn = statBundleIcons.FirstOrDefault(s => s.name.Equals("Icon" + statBundleID));

        spriteToReturn = spriteToReturn == null ? statBundleIcons.FirstOrDefault() : spriteToReturn;

        return spriteToReturn;
    }

    public Sprite GetTrackIconByID (string trackID) {

        // Track icons match the track ID directly, with no prefix.
        Sprite spriteToReturn = trackIcons.FirstOrDefault(s => s.name.Equals(trackID));

        spriteToReturn = spriteToReturn == null ? trackIcons.FirstOrDefault() : spriteToReturn;

        return spriteToReturn;
    }

    public Sprite GetTutorialIconByID (string iconID) {

        // Tutorial icons use a TutorialIcon prefix instead of Icon.
        Sprite spriteToReturn = tutorialIcons.FirstOrDefault(s => s.name.Equals("TutorialIcon" + iconID));

        spriteToReturn = spriteToReturn == null ? tutorialIcons.FirstOrDefault() : spriteToReturn;

        return spriteToReturn;
    }

    public Sprite GetNotificationIconByID (string id) {

        Sprite spriteToReturn = notificationIcons.FirstOrDefault(s => s.name.Equals("Icon" + id));

        // This fallback uses First, so an empty notificationIcons list throws
        // InvalidOperationException instead of yielding null.
        spriteToReturn = spriteToReturn == null ? notificationIcons.First() : spriteToReturn;

        return spriteToReturn;
    }
}
