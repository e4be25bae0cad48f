/*
 * Pairs a camera mode with transposer and composer offset vectors.
 */
using UnityEngine;

[System.Serializable]
public class CameraOffsetPosition
{
    public CameraMode cameraMode;
    public Vector3 transposerOffset;
    public Vector3 composerOffset;
}
