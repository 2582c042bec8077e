using UnityEngine;

/// <summary>
/// Rotator class.
/// Rotates gameObject around Z axis with given speed.
/// </summary>
public class Rotator : MonoBehaviour
{
    [SerializeField]
    private float speed;
    //Cached transform
    private Transform trans;

    /// <summary>
    /// Cache transform.
    /// </summary>
    private void Awake()
    {
        trans = transform;
    }

    /// <summary>
    /// Rotate transform.
    /// </summary>
    private void FixedUpdate()
    {
        // Time.smoothDeltaTime inside FixedUpdate scales speed, in degrees per second, by a
        // smoothed frame time, not the fixed step.
        trans.Rotate(0f, 0f, speed * Time.smoothDeltaTime);
    }
}
