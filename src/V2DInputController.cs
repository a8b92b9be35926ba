/*
 * A Unity component with an empty body: no fields and no handled messages.
 */
using UnityEngine;

public class V2DInputController : MonoBehaviour
{
}
