/*
 * Builds the Unity object for one HTML element, placed and sized to its layout rectangle under the
 * Transform passed as userData. Objects are cached per id in that parent's NGUIHTML component,
 * reused on later draws and marked as in use. Components are attached only when an object is first
 * created.
 */
using HTMLEngine;
using UnityEngine;

namespace HTMLEngine.NGUI
{
	public class NGUIGameObject : HtGameObject
	{		
		public readonly bool _hasboxcollider=false;		//是否有碰撞体,有碰撞体就进行回调处理
		public readonly string _command ;
		public readonly string _componentname;				//组件名字
		public readonly string _param;						//组件返回的参数字符串
    	public NGUIGameObject(string command ,bool hasboxcollider, string componentname,string param)
		{
			_command = command;
			_hasboxcollider = hasboxcollider;
			_componentname = componentname;
			_param = param;
		}
    	public override void Draw(string id, HtRect rect, object userData)
    	{
			Transform t = userData as Transform;
			if (null != t)
			{
				GameObject g = null;
				
				// True only when the object is newly created, so the collider, button message and
				// named component are added once per object.
				bool findInCache = false;
				NGUIHTML nguiHTML = t.gameObject.GetComponent<NGUIHTML>();
				if (nguiHTML != null)
				{
					GameObject go;
					if (nguiHTML.gameobjs.TryGetValue(id, out go))
					{
						g = go;
						nguiHTML.gameobjinuse[id] = g;
					}
				}
				if (g == null)
				{
					g = new GameObject(id);
					if (nguiHTML != null)
					{
						nguiHTML.gameobjs[id] = g;
						nguiHTML.gameobjinuse[id] = g;
					}
					findInCache = true;
				}
				g.layer = t.gameObject.layer;
				g.transform.parent = t;
				// Centres the object on the rectangle with y flipped: X=10, Y=20, Width=100,
				// Height=40 gives position (60, -40, -1) and scale (100, 40, 1).
				g.transform.localPosition = new Vector3(rect.X + rect.Width / 2, -rect.Y - rect.Height / 2, -1);
				g.transform.localScale = new Vector3(rect.Width, rect.Height, 1f);
				if (findInCache)
				{
					if(_hasboxcollider)
					{
						//设置碰撞体为空的，只响应事件，不会影响射线
						BoxCollider collider = g.AddComponent<BoxCollider>();
						if(collider != null)
						{
							collider.isTrigger = true;
							collider.center = new Vector3(0.0f, 0.0f, -0.25f);
							// A unit box scaled by the transform covers exactly the rectangle.
							collider.size = new Vector3(1f, 1f, 1f);
						}
						
						UIButtonMessage message = g.AddComponent<UIButtonMessage>();
						// With a command, the object messages itself with that function name;
						// otherwise the click goes to the parent as an HTML link call.
						if (_command != null)
						{
							//这里由我们自己指定中断点，非NGUI管理
							message.target = g;
							message.functionName = _command;
						}
						else 
						{
							message.target = t.gameObject;
							message.functionName = HtEngine.LinkFunctionName;
						}
					}
					
					if((_componentname != null))
					{
						// A component whose type does not derive from NGUIHtmlComponent casts to
						// null and gets no param.
						NGUIHtmlComponent html = g.AddComponent(_componentname) as NGUIHtmlComponent;
						if(html != null)
						{
							html.param = _param;
						}
					}
				}
			}
		}
		
	}

	public class NGUIHtmlComponent : MonoBehaviour
	{
		//参数
		private string _param;
		public string param
		{
			get
			{
				return _param;
			}
			set
			{
				_param = value;
			}
		}
	}
}
