/*
 * Exposes UITexture members to Lua through callbacks that take the widget from stack slot 1.
 * Getters push one value and setters read slot 2, with Vector4 and Rect values converted by
 * LuaStatic helpers. Register builds the method table and publishes mtUITexture and its proxy
 * mtpUITexture. SetMtLink then chains mtUITexture to mtpUIBasicSprite, so that global must already
 * exist, and creates the global UITexture.
 */
using System;
using System.Collections.Generic;
using LuaInterface;
using UnityEngine;
using Object = UnityEngine.Object;

namespace LuaInterface
{
	public class LuaUITexture
	{
		public LuaUITexture()
		{
		}

		/// <summary>
		/// Same dictionary instance as LuaStatic.objs; get_isnil looks up userdata addresses in it.
		/// </summary>
		public static readonly Dictionary<long, object> objs = LuaStatic.objs;

		/// <summary>
		/// Pushes mainTexture tagged "Texture", or passes null with an empty type name when there
		/// is none. A widget that cannot be resolved raises a Lua error after a traceback, and
		/// every path reports one result.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_mainTexture(IntPtr L)
		{
			UITexture obj = Funcs.GetObj(L, 1) as UITexture;
			if (obj == null) 
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			if (obj.mainTexture == null)
			{
				LuaStatic.addGameObject2Lua(L, null, string.Empty);
				return 1;
			}
			LuaStatic.addGameObject2Lua(L, obj.mainTexture, "Texture");
			return 1;

		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_mainTexture(IntPtr L)
		{
			UITexture obj = Funcs.GetObj(L, 1) as UITexture;
			if (obj == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			// A nil value clears the texture, while any other value is cast directly to Texture,
			// so a wrong type throws InvalidCastException.
			if (!LuaDLL.lua_isnil(L, 2))
				obj.mainTexture = (Texture)Funcs.GetObj(L, 2);
			else
				obj.mainTexture = null;
			return 0;

		}

		/// <summary>
		/// Same shape as get_mainTexture, with the value tagged "Material".
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_material(IntPtr L)
		{
			UITexture obj = Funcs.GetObj(L, 1) as UITexture;
			if (obj == null) 
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			if (obj.material == null)
			{
				LuaStatic.addGameObject2Lua(L, null, string.Empty);
				return 1;
			}
			LuaStatic.addGameObject2Lua(L, obj.material, "Material");
			return 1;

		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_material(IntPtr L)
		{
			UITexture obj = Funcs.GetObj(L, 1) as UITexture;
			if (obj == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			// Same nil-or-direct-cast rule as set_mainTexture, here for Material.
			if (!LuaDLL.lua_isnil(L, 2))
				obj.material = (Material)Funcs.GetObj(L, 2);
			else
				obj.material = null;
			return 0;

		}

		/// <summary>
		/// Value is tagged "Shader"; set_shader below follows the same nil-or-cast rule.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_shader(IntPtr L)
		{
			UITexture obj = Funcs.GetObj(L, 1) as UITexture;
			if (obj == null) 
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			if (obj.shader == null)
			{
				LuaStatic.addGameObject2Lua(L, null, string.Empty);
				return 1;
			}
			LuaStatic.addGameObject2Lua(L, obj.shader, "Shader");
			return 1;

		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_shader(IntPtr L)
		{
			UITexture obj = Funcs.GetObj(L, 1) as UITexture;
			if (obj == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			if (!LuaDLL.lua_isnil(L, 2))
				obj.shader = (Shader)Funcs.GetObj(L, 2);
			else
				obj.shader = null;
			return 0;

		}

		/// <summary>
		/// Read-only from Lua, because Register adds no setter for premultipliedAlpha.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_premultipliedAlpha(IntPtr L)
		{
			UITexture obj = Funcs.GetObj(L, 1) as UITexture;
			if (obj == null) 
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			{
				LuaDLL.lua_pushboolean(L, obj.premultipliedAlpha);
							return 1;
		}


		}

		/// <summary>
		/// WriteVector4ToLua does the pushing, and returning 1 tells Lua to take the top stack
		/// value as the single result.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_border(IntPtr L)
		{
			UITexture obj = Funcs.GetObj(L, 1) as UITexture;
			if (obj == null) 
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			{
				LuaStatic.WriteVector4ToLua(L, obj.border);
				return 1;
		}


		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_border(IntPtr L)
		{
			UITexture obj = Funcs.GetObj(L, 1) as UITexture;
			if (obj == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
				Vector4 arg0 = new Vector4();
				// ReadVector4FromLua reads slot 2, replacing the default-constructed value before
				// it is assigned to border.
				arg0 = LuaStatic.ReadVector4FromLua(L, 2);
			{
				obj.border = arg0;
		}

			return 0;

		}

		/// <summary>
		/// The Rect is pushed by WriteRectToLua; set_uvRect reads the incoming value from slot 2
		/// with ReadRectFromLua.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_uvRect(IntPtr L)
		{
			UITexture obj = Funcs.GetObj(L, 1) as UITexture;
			if (obj == null) 
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			{
				LuaStatic.WriteRectToLua(L, obj.uvRect);
				return 1;
		}


		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_uvRect(IntPtr L)
		{
			UITexture obj = Funcs.GetObj(L, 1) as UITexture;
			if (obj == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
				Rect arg0 = new Rect();
				arg0 = LuaStatic.ReadRectFromLua(L, 2);
			{
				obj.uvRect = arg0;
		}

			return 0;

		}

		/// <summary>
		/// Read-only from Lua, because no setter for drawingDimensions is registered.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_drawingDimensions(IntPtr L)
		{
			UITexture obj = Funcs.GetObj(L, 1) as UITexture;
			if (obj == null) 
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			{
				LuaStatic.WriteVector4ToLua(L, obj.drawingDimensions);
				return 1;
		}


		}

		/// <summary>
		/// Calls MakePixelPerfect on the widget, taking nothing beyond slot 1 and returning no
		/// values to Lua.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int MakePixelPerfect(IntPtr L)
		{
			UITexture obj = Funcs.GetObj(L, 1) as UITexture;
			if (obj == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			{
				obj.MakePixelPerfect();
		}

			return 0;

		}

		/// <summary>
		/// Here p is the Lua state and L is the userdata address from slot 1, used as the key into
		/// objs. A missing key pushes true, and a found entry is cast to UITexture, so an entry of
		/// another type throws InvalidCastException.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_isnil(IntPtr p)
		{
			IntPtr L = LuaDLL.lua_touserdata(p, 1);
			UITexture obj = null;
			object o = null;
			if (objs.TryGetValue(L.ToInt64(), out o))
			{
				obj = (UITexture)o;
				LuaDLL.lua_pushboolean(p, obj == null);
			}
			else
				LuaDLL.lua_pushboolean(p, true);
			return 1;
		}


		/// <summary>
		/// Same layout as the other registrations: a method table mtUITexture holding each callback
		/// plus unbind, and a proxy mtpUITexture whose __index is that table. Because getters lack
		/// matching setters, premultipliedAlpha and drawingDimensions are read-only. The stack ends
		/// balanced.
		/// </summary>
		public static void Register(IntPtr L)
		{
			LuaDLL.lua_newtable(L);
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_mainTexture));
			LuaDLL.lua_setfield(L, -2, "get_mainTexture");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_mainTexture));
			LuaDLL.lua_setfield(L, -2, "set_mainTexture");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_material));
			LuaDLL.lua_setfield(L, -2, "get_material");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_material));
			LuaDLL.lua_setfield(L, -2, "set_material");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_shader));
			LuaDLL.lua_setfield(L, -2, "get_shader");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_shader));
			LuaDLL.lua_setfield(L, -2, "set_shader");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_premultipliedAlpha));
			LuaDLL.lua_setfield(L, -2, "get_premultipliedAlpha");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_border));
			LuaDLL.lua_setfield(L, -2, "get_border");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_border));
			LuaDLL.lua_setfield(L, -2, "set_border");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_uvRect));
			LuaDLL.lua_setfield(L, -2, "get_uvRect");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_uvRect));
			LuaDLL.lua_setfield(L, -2, "set_uvRect");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_drawingDimensions));
			LuaDLL.lua_setfield(L, -2, "get_drawingDimensions");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(MakePixelPerfect));
			LuaDLL.lua_setfield(L, -2, "MakePixelPerfect");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_isnil));
			LuaDLL.lua_setfield(L, -2, "get_isnil");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaStatic.removeGameObjectFrameCache));
			LuaDLL.lua_setfield(L, -2, "unbind");
			// The copy is consumed by setglobal, and the original stays for the proxy's __index.
			LuaDLL.lua_pushvalue(L, -1);
			LuaDLL.lua_setglobal(L, "mtUITexture");
			LuaDLL.lua_newtable(L);
			LuaDLL.lua_pushvalue(L, -2);
			LuaDLL.lua_setfield(L, -2, "__index");
			LuaDLL.lua_setglobal(L, "mtpUITexture");
			LuaDLL.lua_pop(L, 1);
		}

		/// <summary>
		/// Names missing from mtUITexture fall through to mtpUIBasicSprite. This must run after
		/// Register, and if mtpUIBasicSprite is still nil here, the method table is left without a
		/// metatable.
		/// </summary>
		public static void SetMtLink(IntPtr L)
		{
			LuaDLL.lua_getglobal(L, "mtUITexture");
			LuaDLL.lua_getglobal(L, "mtpUIBasicSprite");
			LuaDLL.lua_setmetatable(L, -2);
			LuaDLL.lua_newtable(L);
			LuaDLL.lua_pushstring(L, "UITexture");
			LuaDLL.lua_setfield(L, -2, "name");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaStatic.GameObjectGC));
			LuaDLL.lua_setfield(L, -2, "__gc");
			// With mtUITexture, M and N on the stack, three pushvalue(-4) calls copy them in
			// order. createcstable is therefore called with (mtUITexture, M, N), and no results
			// are kept.
			LuaDLL.lua_newtable(L);
			LuaDLL.lua_getglobal(L, "createcstable");
			LuaDLL.lua_pushvalue(L, -4);
			LuaDLL.lua_pushvalue(L, -4);
			LuaDLL.lua_pushvalue(L, -4);
			LuaDLL.lua_pcall(L, 3, 0, 0);
			// N becomes M's metatable, M is stored as the global UITexture, and the final pop
			// drops mtUITexture.
			LuaDLL.lua_setmetatable(L, -2);
			LuaDLL.lua_setglobal(L, "UITexture");

			LuaDLL.lua_pop(L, 1);

		}
	}
}
