/*
 * Holds driving input as five values and samples the keyboard every frame. InputData carries gas,
 * brake, steer, handbrake and turbo, with equality and in-use checks. The InputSystem singleton
 * keeps two instances: inputData, which it exposes through InputData and only clears, and
 * keyboardInputData, which Update rewrites each frame.
 */
using UnityEngine;

[System.Serializable]
public class InputData : System.IEquatable<InputData>
{
    [Header("Input")]
    [Range(0f, 1f)]
    public float gas;

    [Range(0f, 1f)]
    public float brake;

    [Range(-1f, 1f)]
    public float steer;

    [Range(0f, 1f)]
    public float handbrake;

    [Range(0f, 1f)]
    public float turbo;

    public InputData()
    {

    }
    public InputData(float gas, float brake, float steer, float handbrake, float turbo)
    {
        this.gas = gas;
        this.brake = brake;
        this.steer = steer;
        this.handbrake = handbrake;
        this.turbo = turbo;
    }

    public bool IsInUse
    {
        get
        {
            // Any nonzero value counts as use, so even a slight steer marks the input as active.
            return steer != 0 || brake != 0 || gas != 0 || handbrake != 0 || turbo != 0;
        }
    }
    public void Init(float gas, float brake, float steer, float handbrake, float turbo)
    {
        this.gas = gas;
        this.brake = brake;
        this.steer = steer;
        this.handbrake = handbrake;
        this.turbo = turbo;
    }
    public bool Equals(InputData other)
    {
        // Compares all five floats exactly; other must not be null.
        return steer == other.steer && brake == other.brake && gas == other.gas && handbrake == other.handbrake && turbo == other.turbo;
    }
    public void Reset()
    {
        gas = 0;
        brake = 0;
        steer = 0;
        handbrake = 0;
        turbo = 0;
    }
}

public class InputSystem : MonoBehaviourSingleton<InputSystem>
{
    public InputData inputData = new InputData();
    public InputData keyboardInputData = new InputData();

    public InputData InputData
    {
        get
        {
            return inputData;
        }
    }
    private void Update()
    {
       
        // The Vertical axis is split by sign: 0.6 gives gas 0.6 and brake 0, while -0.6 gives gas
        // 0 and brake 0.6. Space and T are on/off keys that set handbrake and turbo to 1 or 0.
        keyboardInputData.Init(Input.GetAxis("Vertical") > 0 ? Input.GetAxis("Vertical") : 0, Input.GetAxis("Vertical") < 0 ? -Input.GetAxis("Vertical") : 0, Input.GetAxis("Horizontal"), Input.GetKey(KeyCode.Space) ? 1 : 0, Input.GetKey(KeyCode.T) ? 1 : 0);

    }
    public void Reset()
    {
        inputData.Reset();
        keyboardInputData.Reset();
    }
    
}
