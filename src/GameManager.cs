using UnityEngine;

/// <summary>
/// Starts play when the countdown ends: the backgrounds begin to scroll.
/// </summary>
public class GameManager : MonoBehaviour
{

    void OnEnable()
    {
        CountdownText.OnCountdownFinished += OnCountdownFinished;
    }

    void OnCountdownFinished()
    {
        Scroll.runBG = 1;
    }
}
