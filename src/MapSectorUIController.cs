/*
 * Relays pointer down and up to assignable callbacks, which start as no-ops so unassigned calls
 * don't throw.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class MapSectorUIController : MonoBehaviour {

    public Action OnPointerDown = () => { };
    public Action OnPointerUp = () => { };



    public void PointerDown()
    {
        OnPointerDown();
    }

    public void PointerUp()
    {
        OnPointerUp();
    }
}
