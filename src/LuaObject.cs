/*
 * Exposes UnityEngine.Object members and static helpers to Lua as C callbacks that take their
 * arguments from the Lua stack and push their results back. The instance callbacks resolve
 * argument 1 through Funcs.GetObj and raise a Lua error with a traceback when it is not a live
 * Unity object. Register builds the method table and publishes it as global mtObject, along with
 * mtpObject whose __index points at it. SetMtLink reads mtObject back, so it must run after
 * Register; it then builds the global Object table through the Lua function createcstable. Clones
 * reach Lua through LuaStatic.addGameObject2Lua, and IsEq resolves userdata through the shared
 * objs map.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LuaInterface;

namespace LuaInterface
{
  public class LuaObject
  {
    /// <summary>
    /// Same dictionary instance as LuaStatic.objs, keyed by a userdata's address as a long, so
    /// entries added or removed elsewhere are visible here.
    /// </summary>
    public static readonly Dictionary<long, object> objs = LuaStatic.objs;
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_name(IntPtr L)
    {
      UnityEngine.Object o;
      // The as-cast yields null for a value that is not a UnityEngine.Object. Because o is typed
      // as UnityEngine.Object, the null test below uses Unity's overloaded equality, so a
      // destroyed object also takes the error path.
      o = Funcs.GetObj(L, 1) as UnityEngine.Object;
      if (o == null)
      {
        LuaStatic.traceback(L,"nullobj call");
        LuaDLL.lua_error(L);
        return 1;
      }
      LuaDLL.lua_pushstring(L,o.name);
      return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int set_name(IntPtr L)
    {
      UnityEngine.Object o;
      o = Funcs.GetObj(L, 1) as UnityEngine.Object;
      if (o == null)
      {
        LuaStatic.traceback(L,"nullobj call");
        LuaDLL.lua_error(L);
        return 1;
      }
      string a2;
      a2 = LuaDLL.lua_tostring(L, 2);
      o.name= a2;
      return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_hideFlags(IntPtr L)
    {
     UnityEngine.Object  o;
      o = Funcs.GetObj(L, 1) as UnityEngine.Object;
      if (o == null)
      {
        LuaStatic.traceback(L,"nullobj call");
        LuaDLL.lua_error(L);
        return 1;
      }
      // HideFlags is a flags enum, so Lua receives the combined bit value as a plain integer.
      LuaDLL.lua_pushinteger(L,(int)o.hideFlags);
      return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int set_hideFlags(IntPtr L)
    {
     UnityEngine.Object o;
      o = Funcs.GetObj(L, 1) as UnityEngine.Object;
      if (o == null)
      {
        LuaStatic.traceback(L,"nullobj call");
        LuaDLL.lua_error(L);
        return 1;
      }
      int a2;
      a2 = LuaDLL.lua_tointeger(L, 2);
      // Lua passes the raw bit mask, and the cast does not reject unknown bits.
      o.hideFlags = (HideFlags)a2;
      return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int GetInstanceID(IntPtr L)
    {
      UnityEngine.Object gameObject = null;
      gameObject = Funcs.GetObj(L, 1) as UnityEngine.Object;
      if (gameObject == null)
      {
        LuaStatic.traceback(L,"nullobj call");
        LuaDLL.lua_error(L);
        return 1;
      }
      int Instance = gameObject.GetInstanceID();
      LuaDLL.lua_pushinteger(L, Instance);
      return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int ToString(IntPtr L)
    {
      UnityEngine.Object gameObject = null;
      gameObject = Funcs.GetObj(L, 1) as UnityEngine.Object;
      if (gameObject == null)
      {
        LuaStatic.traceback(L,"nullobj call");
        LuaDLL.lua_error(L);
        return 1;
      }
      string str = gameObject.ToString();
      LuaDLL.lua_pushstring(L, str);
      return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static public int Destroy(IntPtr L)
        {
            UnityEngine.Object a1 = null;

            // An explicit nil reaches Unity as a null object and is not passed through
            // Funcs.GetObj.
            if (!LuaDLL.lua_isnil(L, 1))
            {
                a1 = (UnityEngine.Object)Funcs.GetObj(L, 1);
            }
            else
            {
                a1 = null;
            }

            float a2 = 0;

            // lua_tonumber returns 0 for a missing or non-numeric argument, so Destroy(obj)
            // destroys at the end of the current frame and Destroy(obj, 2) waits two seconds.
            a2 = (float)LuaDLL.lua_tonumber(L, 2);

            UnityEngine.Object.Destroy(a1, (float)a2);

            // The binding for this userdata is dropped right away, even when the Unity destroy is
            // delayed by a2.
            IntPtr p = LuaDLL.lua_touserdata(L, 1);
            LuaStatic.RemoveGameObject(p);

            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static public int DestroyImmediate(IntPtr L)
        {
            UnityEngine.Object a1 = null;

            if (!LuaDLL.lua_isnil(L, 1))
            {
                a1 = (UnityEngine.Object)Funcs.GetObj(L, 1);
            }
            else
            {
                a1 = null;
            }

            bool a2 = false;

            // lua_toboolean is false for nil or a missing argument, so assets are only destroyed
            // when Lua passes true.
            a2 = LuaDLL.lua_toboolean(L, 2);
            UnityEngine.Object.DestroyImmediate(a1, a2);
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static public int DontDestroyOnLoad(IntPtr L)
        {
            UnityEngine.Object a1 = null;

            if (!LuaDLL.lua_isnil(L, 1))
            {
                a1 = (UnityEngine.Object)Funcs.GetObj(L, 1);
            }
            else
            {
                a1 = null;
            }

            UnityEngine.Object.DontDestroyOnLoad(a1);
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static public int Instantiate(IntPtr L)
        {
            UnityEngine.Object  go = null;
            if (!LuaDLL.lua_isnil(L, 1))
            {
                go = (UnityEngine.Object)Funcs.GetObj(L, 1);
            }
            else
            {
                go = null;
            }


            // With no position or rotation given, the clone keeps the source's transform values.
            UnityEngine.Object retGo = UnityEngine.Object.Instantiate(go);


            // The Lua type name defaults to the clone's runtime class name; for a GameObject clone
            // it is "GameObject".
            string typename = retGo == null ? string.Empty : retGo.GetType().Name;

            // An optional argument 2 overrides that name. lua_isstring is also true for numbers,
            // so a numeric argument 2 is taken as a name too.
            if (LuaDLL.lua_isstring(L, 2))
            {
                typename = LuaDLL.lua_tostring(L, 2);
            }

            if (retGo == null)
            {
                // A null clone is still handed to addGameObject2Lua, so exactly one value is left
                // on the stack for the return count of 1.
                LuaStatic.addGameObject2Lua(L, null, string.Empty);
            }
            else
            {
                LuaStatic.addGameObject2Lua(L, retGo, typename);

            }
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static public int InstantiateEx(IntPtr L)
        {
            UnityEngine.Object go = null;
            if (!LuaDLL.lua_isnil(L, 1))
            {
                go = (UnityEngine.Object)Funcs.GetObj(L, 1);
            }
            else
            {
                go = null;
            }


            Vector3 position = new Vector3();

            // Position is read from argument 2 and rotation from argument 3; a nil or missing
            // rotation becomes Quaternion.identity.
            position = LuaStatic.ReadVector3FromLua(L, 2);

            Quaternion rotation = new Quaternion();

            if (LuaDLL.lua_gettop(L) >= 3 && !LuaDLL.lua_isnil(L, 3))
            {
                rotation = (Quaternion)Funcs.GetObj(L, 3);
            }
            else
            {
                rotation = Quaternion.identity;
            }


            UnityEngine.Object retGo = UnityEngine.Object.Instantiate(go, position, rotation);


            string typename = retGo == null ? string.Empty : retGo.GetType().Name;

            // Same name rule as Instantiate, but the override comes from argument 4 because
            // arguments 2 and 3 hold position and rotation.
            if (LuaDLL.lua_isstring(L, 4))
            {
                typename = LuaDLL.lua_tostring(L, 4);
            }

            if (retGo == null)
            {
                LuaStatic.addGameObject2Lua(L, null, string.Empty);
            }
            else
            {
                LuaStatic.addGameObject2Lua(L, retGo, typename);

            }
            return 1;
        }


        /// <summary>
        /// The method table is created first and stays at stack index -1 while each callback is
        /// stored into it with lua_setfield(-2).
        /// </summary>
        public static void Register(IntPtr L)
        {
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushstdcallcfunction(L, get_name);
            LuaDLL.lua_setfield(L, -2, "get_name");

            LuaDLL.lua_pushstdcallcfunction(L, set_name);
            LuaDLL.lua_setfield(L, -2, "set_name");

            LuaDLL.lua_pushstdcallcfunction(L, get_hideFlags);
            LuaDLL.lua_setfield(L, -2, "get_hideFlags");

            LuaDLL.lua_pushstdcallcfunction(L, set_hideFlags);
            LuaDLL.lua_setfield(L, -2, "set_hideFlags");

            LuaDLL.lua_pushstdcallcfunction(L, GetInstanceID);
            LuaDLL.lua_setfield(L, -2, "GetInstanceID");

            LuaDLL.lua_pushstdcallcfunction(L, ToString);
            LuaDLL.lua_setfield(L, -2, "ToString");

            LuaDLL.lua_pushstdcallcfunction(L, Destroy);
            LuaDLL.lua_setfield(L, -2, "Destroy");

            LuaDLL.lua_pushstdcallcfunction(L, DestroyImmediate);
            LuaDLL.lua_setfield(L, -2, "DestroyImmediate");

            LuaDLL.lua_pushstdcallcfunction(L, DontDestroyOnLoad);
            LuaDLL.lua_setfield(L, -2, "DontDestroyOnLoad");

            LuaDLL.lua_pushstdcallcfunction(L, Instantiate);
            LuaDLL.lua_setfield(L, -2, "Instantiate");

            LuaDLL.lua_pushstdcallcfunction(L, InstantiateEx);
            LuaDLL.lua_setfield(L, -2, "InstantiateEx");

            LuaDLL.lua_pushstdcallcfunction(L, LuaStatic.removeGameObjectFrameCache);
            LuaDLL.lua_setfield(L, -2, "unbind");

            LuaDLL.lua_pushstdcallcfunction(L, IsEq);
            LuaDLL.lua_setfield(L, -2, "IsEq");

            // The copy is consumed by lua_setglobal, which leaves the original method table on the
            // stack for the __index link below.
            LuaDLL.lua_pushvalue(L, -1);
            LuaDLL.lua_setglobal(L, "mtObject");


            // Builds mtpObject = { __index = mtObject }, so a value using it as metatable finds
            // the methods above.
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushvalue(L, -2);
            LuaDLL.lua_setfield(L, -2, "__index");
            LuaDLL.lua_setglobal(L, "mtpObject");

            // Pops the method table, leaving the stack as it was on entry.
            LuaDLL.lua_pop(L, 1);
        }

        /// <summary>
        /// Builds the global Object table and a new metatable for it, with name "Object" and __gc
        /// set to LuaStatic.GameObjectGC.
        /// </summary>
        public static void SetMtLink(IntPtr L)
        {
            LuaDLL.lua_getglobal(L, "mtObject");

            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushstring(L, "Object");
            LuaDLL.lua_setfield(L, -2, "name");
            LuaDLL.lua_pushstdcallcfunction(L, LuaStatic.GameObjectGC);
            LuaDLL.lua_setfield(L, -2, "__gc");

            LuaDLL.lua_newtable(L);

            // Stack is mtObject, new table, new metatable; each pushvalue(-4) copies the next of
            // those three, so the call is createcstable(mtObject, table, metatable).
            LuaDLL.lua_getglobal(L, "createcstable");
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pushvalue(L, -4);
            // Three arguments, no results; the three original tables stay on the stack afterwards.
            LuaDLL.lua_pcall(L, 3, 0, 0);


            // Pops the metatable and attaches it to the new table, which then becomes the global
            // Object; the final pop removes mtObject.
            LuaDLL.lua_setmetatable(L, -2);

            LuaDLL.lua_setglobal(L, "Object");
            LuaDLL.lua_pop(L, 1);
        }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int IsEq(IntPtr L)
    {

      try
      {

				object gameObject = null;
                // A nil argument compares as null, so IsEq(nil, nil) returns true.
                if (LuaDLL.lua_isnil(L, 1))
                {
                    gameObject = null;
                }
                else
                {
                  IntPtr ptr = LuaDLL.lua_touserdata(L, 1);
                  // Non-nil arguments are looked up by userdata address in objs; an address with
                  // no entry raises a Lua error instead of comparing as false.
                  if (objs.TryGetValue(ptr.ToInt64(), out gameObject))
                  {
                    if (gameObject == null)
                    {
                      LuaStatic.traceback(L, "nullobj call");
                      LuaDLL.lua_error(L);
                      return 1;

                    }
                  }
                  else
                  {
                    LuaStatic.traceback(L, "Lua traceback:");
                    LuaDLL.lua_error(L);
                    return 1;
                  }
                }

              object other = null;
              if (LuaDLL.lua_isnil(L, 2))
              {
                other = null;
              }
              else
              {
                IntPtr ptr = LuaDLL.lua_touserdata(L, 2);
                if (objs.TryGetValue(ptr.ToInt64(), out other))
                {
                  if (other == null)
                  {
                    LuaStatic.traceback(L, "nullobj call");
                    LuaDLL.lua_error(L);
                    return 1;

                  }
                }
                else
                {
                  LuaStatic.traceback(L, "Lua traceback:");
                  LuaDLL.lua_error(L);
                  return 1;
                }

              }


              // Both operands are typed object, so this is reference equality and not Unity's
              // overloaded ==; two distinct wrappers of the same instance compare true, and a
              // destroyed object compares false against nil.
              LuaDLL.lua_pushboolean(L, gameObject == other);

              return 1;

            }
            catch (Exception ex)
            {
                // Any managed exception becomes a Lua error carrying the full exception text.
                string error = ex.ToString();
                LuaStatic.traceback(L, error);
                LuaDLL.lua_error(L);
                return 1;
            }
        }

  }
}
