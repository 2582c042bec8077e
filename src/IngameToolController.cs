using UnityEngine;

/// <summary>
/// IngameToolController class.
/// The make-up tool on the doll: it follows the pointer while the button is held, and only then
/// its collider touches the doll's objects.
/// </summary>
public class IngameToolController : MonoBehaviour
{
    [SerializeField]
    private UISprite toolSprite;
    [SerializeField]
    private Collider toolCollider;

    public void SetActive(bool isActive)
    {
        gameObject.SetActive(isActive);
    }

    public void SetSprite(string spriteName)
    {
        toolSprite.spriteName = spriteName;
    }

    void Update()
    {
        toolCollider.enabled = Input.GetMouseButton(0);
        if (toolCollider.enabled)
        {
            transform.position = Input.mousePosition;
        }
    }
}
