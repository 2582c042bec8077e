using UnityEngine;

/// <summary>
/// Abstract UIGameScreen class.
/// UIGame screens should be inherited from this class and implemented.
/// </summary>
public abstract class UIGameScreen : MonoBehaviour
{
    /// <summary>
    /// Picks how OnSwitch hides and shows the screen; every value except Instant needs an Animation
    /// component with a clip.
    /// </summary>
    private enum ScreenSwitchType
    { 
        Instant,
        InOutAnimation,
        InAnimation,
        OutAnimation
    }

    [SerializeField]
    private UIGameScreenID id;
    [SerializeField]
    private ScreenSwitchType switchType;

    /// <summary>
    /// Gets the screen ID.
    /// </summary>
    /// <value>ID of UI Screen.</value>
    public UIGameScreenID ID
    {
        get
        {
            return id;
        }
    }

    /// <summary>
    /// Called from UIController to initiate screen
    /// </summary>
    /// <param name="payload">Data to init screen.</param>
    public abstract void Init(object payload);

    /// <summary>
    /// Called from UIController to hide hide/show current screen.
    /// </summary>
    /// <param name="isShowing">If set to <c>true</c> is showing.</param>
    public void OnSwitch(bool isShowing)
    {
        switch (switchType)
        {
            case ScreenSwitchType.Instant:
                gameObject.SetActive(isShowing);
                break;
            case ScreenSwitchType.InOutAnimation:
                var animationComp = GetComponent<Animation>();
                // Reverse plays the same clip backwards to hide, and the object is disabled once
                // the reverse ends.
                ActiveAnimation.Play(animationComp, animationComp.clip.name,(isShowing ? AnimationOrTween.Direction.Forward : AnimationOrTween.Direction.Reverse),
                    AnimationOrTween.EnableCondition.EnableThenPlay, AnimationOrTween.DisableCondition.DisableAfterReverse);
                break;
            case ScreenSwitchType.InAnimation:
                if (isShowing)
                {
                    animationComp = GetComponent<Animation>();
                    ActiveAnimation.Play(animationComp, animationComp.clip.name, 
                        AnimationOrTween.Direction.Forward, AnimationOrTween.EnableCondition.EnableThenPlay, AnimationOrTween.DisableCondition.DoNotDisable);
                }
                else
                {
                    gameObject.SetActive(isShowing);
                }
                break;
            case ScreenSwitchType.OutAnimation:
                if (!isShowing)
                {
                    animationComp = GetComponent<Animation>();

                    // Hiding plays the clip forward and disables the object afterwards, so the
                    // clip is meant as the exit animation.
                    ActiveAnimation.Play(animationComp, animationComp.clip.name, 
                        AnimationOrTween.Direction.Forward, AnimationOrTween.EnableCondition.DoNothing, AnimationOrTween.DisableCondition.DisableAfterForward);
                }
                else
                {
                    gameObject.SetActive(isShowing);
                }
                break;
        }
    }
}
