/*
 * Base for a stage scene: it registers itself with the LevelController singleton on Awake, and
 * Show and Hide switch the stage's lightning object on and off. Hide also disables the optional
 * virtual camera, which Init disables as well.
 */
using Cinemachine;
using System.Collections.Generic;
using UnityEngine;

public class StageController : BaseMonoBehaviour
{
    public StageID stageID;

    public List<Transform> spawnPoints;

    public GameObject lightning;

    public CinemachineVirtualCameraBase cam;

    void Awake()
    {
        Init();
    }

    public override void Init()
    {
        base.Init();

        MonoBehaviourSingleton<LevelController>.Instance.RegisterStageController(this);

        if (cam != null)
        {
            // The camera starts disabled and is only null-checked, so a stage can have none.
            cam.enabled = false;
        }
    }

    public override void Show()
    {
        base.Show();

        lightning.SetActive(true);
    }

    /// <summary>
    /// Ignores its track and mode arguments here; subclasses override it to use them.
    /// </summary>
    public virtual void Show(TrackID trackID, ModeID modeID)
    {
        base.Show();

        lightning.SetActive(true);
    }

    public override void Hide()
    {
        base.Hide();

        lightning.SetActive(false);

        if (cam != null)
        {
            cam.enabled = false;
        }
    }
}
