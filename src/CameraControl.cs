using UnityEngine;

//camera follows the player, keeping the offset it starts with
public class CameraControl : MonoBehaviour
{
    public Transform target;
    /// <summary>
    /// Taken in Awake, since RunnerGameManager reads it in Start to measure the distance.
    /// </summary>
    [HideInInspector]
    public Vector3 initialPlayerPosition;

    private Vector3 offset;

    void Awake()
    {
        initialPlayerPosition = target.position;
        offset = transform.position - target.position;
    }

    //after the car has moved this frame
    void LateUpdate()
    {
        transform.position = target.position + offset;
    }
}
