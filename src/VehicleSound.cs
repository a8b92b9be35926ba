/*
 * A Unity component with an empty body, holding no state and handling no messages.
 */
using UnityEngine;

public class VehicleSound : MonoBehaviour
{
}
