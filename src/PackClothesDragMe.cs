/*
 * Lets a UI image be dragged. On begin-drag it puts a copy of its sprite under the nearest parent
 * Canvas, hides the original by setting its alpha to zero, and attaches a trail effect; the copy
 * then follows the pointer until end-drag destroys it. Icons and drag planes are kept per pointer
 * id, so each pointer has its own copy. The event system raises the drop on the target before the
 * end-drag, so OnEndDrag reads the OnRightObjState set by the drop handler to decide whether to
 * restart the task, leave the original hidden, or show it again.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

using UnityEngine.EventSystems;

[RequireComponent(typeof(Image))]
public class PackClothesDragMe : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{
	public bool dragOnSurfaces = true;

	/// <summary>
	/// Drag icon for each pointer, created in OnBeginDrag; OnEndDrag sets the entry to null but
	/// keeps the key.
	/// </summary>
	private Dictionary<int, GameObject> m_DraggingIcons = new Dictionary<int, GameObject>();
	/// <summary>
	/// RectTransform for each pointer whose plane the screen point is projected onto.
	/// </summary>
	private Dictionary<int, RectTransform> m_DraggingPlanes = new Dictionary<int, RectTransform>();

	public void OnBeginDrag(PointerEventData eventData)
	{
		// Without a Canvas ancestor no icon is made, and no dictionary entries are added for this
		// pointer.
		var canvas = FindInParents<Canvas>(gameObject);
		if (canvas == null)
			return;

		string name = GetComponent<Image>().name;
		m_DraggingIcons[eventData.pointerId] = new GameObject(name);

		m_DraggingIcons[eventData.pointerId].transform.SetParent(canvas.transform, false);
		m_DraggingIcons[eventData.pointerId].transform.SetAsLastSibling();

		var image = m_DraggingIcons[eventData.pointerId].AddComponent<Image>();
		var group = m_DraggingIcons[eventData.pointerId].AddComponent<CanvasGroup>();
		group.blocksRaycasts = false;
		// The icon will be under the cursor.
		// We want it to be ignored by the event system.

		image.sprite = GetComponent<Image>().sprite;
		// Sizes the icon to the sprite's own pixel size, not to the source image's layout size.
		image.SetNativeSize();

		if (dragOnSurfaces)
			m_DraggingPlanes[eventData.pointerId] = transform as RectTransform;
		else
			m_DraggingPlanes[eventData.pointerId] = canvas.transform as RectTransform;

		SetDraggedPosition(eventData);

		// Alpha 0 hides the original while its copy is dragged; OnEndDrag shows it again only when
		// no drop state was set.
		GetComponent<Image> ().color = new Color (1, 1, 1, 0);

		// The trail effect is parented to the icon, so it moves with the icon and is destroyed
		// along with it.
		GameObject par = GameObject.Instantiate (Main.instance.panel_TaskGame_PackClothes.FX_Tail);
		par.transform.parent = m_DraggingIcons [eventData.pointerId].transform;
		par.transform.localPosition = Vector3.zero;
		par.transform.localScale = Vector3.one;
	}

	public void OnDrag(PointerEventData eventData)
	{
		if (m_DraggingIcons[eventData.pointerId] != null)
			SetDraggedPosition(eventData);
	}

	private void SetDraggedPosition(PointerEventData eventData)
	{
		// With dragOnSurfaces the plane switches to whatever UI element the pointer is over, so
		// the icon lies on that surface.
		if (dragOnSurfaces && eventData.pointerEnter != null && eventData.pointerEnter.transform as RectTransform != null)
			m_DraggingPlanes[eventData.pointerId] = eventData.pointerEnter.transform as RectTransform;

		var rt = m_DraggingIcons[eventData.pointerId].GetComponent<RectTransform>();
		Vector3 globalMousePos;
		// If the screen point does not hit the plane, the icon keeps its previous position.
		if (RectTransformUtility.ScreenPointToWorldPointInRectangle(m_DraggingPlanes[eventData.pointerId], eventData.position, eventData.pressEventCamera, out globalMousePos))
		{
			rt.position = globalMousePos;
		}
	}

	public void OnEndDrag(PointerEventData eventData)
	{
		if (m_DraggingIcons[eventData.pointerId] != null)
			Destroy(m_DraggingIcons[eventData.pointerId]);
		m_DraggingIcons[eventData.pointerId] = null;
		Debug.Log ("OnEndDrag");

		// State 1 means a correct drop, so the original stays transparent; state 2 restarts the
		// task; any other value, such as a drop outside every target, makes the original visible
		// again.
		if (Main.instance.panel_TaskGame_PackClothes.OnRightObjState == 1) {
			Debug.Log ("放到正确物体上");
			Main.instance.panel_TaskGame_PackClothes.OnRightObjState = 0;
		} else if (Main.instance.panel_TaskGame_PackClothes.OnRightObjState == 2) {
			//放到错误物体上
			GameObject.FindObjectOfType<Panel_TaskGame_PackClothes>().InitTask();
			Main.instance.panel_TaskGame_PackClothes.OnRightObjState = 0;
		} else {
			GetComponent<Image> ().color = new Color (1, 1, 1, 1);
		}
	}

	/// <summary>
	/// Returns the first T on go or on its ancestors, or null. For example, an Image under a Panel
	/// under a Canvas finds the Canvas after two steps up.
	/// </summary>
	static public T FindInParents<T>(GameObject go) where T : Component
	{
		if (go == null) return null;
		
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
