// Stand-in for the NGUI plug-in: its widgets hold what they show (the Player's `show` prints it);
// drawing is a renderer's work and is not rebuilt.
using System;
using UnityEngine;

public class UILabel : MonoBehaviour
{
    public string text;
}

public class UISprite : MonoBehaviour
{
    public string spriteName;

    /// <summary>
    /// Empty in this stub; NGUI's MakePixelPerfect resizes the sprite to its atlas sprite's pixel
    /// size.
    /// </summary>
    public void MakePixelPerfect() { }
}

public class UITexture : MonoBehaviour
{
    public Texture mainTexture;
    public int width = 100, height = 100;
    public float aspectRatio = 1f;
    public bool keepAspectRatio;

    /// <summary>Resizes the widget; keeping the aspect ratio, its height follows the width.</summary>
    public void SetDimensions(int w, int h)
    {
        width = w;
        height = keepAspectRatio ? (int)Math.Round(w / aspectRatio) : h;
    }
}

public class UI2DSprite : MonoBehaviour
{
    public Sprite sprite2D;
}

public class UIProgressBar : MonoBehaviour
{
    public float value;
}

public class UIToggle : MonoBehaviour
{
    public bool value;

    /// <summary>
    /// notify is ignored here; in NGUI, Set with notify true also runs the toggle's onChange
    /// callbacks.
    /// </summary>
    public void Set(bool state, bool notify = true) { value = state; }
}

public class UIPanel : MonoBehaviour
{
    public Transform cachedTransform { get { return transform; } }
    public GameObject cachedGameObject { get { return gameObject; } }
}

/// <summary>Scrolling moves the scroll view's own panel along its free axis.</summary>
public class UIScrollView : MonoBehaviour
{
    public enum Movement { Horizontal, Vertical, Unrestricted }

    public Movement movement;
    public bool canMoveHorizontally { get { return movement != Movement.Vertical; } }
    public bool canMoveVertically { get { return movement != Movement.Horizontal; } }

    public void Scroll(float delta)
    {
        transform.localPosition += movement == Movement.Vertical ? new Vector3(0f, delta) : new Vector3(delta, 0f);
    }
}

/// <summary>
/// NGUI eases the panel there over several frames at the given strength; here strength is ignored.
/// </summary>
public class SpringPanel : MonoBehaviour
{
    /// <summary>Moves the panel to the target at once.</summary>
    public static void Begin(GameObject go, Vector3 pos, float strength) { go.transform.localPosition = pos; }
}

public static class NGUITools
{
    public static void PlaySound(AudioClip clip) { Debug.Log("Sound " + clip); }

    public static bool IsChild(Transform parent, Transform child)
    {
        for (; child != null; child = child.parent)
        {
            if (child == parent) return true;
        }
        return false;
    }

    public static T FindInParents<T>(GameObject go) where T : Component
    {
        for (var t = go.transform; t != null; t = t.parent)
        {
            var found = t.GetComponent<T>();
            if (found != null) return found;
        }
        return null;
    }
}

public static class UICamera
{
    public static GameObject hoveredObject;
}

/// <summary>Plays an Animation's clip; after its length, applies the disable condition and calls back.</summary>
public class ActiveAnimation : MonoBehaviour
{
    private float remaining;
    private bool disableAtEnd;
    private Action onFinished;
    public AnimationOrTween.Direction direction;

    public static ActiveAnimation Play(Animation anim, string clipName, AnimationOrTween.Direction playDirection, AnimationOrTween.EnableCondition enableBeforePlay, AnimationOrTween.DisableCondition disableCondition, Action onFinished = null)
    {
        if (enableBeforePlay == AnimationOrTween.EnableCondition.EnableThenPlay) anim.gameObject.SetActive(true);
        var active = anim.GetComponent<ActiveAnimation>() ?? anim.gameObject.AddComponent<ActiveAnimation>();
        active.remaining = anim.clip.length;
        active.direction = playDirection;
        active.disableAtEnd = (int)disableCondition == (int)playDirection;
        active.onFinished = onFinished;
        // Nothing is played here, and only the clip's length is counted down, whereas NGUI's
        // ActiveAnimation drives the Animation component.
        Debug.Log("Animation " + anim.clip + " " + playDirection);
        return active;
    }

    private void Update()
    {
        if (remaining <= 0f) return;
        remaining -= Time.deltaTime;
        if (remaining > 0f) return;
        if (disableAtEnd) gameObject.SetActive(false);
        onFinished?.Invoke();
    }
}

namespace AnimationOrTween
{
    public enum Direction { Reverse = -1, Toggle = 0, Forward = 1 }
    public enum EnableCondition { DoNothing, EnableThenPlay, IgnoreDisabledState }
    public enum DisableCondition { DisableAfterReverse = -1, DoNotDisable = 0, DisableAfterForward = 1 }
}
