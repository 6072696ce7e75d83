/*
 * Acts as the drop target for CutVegetableDragMe: it tints containerImage while a draggable hovers
 * and, on drop, records the outcome in the panel's OnRightObjState for the source's OnEndDrag to
 * read. 1 marks a matching drop, which also shows the right effect, copies the sprite and advances
 * the panel's Count. 2 marks any other drop on the object whose receivingImage is named
 * TargetImage0, and 0 means neither.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class CutVegetableDropMe :MonoBehaviour, IDropHandler, IPointerEnterHandler, IPointerExitHandler, IEventSystemHandler
{
    public Color highlightColor = Color.yellow;
    public Image containerImage;
    public Image receivingImage;
    /// <summary>
    /// Captured in OnEnable, so the container colour at enable time is what exit and drop restore.
    /// </summary>
    private Color normalColor;
    public string ReceiveName;

    public void OnEnable()
    {
        if (containerImage != null)
            normalColor = containerImage.color;
    }

    public void OnDrop(PointerEventData data)
    {
        // Cleared first so a value from an earlier drop cannot carry over when no branch below
        // sets it.
        Main.instance.panel_TaskGame_CutVegetable.OnRightObjState = 0;
        if (containerImage != null)
            containerImage.color = normalColor;
        Debug.Log("data.pointerDrag.name:"+data.pointerDrag.name);
        if (receivingImage == null)
            return;
        Debug.Log("receivingImage.name:"+receivingImage.name);
        Debug.Log("ReceiveName:"+ReceiveName);
        // Example: an object named pepper dropped on a target whose ReceiveName is pepper matches.
        // If the ReceiveName is tomato, it falls through to the TargetImage0 check.
        if(data.pointerDrag.name == ReceiveName && (ReceiveName.Equals("tomato") || ReceiveName.Equals("pepper") || ReceiveName.Equals("cabbage"))){
                Debug.Log("放到错误目标物体");
                GameObject fxRight = GameObject.Instantiate(Main.instance.panel_TaskGame_CutVegetable.FX_Right);
                fxRight.transform.parent = transform;
                fxRight.transform.localPosition = Vector3.zero;
                fxRight.transform.localScale = Vector3.one;
                var sprite = GetDropSprite(data);
                if (sprite != null)
                    receivingImage.overrideSprite = sprite;
                
                receivingImage.SetNativeSize();
                Debug.Log("OnDrop");
                Main.instance.panel_TaskGame_CutVegetable.OnRightObjState = 1;
                GameObject.FindObjectOfType<Panel_TaskGame_CutVegetable>().Count++;
                // Reaching 3 matches starts the panel's new-round coroutine on this component, so
                // it stops if this object is deactivated.
                if(GameObject.FindObjectOfType<Panel_TaskGame_CutVegetable>().Count == 3){
                    StartCoroutine(GameObject.FindObjectOfType<Panel_TaskGame_CutVegetable>().InitNewRound());
                }
        }else if(receivingImage.name == "TargetImage0"){
            Debug.Log("放到错误目标物体"); 
            Main.instance.panel_TaskGame_CutVegetable.OnRightObjState = 2;
            GameObject.FindObjectOfType<Panel_TaskGame_CutVegetable>().ShowWrongFX();
            GameObject.FindObjectOfType<Panel_TaskGame_CutVegetable>().TimeSpend();
        }
        else{
            Main.instance.panel_TaskGame_CutVegetable.OnRightObjState = 0;
        }
    }

    public void OnPointerEnter(PointerEventData data)
    {
        if (containerImage == null)
            return;

        // Highlights only when the pointer carries a draggable with a sprite, so a plain hover
        // leaves the colour unchanged.
        var sprite = GetDropSprite(data);
        if (sprite != null)
            containerImage.color = highlightColor;
    }

    public void OnPointerExit(PointerEventData data)
    {
        if (containerImage == null)
            return;
        
        containerImage.color = normalColor;
    }

    private Sprite GetDropSprite(PointerEventData data)
    {
        var originalObj = data.pointerDrag;
        if (originalObj == null)
            return null;

        var dragMe = originalObj.GetComponent<CutVegetableDragMe>();
        if (dragMe == null)
            return null;

        var srcImage = originalObj.GetComponent<Image>();
        if (srcImage == null)
            return null;

        return srcImage.sprite;
    }
}
