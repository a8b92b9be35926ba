/*
 * A horizontal store carousel that pages a row of items so the chosen one sits under CenterRect.
 * Pointer and arrow input reach it through StoreUIController's static events. Only items from
 * index 1 to Count - 2 can be selected, because the first and last entries are padding. The
 * selection changes through CurrentIndex, whose setter refreshes the arrow buttons. Every move
 * goes through MoveTo, which slides this transform in a coroutine while
 * StoreUIController.Instance.IsContentScrolling is held true.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
public class CoinsContentController : MonoBehaviour {

    public Camera CanvasCamera;
    public RectTransform CenterRect;
    public GameObject LeftArrow;
    public GameObject RightArrow;
    public List<GameObject> ContentList = new List<GameObject>();
    private Vector3 DownPoint;
    private int _CurrentIndex = 1;
    private bool IsMoving;

    /// <summary>
    /// Subscribes here and unsubscribes in OnDisable, so a hidden carousel ignores the shared store
    /// input. The arrows are refreshed for the current index on each enable.
    /// </summary>
    void OnEnable() {
        StoreUIController.PointerDownAction += OnMouseDown;
        StoreUIController.PointerUpAction += OnMouseUp;
        StoreUIController.RightButtonClick += MoveRight;
        StoreUIController.LeftButtonClick += MoveLeft;
        UpdateArrows();
    }

    void OnDisable() {
        StoreUIController.PointerDownAction -= OnMouseDown;
        StoreUIController.PointerUpAction -= OnMouseUp;
        StoreUIController.RightButtonClick -= MoveRight;
        StoreUIController.LeftButtonClick -= MoveLeft;
        // A move stopped by the disable never reaches its end, so its flag is cleared here.
        if (IsMoving) {
            IsMoving = false;
            StoreUIController.Instance.IsContentScrolling = false;
        }

        // Both arrows are hidden so a disabled carousel leaves none showing; OnEnable shows the
        // right ones again.
        LeftArrow.SetActive(false);
        RightArrow.SetActive(false);
    }

    public void OnMouseDown() {
    }

    /// <summary>
    /// On release the row snaps to the item nearest the horizontal screen center; an empty list
    /// leaves the row where it is.
    /// </summary>
    public void OnMouseUp() {
        if (ContentList.Count == 0) {
            return;
        }
        Vector3 screenCenter = new Vector3(Screen.width/2, 0, 0);
        MoveTo(GetNearest(screenCenter).GetComponent<RectTransform>());
    }

    /// <summary>
    /// Converts the screen point to world space, using CanvasCamera when it is set, and picks the
    /// item whose world x is closest. A pick that lands on the first or last padding entry is moved
    /// one step inward: with five entries, a nearest index of 4 becomes 3. The result also becomes
    /// CurrentIndex, which updates the arrows.
    /// </summary>
    private RectTransform GetNearest(Vector3 pivot){
        //преобразуем экранные координаты в мировые
        Vector3 mousePoint = Camera.main.ScreenToWorldPoint(pivot);
        if(CanvasCamera != null){
            mousePoint = CanvasCamera.ScreenToWorldPoint(pivot);
        }
        // Starting from Screen.width means an item is only taken if it is closer than that.
        // Otherwise entry 0 is kept and then shifted to entry 1 below.
        float lastDiff = Screen.width;
        RectTransform nearest_rec = ContentList[0].GetComponent<RectTransform>();
            foreach(GameObject obj in ContentList){
            RectTransform rec = obj.GetComponent<RectTransform>();
            float diff = mousePoint.x - rec.transform.position.x;
            if(Mathf.Abs(diff) < Mathf.Abs(lastDiff)){
                lastDiff = diff;
                nearest_rec = rec;
            }
        }
        if (nearest_rec == ContentList[0].GetComponent<RectTransform>()) {
            nearest_rec = ContentList[1].GetComponent<RectTransform>();
        }

        if (nearest_rec == ContentList[ContentList.Count -1].GetComponent<RectTransform>()) {
            nearest_rec = ContentList[ContentList.Count-2].GetComponent<RectTransform>();
        }

        CurrentIndex = ContentList.IndexOf(nearest_rec.gameObject);

        return nearest_rec;
    }

    /// <summary>
    /// Steps one item right. With five entries, index 3 is the last one reachable, since index 4
    /// fails the Count - 1 test.
    /// </summary>
    public void MoveRight(){
        int index = CurrentIndex+1;

        // MoveRight and MoveLeft stop at the last and first real items, never the padding.
        if(index < ContentList.Count - 1){
            CurrentIndex = index;
            MoveTo(ContentList[CurrentIndex].GetComponent<RectTransform>());

        }
    }

    /// <summary>
    /// Steps one item left, stopping at index 1.
    /// </summary>
    public void MoveLeft(){
        int index = CurrentIndex-1;
        if(index >= 1){
            CurrentIndex = index;
            MoveTo(ContentList[CurrentIndex].GetComponent<RectTransform>());

        }
    }

    /// <summary>
    /// Every assignment refreshes the arrows, so selection changes must go through this property
    /// rather than the field to keep the arrows in step.
    /// </summary>
    public int CurrentIndex {
        get {
            return _CurrentIndex;
        }

        set {
            _CurrentIndex = value;
            UpdateArrows();
        }
    }

    /// <summary>
    /// The left arrow hides at index 1 or below and the right arrow at Count - 2, which are the
    /// first and last selectable items. With five entries, the right arrow hides only at index 3.
    /// </summary>
    private void UpdateArrows() {
        if (this.CurrentIndex <= 1) {
            LeftArrow.SetActive(false);
        } else {
            LeftArrow.SetActive(true);
        }

        if (this.CurrentIndex == ContentList.Count-2) {
            RightArrow.SetActive(false);
        } else {
            RightArrow.SetActive(true);
        }
    }

    /// <summary>
    /// The row is shifted by the x gap between CenterRect and the target, so the target ends under
    /// the center. A target at world x 3 with the center at 0 moves the row by -3 on x.
    /// </summary>
    private void MoveTo(RectTransform target){
        float diff =  CenterRect.position.x - target.position.x;
        Vector3 targetPos = new Vector3(this.transform.position.x + diff, this.transform.position.y, this.transform.position.z);
       // The flag blocks the back button until the move ends or the carousel is disabled.
       IsMoving = true;
       StoreUIController.Instance.IsContentScrolling = true;
       // Stopping running coroutines first means only one slide runs at a time, and a new target
       // takes over from the old one.
       StopAllCoroutines();
       StartCoroutine(MovePart(targetPos));
    }

    /// <summary>
    /// Each frame lerps from the current position toward the target by a factor that grows by 0.1
    /// from 0. The slide lasts about ten frames and closes a larger share of the remaining gap each
    /// frame.
    /// </summary>
    private IEnumerator MovePart(Vector3 targetPos) {
        float time = 0f;
        while (time < 1f) {
            this.transform.position = Vector3.Lerp(this.transform.position, targetPos, time);
            time += 0.1f;
            yield return null;
        }
        IsMoving = false;
        StoreUIController.Instance.IsContentScrolling = false;
    }
	
}
