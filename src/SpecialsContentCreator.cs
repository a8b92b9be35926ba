/*
 * Builds a carousel of special offers not yet purchased and pages it so the selected offer sits
 * under CenterRect. Content is rebuilt from scratch at Start and after each successful purchase.
 * Old items are destroyed, a prefab is loaded for each eligible product, the container is resized,
 * and the row is snapped to the first item. Pointer and arrow input arrives through
 * StoreUIController's static events while enabled, and CurrentIndex's setter updates the arrows.
 * Moves run through MoveTo, which holds IsContentScrolling true while sliding. Unlike the coins
 * carousel, every entry here can be selected.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
public class SpecialsContentCreator : MonoBehaviour {

    public Camera CanvasCamera;
    public RectTransform CenterRect;
    public GameObject LeftArrow;
    public GameObject RightArrow;
    private List<GameObject> ContentList = new List<GameObject>();
    private Vector3 DownPoint;
    private int _CurrentIndex = 0;
    private bool IsMoving;

    void Start() {
        UpdateContent();
        // A successful purchase can remove an offer, so it triggers a full rebuild; the handler is
        // removed in OnDestroy.
        ST_BillingManager.SuccesPurchaseEvent += UpdateContent;
    }

    void OnDestroy() {
        ST_BillingManager.SuccesPurchaseEvent -= UpdateContent;
    }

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
        LeftArrow.SetActive(false);
        RightArrow.SetActive(false);
    }

    //Проще всего генерить полностью заново
    private void UpdateContent() {
        DestroyAllContent();
        CreateAllContent();
    }

    /// <summary>
    /// Keeps products in the specials category, skips the three discounted variants listed below,
    /// and creates one entry per product not yet purchased. Positions count from 1, so the first
    /// entry sits one slot in from the container's origin.
    /// </summary>
    private void CreateAllContent() {
        int j = 0;
        foreach (ST_ProductTemplate ThisProduct in SA_Singleton<ST_ProductConfig>.Instance.ProductsList){
            if (ThisProduct.ItemID == ST_Item.Speacials) {
            
                if (ThisProduct.Id == "maddaddy_special_discounted" || 
                    ThisProduct.Id == "fastmax_special_discounted" || 
                    ThisProduct.Id == "ragerover_special_discounted") {
                    continue;
                }
                if (!Singletone<ST_BillingManager>.Instance.IsPurchased (ThisProduct.Id)) {
                
                    j++;
                    CreateContent(ThisProduct.Id,j);
                }
            }
        }
        SetPositionAndResize();
    }

    /// <summary>
    /// Destroy takes effect later in the frame, but clearing the list drops every reference at
    /// once, so rebuilt entries start again at index 0.
    /// </summary>
    private void DestroyAllContent() {
        foreach (GameObject obj in ContentList){
            Destroy(obj);
        }
        ContentList.Clear();
    }

    //Формирование без анчоров
    private void SetPositionAndResize() {
        int objNum = ContentList.Count;
        if(objNum > 0){
            RectTransform contentRect = base.gameObject.GetComponent<RectTransform>();
            UIHightDependence depend = base.gameObject.GetComponent<UIHightDependence>();

            float width = ContentList[0].GetComponent<RectTransform>().sizeDelta.x;
            float newWidth = width * (objNum+1);
            depend.InitialRect = new Rect(0, 0, newWidth, contentRect.rect.height);
            contentRect.sizeDelta = new Vector2(newWidth, contentRect.rect.height);
        } else {
            return;
        }

        // The row is first placed directly so entry 0 sits under CenterRect. MoveTo then runs on
        // the same entry, and it only starts a slide when the object is active.
        CurrentIndex = 0;
        float diff =  CenterRect.position.x - ContentList[CurrentIndex].GetComponent<RectTransform>().position.x;
        Vector3 targetPos = new Vector3(this.transform.position.x + diff, this.transform.position.y, this.transform.position.z);
        this.transform.position = targetPos;
        MoveTo(ContentList[CurrentIndex].GetComponent<RectTransform>());
    }

    /// <summary>
    /// Each entry is parented to this container with unit scale and placed along local x at index
    /// times its width plus a 10 unit gap.
    /// </summary>
    private void CreateContent(string n, int index) {
        GameObject content = ResourcesManager.LoadTrackStoreSpecial(n);
        content.transform.SetParent(this.transform);
        content.transform.localScale = Vector3.one;
        RectTransform contRec = content.GetComponent<RectTransform>();
        float contentOffset = 10f;
        content.transform.localPosition = new Vector3(index*(contRec.sizeDelta.x + contentOffset), 0, 0);
        ContentList.Add(content);
    }

    public void OnMouseDown() {
    }

    /// <summary>
    /// On release the row snaps to the entry nearest the screen center; with no entries nothing
    /// happens.
    /// </summary>
    public void OnMouseUp() {
        if (ContentList.Count == 0) {
            return;
        }
        Vector3 screenCenter = new Vector3(Screen.width/2, 0, 0);
        MoveTo(GetNearest(screenCenter).GetComponent<RectTransform>());
    }

    /// <summary>
    /// Uses the same nearest search as the coins carousel, from the screen center converted with
    /// CanvasCamera when set. Here any entry, including the first and last, can be chosen, and the
    /// result becomes CurrentIndex.
    /// </summary>
    private RectTransform GetNearest(Vector3 pivot){
        //преобразуем экранные координаты в мировые
        Vector3 mousePoint = Camera.main.ScreenToWorldPoint(pivot);
        if(CanvasCamera != null){
            mousePoint = CanvasCamera.ScreenToWorldPoint(pivot);
        }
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

        CurrentIndex = ContentList.IndexOf(nearest_rec.gameObject);

        return nearest_rec;
    }

    /// <summary>
    /// Steps right up to the last entry at Count - 1; MoveLeft steps down to entry 0.
    /// </summary>
    public void MoveRight(){
        int index = CurrentIndex+1;

        if(index < ContentList.Count){
            CurrentIndex = index;
            MoveTo(ContentList[CurrentIndex].GetComponent<RectTransform>());

        }
    }

    public void MoveLeft(){
        int index = CurrentIndex-1;
        if(index >= 0){
            CurrentIndex = index;
            MoveTo(ContentList[CurrentIndex].GetComponent<RectTransform>());

        }
    }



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
    /// Hides the left arrow on entry 0 and the right arrow on the last entry. The empty check comes
    /// last because with no entries, index 0 would otherwise leave the right arrow shown.
    /// </summary>
    private void UpdateArrows() {
        if (this.CurrentIndex == 0) {
            LeftArrow.SetActive(false);
        } else {
            LeftArrow.SetActive(true);
        }

        if (this.CurrentIndex == ContentList.Count - 1) {
            RightArrow.SetActive(false);
        } else {
            RightArrow.SetActive(true);
        }

        if (ContentList.Count == 0) {
            RightArrow.SetActive(false);
            LeftArrow.SetActive(false);
        }
    }

    /// <summary>
    /// Shifts the row by the x gap between CenterRect and the target so the target lands under the
    /// center. For example, a center at 5 and a target at 8 shift the row by -3.
    /// </summary>
    private void MoveTo(RectTransform target){
        //ТОЧКУ передавать нельзя она на разных экранах разная...
        float diff =  CenterRect.position.x - target.position.x;
        Vector3 targetPos = new Vector3(this.transform.position.x + diff, this.transform.position.y, this.transform.position.z);

        // Coroutines cannot start on an inactive object, so when hidden the move is skipped and
        // the scroll flag is left clear.
        if (this.gameObject.activeInHierarchy) {
            IsMoving = true;
            StoreUIController.Instance.IsContentScrolling = true;
            StopAllCoroutines();
            StartCoroutine(MovePart(targetPos));
        }

    }

    /// <summary>
    /// Lerps toward the target with a factor rising by 0.1 per frame for about ten frames, then
    /// clears the moving flags.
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
