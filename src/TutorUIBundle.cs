using UnityEngine;
using System;

/// <summary>
/// One lesson's panel in the tutor UI. PlayTutor shows it and plays its animation; the lesson is
/// finished by the animation's end event or by a tap on the panel, which hides it.
/// </summary>
public class TutorUIBundle : MonoBehaviour
{
	public TutorialType type;
	public Action OnTutorInfoFinish = delegate {};

	public void PlayTutor()
	{
		gameObject.SetActive(true);
		animation.Play();
	}

	public void TutorInfoFinish()
	{
		gameObject.SetActive(false);
		OnTutorInfoFinish();
	}
}
