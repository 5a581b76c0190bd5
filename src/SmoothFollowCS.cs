using UnityEngine;

 

/// <summary>
/// Follows the chosen hero while a level is running, then pulls back and circles once the level is
/// complete. playersPivots and rotatingCam are indexed by CharachterId, so each needs one entry per
/// hero.
/// </summary>
[AddComponentMenu("Camera-Control/Smooth Follow CSharp")]
public class SmoothFollowCS : MonoBehaviour {
    // The target we are following
    public Transform target; 

    public GameObject[] playersPivots;
    public GameObject[] rotatingCam;

    // The distance in the x-z plane to the target
    public float distance = 10.0f;
    // the height we want the camera to be above the target
    public float height = 5.0f;

    public float heightDamping = 2.0f;
    public float rotationDamping = 3.0f;

    void Start() { }

    void LateUpdate()
    {
        // The target and all tuning values are reassigned every frame, so values set in the
        // inspector never last past the first LateUpdate.
        if (!StaticVariables.islevelcomplete)
        {
            target = playersPivots[StaticVariables.CharachterId].transform;
            height = 0.5f;
            distance = 3.17f;
            rotationDamping = 3f;
            heightDamping = 2.0f;
        }
        else
        {
            rotatingCam[StaticVariables.CharachterId].SetActive(true);
            target = rotatingCam[StaticVariables.CharachterId].transform;

            heightDamping = 0.05f;
            rotationDamping = 0.5f;
            height = 10.0f;

            // Grows 0.01 per frame until it passes 15. From 3.17 that takes about 1,180 frames, so
            // the pull-back speed depends on frame rate.
            if (distance <= 15)
            {
                distance += 0.01f;
            }
        }

        // Early out if we don't have a target
        if (!target)
            return;

        // Calculate the current rotation angles
        float wantedRotationAngle = target.eulerAngles.y;
        float wantedHeight = target.position.y + height;

        float currentRotationAngle = transform.eulerAngles.y;
        float currentHeight = transform.position.y;

        // Damp the rotation around the y-axis
        currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);

        // Damp the height
        currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);

        // Convert the angle into a rotation
        Quaternion currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);

        // Set the position of the camera on the x-z plane to:
        // distance meters behind the target
        transform.position = target.position;
        // Puts the camera distance units behind the damped heading, not the target's exact
        // heading.
        transform.position -= currentRotation * Vector3.forward * distance;

        // Set the height of the camera
        transform.position = new Vector3(transform.position.x, currentHeight, transform.position.z);

        // Always look at the target
        transform.LookAt(target);
    }
}
