/*
 * Binds the Octets byte-buffer type to Lua with the same table layout as the Object binding:
 * Register publishes the method table as mtOctets, with mtpOctets using it as __index, and
 * SetMtLink, run afterwards, builds the global Octets table through createcstable. New buffers
 * come from the Octets and fromString callbacks and reach Lua through LuaStatic.addGameObject2Lua.
 * getBytes and replace resolve argument 1 directly in the shared objs map by userdata address
 * instead of through Funcs.GetObj.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LuaInterface;
using GNET.Common;

namespace LuaInterface
{
    public class LuaOctets
    {
       public static readonly Dictionary<long, object> objs = LuaStatic.objs;
       [MonoPInvokeCallback(typeof(LuaCSFunction))]
       static public int getStringUnicode(IntPtr L)
       {
       GNET.Common.Octets o;
        // A null or non-Octets argument 1 gives null here, which raises a Lua error.
        o = Funcs.GetObj(L, 1) as GNET.Common.Octets;
        if(o==null)
        {
            LuaStatic.traceback(L,"nullobj call");
            LuaDLL.lua_error(L);
            return 1;
        }
             string ret = o.getStringUnicode();
             LuaDLL.lua_pushstring(L,ret);
             return 1;   }

       [MonoPInvokeCallback(typeof(LuaCSFunction))]
       static public int setStringUnicode(IntPtr L)
       {
       GNET.Common.Octets o;
        o = Funcs.GetObj(L, 1) as GNET.Common.Octets;
        if(o==null)
        {
            LuaStatic.traceback(L,"nullobj call");
            LuaDLL.lua_error(L);
            return 1;
        }
             string  a1=null;
    a1 = LuaDLL.lua_tostring(L, 2);
             o.setStringUnicode(a1);
             return 0;   }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
       static public int Octets(IntPtr L)
       {
            // Constructor callback: it takes no arguments and pushes one new Octets registered
            // under the type name "Octets".
            GNET.Common.Octets ret = new GNET.Common.Octets();
            LuaStatic.addGameObject2Lua(L, ret, "Octets");
             return 1;   }

     public static void Register(IntPtr L)
     {
       LuaDLL.lua_newtable(L);
       LuaDLL.lua_pushstdcallcfunction(L,getStringUnicode);
LuaDLL.lua_setfield(L,-2,"getStringUnicode");

LuaDLL.lua_pushstdcallcfunction(L,setStringUnicode);
LuaDLL.lua_setfield(L,-2,"setStringUnicode");

LuaDLL.lua_pushstdcallcfunction(L,Octets);
LuaDLL.lua_setfield(L,-2,"Octets");

       LuaDLL.lua_pushstdcallcfunction(L,LuaStatic.removeGameObjectFrameCache);
       LuaDLL.lua_setfield(L,-2,"unbind");

       LuaDLL.lua_pushstdcallcfunction(L,getBytes);
       LuaDLL.lua_setfield(L,-2,"getBytes");

       LuaDLL.lua_pushstdcallcfunction(L,replace);
       LuaDLL.lua_setfield(L,-2,"replace");

       LuaDLL.lua_pushstdcallcfunction(L,fromString);
       LuaDLL.lua_setfield(L,-2,"fromString");

       LuaDLL.lua_pushvalue(L,-1);
	   LuaDLL.lua_setglobal(L,"mtOctets");


	   LuaDLL.lua_newtable(L);
	   LuaDLL.lua_pushvalue(L,-2);
	   LuaDLL.lua_setfield(L,-2,"__index");
	   LuaDLL.lua_setglobal(L,"mtpOctets");

    	   LuaDLL.lua_pop(L,1);
       }

       public static void SetMtLink(IntPtr L)
  {
    LuaDLL.lua_getglobal(L,"mtOctets");

	
	LuaDLL.lua_newtable(L);
	LuaDLL.lua_pushstring(L,"Octets");
	LuaDLL.lua_setfield(L,-2,"name");
	LuaDLL.lua_pushstdcallcfunction(L,LuaStatic.GameObjectGC);
	LuaDLL.lua_setfield(L,-2,"__gc");

	LuaDLL.lua_newtable(L);

    LuaDLL.lua_getglobal(L, "createcstable");
    LuaDLL.lua_pushvalue(L, -4);
    LuaDLL.lua_pushvalue(L, -4);
    LuaDLL.lua_pushvalue(L, -4);
    LuaDLL.lua_pcall(L, 3, 0, 0);


    	LuaDLL.lua_setmetatable(L, -2);

		LuaDLL.lua_setglobal(L,"Octets");
        LuaDLL.lua_pop(L, 1);
  }

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static public int getBytes(IntPtr L)
		{
         try{

            GNET.Common.Octets o = null;
			// Looks the userdata address up in objs; an entry that is not an Octets fails the cast
			// below, and the catch turns that into a Lua error.
			IntPtr p = LuaDLL.lua_touserdata(L, 1);
            
            object g = null;
                if (objs.TryGetValue(p.ToInt64(), out g))
                {
					o=(GNET.Common.Octets)g;
                }
                else
                {
                    LuaStatic.traceback(L, "Lua traceback:");
                    LuaDLL.lua_error(L);
                    return 1;
                }

        	byte[] ret = o.getBytes();
			 // pushlstring is given the explicit length, so zero bytes inside the buffer reach Lua
			 // intact.
			 LuaDLL.lua_pushlstring(L, ret, ret.Length);
			return 1;

			}
			catch (Exception ex)
			{
				string error = ex.ToString();
				LuaStatic.traceback(L, error);
				LuaDLL.lua_error(L);
				return 1;
			}
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static public int replace(IntPtr L)
		{
         try{

            GNET.Common.Octets o = null;
			IntPtr p = LuaDLL.lua_touserdata(L, 1);
            
            object g = null;
                if (objs.TryGetValue(p.ToInt64(), out g))
                {
					o=(GNET.Common.Octets)g;
                }
                else
                {
                    LuaStatic.traceback(L, "Lua traceback:");
                    LuaDLL.lua_error(L);
                    return 1;
                }

        	byte[] a1 =null;
			// The replacement data is either a ByteArray userdata, whose objs entry supplies its
			// bytes, or the raw bytes of a Lua string. A missing ByteArray entry throws from the
			// indexer and ends in the catch.
			if(LuaDLL.lua_isuserdata(L,2))
			{
				ByteArray b1=null;
				IntPtr p1 = LuaDLL.lua_touserdata(L, 2);
				b1=(ByteArray)objs[p1.ToInt64()];
				a1=b1.bytes;
			}
			else
			{
					a1= LuaDLL.lua_tolstring(L,2);
			}

            // The result is pushed as a new Lua value, and argument 3, when it is a string or
            // number, overrides its type name, as in LuaObject.Instantiate.
            GNET.Common.Octets ret= o.replace(a1);

            string typename = ret == null ? string.Empty : ret.GetType().Name;

            if (LuaDLL.lua_isstring(L, 3))
            {
                typename = LuaDLL.lua_tostring(L, 3);
            }

            if (ret == null)
            {
                LuaStatic.addGameObject2Lua(L, null, string.Empty);
            }
            else
            {
                LuaStatic.addGameObject2Lua(L, ret, typename);

            }


            // Stores o again under argument 1's address, so that userdata stays mapped to the
            // buffer replace was called on.
            objs[p.ToInt64()] = o;

			return 1;
			}
			catch (Exception ex)
			{
				string error = ex.ToString();
				LuaStatic.traceback(L, error);
				LuaDLL.lua_error(L);
				return 1;
			}
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static public int fromString(IntPtr L)
		{
       	// Reads the top of the stack rather than a fixed index, so the last argument is used;
       	// Octets.fromString("ab") and obj:fromString("ab") both build an Octets from the two bytes
       	// of "ab".
       	byte[] arg0 = LuaDLL.lua_tolstring(L, -1);


            LuaStatic.addGameObject2Lua(L, new GNET.Common.Octets(arg0), "Octets");


			return 1;
		}
	
	} //class
}//namespace
