/*
 * A Unity component with no body: it stores nothing and handles no Unity messages.
 */
using UnityEngine;

public class WheelSound : MonoBehaviour
{
}
