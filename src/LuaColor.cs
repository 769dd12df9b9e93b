/*
 * Exposes Unity's Color struct to Lua. Static getters return the named colors, and instance
 * callbacks read and write r, g, b and a. Because Color is a value type, a callback works on an
 * unboxed copy, and each setter stores its changed copy back into objs under the userdata's
 * address. The Color callback builds new colors either from an existing Color userdata or from up
 * to four numbers. Register and SetMtLink publish the methods the same way as the other bindings,
 * with the type chained to mtpValueType.
 */
using System;
using System.Collections.Generic;

namespace LuaInterface
{
	public class LuaColor
	{
		/// <summary>
		/// Shared with LuaStatic.objs. The setters write back into it, keyed by userdata address.
		/// </summary>
		public static readonly Dictionary<long, object> objs = LuaStatic.objs;

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_black(IntPtr L)
		{
			// Each call pushes a new boxed copy of the constant, so changing it from Lua does not
			// affect the named color.
			LuaStatic.addGameObject2Lua(L, UnityEngine.Color.black, "Color");
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_blue(IntPtr L)
		{
			LuaStatic.addGameObject2Lua(L, UnityEngine.Color.blue, "Color");
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_clear(IntPtr L)
		{
			LuaStatic.addGameObject2Lua(L, UnityEngine.Color.clear, "Color");
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_cyan(IntPtr L)
		{
			LuaStatic.addGameObject2Lua(L, UnityEngine.Color.cyan, "Color");
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_gray(IntPtr L)
		{
			LuaStatic.addGameObject2Lua(L, UnityEngine.Color.gray, "Color");
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_green(IntPtr L)
		{
			LuaStatic.addGameObject2Lua(L, UnityEngine.Color.green, "Color");
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_grey(IntPtr L)
		{
			LuaStatic.addGameObject2Lua(L, UnityEngine.Color.grey, "Color");
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_magenta(IntPtr L)
		{
			LuaStatic.addGameObject2Lua(L, UnityEngine.Color.magenta, "Color");
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_red(IntPtr L)
		{
			LuaStatic.addGameObject2Lua(L, UnityEngine.Color.red, "Color");
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_white(IntPtr L)
		{
			LuaStatic.addGameObject2Lua(L, UnityEngine.Color.white, "Color");
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_yellow(IntPtr L)
		{
			LuaStatic.addGameObject2Lua(L, UnityEngine.Color.yellow, "Color");
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_a(IntPtr L)
		{
			// Unboxing gives a copy; a direct cast throws if the stored object is not a Color.
			UnityEngine.Color instance = (UnityEngine.Color)Funcs.GetObj(L, 1);
			LuaDLL.lua_pushnumber(L, instance.a);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_a(IntPtr L)
		{
			UnityEngine.Color instance = (UnityEngine.Color)Funcs.GetObj(L, 1);
			// lua_tonumber gives 0 for a non-number argument, and the double is narrowed to float.
			instance.a = (float)LuaDLL.lua_tonumber(L, 2);
			IntPtr objUserData = LuaDLL.lua_touserdata(L, 1);
			// Only this write-back makes the change visible; the local `instance` is a copy of the
			// boxed value.
			objs[objUserData.ToInt64()] = instance;
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_r(IntPtr L)
		{
			UnityEngine.Color instance = (UnityEngine.Color)Funcs.GetObj(L, 1);
			LuaDLL.lua_pushnumber(L, instance.r);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_r(IntPtr L)
		{
			UnityEngine.Color instance = (UnityEngine.Color)Funcs.GetObj(L, 1);
			instance.r = (float)LuaDLL.lua_tonumber(L, 2);
			IntPtr objUserData = LuaDLL.lua_touserdata(L, 1);
			objs[objUserData.ToInt64()] = instance;
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_g(IntPtr L)
		{
			UnityEngine.Color instance = (UnityEngine.Color)Funcs.GetObj(L, 1);
			LuaDLL.lua_pushnumber(L, instance.g);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_g(IntPtr L)
		{
			UnityEngine.Color instance = (UnityEngine.Color)Funcs.GetObj(L, 1);
			instance.g = (float)LuaDLL.lua_tonumber(L, 2);
			IntPtr objUserData = LuaDLL.lua_touserdata(L, 1);
			objs[objUserData.ToInt64()] = instance;
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_b(IntPtr L)
		{
			UnityEngine.Color instance = (UnityEngine.Color)Funcs.GetObj(L, 1);
			LuaDLL.lua_pushnumber(L, instance.b);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_b(IntPtr L)
		{
			UnityEngine.Color instance = (UnityEngine.Color)Funcs.GetObj(L, 1);
			instance.b = (float)LuaDLL.lua_tonumber(L, 2);
			IntPtr objUserData = LuaDLL.lua_touserdata(L, 1);
			objs[objUserData.ToInt64()] = instance;
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_gamma(IntPtr L)
		{
			UnityEngine.Color instance = (UnityEngine.Color)Funcs.GetObj(L, 1);
			// gamma and linear return new Color values, each pushed as a separate userdata.
			LuaStatic.addGameObject2Lua(L, instance.gamma, "Color");
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_grayscale(IntPtr L)
		{
			UnityEngine.Color instance = (UnityEngine.Color)Funcs.GetObj(L, 1);
			// grayscale is a single number, so it is pushed directly rather than wrapped.
			LuaDLL.lua_pushnumber(L, instance.grayscale);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_linear(IntPtr L)
		{
			UnityEngine.Color instance = (UnityEngine.Color)Funcs.GetObj(L, 1);
			LuaStatic.addGameObject2Lua(L, instance.linear, "Color");
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int ToString(IntPtr L)
		{
			UnityEngine.Color instance = (UnityEngine.Color)Funcs.GetObj(L, 1);
			string o = instance.ToString();
			LuaDLL.lua_pushstring(L, o);
			IntPtr objUserData = LuaDLL.lua_touserdata(L, 1);
			objs[objUserData.ToInt64()] = instance;
			return 1;
		}

		public static void Register(IntPtr L)
		{
			LuaDLL.lua_newtable(L);
			LuaDLL.lua_pushstdcallcfunction(L, get_black);
			LuaDLL.lua_setfield(L, -2, "get_black");
			LuaDLL.lua_pushstdcallcfunction(L, get_blue);
			LuaDLL.lua_setfield(L, -2, "get_blue");
			LuaDLL.lua_pushstdcallcfunction(L, get_clear);
			LuaDLL.lua_setfield(L, -2, "get_clear");
			LuaDLL.lua_pushstdcallcfunction(L, get_cyan);
			LuaDLL.lua_setfield(L, -2, "get_cyan");
			LuaDLL.lua_pushstdcallcfunction(L, get_gray);
			LuaDLL.lua_setfield(L, -2, "get_gray");
			LuaDLL.lua_pushstdcallcfunction(L, get_green);
			LuaDLL.lua_setfield(L, -2, "get_green");
			LuaDLL.lua_pushstdcallcfunction(L, get_grey);
			LuaDLL.lua_setfield(L, -2, "get_grey");
			LuaDLL.lua_pushstdcallcfunction(L, get_magenta);
			LuaDLL.lua_setfield(L, -2, "get_magenta");
			LuaDLL.lua_pushstdcallcfunction(L, get_red);
			LuaDLL.lua_setfield(L, -2, "get_red");
			LuaDLL.lua_pushstdcallcfunction(L, get_white);
			LuaDLL.lua_setfield(L, -2, "get_white");
			LuaDLL.lua_pushstdcallcfunction(L, get_yellow);
			LuaDLL.lua_setfield(L, -2, "get_yellow");
			LuaDLL.lua_pushstdcallcfunction(L, get_a);
			LuaDLL.lua_setfield(L, -2, "get_a");
			LuaDLL.lua_pushstdcallcfunction(L, set_a);
			LuaDLL.lua_setfield(L, -2, "set_a");
			LuaDLL.lua_pushstdcallcfunction(L, get_r);
			LuaDLL.lua_setfield(L, -2, "get_r");
			LuaDLL.lua_pushstdcallcfunction(L, set_r);
			LuaDLL.lua_setfield(L, -2, "set_r");
			LuaDLL.lua_pushstdcallcfunction(L, get_g);
			LuaDLL.lua_setfield(L, -2, "get_g");
			LuaDLL.lua_pushstdcallcfunction(L, set_g);
			LuaDLL.lua_setfield(L, -2, "set_g");
			LuaDLL.lua_pushstdcallcfunction(L, get_b);
			LuaDLL.lua_setfield(L, -2, "get_b");
			LuaDLL.lua_pushstdcallcfunction(L, set_b);
			LuaDLL.lua_setfield(L, -2, "set_b");
			LuaDLL.lua_pushstdcallcfunction(L, get_gamma);
			LuaDLL.lua_setfield(L, -2, "get_gamma");
			LuaDLL.lua_pushstdcallcfunction(L, get_grayscale);
			LuaDLL.lua_setfield(L, -2, "get_grayscale");
			LuaDLL.lua_pushstdcallcfunction(L, get_linear);
			LuaDLL.lua_setfield(L, -2, "get_linear");
			LuaDLL.lua_pushstdcallcfunction(L, ToString);
			LuaDLL.lua_setfield(L, -2, "ToString");
			LuaDLL.lua_pushstdcallcfunction(L, LuaStatic.removeGameObjectFrameCache);
			LuaDLL.lua_setfield(L, -2, "unbind");
			// The constructor callback is stored on the method table under the name "Color", next
			// to the instance methods.
			LuaDLL.lua_pushstdcallcfunction(L, Color);
			LuaDLL.lua_setfield(L, -2, "Color");
			LuaDLL.lua_pushvalue(L, -1);
			LuaDLL.lua_setglobal(L, "mtColor");
			LuaDLL.lua_newtable(L);
			LuaDLL.lua_pushvalue(L, -2);
			LuaDLL.lua_setfield(L, -2, "__index");
			LuaDLL.lua_setglobal(L, "mtpColor");
			LuaDLL.lua_pop(L, 1);
		}

		/// <summary>
		/// Requires Register to have run and mtpValueType to exist. Its stack use matches the
		/// Collider binding: the global Color ends up as the name/__gc table, with the table filled
		/// by createcstable as its metatable.
		/// </summary>
		public static void SetMtLink(IntPtr L)
		{
			LuaDLL.lua_getglobal(L, "mtColor");
			LuaDLL.lua_getglobal(L, "mtpValueType");
			LuaDLL.lua_setmetatable(L, -2);
			LuaDLL.lua_newtable(L);
			LuaDLL.lua_pushstring(L, "Color");
			LuaDLL.lua_setfield(L, -2, "name");
			LuaDLL.lua_pushstdcallcfunction(L, LuaStatic.GameObjectGC);
			LuaDLL.lua_setfield(L, -2, "__gc");
			LuaDLL.lua_newtable(L);
			LuaDLL.lua_getglobal(L, "createcstable");
			LuaDLL.lua_pushvalue(L, -4);
			LuaDLL.lua_pushvalue(L, -4);
			LuaDLL.lua_pushvalue(L, -4);
			LuaDLL.lua_pcall(L, 3, 0, 0);
			LuaDLL.lua_setmetatable(L, -2);
			LuaDLL.lua_setglobal(L, "Color");
			LuaDLL.lua_pop(L, 1);
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int Color(IntPtr L)
		{
			string str;
			try
			{
				UnityEngine.Color ret;
				// If the first argument is a Color userdata, the callback copies it field by
				// field. Otherwise the arguments are read as numbers.
				if (LuaDLL.lua_isuserdata(L, 1))
				{
					IntPtr instanceUserData = LuaDLL.lua_touserdata(L, 1);
					UnityEngine.Color sthis = default(UnityEngine.Color);
					object obj = null;
					if (objs.TryGetValue(instanceUserData.ToInt64(), out obj))
					{
						sthis = (UnityEngine.Color)obj;
					}
					else
					{
						// A userdata with no entry in objs has no Color to copy, so the callback
						// raises a Lua error.
						LuaStatic.traceback(L, "Lua traceback:");
						LuaDLL.lua_error(L);
						return 1;
					}
					ret = new UnityEngine.Color(sthis.r, sthis.g, sthis.b, sthis.a);
				}
				else
				{
					int count = LuaDLL.lua_gettop(L);
					var paramsArray = new float[4];
					// When fewer than four numbers are given, each missing slot repeats the value
					// before it. For example, (0.5) gives (0.5,0.5,0.5,0.5) and (0.2,0.4) gives
					// (0.2,0.4,0.4,0.4). With no arguments the loop is skipped and the result is
					// (0,0,0,0), and arguments past the fourth are ignored.
					for (int i = 0; i < 4 && count > 0; ++i)
					{
						if (i >= count)
						{
							paramsArray[i] = paramsArray[i - 1];
						}
						else
						{
							paramsArray[i] = LuaDLL.lua_tofloat(L, i+1);
						}
					}
					// Three arguments override the repeated alpha with opaque, so (0.2,0.4,0.6)
					// gives (0.2,0.4,0.6,1).
					if (count == 3)
					{
						paramsArray[3] = 1f;
					}
					ret = new UnityEngine.Color(paramsArray[0], paramsArray[1], paramsArray[2], paramsArray[3]);
				}
				LuaStatic.addGameObject2Lua(L, ret, "Color");
				return 1;
			}
			catch (Exception ex)
			{
				// The exception text is kept so the Lua error can be raised after the catch block,
				// with a traceback pushed first.
				str = ex.ToString();
			}
			LuaStatic.traceback(L, str);
			LuaDLL.lua_error(L);
			return 1;
		}
	}
}
