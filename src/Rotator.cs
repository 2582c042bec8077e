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
        // Inside FixedUpdate, Time.deltaTime is the fixed step, so speed is in degrees per second.
        trans.Rotate(0f, 0f, speed * Time.deltaTime);
    }
}
