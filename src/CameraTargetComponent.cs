/*
 * Holds per-mode camera offsets for a target. Lookups return the first entry whose cameraMode
 * matches, so list order decides which entry wins when modes repeat.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class CameraTargetComponent : MonoBehaviour
{
    public List<CameraOffsetPosition> offsetPositions;
    public CameraTargetComponent()
    {
    }

    public CameraOffsetPosition GetCameraOffsetPositionByCameraMode(CameraMode cameraMode)
    {
        return offsetPositions.FirstOrDefault((CameraOffsetPosition position) => position.cameraMode == cameraMode);
    }

    public Vector3 GetCameraTransposerOffsetPositionByCameraMode(CameraMode cameraMode)
    {
        // Returns the transposer offset of the matched entry. The camera states use this as follow
        // offsets, and the touch state uses it as axis values.
        return GetCameraOffsetPositionByCameraMode(cameraMode).transposerOffset;
    }

    public Vector3 GetCameraComposerOffsetPositionByCameraMode(CameraMode cameraMode)
    {
        return offsetPositions.FirstOrDefault((CameraOffsetPosition position) => position.cameraMode == cameraMode).composerOffset;
    }
}
