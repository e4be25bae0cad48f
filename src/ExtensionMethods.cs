/*
 * Small extension helpers used by gameplay and UI code: numeric remapping and clamping, bulk
 * enabling of colliders and renderers, zeroing or restoring rigidbody velocities, converting a
 * RectTransform to a screen rect, and stopping or replaying VehiclePhysics wheels.
 */
using System.Collections.Generic;
using UnityEngine;
using VehiclePhysics;

public static class ExtensionMethods
{
    /// <summary>
    /// Linearly maps value from [from1,to1] onto [from2,to2] without clamping: 5 in 0..10 mapped to
    /// 100..200 gives 150, and 15 gives 250; equal from1 and to1 divide by zero.
    /// </summary>
    public static float Map(this float value, float from1, float to1, float from2, float to2)
    {
        return (value - from1) / (to1 - from1) * (to2 - from2) + from2;
    }

    public static float Clamp(this float value, float min, float max)
    {
        if (value < min)
        {
            return min;
        }
        if (value > max)
        {
            return max;
        }

        return value;
    }

    public static int ToInt(this bool value)
    {
        return value ? 1 : 0;
    }

    /// <summary>
    /// Null entries are skipped, which in Unity also covers destroyed colliders, so one missing
    /// entry does not stop the rest.
    /// </summary>
    public static void SetActive(this List<Collider> cols, bool state)
    {
        cols.ForEach(
            col =>
            {
                if (col == null)
                {
                    return;
                }

                col.enabled = state;
            }
        );
    }

    public static void SetActive(this List<Renderer> rends, bool state)
    {
        rends.ForEach(
            rend =>
            {
                if (rend == null)
                {
                    return;
                }

                rend.enabled = state;
            }
        );
    }

    public static void Reset(this Rigidbody rb)
    {
        rb.angularVelocity = Vector3.zero;
        rb.velocity = Vector3.zero;
    }

    public static void Apply(this Rigidbody rb, RigidbodyData rigidbodyData)
    {
        rb.velocity = rigidbodyData.velocity;
        rb.angularVelocity = rigidbodyData.angularVelocity;
    }

    public static Rect ToScreenSpace(this RectTransform rectTransform) {
        // Size is rect size scaled by lossyScale; y is flipped to count from the top of the
        // screen: with screen height 1080, position y 100 and anchored y 20, y becomes 960.
        Vector2 size = Vector2.Scale(rectTransform.rect.size, rectTransform.lossyScale);
        float x = rectTransform.position.x + rectTransform.anchoredPosition.x;
        float y = Screen.height - rectTransform.position.y - rectTransform.anchoredPosition.y;
        return new Rect(x, y, size.x, size.y);
    }

    /// <summary>
    /// Zeroes wheel motion and drive torque and sets brake torque to infinity, so the wheel is held
    /// still.
    /// </summary>
    public static void Stop(this VehicleBase.WheelState wheelState)
    {
        wheelState.angularVelocity = 0f;
        wheelState.localWheelVelocity = Vector2.zero;
        wheelState.wheelVelocity = Vector3.zero;
        wheelState.brakeTorque = float.PositiveInfinity;
        wheelState.driveTorque = 0f;
    }

    /// <summary>
    /// Toggles the VehiclePhysics wheel, while any WheelCollider on the same object is disabled
    /// whatever isActive is.
    /// </summary>
    public static void SetActive(this VPWheelCollider vpWheelCollider, bool isActive)
    {
        vpWheelCollider.enabled = isActive;
        //Get the designed WheelCollider and deactivate it.
        var wheelCollider = vpWheelCollider.GetComponent<WheelCollider>();
        if (wheelCollider != null)
        {
            wheelCollider.enabled = false;
        }
    }

    /// <summary>
    /// Copies only the recorded angular velocity and steer angle; the rest of the wheel state is
    /// left unchanged.
    /// </summary>
    public static void ApplyReplayWheelData(this VPWheelCollider vpWheelCollider, ReplayWheelData replayWheelData)
    {
        vpWheelCollider.angularVelocity = replayWheelData.angularVelocity;
        vpWheelCollider.steerAngle = replayWheelData.steerAngle;
    }

    /// <summary>
    /// Retrieves a string and uppercase the first letter and lowercase the others.
    /// </summary>
    /// <returns>String uppercased.</returns>
    /// <param name="s">String.</param>
    public static string UppercaseFirst(this string s)
    {
        // Check for empty string.
        if (string.IsNullOrEmpty(s))
        {
            return string.Empty;
        }
        // Return char and concat substring.
        return char.ToUpper(s[0]) + s.Substring(1).ToLower();
    }
}
