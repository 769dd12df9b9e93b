/*
 * Exposes SpeechChat recording, playback and file helpers to Lua as static stack callbacks, laid
 * out the same way as LuaSoundOne. Instance callbacks take the SpeechChat from slot 1 and raise a
 * Lua error when it cannot be resolved. ReadSoundData, WriteFile, ReadFile and EmptyFolder have no
 * receiver and read their arguments from slot 1. Byte results go back as ByteArray userdata
 * through LuaStatic.addGameObject2Lua, and byte inputs are accepted as either ByteArray userdata
 * or Lua strings. Register has to publish mtSpeechChat before SetMtLink links it to
 * mtpMonoBehaviour and publishes the global SpeechChat.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

namespace LuaInterface 
{
	public class LuaSpeechChat
	{
		public LuaSpeechChat()
		{
		}
        /// <summary>
        /// Refers to the same dictionary instance as LuaStatic.objs.
        /// </summary>
        public static  readonly  Dictionary<long, object> objs = LuaStatic.objs;

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int GetVolume(IntPtr L)
        {
            SpeechChat self = Funcs.GetObj(L, 1) as SpeechChat;
            if (self == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            string file = null;
            // A number in slot 2 is converted to its string form; the result is passed as the file
            // name.
            file = LuaDLL.lua_tostring(L, 2);
            float ret = self.GetVolume(file);
            LuaDLL.lua_pushnumber(L, ret);

            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int StartRecording(IntPtr L)
        {
            SpeechChat self = Funcs.GetObj(L, 1) as SpeechChat;
            if (self == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            string file = null;
            // Omitted arguments default through the Lua conversions, so obj:StartRecording('a')
            // passes loop false, length 0 and frequency 0.
            file = LuaDLL.lua_tostring(L, 2);
            bool loop = false;
            loop = LuaDLL.lua_toboolean(L, 3);
            int length = 0;
            length = LuaDLL.lua_tointeger(L, 4);
            int frequency = 0;
            frequency = LuaDLL.lua_tointeger(L, 5);
            bool ret = self.StartRecording(file, loop, length, frequency);
            LuaDLL.lua_pushboolean(L, ret);

            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int StopRecording(IntPtr L)
        {
            SpeechChat self = Funcs.GetObj(L, 1) as SpeechChat;
            if (self == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            string file = null;
            file = LuaDLL.lua_tostring(L, 2);
            float prefixCutSeconds = 0f;
            // prefixCutSeconds is 0 when omitted.
            prefixCutSeconds = (float)LuaDLL.lua_tonumber(L, 3);
            byte[] ret = self.StopRecording(file, prefixCutSeconds);
            // A non-null result is wrapped in a new ByteArray and pushed with type name ByteArray.
            // A null result still goes through addGameObject2Lua, with an empty type name, and the
            // callback returns 1 on both paths.
            if (ret != null)
            {
                ByteArray va = new ByteArray(ret);
                LuaStatic.addGameObject2Lua(L, va, "ByteArray");
            }
            else
            {
                LuaStatic.addGameObject2Lua(L, null, String.Empty);
            }


            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int CallLuaForFactor(IntPtr L)
        {
            SpeechChat self = Funcs.GetObj(L, 1) as SpeechChat;
            if (self == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // Needs only the receiver; the boolean from SpeechChat.CallLuaForFactor is the single
            // result.
            bool ret = self.CallLuaForFactor();
            LuaDLL.lua_pushboolean(L, ret);

            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int PlayAudio(IntPtr L)
        {
            SpeechChat self = Funcs.GetObj(L, 1) as SpeechChat;
            if (self == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            byte[] data = null;
            ByteArray ao = null;
            // Slot 2 is tested as userdata first and as a string second. lua_isstring is also true
            // for numbers, and any other value, including nil, passes null data.
            if (LuaDLL.lua_isuserdata(L, 2))
            {
                // A userdata argument is cast to ByteArray, and its bytes are what PlayAudio
                // receives.
                ao = (ByteArray)Funcs.GetObj(L, 2);
                data = ao.bytes;
            }
            else if (LuaDLL.lua_isstring(L, 2))
            {
                // A Lua string is turned into a byte array by LuaDLL.lua_tolstring.
                data = LuaDLL.lua_tolstring(L, 2);
            }
            else
            {
                data = null;
            }
            int length = 0;
            // length is a separate argument, not derived from data; an omitted one passes 0.
            length = LuaDLL.lua_tointeger(L, 3);
            float ret = self.PlayAudio(data, length);
            LuaDLL.lua_pushnumber(L, ret);

            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int StopAudio(IntPtr L)
        {
            SpeechChat self = Funcs.GetObj(L, 1) as SpeechChat;
            if (self == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            self.StopAudio();

            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int ReadSoundData(IntPtr L)
        {
            // There is no receiver here, so arguments start at slot 1. Calling this with colon
            // syntax on an instance would shift every argument by one slot.
            string filePath = null;
            filePath = LuaDLL.lua_tostring(L, 1);
            int milliseconds = 0;
            milliseconds = LuaDLL.lua_tointeger(L, 2);
            // The result is returned the same way as in StopRecording: a ByteArray userdata, or
            // the null path with an empty type name.
            byte[] ret = SpeechChat.ReadSoundData(filePath, milliseconds);
            if (ret != null)
            {
                ByteArray va = new ByteArray(ret);
                LuaStatic.addGameObject2Lua(L, va, "ByteArray");
            }
            else
            {
                LuaStatic.addGameObject2Lua(L, null, String.Empty);
            }


            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int WriteFile(IntPtr L)
        {
            byte[] data = null;
            ByteArray ao = null;
            // Uses the same userdata-then-string detection as PlayAudio, but on slot 1 because
            // WriteFile has no receiver.
            if (LuaDLL.lua_isuserdata(L, 1))
            {
                ao = (ByteArray)Funcs.GetObj(L, 1);
                data = ao.bytes;
            }
            else if (LuaDLL.lua_isstring(L, 1))
            {
                data = LuaDLL.lua_tolstring(L, 1);
            }
            else
            {
                data = null;
            }
            string path = null;
            path = LuaDLL.lua_tostring(L, 2);
            bool ret = SpeechChat.WriteFile(data, path);
            LuaDLL.lua_pushboolean(L, ret);

            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int ReadFile(IntPtr L)
        {
            string path = null;
            path = LuaDLL.lua_tostring(L, 1);
            // ReadFile's bytes leave as ByteArray userdata, and a null result takes the
            // empty-type-name path.
            byte[] ret = SpeechChat.ReadFile(path);
            if (ret != null)
            {
                ByteArray va = new ByteArray(ret);
                LuaStatic.addGameObject2Lua(L, va, "ByteArray");
            }
            else
            {
                LuaStatic.addGameObject2Lua(L, null, String.Empty);
            }
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int EmptyFolder(IntPtr L)
        {
            string filePath = null;
            filePath = LuaDLL.lua_tostring(L, 1);
            // Pushes the boolean that SpeechChat.EmptyFolder returns for the path in slot 1.
            bool ret = SpeechChat.EmptyFolder(filePath);
            LuaDLL.lua_pushboolean(L, ret);

            return 1;
        }
               
        #region 工具和辅助方法
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_isnil(IntPtr L)
		{
			// Looks the userdata address up directly so no error is raised: it pushes true when
			// there is no entry, and otherwise whether the stored object compares equal to null.
			IntPtr p=LuaDLL.lua_touserdata(L,1);
			SpeechChat ret=null;
			object robj;
			if(LuaStatic.objs.TryGetValue(p.ToInt64(),out robj))
			{
				ret=(SpeechChat)robj;
				LuaDLL.lua_pushboolean(L,(ret==null));
			}
			else
				LuaDLL.lua_pushboolean(L,true);
			return 1;
		}
		
		
		public static void Register(IntPtr L)
		{
            // Builds the method table the same way as LuaSoundOne.Register, adding SetLuaCallback
            // after unbind. It ends with mtSpeechChat and mtpSpeechChat set and the stack
            // restored.
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushstdcallcfunction(L, GetVolume);
            LuaDLL.lua_setfield(L, -2, "GetVolume");
            LuaDLL.lua_pushstdcallcfunction(L, StartRecording);
            LuaDLL.lua_setfield(L, -2, "StartRecording");
            LuaDLL.lua_pushstdcallcfunction(L, StopRecording);
            LuaDLL.lua_setfield(L, -2, "StopRecording");
            LuaDLL.lua_pushstdcallcfunction(L, CallLuaForFactor);
            LuaDLL.lua_setfield(L, -2, "CallLuaForFactor");
            LuaDLL.lua_pushstdcallcfunction(L, PlayAudio);
            LuaDLL.lua_setfield(L, -2, "PlayAudio");
            LuaDLL.lua_pushstdcallcfunction(L, StopAudio);
            LuaDLL.lua_setfield(L, -2, "StopAudio");
            LuaDLL.lua_pushstdcallcfunction(L, ReadSoundData);
            LuaDLL.lua_setfield(L, -2, "ReadSoundData");
            LuaDLL.lua_pushstdcallcfunction(L, WriteFile);
            LuaDLL.lua_setfield(L, -2, "WriteFile");
            LuaDLL.lua_pushstdcallcfunction(L, ReadFile);
            LuaDLL.lua_setfield(L, -2, "ReadFile");
            LuaDLL.lua_pushstdcallcfunction(L, EmptyFolder);
            LuaDLL.lua_setfield(L, -2, "EmptyFolder");
            LuaDLL.lua_pushstdcallcfunction(L, get_isnil);
            LuaDLL.lua_setfield(L, -2, "get_isnil");
            LuaDLL.lua_pushstdcallcfunction(L, LuaStatic.removeGameObjectFrameCache);
            LuaDLL.lua_setfield(L, -2, "unbind");
            LuaDLL.lua_pushstdcallcfunction(L, SetLuaCallback);
            LuaDLL.lua_setfield(L, -2, "SetLuaCallback");

            LuaDLL.lua_pushvalue(L, -1);
            LuaDLL.lua_setglobal(L, "mtSpeechChat");
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushvalue(L, -2);
            LuaDLL.lua_setfield(L, -2, "__index");
            LuaDLL.lua_setglobal(L, "mtpSpeechChat");

            LuaDLL.lua_pop(L,1);
		}
		
		
		public static void SetMtLink(IntPtr L)
		{
			// Follows the same stack sequence as LuaSoundOne.SetMtLink, so mtSpeechChat and
			// mtpMonoBehaviour must both exist before this runs.
			LuaDLL.lua_getglobal(L,"mtSpeechChat");  
			LuaDLL.lua_getglobal(L,"mtpMonoBehaviour");  
			LuaDLL.lua_setmetatable(L,-2);  
			LuaDLL.lua_newtable(L);
			LuaDLL.lua_pushstring(L,"SpeechChat");  
			LuaDLL.lua_setfield(L,-2,"name");  
			LuaDLL.lua_pushstdcallcfunction(L,LuaStatic.GameObjectGC);  
			LuaDLL.lua_setfield(L,-2,"__gc"); 
			
			// The three pushvalue(-4) calls hand createcstable mtSpeechChat, the name/__gc table
			// and this new table, in that order.
			LuaDLL.lua_newtable(L);
			LuaDLL.lua_getglobal(L,"createcstable");
			LuaDLL.lua_pushvalue(L,-4);
			LuaDLL.lua_pushvalue(L,-4);
			LuaDLL.lua_pushvalue(L,-4);
			LuaDLL.lua_pcall(L,3,0,0);
			// The new table becomes the metatable of the name/__gc table, which is published as
			// the global SpeechChat; the last pop removes mtSpeechChat.
			LuaDLL.lua_setmetatable(L,-2);
			LuaDLL.lua_setglobal(L,"SpeechChat");
			LuaDLL.lua_pop(L,1);
		}

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int SetLuaCallback(IntPtr L)
        {
            // The whole body runs inside try/catch, so a managed exception, such as a failed cast
            // to SpeechChat, is raised as a Lua error carrying the exception text instead of
            // leaving the callback.
            string error;
            try
            {
                // Resolves the receiver straight from LuaStatic.objs by userdata address, not
                // through Funcs.GetObj. An unknown address raises a Lua error whose message is
                // only a traceback.
                IntPtr p = LuaDLL.lua_touserdata(L, 1);
                SpeechChat self = null;
                object robj;
                if (LuaStatic.objs.TryGetValue(p.ToInt64(), out robj))
                {
                    self = (SpeechChat)robj;
                }
                else
                {
                    LuaStatic.traceback(L, "Lua traceback:");
                    LuaDLL.lua_error(L);
                    return 1;
                }
                // Slot 2 must be a table; anything else, including nil, raises a Lua error.
                if (!LuaDLL.lua_istable(L, 2))
                {
                    LuaStatic.traceback(L, "SetMsgTable #2 must be a table");
                    LuaDLL.lua_error(L);
                    return 1;
                }
                // luaL_ref pops what it stores, so a copy of the table is pushed first. The
                // integer reference passed to SpeechChat.SetLuaCallback keeps the table reachable
                // from the registry.
                LuaDLL.lua_pushvalue(L, 2);
                int reference = LuaDLL.luaL_ref(L, LuaIndexes.LUA_REGISTRYINDEX);
                self.SetLuaCallback(reference);
                return 0;
            }
            catch (Exception e)
            {
                error = e.ToString();
            }
            // Reached only after an exception was caught, whose text becomes the traceback message
            // before the error is raised.
            LuaStatic.traceback(L, error);
            LuaDLL.lua_error(L);
            return 1;
        }
        #endregion
    }
}
