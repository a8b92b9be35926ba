/*
 * Shows and hides a loading overlay by playing fade clips on its animation component, and reports
 * when each fade ends.
 */
using UnityEngine;
using System;

public class LoaderScreen : MonoBehaviour
{

    /// <summary>
    /// Both actions start as empty delegates, so they can be invoked with no subscriber.
    /// </summary>
    public System.Action OnFadeIdCompleteAction = delegate {};
    public System.Action OnFadeOutCompleteAction = delegate {};

    void Awake()
    {

    }

    public void FadeIn()
    {
        gameObject.SetActive(true);
        animation.Play("FadeInLoaderAnimation");
    }
    public void FadeOut()
    {
        animation.Play("FadeOutLoaderAnimation");
    }

    void OnFadeInComplete()
    {
        OnFadeIdCompleteAction();
    }

    void OnFadeOutComplete()
    {
        // The overlay is hidden before the action runs, and FadeIn turns it back on.
        gameObject.SetActive(false);
        OnFadeOutCompleteAction();
    }
}
