/*
 * Shows 3, 2, 1 on the attached Text, one number per second, each time the object is enabled, and
 * then raises the static OnCountdownFinished event.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CountdownText : MonoBehaviour
{

    Text countdown;

    public delegate void CountdownFinished();
    public static event CountdownFinished OnCountdownFinished;
    void OnEnable()
    {
        countdown = GetComponent<Text>();
        countdown.text = "3";
        // The coroutine is started by its name string, so renaming Countdown breaks the call.
        StartCoroutine("Countdown");
    }
    IEnumerator Countdown()
    {
        int count = 3;
        for (int i = 0; i < count; i++)
        {
            countdown.text = (count - i).ToString();
            yield return new WaitForSeconds(1f);
        }

        OnCountdownFinished();
    }
}
