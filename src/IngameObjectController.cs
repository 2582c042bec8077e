/*
 * Sits on a tool's in-game object. Start sets up the tool's mask with its category's MaskScale. On
 * disable, the mask is set up again only if the category has ResetToolsOnSwitch. Each collider
 * staying in the trigger updates the mask at its position, with the flag set only for colliders
 * tagged "Cleaner".
 */
using UnityEngine;

public class IngameObjectController : MonoBehaviour
{
    [SerializeField]
    private ToolData toolDataRef;
    public ToolData ToolDataRef
    {
        get
        {
            return toolDataRef;
        }
        set
        {
            toolDataRef = value;
        }
    }

    void Start()
    {
        toolDataRef.InitMask(ItemDatabase.Instance[toolDataRef.CategoryName].MaskScale);
    }

    private void OnDisable()
    {
        if (ItemDatabase.Instance[toolDataRef.CategoryName].ResetToolsOnSwitch)
        {
            toolDataRef.InitMask(ItemDatabase.Instance[toolDataRef.CategoryName].MaskScale);
        }
    }

    void OnTriggerStay(Collider other)
    {
        toolDataRef.UpdateMask(other.transform.position, other.CompareTag("Cleaner"));
    }
}
