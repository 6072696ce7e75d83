using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Applies one sorting order either to this object's Canvas, adding a Canvas if none exists, or to
/// every Renderer under it when isUI is false.
/// </summary>
public class UIDepth : MonoBehaviour {
	//是否是UI层级
	public bool isUI = true;
	//设置图层
	public int order;
	void Start () {
		if(isUI){
            //如果是UI层级，的Canvas，获取当前物体的Canvas，如果没有添加Canvas层
            Canvas c = GetComponent<Canvas> ();
			if(c == null)
                //为当前GameObject添加Canvas组件
				c = gameObject.AddComponent<Canvas>();
            //将当前的sorting属性设置为true;
			c.overrideSorting = true;
            //设置排序；
            c.sortingOrder = order;
        }else{
            //获取当前游戏身上的图层；
            Renderer[] rs = GetComponentsInChildren<Renderer>();
            //循环便利，将游戏物体的图层设置为order;
			foreach(Renderer r in rs){
				r.sortingOrder = order;
			}
		}
		return;
	}
	//公有
	public void setOreder(int _order){
		// The order field keeps the new value, so Start applies the same order.
		order = _order;
		if(isUI){
			Canvas c = GetComponent<Canvas> ();
			if(c == null)
				c = gameObject.AddComponent<Canvas>();
			c.overrideSorting = true;
			c.sortingOrder = _order;
		}else{
			Renderer[] rs = GetComponentsInChildren<Renderer>();
			foreach(Renderer r in rs){
				r.sortingOrder = _order;
			}
		}
		return;
	}
}
