using UnityEngine;

// Stands for TutorController.cs (out of the build until the tutorial issue) with the one member the
// race uses; delete this file when TutorController.cs comes into the build.
public class TutorController : MonoBehaviour
{
	public static System.Action TutorPointTriggered = delegate {};
}
