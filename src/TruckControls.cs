using UnityEngine;

/// <summary>
/// The truck's inputs, on the Accelerator button. Each Up handler releases the input it names.
/// </summary>
public class TruckControls : MonoBehaviour
{
    public bool brake;
    public bool throttle;
    public bool right;
    public bool left;

    public void OnBrakeUpPressed()
    {
        brake = false;
    }
    public void OnUpPressed()
    {
        throttle = false;
    }
    public void OnRightUpPressed()
    {
        right = false;
    }
    public void OnLeftUpPressed()
    {
        left = false;
    }
}
