using System.Collections.Generic;
using UnityEngine;
using VehiclePhysics;
using System.Linq;

public class VehicleSFXController : BaseMonoBehaviour
{
    #region Fields

    /// <summary>
    /// List of vp sounds.
    /// </summary>
    [SerializeField]
    private List<VPAudio> vpAudios;

    #endregion

    #region Protected methods

    /// <summary>
    /// Init method.
    /// </summary>
    public override void Init()
    {
        base.Init();
        // All sounds start off. Show enables one of them.
        SetAllActive(false);
    }

    #endregion

    #region Methods

    /// <summary>
    /// Show method.
    /// </summary>
    public void Show(VehicleKitID kitID)
    {
        base.Show();
        // The first entry serves the electric kit and no kit, and the last serves every other kit.
        // With a single entry, the next line flips it back.
        vpAudios.First().enabled = kitID == VehicleKitID.ElectricKit || kitID == VehicleKitID.None;
        vpAudios.Last().enabled = !vpAudios.First().enabled;
    }

    /// <summary>
    /// SetAllActive method.
    /// Sets active all vp audios.
    /// </summary>
    public void SetAllActive(bool isActive)
    {
        vpAudios.ForEach((audio) =>
        {
            audio.enabled = isActive;
        });
    }

    #endregion
}
