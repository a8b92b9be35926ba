/*
 * Shows a localized message in white on this object's Text and replays the label's animation from
 * its start.
 */
using UnityEngine;
using UnityEngine.UI;

public class InfoLabel : MonoBehaviour
{
	#region Variables and Properties

	private Text Label;

	#endregion

	#region Unity Methods

	void Start()
	{
		Label = GetComponent<Text>();
	}

	#endregion

	#region Public Methods

	/// <summary>
	/// The string is used as a localization key. Label is fetched in Start, so this needs Start to
	/// have run.
	/// </summary>
	public void ShowLabelWhite(string txt)
	{
        Label.color = Color.white;

		Label.text = SA_Singleton<LocalizationController>.instance.GetLocalizedString(txt);

        PlayAnimationForward(gameObject);
	}


    /// <summary>
    /// Resets the clip named after the object to time 0 and speed 1, then plays the default clip.
    /// </summary>
    void PlayAnimationForward(GameObject obj)
    {
        obj.animation[obj.animation.name].normalizedTime = 0;
        obj.animation[obj.animation.name].speed = 1;
        obj.animation.Play();
    }

    void PlayAnimationBackward(GameObject obj)
    {
        obj.animation[obj.animation.name].normalizedTime = 1;
        obj.animation[obj.animation.name].speed = -1;
        obj.animation.Play();
    }

	#endregion
}
