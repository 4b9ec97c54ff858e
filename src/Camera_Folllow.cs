/*
 * Keeps the camera trailing the target at a fixed offset and aimed at it.
 */
using UnityEngine;

public class Camera_Folllow : MonoBehaviour
{
    public Transform target;
    public Vector3 offset;
    public float Speed = 0.125f;

    void FixedUpdate()
    {
        Vector3 desiredPosition = target.position + offset;
        // Speed 0.125 closes an eighth of the remaining gap each physics step.
        Vector3 smoothedPosition = Vector3.Lerp(transform.position, desiredPosition, Speed);
        transform.position = smoothedPosition;

        transform.LookAt(target);
    }
}
