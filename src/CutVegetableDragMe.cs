/*
 * Drags a floating copy of this UI image. OnBeginDrag builds a sprite-only icon under the nearest
 * parent Canvas, makes the source transparent and adds a trail effect. OnDrag keeps the icon under
 * the pointer, and OnEndDrag destroys it and acts on the panel's shared OnRightObjState. Icons and
 * projection planes are kept per pointer id. That state is written by CutVegetableDropMe.OnDrop,
 * which the event system raises before OnEndDrag.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// GetComponent&lt;Image&gt;() is called below without null checks, so the Image is required.
/// </summary>
[RequireComponent(typeof(Image))]  
public class CutVegetableDragMe : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{
    public bool dragOnSurfaces = true;  

    /// <summary>
    /// Entries are set to null at drag end rather than removed, so a key can exist with no icon
    /// behind it.
    /// </summary>
    private Dictionary<int, GameObject> m_DraggingIcons = new Dictionary<int, GameObject>();  
    private Dictionary<int, RectTransform> m_DraggingPlanes = new Dictionary<int, RectTransform>();

    public void OnBeginDrag(PointerEventData eventData)
    {
        if (Input.touchCount > 1)
        {
            return;
        }
        var canvas = FindInParents<Canvas>(gameObject);
        if (canvas == null)
            return;

        var iconName =  GetComponent<Image>().name;
        m_DraggingIcons[eventData.pointerId] = new GameObject(iconName);

        m_DraggingIcons[eventData.pointerId].transform.SetParent(canvas.transform, false);
        m_DraggingIcons[eventData.pointerId].transform.SetAsLastSibling();

        var image = m_DraggingIcons[eventData.pointerId].AddComponent<Image>();
        var group = m_DraggingIcons[eventData.pointerId].AddComponent<CanvasGroup>();


        // Lets raycasts pass through the icon; otherwise pointerEnter and the drop target would be
        // the icon itself.
        group.blocksRaycasts = false;

        image.sprite = GetComponent<Image>().sprite;
        image.SetNativeSize();

        if (dragOnSurfaces)
            m_DraggingPlanes[eventData.pointerId] = transform as RectTransform;
        else
            m_DraggingPlanes[eventData.pointerId] = canvas.transform as RectTransform;


        SetDraggedPosition(eventData);
        // Alpha 0 hides the source while its copy moves; OnEndDrag restores it only when the state
        // is neither 1 nor 2.
        transform.GetComponent<Image>().color = new Color(1,1,1,0);
        //拖尾
        GameObject fxTail = GameObject.Instantiate(Main.instance.panel_TaskGame_CutVegetable.FX_Tail);
        // Parented to the icon, so the trail follows it and is destroyed along with it.
        fxTail.transform.parent = m_DraggingIcons[eventData.pointerId].transform;
        fxTail.transform.localPosition = Vector3.zero;
        fxTail.transform.localScale = Vector3.one;
    }


    public void OnDrag(PointerEventData eventData)
    {
        if (Input.touchCount > 1)
        {
            return;
        }

        if (m_DraggingIcons.ContainsKey(eventData.pointerId) && m_DraggingIcons[eventData.pointerId] != null)
            SetDraggedPosition(eventData);
    }

    private void SetDraggedPosition(PointerEventData eventData)
    {
        if (dragOnSurfaces && eventData.pointerEnter != null && eventData.pointerEnter.transform as RectTransform != null)
            m_DraggingPlanes[eventData.pointerId] = eventData.pointerEnter.transform as RectTransform;

        var rt = m_DraggingIcons[eventData.pointerId].GetComponent<RectTransform>();
        Vector3 globalMousePos;
        // If the screen point cannot be projected onto the plane, the call returns false and the
        // icon keeps its last position.
        if (RectTransformUtility.ScreenPointToWorldPointInRectangle(m_DraggingPlanes[eventData.pointerId], eventData.position, eventData.pressEventCamera, out globalMousePos))
        {
            rt.position = globalMousePos;
        }
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        if (m_DraggingIcons.ContainsKey(eventData.pointerId) && m_DraggingIcons[eventData.pointerId] != null)
            Destroy(m_DraggingIcons[eventData.pointerId]);
        m_DraggingIcons[eventData.pointerId] = null;     
        Debug.Log("OnEndDrag");
        // Example: a correct drop sets 1, so the source stays transparent and the state is reset
        // to 0. A wrong drop sets 2 and restarts the task through InitTask.
        if(Main.instance.panel_TaskGame_CutVegetable.OnRightObjState == 1){
            Debug.Log("放到正确物体上了");
            Main.instance.panel_TaskGame_CutVegetable.OnRightObjState = 0;
        }else if(Main.instance.panel_TaskGame_CutVegetable.OnRightObjState == 2){
            GameObject.FindObjectOfType<Panel_TaskGame_CutVegetable>().InitTask();
            Main.instance.panel_TaskGame_CutVegetable.OnRightObjState = 0;
        }else{
            transform.GetComponent<Image>().color = new Color(1,1,1,1);
        }
    }

    /// <summary>
    /// Checks the object itself, then each ancestor upward, and returns null when go is null or no
    /// ancestor has the component.
    /// </summary>
    static public T FindInParents<T>(GameObject go) where T : Component
    {
        if (go == null) return default(T);

        var comp = go.GetComponent<T>();

        if (comp != null)
            return comp;

        Transform t = go.transform.parent;
        while (t != null && comp == null)
        {
            comp = t.gameObject.GetComponent<T>();
            t = t.parent;
        }
        return comp;
    }
}
