/*
 * Exposes the static members of NGUITools to Lua scripts as native callbacks gathered into one
 * table. Each callback reads its arguments from the Lua stack by position, calls the matching
 * NGUITools member and pushes any result. It returns how many values it pushed, which is 1 for
 * getters and queries and 0 for setters and actions. Lua has no overloading, so each C# overload
 * gets its own Lua name with a suffix such as Ex, Ex2 or a digit. Register builds the function
 * table and must run before SetMtLink, which reads the mtNGUITools global that Register creates
 * and then publishes the NGUITools global.
 */
using System.Collections.Generic;
namespace LuaInterface
{
public class LuaNGUITools
{
    /// <summary>
    /// Assigning the dictionary reference makes this field and LuaStatic.objs the same instance, so
    /// an entry added or removed through either name is seen through both.
    /// </summary>
    public static readonly Dictionary<long, object> objs = LuaStatic.objs;
	/// <summary>
	/// Every callback is static and marked with MonoPInvokeCallback for the LuaCSFunction delegate,
	/// so native Lua code can call it under ahead-of-time compilation. Each callback takes only the
	/// Lua state and works entirely through its stack.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_soundVolume(System.IntPtr L)
	{
		// The float property is pushed as a Lua number, and returning 1 tells Lua that one result
		// is on the stack.
		LuaDLL.lua_pushnumber(L, NGUITools.soundVolume);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_soundVolume(System.IntPtr L)
	{
		// Argument 1 comes back as a double and is narrowed to float. Under Lua's tonumber rules,
		// a missing or non-numeric argument reads as 0, which would set the volume to 0.
		NGUITools.soundVolume = (float)LuaDLL.lua_tonumber(L, 1);
		// A setter pushes nothing, so it returns 0 and the Lua call yields no values.
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_fileAccess(System.IntPtr L)
	{
		// Only a getter is registered for fileAccess, so Lua can read this flag but has no
		// function here to change it.
		LuaDLL.lua_pushboolean(L, NGUITools.fileAccess);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_screenSize(System.IntPtr L)
	{
		// The Vector2 is pushed through the shared LuaStatic helper, so its Lua form matches every
		// other Vector2 this bridge hands out.
		LuaStatic.WriteVector2ToLua(L, NGUITools.screenSize);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_clipboard(System.IntPtr L)
	{
		LuaDLL.lua_pushstring(L, NGUITools.clipboard);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_clipboard(System.IntPtr L)
	{
		// Argument 1 is read as a string and written straight into the clipboard property.
		NGUITools.clipboard = LuaDLL.lua_tostring(L, 1);
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_mGlobalSoundToggle(System.IntPtr L)
	{
		LuaDLL.lua_pushboolean(L, NGUITools.mGlobalSoundToggle);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_mGlobalSoundToggle(System.IntPtr L)
	{
		// Under Lua's truthiness rules, only nil and false read as false, so a missing argument
		// turns the toggle off and a 0 turns it on.
		NGUITools.mGlobalSoundToggle = LuaDLL.lua_toboolean(L, 1);
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int PlaySound(System.IntPtr L)
	{
		// Object arguments follow the same pattern throughout the class. A nil slot becomes null,
		// and any other value is fetched by Funcs.GetObj and cast to the parameter type. A value
		// of another type makes the cast throw InvalidCastException.
		UnityEngine.AudioClip arg0 = null;
		if (!LuaDLL.lua_isnil(L, 1))
		{
			arg0 = (UnityEngine.AudioClip)Funcs.GetObj(L, 1);
		}
		else
		{
			arg0 = null;
		}

		UnityEngine.AudioSource temp = NGUITools.PlaySound(arg0);
		// The type name sent along with a returned object defaults to its runtime type name. An
		// optional string in the slot right after the real arguments replaces it, here at index 2.
		// For example, PlaySound(clip, "Component") passes "Component" instead of the actual type
		// name.
		string typename = temp != null? temp.GetType().Name : string.Empty;
		if (LuaDLL.lua_isstring(L, 2))
		{
			typename = LuaDLL.lua_tostring(L, 2);
		}

		// A null result is handed to the same helper with an empty type name, so the optional
		// override string is ignored in that case.
		if (temp == null)
			LuaStatic.addGameObject2Lua(L, null, string.Empty);
		else
			LuaStatic.addGameObject2Lua(L, temp, typename);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int PlaySoundEx(System.IntPtr L)
	{
		UnityEngine.AudioClip arg0 = null;
		if (!LuaDLL.lua_isnil(L, 1))
		{
			arg0 = (UnityEngine.AudioClip)Funcs.GetObj(L, 1);
		}
		else
		{
			arg0 = null;
		}

		float arg1 = 0;
		// The second argument is read as a number and narrowed to float before the overload taking
		// a clip and one float is called. The override type name therefore moves to index 3.
		arg1 = (float)LuaDLL.lua_tonumber(L, 2);
		UnityEngine.AudioSource temp = NGUITools.PlaySound(arg0, (float)arg1);
		string typename = temp != null? temp.GetType().Name : string.Empty;
		if (LuaDLL.lua_isstring(L, 3))
		{
			typename = LuaDLL.lua_tostring(L, 3);
		}

		if (temp == null)
			LuaStatic.addGameObject2Lua(L, null, string.Empty);
		else
			LuaStatic.addGameObject2Lua(L, temp, typename);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int PlaySoundEx2(System.IntPtr L)
	{
		UnityEngine.AudioClip arg0 = null;
		if (!LuaDLL.lua_isnil(L, 1))
		{
			arg0 = (UnityEngine.AudioClip)Funcs.GetObj(L, 1);
		}
		else
		{
			arg0 = null;
		}

		float arg1 = 0;
		arg1 = (float)LuaDLL.lua_tonumber(L, 2);
		float arg2 = 0;
		arg2 = (float)LuaDLL.lua_tonumber(L, 3);
		// This variant forwards two floats read from indexes 2 and 3, so its override type name
		// sits at index 4.
		UnityEngine.AudioSource temp = NGUITools.PlaySound(arg0, (float)arg1, (float)arg2);
		string typename = temp != null? temp.GetType().Name : string.Empty;
		if (LuaDLL.lua_isstring(L, 4))
		{
			typename = LuaDLL.lua_tostring(L, 4);
		}

		if (temp == null)
			LuaStatic.addGameObject2Lua(L, null, string.Empty);
		else
			LuaStatic.addGameObject2Lua(L, temp, typename);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int RandomRange(System.IntPtr L)
	{
		int arg0 = 0;
		arg0 = LuaDLL.lua_tointeger(L, 1);
		int arg1 = 0;
		arg1 = LuaDLL.lua_tointeger(L, 2);
		// Both bounds are read with lua_tointeger and passed unchanged, and the integer returned
		// by NGUITools goes back to Lua as is.
		int o = NGUITools.RandomRange(arg0, arg1);
		LuaDLL.lua_pushinteger(L, o);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetHierarchy(System.IntPtr L)
	{
		UnityEngine.GameObject arg0 = null;
		if (!LuaDLL.lua_isnil(L, 1))
		{
			arg0 = (UnityEngine.GameObject)Funcs.GetObj(L, 1);
		}
		else
		{
			arg0 = null;
		}

		// The GameObject at index 1, or null when that slot is nil, is passed on, and the returned
		// string is pushed as one result.
		string o = NGUITools.GetHierarchy(arg0);
		LuaDLL.lua_pushstring(L, o);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int FindCameraForLayer(System.IntPtr L)
	{
		int arg0 = 0;
		arg0 = LuaDLL.lua_tointeger(L, 1);
		// The layer number is read as an integer. The returned Camera is pushed through the same
		// type-name path as PlaySound, with the override at index 2.
		UnityEngine.Camera temp = NGUITools.FindCameraForLayer(arg0);
		string typename = temp != null? temp.GetType().Name : string.Empty;
		if (LuaDLL.lua_isstring(L, 2))
		{
			string newtype = LuaDLL.lua_tostring(L, 2);
			typename = newtype;
		}
		
		if (temp == null)
			LuaStatic.addGameObject2Lua(L, null, string.Empty);
		else
			LuaStatic.addGameObject2Lua(L, temp, typename);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int AddWidgetCollider(System.IntPtr L)
	{
		UnityEngine.GameObject arg0 = null;
		if (!LuaDLL.lua_isnil(L, 1))
		{
			arg0 = (UnityEngine.GameObject)Funcs.GetObj(L, 1);
		}
		else
		{
			arg0 = null;
		}

		// The collider helpers push nothing and return 0, so Lua gets no confirmation of the
		// change.
		NGUITools.AddWidgetCollider(arg0);
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int AddWidgetColliderEx(System.IntPtr L)
	{
		UnityEngine.GameObject arg0 = null;
		if (!LuaDLL.lua_isnil(L, 1))
		{
			arg0 = (UnityEngine.GameObject)Funcs.GetObj(L, 1);
		}
		else
		{
			arg0 = null;
		}

		bool arg1 = false;
		arg1 = LuaDLL.lua_toboolean(L, 2);
		// The boolean at index 2 selects the two-parameter overload. A missing argument reads as
		// false.
		NGUITools.AddWidgetCollider(arg0, arg1);
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int UpdateWidgetCollider(System.IntPtr L)
	{
		UnityEngine.GameObject arg0 = null;
		if (!LuaDLL.lua_isnil(L, 1))
		{
			arg0 = (UnityEngine.GameObject)Funcs.GetObj(L, 1);
		}
		else
		{
			arg0 = null;
		}

		NGUITools.UpdateWidgetCollider(arg0);
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int UpdateWidgetColliderEx(System.IntPtr L)
	{
		UnityEngine.GameObject arg0 = null;
		if (!LuaDLL.lua_isnil(L, 1))
		{
			arg0 = (UnityEngine.GameObject)Funcs.GetObj(L, 1);
		}
		else
		{
			arg0 = null;
		}

		bool arg1 = false;
		arg1 = LuaDLL.lua_toboolean(L, 2);
		// This takes the same GameObject-plus-boolean overload as AddWidgetColliderEx, but calls
		// UpdateWidgetCollider instead.
		NGUITools.UpdateWidgetCollider(arg0, arg1);
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int UpdateWidgetColliderEx2(System.IntPtr L)
	{
		// The static type of arg0 decides which C# overload is called. Here BoxCollider is used,
		// and UpdateWidgetColliderEx3 uses BoxCollider2D, so Lua must call the name that matches
		// the collider it holds.
		UnityEngine.BoxCollider arg0 = null;
		if (!LuaDLL.lua_isnil(L, 1))
		{
			arg0 = (UnityEngine.BoxCollider)Funcs.GetObj(L, 1);
		}
		else
		{
			arg0 = null;
		}

		bool arg1 = false;
		arg1 = LuaDLL.lua_toboolean(L, 2);
		NGUITools.UpdateWidgetCollider(arg0, arg1);
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int UpdateWidgetColliderEx3(System.IntPtr L)
	{
		UnityEngine.BoxCollider2D arg0 = null;
		if (!LuaDLL.lua_isnil(L, 1))
		{
			arg0 = (UnityEngine.BoxCollider2D)Funcs.GetObj(L, 1);
		}
		else
		{
			arg0 = null;
		}

		bool arg1 = false;
		arg1 = LuaDLL.lua_toboolean(L, 2);
		NGUITools.UpdateWidgetCollider(arg0, arg1);
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetTypeName(System.IntPtr L)
	{
		UnityEngine.Object arg0 = null;
		if (!LuaDLL.lua_isnil(L, 1))
		{
			arg0 = (UnityEngine.Object)Funcs.GetObj(L, 1);
		}
		else
		{
			arg0 = null;
		}

		// Any UnityEngine.Object, or null from a nil slot, is passed on, and the resulting string
		// is pushed.
		string o = NGUITools.GetTypeName(arg0);
		LuaDLL.lua_pushstring(L, o);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int CalculateRaycastDepth(System.IntPtr L)
	{
		UnityEngine.GameObject arg0 = null;
		if (!LuaDLL.lua_isnil(L, 1))
		{
			arg0 = (UnityEngine.GameObject)Funcs.GetObj(L, 1);
		}
		else
		{
			arg0 = null;
		}

		// The depth is returned as a Lua integer, and this result carries no type-name override.
		int o = NGUITools.CalculateRaycastDepth(arg0);
		LuaDLL.lua_pushinteger(L, o);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int CalculateNextDepth(System.IntPtr L)
	{
		UnityEngine.GameObject arg0 = null;
		if (!LuaDLL.lua_isnil(L, 1))
		{
			arg0 = (UnityEngine.GameObject)Funcs.GetObj(L, 1);
		}
		else
		{
			arg0 = null;
		}

		int o = NGUITools.CalculateNextDepth(arg0);
		LuaDLL.lua_pushinteger(L, o);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int CalculateNextDepthEx(System.IntPtr L)
	{
		UnityEngine.GameObject arg0 = null;
		if (!LuaDLL.lua_isnil(L, 1))
		{
			arg0 = (UnityEngine.GameObject)Funcs.GetObj(L, 1);
		}
		else
		{
			arg0 = null;
		}

		bool arg1 = false;
		arg1 = LuaDLL.lua_toboolean(L, 2);
		// The extra boolean at index 2 picks the two-parameter CalculateNextDepth overload.
		int o = NGUITools.CalculateNextDepth(arg0, arg1);
		LuaDLL.lua_pushinteger(L, o);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int AdjustDepth(System.IntPtr L)
	{
		UnityEngine.GameObject arg0 = null;
		if (!LuaDLL.lua_isnil(L, 1))
		{
			arg0 = (UnityEngine.GameObject)Funcs.GetObj(L, 1);
		}
		else
		{
			arg0 = null;
		}

		int arg1 = 0;
		arg1 = LuaDLL.lua_tointeger(L, 2);
		// The integer at index 2 is forwarded as the adjustment, and the int that AdjustDepth
		// returns is pushed back.
		int o = NGUITools.AdjustDepth(arg0, arg1);
		LuaDLL.lua_pushinteger(L, o);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int BringForward(System.IntPtr L)
	{
		UnityEngine.GameObject arg0 = null;
		if (!LuaDLL.lua_isnil(L, 1))
		{
			arg0 = (UnityEngine.GameObject)Funcs.GetObj(L, 1);
		}
		else
		{
			arg0 = null;
		}

		// BringForward and PushBack push nothing and return 0.
		NGUITools.BringForward(arg0);
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int PushBack(System.IntPtr L)
	{
		UnityEngine.GameObject arg0 = null;
		if (!LuaDLL.lua_isnil(L, 1))
		{
			arg0 = (UnityEngine.GameObject)Funcs.GetObj(L, 1);
		}
		else
		{
			arg0 = null;
		}

		NGUITools.PushBack(arg0);
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int NormalizeDepths(System.IntPtr L)
	{
		// The three Normalize callbacks read no arguments, so anything Lua passes is left on the
		// stack untouched.
		NGUITools.NormalizeDepths();
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int NormalizeWidgetDepths(System.IntPtr L)
	{
		NGUITools.NormalizeWidgetDepths();
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int NormalizePanelDepths(System.IntPtr L)
	{
		NGUITools.NormalizePanelDepths();
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int CreateUI(System.IntPtr L)
	{
		bool arg0 = false;
		arg0 = LuaDLL.lua_toboolean(L, 1);
		// The boolean at index 1 is forwarded, and the UIPanel returned is pushed with its
		// type-name override at index 2.
		UIPanel temp = NGUITools.CreateUI(arg0);
		string typename = temp != null? temp.GetType().Name : string.Empty;
		if (LuaDLL.lua_isstring(L, 2))
		{
			string newtype = LuaDLL.lua_tostring(L, 2);
			typename = newtype;
		}
		
		if (temp == null)
			LuaStatic.addGameObject2Lua(L, null, string.Empty);
		else
			LuaStatic.addGameObject2Lua(L, temp, typename);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int CreateUIEx(System.IntPtr L)
	{
		bool arg0 = false;
		arg0 = LuaDLL.lua_toboolean(L, 1);
		int arg1 = 0;
		arg1 = LuaDLL.lua_tointeger(L, 2);
		// The integer at index 2 selects the overload taking a boolean and an int, so the
		// type-name override moves to index 3.
		UIPanel temp = NGUITools.CreateUI(arg0, arg1);
		string typename = temp != null? temp.GetType().Name : string.Empty;
		if (LuaDLL.lua_isstring(L, 3))
		{
			string newtype = LuaDLL.lua_tostring(L, 3);
			typename = newtype;
		}
		
		if (temp == null)
			LuaStatic.addGameObject2Lua(L, null, string.Empty);
		else
			LuaStatic.addGameObject2Lua(L, temp, typename);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int CreateUIEx2(System.IntPtr L)
	{
		UnityEngine.Transform arg0 = null;
		if (!LuaDLL.lua_isnil(L, 1))
		{
			arg0 = (UnityEngine.Transform)Funcs.GetObj(L, 1);
		}
		else
		{
			arg0 = null;
		}

		bool arg1 = false;
		arg1 = LuaDLL.lua_toboolean(L, 2);
		int arg2 = 0;
		arg2 = LuaDLL.lua_tointeger(L, 3);
		// This variant takes a Transform first, then the boolean and the integer, so its override
		// is at index 4.
		UIPanel temp = NGUITools.CreateUI(arg0, arg1, arg2);
		string typename = temp != null? temp.GetType().Name : string.Empty;
		if (LuaDLL.lua_isstring(L, 4))
		{
			string newtype = LuaDLL.lua_tostring(L, 4);
			typename = newtype;
		}
		
		if (temp == null)
			LuaStatic.addGameObject2Lua(L, null, string.Empty);
		else
			LuaStatic.addGameObject2Lua(L, temp, typename);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int SetChildLayer(System.IntPtr L)
	{
		UnityEngine.Transform arg0 = null;
		if (!LuaDLL.lua_isnil(L, 1))
		{
			arg0 = (UnityEngine.Transform)Funcs.GetObj(L, 1);
		}
		else
		{
			arg0 = null;
		}

		int arg1 = 0;
		arg1 = LuaDLL.lua_tointeger(L, 2);
		// The layer is read as an integer from index 2 and forwarded with the Transform at index
		// 1.
		NGUITools.SetChildLayer(arg0, arg1);
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int AddSprite(System.IntPtr L)
	{
		UnityEngine.GameObject arg0 = null;
		if (!LuaDLL.lua_isnil(L, 1))
		{
			arg0 = (UnityEngine.GameObject)Funcs.GetObj(L, 1);
		}
		else
		{
			arg0 = null;
		}

		// The atlas at index 2 follows the same nil-to-null rule as the GameObject at index 1.
		UIAtlas arg1 = null;
		if (!LuaDLL.lua_isnil(L, 2))
		{
			arg1 = (UIAtlas)Funcs.GetObj(L, 2);
		}
		else
		{
			arg1 = null;
		}

		string arg2 = null;
		// The third argument is read as a string. The returned UISprite's type-name override is at
		// index 4.
		arg2 = LuaDLL.lua_tostring(L, 3);
		UISprite temp = NGUITools.AddSprite(arg0, arg1, arg2);
		string typename = temp != null? temp.GetType().Name : string.Empty;
		if (LuaDLL.lua_isstring(L, 4))
		{
			string newtype = LuaDLL.lua_tostring(L, 4);
			typename = newtype;
		}
		
		if (temp == null)
			LuaStatic.addGameObject2Lua(L, null, string.Empty);
		else
			LuaStatic.addGameObject2Lua(L, temp, typename);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetRoot(System.IntPtr L)
	{
		UnityEngine.GameObject arg0 = null;
		if (!LuaDLL.lua_isnil(L, 1))
		{
			arg0 = (UnityEngine.GameObject)Funcs.GetObj(L, 1);
		}
		else
		{
			arg0 = null;
		}

		// The GameObject returned by GetRoot is pushed through the shared helper, with the
		// override at index 2.
		UnityEngine.GameObject temp = NGUITools.GetRoot(arg0);
		string typename = temp != null? temp.GetType().Name : string.Empty;
		if (LuaDLL.lua_isstring(L, 2))
		{
			string newtype = LuaDLL.lua_tostring(L, 2);
			typename = newtype;
		}
		
		if (temp == null)
			LuaStatic.addGameObject2Lua(L, null, string.Empty);
		else
			LuaStatic.addGameObject2Lua(L, temp, typename);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int Destroy(System.IntPtr L)
	{
		UnityEngine.Object arg0 = null;
		if (!LuaDLL.lua_isnil(L, 1))
		{
			arg0 = (UnityEngine.Object)Funcs.GetObj(L, 1);
		}
		else
		{
			arg0 = null;
		}

		// Destroy is called first, and then the pointer of the userdata at index 1 is handed to
		// LuaStatic.RemoveGameObject to drop the Lua-side binding. When index 1 is not userdata,
		// lua_touserdata yields a zero pointer.
		NGUITools.Destroy(arg0);
        System.IntPtr udata = LuaDLL.lua_touserdata(L, 1);
        LuaStatic.RemoveGameObject(udata);
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int DestroyImmediate(System.IntPtr L)
	{
		UnityEngine.Object arg0 = null;
		if (!LuaDLL.lua_isnil(L, 1))
		{
			arg0 = (UnityEngine.Object)Funcs.GetObj(L, 1);
		}
		else
		{
			arg0 = null;
		}

		// Only the NGUITools call is made here, and nothing further is done with the userdata at
		// index 1.
		NGUITools.DestroyImmediate(arg0);
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int Broadcast(System.IntPtr L)
	{
		string arg0 = null;
		arg0 = LuaDLL.lua_tostring(L, 1);
		// Argument 1 is read as a string and passed on with no second parameter.
		NGUITools.Broadcast(arg0);
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int BroadcastEx(System.IntPtr L)
	{
		string arg0 = null;
		arg0 = LuaDLL.lua_tostring(L, 1);
		object arg1 = null;
		if (!LuaDLL.lua_isnil(L, 2))
		{
			// The second argument is not cast, so whatever Funcs.GetObj returns, or null for nil,
			// is forwarded as the object parameter.
			arg1 = Funcs.GetObj(L, 2);
		}
		else
		{
			arg1 = null;
		}

		NGUITools.Broadcast(arg0, arg1);
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int IsChild(System.IntPtr L)
	{
		UnityEngine.Transform arg0 = null;
		if (!LuaDLL.lua_isnil(L, 1))
		{
			arg0 = (UnityEngine.Transform)Funcs.GetObj(L, 1);
		}
		else
		{
			arg0 = null;
		}

		UnityEngine.Transform arg1 = null;
		if (!LuaDLL.lua_isnil(L, 2))
		{
			arg1 = (UnityEngine.Transform)Funcs.GetObj(L, 2);
		}
		else
		{
			arg1 = null;
		}

		// Both Transforms follow the nil-to-null rule, and the boolean result is pushed.
		bool o = NGUITools.IsChild(arg0, arg1);
		LuaDLL.lua_pushboolean(L, o);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int SetActiveEx(System.IntPtr L)
	{
		UnityEngine.GameObject arg0 = null;
		if (!LuaDLL.lua_isnil(L, 1))
		{
			arg0 = (UnityEngine.GameObject)Funcs.GetObj(L, 1);
		}
		else
		{
			arg0 = null;
		}

		bool arg1 = false;
		arg1 = LuaDLL.lua_toboolean(L, 2);
		// The Lua name SetActiveEx maps to the two-parameter SetActive, and SetActiveEx2 maps to
		// the three-parameter one. No plain SetActive name appears in Register.
		NGUITools.SetActive(arg0, arg1);
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int SetActiveEx2(System.IntPtr L)
	{
		UnityEngine.GameObject arg0 = null;
		if (!LuaDLL.lua_isnil(L, 1))
		{
			arg0 = (UnityEngine.GameObject)Funcs.GetObj(L, 1);
		}
		else
		{
			arg0 = null;
		}

		bool arg1 = false;
		arg1 = LuaDLL.lua_toboolean(L, 2);
		bool arg2 = false;
		arg2 = LuaDLL.lua_toboolean(L, 3);
		// Both booleans read as false when missing, so calling with only the object and a state
		// sends false as the third argument.
		NGUITools.SetActive(arg0, arg1, arg2);
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int SetActiveChildren(System.IntPtr L)
	{
		UnityEngine.GameObject arg0 = null;
		if (!LuaDLL.lua_isnil(L, 1))
		{
			arg0 = (UnityEngine.GameObject)Funcs.GetObj(L, 1);
		}
		else
		{
			arg0 = null;
		}

		bool arg1 = false;
		arg1 = LuaDLL.lua_toboolean(L, 2);
		NGUITools.SetActiveChildren(arg0, arg1);
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetActive(System.IntPtr L)
	{
		UnityEngine.Behaviour arg0 = null;
		if (!LuaDLL.lua_isnil(L, 1))
		{
			arg0 = (UnityEngine.Behaviour)Funcs.GetObj(L, 1);
		}
		else
		{
			arg0 = null;
		}

		// Because arg0 is typed as Behaviour, the Behaviour overload of GetActive is called.
		// GetActive2 types its argument as GameObject to reach the other overload.
		bool o = NGUITools.GetActive(arg0);
		LuaDLL.lua_pushboolean(L, o);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetActive2(System.IntPtr L)
	{
		UnityEngine.GameObject arg0 = null;
		if (!LuaDLL.lua_isnil(L, 1))
		{
			arg0 = (UnityEngine.GameObject)Funcs.GetObj(L, 1);
		}
		else
		{
			arg0 = null;
		}

		bool o = NGUITools.GetActive(arg0);
		LuaDLL.lua_pushboolean(L, o);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int SetActiveSelf(System.IntPtr L)
	{
		UnityEngine.GameObject arg0 = null;
		if (!LuaDLL.lua_isnil(L, 1))
		{
			arg0 = (UnityEngine.GameObject)Funcs.GetObj(L, 1);
		}
		else
		{
			arg0 = null;
		}

		bool arg1 = false;
		arg1 = LuaDLL.lua_toboolean(L, 2);
		// The boolean at index 2 is forwarded to SetActiveSelf, and nothing is pushed back.
		NGUITools.SetActiveSelf(arg0, arg1);
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int SetLayer(System.IntPtr L)
	{
		UnityEngine.GameObject arg0 = null;
		if (!LuaDLL.lua_isnil(L, 1))
		{
			arg0 = (UnityEngine.GameObject)Funcs.GetObj(L, 1);
		}
		else
		{
			arg0 = null;
		}

		int arg1 = 0;
		arg1 = LuaDLL.lua_tointeger(L, 2);
		NGUITools.SetLayer(arg0, arg1);
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int Round(System.IntPtr L)
	{
		UnityEngine.Vector3 arg0, o;
		arg0 = new UnityEngine.Vector3();
		o = new UnityEngine.Vector3();
		// The vector at index 1 is read with LuaStatic.ReadVector3FromLua. The two new Vector3
		// values above are overwritten before use.
		o = LuaStatic.ReadVector3FromLua(L, 1);
		arg0 = o;
		UnityEngine.Vector3 n = NGUITools.Round(arg0);
		// The rounded vector is written back through the matching LuaStatic helper as the single
		// result.
		LuaStatic.WriteVector3ToLua(L, n);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int MakePixelPerfect(System.IntPtr L)
	{
		UnityEngine.Transform arg0 = null;
		if (!LuaDLL.lua_isnil(L, 1))
		{
			arg0 = (UnityEngine.Transform)Funcs.GetObj(L, 1);
		}
		else
		{
			arg0 = null;
		}

		// The Transform at index 1 is forwarded, and nothing is pushed back.
		NGUITools.MakePixelPerfect(arg0);
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int Save(System.IntPtr L)
	{
		string arg0 = null;
		arg0 = LuaDLL.lua_tostring(L, 1);
		byte[] arg1 = null;
		ByteArray arg1t = null;
		// The userdata test comes first, so a wrapped ByteArray supplies its bytes field. A Lua
		// string is taken through lua_tolstring, which returns a byte array here, and anything
		// else sends null to Save.
		if (LuaDLL.lua_isuserdata(L, 2))
		{
			arg1t = (ByteArray)Funcs.GetObj(L, 2);
			arg1 = arg1t.bytes;
		}
		else if (LuaDLL.lua_isstring(L, 2))
		{
			arg1 = LuaDLL.lua_tolstring(L, 2);
		}
		else
			arg1 = null;
		// Save's boolean result is pushed as the single return value.
		bool o = NGUITools.Save(arg0, arg1);
		LuaDLL.lua_pushboolean(L, o);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int Load(System.IntPtr L)
	{
		string arg0 = null;
		arg0 = LuaDLL.lua_tostring(L, 1);
		// The path at index 1 is read as a string. The bytes that Load returns are wrapped before
		// they reach Lua.
		byte[] arg1 = NGUITools.Load(arg0);
		if (arg1 != null)
		{
			// The bytes are wrapped in a ByteArray and pushed with the fixed type name
			// "ByteArray". No override argument is read here.
			ByteArray ByteArray_ret = new ByteArray(arg1);
			LuaStatic.addGameObject2Lua(L, ByteArray_ret, "ByteArray");
		}
		else
		LuaStatic.addGameObject2Lua(L, null, string.Empty);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int ApplyPMA(System.IntPtr L)
	{
		// Color is a struct, so both paths produce a value: a nil argument gives the default Color
		// with all components zero.
		UnityEngine.Color arg0, o;
		string typename;
		arg0 = new UnityEngine.Color();
		if (!LuaDLL.lua_isnil(L, 1))
		{
			// The object returned by GetObj is unboxed to Color. If it is not a boxed Color, the
			// cast throws.
			arg0 = (UnityEngine.Color)Funcs.GetObj(L, 1);
		}
		else
		{
			arg0 = new UnityEngine.Color();
		}
		o = NGUITools.ApplyPMA(arg0);
		// Calling GetType on the struct boxes it and gives "Color", unless the string at index 2
		// replaces that name.
		typename = o.GetType().Name;
		if (LuaDLL.lua_isstring(L, 2))
		{
			string newtype = LuaDLL.lua_tostring(L, 2);
			typename = newtype;
		}
		
		// There is no null branch, because the result is a value type. The boxed Color is always
		// pushed as one result.
		LuaStatic.addGameObject2Lua(L, o, typename);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int MarkParentAsChanged(System.IntPtr L)
	{
		UnityEngine.GameObject arg0 = null;
		if (!LuaDLL.lua_isnil(L, 1))
		{
			arg0 = (UnityEngine.GameObject)Funcs.GetObj(L, 1);
		}
		else
		{
			arg0 = null;
		}

		// The GameObject at index 1 is forwarded, and nothing is pushed back.
		NGUITools.MarkParentAsChanged(arg0);
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetSides(System.IntPtr L)
	{
		UnityEngine.Camera arg0 = null;
		if (!LuaDLL.lua_isnil(L, 1))
		{
			arg0 = (UnityEngine.Camera)Funcs.GetObj(L, 1);
		}
		else
		{
			arg0 = null;
		}

		// The returned array becomes a Lua sequence with 1-based keys, built on a new table pushed
		// above the arguments.
		UnityEngine.Vector3[] ret = NGUITools.GetSides(arg0);
		int index = 0;
		LuaDLL.lua_newtable(L);
		foreach (UnityEngine.Vector3 o in ret)
		{
			LuaStatic.WriteVector3ToLua(L, o);
			++index;
			LuaDLL.lua_pushnumber(L, index);
			// For each vector, the stack goes from [table, vec] to [table, vec, key], and
			// lua_insert turns that into [table, key, vec]. lua_settable at -3 then stores
			// table[key] = vec and pops both. For example, the first vector is stored at key 1,
			// leaving only the table.
			LuaDLL.lua_insert(L, -2);
			LuaDLL.lua_settable(L, -3);
		}

		// A Lua C function returns its top n stack values, so returning 1 yields the table even
		// though the arguments remain beneath it.
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetSides2(System.IntPtr L)
	{
		UnityEngine.Camera arg0 = null;
		if (!LuaDLL.lua_isnil(L, 1))
		{
			arg0 = (UnityEngine.Camera)Funcs.GetObj(L, 1);
		}
		else
		{
			arg0 = null;
		}

		float arg1 = 0;
		arg1 = (float)LuaDLL.lua_tonumber(L, 2);
		// This variant is the same sequence build as GetSides, with a float read from index 2 and
		// passed to the overload taking a camera and a float.
		UnityEngine.Vector3[] ret = NGUITools.GetSides(arg0, (float)arg1);
		int index = 0;
		LuaDLL.lua_newtable(L);
		foreach (UnityEngine.Vector3 o in ret)
		{
			LuaStatic.WriteVector3ToLua(L, o);
			++index;
			LuaDLL.lua_pushnumber(L, index);
			LuaDLL.lua_insert(L, -2);
			LuaDLL.lua_settable(L, -3);
		}

		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetSides3(System.IntPtr L)
	{
		UnityEngine.Camera arg0 = null;
		if (!LuaDLL.lua_isnil(L, 1))
		{
			arg0 = (UnityEngine.Camera)Funcs.GetObj(L, 1);
		}
		else
		{
			arg0 = null;
		}

		UnityEngine.Transform arg1 = null;
		if (!LuaDLL.lua_isnil(L, 2))
		{
			arg1 = (UnityEngine.Transform)Funcs.GetObj(L, 2);
		}
		else
		{
			arg1 = null;
		}

		// The Transform at index 2 selects the overload taking a camera and a Transform. The
		// result is returned as the same 1-based table.
		UnityEngine.Vector3[] ret = NGUITools.GetSides(arg0, arg1);
		int index = 0;
		LuaDLL.lua_newtable(L);
		foreach (UnityEngine.Vector3 o in ret)
		{
			LuaStatic.WriteVector3ToLua(L, o);
			++index;
			LuaDLL.lua_pushnumber(L, index);
			LuaDLL.lua_insert(L, -2);
			LuaDLL.lua_settable(L, -3);
		}

		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetSides4(System.IntPtr L)
	{
		UnityEngine.Camera arg0 = null;
		if (!LuaDLL.lua_isnil(L, 1))
		{
			arg0 = (UnityEngine.Camera)Funcs.GetObj(L, 1);
		}
		else
		{
			arg0 = null;
		}

		float arg1 = 0;
		arg1 = (float)LuaDLL.lua_tonumber(L, 2);
		UnityEngine.Transform arg2 = null;
		if (!LuaDLL.lua_isnil(L, 3))
		{
			arg2 = (UnityEngine.Transform)Funcs.GetObj(L, 3);
		}
		else
		{
			arg2 = null;
		}

		// Arguments are read in the order camera, float, Transform, matching the three-parameter
		// GetSides overload.
		UnityEngine.Vector3[] ret = NGUITools.GetSides(arg0, (float)arg1, arg2);
		int index = 0;
		LuaDLL.lua_newtable(L);
		foreach (UnityEngine.Vector3 o in ret)
		{
			LuaStatic.WriteVector3ToLua(L, o);
			++index;
			LuaDLL.lua_pushnumber(L, index);
			LuaDLL.lua_insert(L, -2);
			LuaDLL.lua_settable(L, -3);
		}

		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetWorldCorners(System.IntPtr L)
	{
		UnityEngine.Camera arg0 = null;
		if (!LuaDLL.lua_isnil(L, 1))
		{
			arg0 = (UnityEngine.Camera)Funcs.GetObj(L, 1);
		}
		else
		{
			arg0 = null;
		}

		// The corners are converted exactly as the sides are, each Vector3 stored at keys 1, 2 and
		// so on of a new table.
		UnityEngine.Vector3[] ret = NGUITools.GetWorldCorners(arg0);
		int index = 0;
		LuaDLL.lua_newtable(L);
		foreach (UnityEngine.Vector3 o in ret)
		{
			LuaStatic.WriteVector3ToLua(L, o);
			++index;
			LuaDLL.lua_pushnumber(L, index);
			LuaDLL.lua_insert(L, -2);
			LuaDLL.lua_settable(L, -3);
		}

		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetWorldCorners2(System.IntPtr L)
	{
		UnityEngine.Camera arg0 = null;
		if (!LuaDLL.lua_isnil(L, 1))
		{
			arg0 = (UnityEngine.Camera)Funcs.GetObj(L, 1);
		}
		else
		{
			arg0 = null;
		}

		float arg1 = 0;
		arg1 = (float)LuaDLL.lua_tonumber(L, 2);
		// A float read from index 2 picks the overload taking a camera and a float.
		UnityEngine.Vector3[] ret = NGUITools.GetWorldCorners(arg0, (float)arg1);
		int index = 0;
		LuaDLL.lua_newtable(L);
		foreach (UnityEngine.Vector3 o in ret)
		{
			LuaStatic.WriteVector3ToLua(L, o);
			++index;
			LuaDLL.lua_pushnumber(L, index);
			LuaDLL.lua_insert(L, -2);
			LuaDLL.lua_settable(L, -3);
		}

		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetWorldCorners3(System.IntPtr L)
	{
		UnityEngine.Camera arg0 = null;
		if (!LuaDLL.lua_isnil(L, 1))
		{
			arg0 = (UnityEngine.Camera)Funcs.GetObj(L, 1);
		}
		else
		{
			arg0 = null;
		}

		UnityEngine.Transform arg1 = null;
		if (!LuaDLL.lua_isnil(L, 2))
		{
			arg1 = (UnityEngine.Transform)Funcs.GetObj(L, 2);
		}
		else
		{
			arg1 = null;
		}

		// A Transform at index 2 picks the overload taking a camera and a Transform.
		UnityEngine.Vector3[] ret = NGUITools.GetWorldCorners(arg0, arg1);
		int index = 0;
		LuaDLL.lua_newtable(L);
		foreach (UnityEngine.Vector3 o in ret)
		{
			LuaStatic.WriteVector3ToLua(L, o);
			++index;
			LuaDLL.lua_pushnumber(L, index);
			LuaDLL.lua_insert(L, -2);
			LuaDLL.lua_settable(L, -3);
		}

		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetWorldCorners4(System.IntPtr L)
	{
		UnityEngine.Camera arg0 = null;
		if (!LuaDLL.lua_isnil(L, 1))
		{
			arg0 = (UnityEngine.Camera)Funcs.GetObj(L, 1);
		}
		else
		{
			arg0 = null;
		}

		float arg1 = 0;
		arg1 = (float)LuaDLL.lua_tonumber(L, 2);
		UnityEngine.Transform arg2 = null;
		if (!LuaDLL.lua_isnil(L, 3))
		{
			arg2 = (UnityEngine.Transform)Funcs.GetObj(L, 3);
		}
		else
		{
			arg2 = null;
		}

		// Camera, float and Transform are read from indexes 1 to 3, in the same order as
		// GetSides4.
		UnityEngine.Vector3[] ret = NGUITools.GetWorldCorners(arg0, (float)arg1, arg2);
		int index = 0;
		LuaDLL.lua_newtable(L);
		foreach (UnityEngine.Vector3 o in ret)
		{
			LuaStatic.WriteVector3ToLua(L, o);
			++index;
			LuaDLL.lua_pushnumber(L, index);
			LuaDLL.lua_insert(L, -2);
			LuaDLL.lua_settable(L, -3);
		}

		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetFuncName(System.IntPtr L)
	{
		object arg0 = null;
		if (!LuaDLL.lua_isnil(L, 1))
		{
			arg0 = Funcs.GetObj(L, 1);
		}
		else
		{
			arg0 = null;
		}

		string arg1 = null;
		arg1 = LuaDLL.lua_tostring(L, 2);
		// The object at index 1 is passed without a cast and the name at index 2 as a string, and
		// the resulting string is pushed.
		string o = NGUITools.GetFuncName(arg0, arg1);
		LuaDLL.lua_pushstring(L, o);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int ImmediatelyCreateDrawCalls(System.IntPtr L)
	{
		UnityEngine.GameObject arg0 = null;
		if (!LuaDLL.lua_isnil(L, 1))
		{
			arg0 = (UnityEngine.GameObject)Funcs.GetObj(L, 1);
		}
		else
		{
			arg0 = null;
		}

		// The GameObject at index 1 is forwarded, and nothing is pushed back.
		NGUITools.ImmediatelyCreateDrawCalls(arg0);
		return 0;
	}
	/// <summary>
	/// Builds one table that maps each Lua name to its callback. The table is stored as the global
	/// mtNGUITools, and a second table whose __index points at it is stored as mtpNGUITools. The
	/// Lua stack is left as it was found.
	/// </summary>
	public static void Register(System.IntPtr L)
	{
		LuaDLL.lua_newtable(L);
		// Each push and setfield pair stores the callback in the table at -2 and pops it, so the
		// table stays on top for the next pair.
		LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_soundVolume));
		LuaDLL.lua_setfield(L, -2, "get_soundVolume");
		LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_soundVolume));
		LuaDLL.lua_setfield(L, -2, "set_soundVolume");
		LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_fileAccess));
		LuaDLL.lua_setfield(L, -2, "get_fileAccess");
		LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_screenSize));
		LuaDLL.lua_setfield(L, -2, "get_screenSize");
		LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_clipboard));
		LuaDLL.lua_setfield(L, -2, "get_clipboard");
		LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_clipboard));
		LuaDLL.lua_setfield(L, -2, "set_clipboard");
		LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_mGlobalSoundToggle));
		LuaDLL.lua_setfield(L, -2, "get_mGlobalSoundToggle");
		LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_mGlobalSoundToggle));
		LuaDLL.lua_setfield(L, -2, "set_mGlobalSoundToggle");
		LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(PlaySound));
		LuaDLL.lua_setfield(L, -2, "PlaySound");
		LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(PlaySoundEx));
		LuaDLL.lua_setfield(L, -2, "PlaySoundEx");
		LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(PlaySoundEx2));
		LuaDLL.lua_setfield(L, -2, "PlaySoundEx2");
		LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(RandomRange));
		LuaDLL.lua_setfield(L, -2, "RandomRange");
		LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(GetHierarchy));
		LuaDLL.lua_setfield(L, -2, "GetHierarchy");
		LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(FindCameraForLayer));
		LuaDLL.lua_setfield(L, -2, "FindCameraForLayer");
		LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(AddWidgetCollider));
		LuaDLL.lua_setfield(L, -2, "AddWidgetCollider");
		LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(AddWidgetColliderEx));
		LuaDLL.lua_setfield(L, -2, "AddWidgetColliderEx");
		LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(UpdateWidgetCollider));
		LuaDLL.lua_setfield(L, -2, "UpdateWidgetCollider");
		LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(UpdateWidgetColliderEx));
		LuaDLL.lua_setfield(L, -2, "UpdateWidgetColliderEx");
		LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(UpdateWidgetColliderEx2));
		LuaDLL.lua_setfield(L, -2, "UpdateWidgetColliderEx2");
		LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(UpdateWidgetColliderEx3));
		LuaDLL.lua_setfield(L, -2, "UpdateWidgetColliderEx3");
		LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(GetTypeName));
		LuaDLL.lua_setfield(L, -2, "GetTypeName");
		LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(CalculateRaycastDepth));
		LuaDLL.lua_setfield(L, -2, "CalculateRaycastDepth");
		LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(CalculateNextDepth));
		LuaDLL.lua_setfield(L, -2, "CalculateNextDepth");
		LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(CalculateNextDepthEx));
		LuaDLL.lua_setfield(L, -2, "CalculateNextDepthEx");
		LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(AdjustDepth));
		LuaDLL.lua_setfield(L, -2, "AdjustDepth");
		LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(BringForward));
		LuaDLL.lua_setfield(L, -2, "BringForward");
		LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(PushBack));
		LuaDLL.lua_setfield(L, -2, "PushBack");
		LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(NormalizeDepths));
		LuaDLL.lua_setfield(L, -2, "NormalizeDepths");
		LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(NormalizeWidgetDepths));
		LuaDLL.lua_setfield(L, -2, "NormalizeWidgetDepths");
		LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(NormalizePanelDepths));
		LuaDLL.lua_setfield(L, -2, "NormalizePanelDepths");
		LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(CreateUI));
		LuaDLL.lua_setfield(L, -2, "CreateUI");
		LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(CreateUIEx));
		LuaDLL.lua_setfield(L, -2, "CreateUIEx");
		LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(CreateUIEx2));
		LuaDLL.lua_setfield(L, -2, "CreateUIEx2");
		LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(SetChildLayer));
		LuaDLL.lua_setfield(L, -2, "SetChildLayer");
		LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(AddSprite));
		LuaDLL.lua_setfield(L, -2, "AddSprite");
		LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(GetRoot));
		LuaDLL.lua_setfield(L, -2, "GetRoot");
		LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(Destroy));
		LuaDLL.lua_setfield(L, -2, "Destroy");
		LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(DestroyImmediate));
		LuaDLL.lua_setfield(L, -2, "DestroyImmediate");
		LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(Broadcast));
		LuaDLL.lua_setfield(L, -2, "Broadcast");
		LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(BroadcastEx));
		LuaDLL.lua_setfield(L, -2, "BroadcastEx");
		LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(IsChild));
		LuaDLL.lua_setfield(L, -2, "IsChild");
		LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(SetActiveEx));
		LuaDLL.lua_setfield(L, -2, "SetActiveEx");
		LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(SetActiveEx2));
		LuaDLL.lua_setfield(L, -2, "SetActiveEx2");
		LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(SetActiveChildren));
		LuaDLL.lua_setfield(L, -2, "SetActiveChildren");
		LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(GetActive));
		LuaDLL.lua_setfield(L, -2, "GetActive");
		LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(GetActive2));
		LuaDLL.lua_setfield(L, -2, "GetActive2");
		LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(SetActiveSelf));
		LuaDLL.lua_setfield(L, -2, "SetActiveSelf");
		LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(SetLayer));
		LuaDLL.lua_setfield(L, -2, "SetLayer");
		LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(Round));
		LuaDLL.lua_setfield(L, -2, "Round");
		LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(MakePixelPerfect));
		LuaDLL.lua_setfield(L, -2, "MakePixelPerfect");
		LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(Save));
		LuaDLL.lua_setfield(L, -2, "Save");
		LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(Load));
		LuaDLL.lua_setfield(L, -2, "Load");
		LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(ApplyPMA));
		LuaDLL.lua_setfield(L, -2, "ApplyPMA");
		LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(MarkParentAsChanged));
		LuaDLL.lua_setfield(L, -2, "MarkParentAsChanged");
		LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(GetSides));
		LuaDLL.lua_setfield(L, -2, "GetSides");
		LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(GetSides2));
		LuaDLL.lua_setfield(L, -2, "GetSides2");
		LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(GetSides3));
		LuaDLL.lua_setfield(L, -2, "GetSides3");
		LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(GetSides4));
		LuaDLL.lua_setfield(L, -2, "GetSides4");
		LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(GetWorldCorners));
		LuaDLL.lua_setfield(L, -2, "GetWorldCorners");
		LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(GetWorldCorners2));
		LuaDLL.lua_setfield(L, -2, "GetWorldCorners2");
		LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(GetWorldCorners3));
		LuaDLL.lua_setfield(L, -2, "GetWorldCorners3");
		LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(GetWorldCorners4));
		LuaDLL.lua_setfield(L, -2, "GetWorldCorners4");
		LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(GetFuncName));
		LuaDLL.lua_setfield(L, -2, "GetFuncName");
		LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(ImmediatelyCreateDrawCalls));
		LuaDLL.lua_setfield(L, -2, "ImmediatelyCreateDrawCalls");
        // The name "unbind" is mapped to LuaStatic.removeGameObjectFrameCache rather than to a
        // member of this class.
        LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaStatic.removeGameObjectFrameCache));
        LuaDLL.lua_setfield(L, -2, "unbind");

		// The table is duplicated so that one copy is consumed by setglobal, leaving the original
		// on the stack for the next step.
		LuaDLL.lua_pushvalue(L, -1);
		LuaDLL.lua_setglobal(L, "mtNGUITools");
		// The stack becomes [funcs, proxy]. pushvalue -2 copies funcs on top, and setfield at -2
		// stores it as the proxy's __index and pops the copy.
		LuaDLL.lua_newtable(L);
		LuaDLL.lua_pushvalue(L, -2);
		LuaDLL.lua_setfield(L, -2, "__index");        
		LuaDLL.lua_setglobal(L, "mtpNGUITools");
		// After the proxy is consumed by setglobal, only the function table remains, and popping
		// it restores the stack.
		LuaDLL.lua_pop(L, 1);
	}
	
	/// <summary>
	/// Publishes the global NGUITools as a new table holding a name and a __gc handler. Before
	/// that, the Lua function createcstable is called with the function table, this new table and a
	/// fresh third table, and that third table then becomes the metatable of the NGUITools table.
	/// </summary>
	public static void SetMtLink(System.IntPtr L)
	{
		LuaDLL.lua_getglobal(L, "mtNGUITools");
		LuaDLL.lua_newtable(L);
		LuaDLL.lua_pushstring(L, "NGUITools");
		LuaDLL.lua_setfield(L, -2, "name");        
        LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaStatic.GameObjectGC));
        LuaDLL.lua_setfield(L, -2, "__gc");
        // The stack is now [funcs, nguiTable, meta], and createcstable is pushed above them next.
        LuaDLL.lua_newtable(L);

		LuaDLL.lua_getglobal(L, "createcstable");
		// Each pushvalue at -4 reaches one slot further down, because the stack grows by one with
		// every push. The three pushes copy funcs, nguiTable and meta in that order as the call's
		// arguments.
		LuaDLL.lua_pushvalue(L, -4);
		LuaDLL.lua_pushvalue(L, -4);
		LuaDLL.lua_pushvalue(L, -4);
		// The three arguments and the function are popped, and no results are requested, so the
		// stack returns to [funcs, nguiTable, meta].
		LuaDLL.lua_pcall(L, 3, 0, 0);
		// lua_setmetatable pops meta and attaches it to nguiTable at -2.
		LuaDLL.lua_setmetatable(L, -2);
		LuaDLL.lua_setglobal(L, "NGUITools");
        // Once nguiTable is consumed by setglobal, the remaining copy of mtNGUITools is popped,
        // which leaves the stack as it was on entry.
        LuaDLL.lua_pop(L, 1);
	}
}
}
