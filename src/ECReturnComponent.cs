/*
 * Resolves a target GameObject at start-up and forwards clicks to it: InvokeClick sends OnClick to
 * that target. The target is this object, one assigned beforehand, or one looked up by panel and
 * object name under the UI Root(2D) object.
 */
using UnityEngine;

public class ECReturnComponent : MonoBehaviour
{
	public GameObject TargetObj;
	public int nPriority;
	public TargetType nType;
	
	public string TargetPanelName = string.Empty;
	public string TargetObjName = string.Empty;
	
	/// <summary>
	/// "." means obj itself and ".." its parent. Any other name is searched depth first, checking
	/// each child and then its subtree before the next sibling, so the first match in that order
	/// wins.
	/// </summary>
	GameObject FindChild(GameObject obj, string name) 
	{
		if (name == ".")
		{
			return obj;
		}
		if (name == "..")
		{
			Transform parent = obj.transform.parent;
			return parent != null ? parent.gameObject : null;
		}
		
        for (int i=0; i<obj.transform.childCount; i++)
        {
            Transform t = obj.transform.GetChild(i);
            GameObject child = t.gameObject;
            if (child.name == name)
            {
                return child;
            }
            else 
            {
                GameObject obj0 = FindChild(child, name);
                if (obj0 != null)
                {
                    return obj0;
                }
            }
        }
        return null;
    }
	
    void Start()
    {
        // A target assigned beforehand is kept; lookup happens only when TargetObj is null.
        if (TargetObj == null && nType == TargetType.Self)
        {
            TargetObj = this.gameObject;
        }
        else if (TargetObj == null && nType == TargetType.Other && !string.IsNullOrEmpty(TargetPanelName))
        {
            GameObject go = GameObject.Find("UI Root(2D)");
            if (null == go)
            {
                return;
            }
            Transform t = go.transform.Find(TargetPanelName);
            if (t && !string.IsNullOrEmpty(TargetObjName))
            {
                TargetObj = FindChild(t.gameObject, TargetObjName);
            }
        }
    }
	
	public void InvokeClick()
	{
		if (TargetObj)
		{
			TargetObj.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
		}
	}
	
	public enum TargetType
	{
		Self = 0,
		Other = 1
	}
}
