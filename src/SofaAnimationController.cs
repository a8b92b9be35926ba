/*
 * Loops a legacy Animation between idle and random clips: PlayIdle cross-fades to idle and
 * schedules StartFade after a random delay between FadeStartMin and FadeStartMax, and StartFade
 * plays a clip and then schedules PlayIdle after that clip's length.
 */
using UnityEngine;
using System.Collections.Generic;

public class SofaAnimationController : MonoBehaviour
{
    #region Variables
    public AnimationClip idle;
    public List<BlendedSofaAnimationData> StickmanAnimations;
    public float FadeStartMin = 1.0f;
    public float FadeStartMax = 3.0f;
    public TPSpriteAnimation GloaAnimation;
    int lastIndex = -1;
    #endregion

    #region PublicMethods
    public void Start()
    {
        PlayIdle();
    }

    public void StartFade()
    {
        int index = 0;
        bool indexFound = false;
        while (!indexFound)
        {
            index = Random.Range(0, StickmanAnimations.Count);
            // Redraws until the index differs from the previous pick, so no clip plays twice in a
            // row; with fewer than two clips any draw is accepted.
            if (index != lastIndex || StickmanAnimations.Count < 2)
            {
                lastIndex = index;
                indexFound = true;
            }
        }

        BlendedSofaAnimationData data = StickmanAnimations[index];

        // A clip named Goal also shows the sprite animation 3 s in, for 1 s.
        if (data.Clip.name.Equals("Goal"))
        {
            Invoke("ShowGolaAnim", 3f);
        }

        animation.CrossFade(data.Clip.name, 0.4f);
        Invoke("PlayIdle", data.Clip.length);

    }
    #endregion

    #region PrivateMethods
    void ShowGolaAnim()
    {
        GloaAnimation.gameObject.SetActive(true);
        GloaAnimation.GoToAndPlay(0);
        Invoke("HideGolaAnim", 1f);
    }

    void HideGolaAnim()
    {
        GloaAnimation.gameObject.SetActive(false);
    }

    public void PlayIdle()
    {
        animation.CrossFade(idle.name, .4f);
        Invoke("StartFade", Random.Range(FadeStartMin, FadeStartMax));

    }
    #endregion
}
