using UnityEngine;

/// <summary>
/// TrueParallax class.
/// Moves the object slightly against the pointer while enabled.
/// </summary>
public class TrueParallax : MonoBehaviour
{
    [SerializeField]
    private float strength = 0.05f;
    private Vector3 startPosition;

    void Awake()
    {
        startPosition = transform.localPosition;
    }

    void Update()
    {
        var pointerOffset = Input.mousePosition - new Vector3(Screen.width / 2f, Screen.height / 2f);
        transform.localPosition = startPosition - pointerOffset * strength;
    }
}
