using UnityEngine;

/// <summary>
/// ScreenLoading class.
/// Loading screen of the game.
/// </summary>
public class ScreenLoading : UIGameScreen
{
    /// <summary>
    /// Used loading progress bar
    /// </summary>
    [SerializeField]
    private UIProgressBar progressBar;
    /// <summary>
    /// Used asynchronous operation for scene loading
    /// </summary>
    private AsyncOperation aop;

    /// <summary>
    /// Inits screen with AsyncOperation.
    /// </summary>
    /// <param name="payload">AsyncOperation</param>
    public override void Init(object payload)
    {
        // The payload must be the AsyncOperation from the scene load.
        aop = (AsyncOperation)payload;
    }

    /// <summary>
    /// Set current progress of the loading operation.
    /// </summary>
    void FixedUpdate()
    {
        // Without Init, aop is null and this throws each fixed step while the screen is active.
        progressBar.value = aop.progress;
    }
}
