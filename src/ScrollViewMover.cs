using UnityEngine;

/// <summary>
/// ScrollViewMover class.
/// Use it to scroll scroll view with buttons.
/// </summary>
public class ScrollViewMover : MonoBehaviour
{
    [SerializeField]
    private UIScrollView scrollView;
    [SerializeField]
    private Bounds bounds;
    [SerializeField]
    private float amount = 1f;

    /// <summary>
    /// The panel.
    /// </summary>
    private UIPanel panel;

    /// <summary>
    /// Start this instance and setup panel.
    /// </summary>
    private void Start()
    {
        panel = NGUITools.FindInParents<UIPanel>(this.gameObject);
    }

    /// <summary>
    /// Moves forward.
    /// </summary>
    public void MoveForward()
    {
        switch (scrollView.movement)
        {
            case UIScrollView.Movement.Horizontal:
                // Horizontal and vertical use opposite signs, so forward moves on-screen in
                // matching directions.
                scrollView.Scroll(amount);
                break;
            case UIScrollView.Movement.Vertical:
                scrollView.Scroll(-amount);
                break;
            case UIScrollView.Movement.Unrestricted:
                Move(new Vector3(amount, amount, 0));
                break;
        }
    }

    /// <summary>
    /// Moves backward.
    /// </summary>
    public void MoveBackward()
    {
        switch (scrollView.movement)
        {
            case UIScrollView.Movement.Horizontal:
                scrollView.Scroll(-amount);
                break;
            case UIScrollView.Movement.Vertical:
                scrollView.Scroll(amount);
                break;
            case UIScrollView.Movement.Unrestricted:
                Move(new Vector3(-amount, -amount, 0));
                break;
        }
    }

    /// <summary>
    /// Move the specified offset.
    /// </summary>
    /// <param name="offset">Offset.</param>
    private void Move(Vector3 offset)
    {
        // The panel springs to this object's position minus the offset, not the panel's own
        // position.
        offset = gameObject.transform.localPosition - offset;

        if (!scrollView.canMoveHorizontally)
        {
            offset.x = panel.cachedTransform.localPosition.x;
        }
        if (!scrollView.canMoveVertically)
        {
            offset.y = panel.cachedTransform.localPosition.y;
        }

        // Axes the scroll view cannot move along keep the panel's current value, so only free axes
        // change.
        SpringPanel.Begin(panel.cachedGameObject, offset, 6f);
    }
}
