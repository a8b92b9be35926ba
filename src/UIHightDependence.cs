using UnityEngine;

/// <summary>
/// Keeps the rect a UI element was laid out with, before any height adjustment.
/// </summary>
public class UIHightDependence : MonoBehaviour
{
    public Rect InitialRect;
}
