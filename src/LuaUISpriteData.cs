/*
 * Exposes UISpriteData to Lua as static C callbacks. These cover getters and setters for its name,
 * rectangle, border and padding fields, two read-only flags, the SetRect, SetPadding, SetBorder,
 * CopyFrom and CopyBorderFrom methods, and a constructor. Every instance callback takes its target
 * object from stack slot 1 through Funcs.GetObj and raises a Lua error when that is not a
 * UISpriteData; value arguments start at slot 2. Register gathers all callbacks into one table,
 * publishes it as the global mtUISpriteData, and wraps it through __index in mtpUISpriteData.
 * SetMtLink must run after Register, because it reads mtUISpriteData back to build the global
 * UISpriteData table.
 */
using System;
using System.Collections.Generic;
namespace LuaInterface
{
    public class LuaUISpriteData
    {
        /// <summary>
        /// Holds the same dictionary instance as LuaStatic.objs, so entries added or removed
        /// through either name are visible through both.
        /// </summary>
        public static readonly Dictionary<long,object> objs = LuaStatic.objs;

        #region Apis

        /// <summary>
        /// Lua getter for name. It reads the object at slot 1 and pushes its name as a string;
        /// returning 1 tells Lua that one result is on the stack.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_name(IntPtr L)
        {            
			// The as-cast turns both a missing object and an object of another type into null, so
			// both cases reach the same error branch below.
			UISpriteData obj = Funcs.GetObj(L,1) as UISpriteData;
			// On a null object the fixed message "nullobj call" goes through LuaStatic.traceback
			// and is then raised with lua_error; every callback here except the constructor
			// repeats this guard.
			if(obj==null)
			{
				LuaStatic.traceback(L,"nullobj call");
				LuaDLL.lua_error(L);				
				return 1;
			}                      
            LuaDLL.lua_pushstring(L,obj.name);            
            return 1;            
        }
        
        /// <summary>
        /// Lua setter for name, with the object in slot 1 and the new value in slot 2; it returns 0
        /// because nothing is pushed back to Lua.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_name(IntPtr L)
        {			             
			UISpriteData obj = Funcs.GetObj(L,1) as UISpriteData;
			if(obj==null)
			{
				LuaStatic.traceback(L,"nullobj call");
				LuaDLL.lua_error(L);				
				return 1;
			}
                                                        
            // Lua's string conversion is applied to slot 2, so a number passed from Lua, for
            // example 12, is stored as the text "12".
            obj.name = LuaDLL.lua_tostring(L,2);            
            return 0;
        }
        
        /// <summary>
        /// Integer getter pattern shared by y, width, height, the four borders and the four
        /// paddings: push the field with lua_pushinteger and report one result.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_x(IntPtr L)
        {            
			UISpriteData obj = Funcs.GetObj(L,1) as UISpriteData;
			if(obj==null)
			{
				LuaStatic.traceback(L,"nullobj call");
				LuaDLL.lua_error(L);				
				return 1;
			}                      
            LuaDLL.lua_pushinteger(L,obj.x);            
            return 1;            
        }
        
        /// <summary>
        /// Integer setter pattern shared by the other rectangle, border and padding setters: the
        /// converted value from slot 2 is written straight into the field with no range check in
        /// this callback.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_x(IntPtr L)
        {			             
			UISpriteData obj = Funcs.GetObj(L,1) as UISpriteData;
			if(obj==null)
			{
				LuaStatic.traceback(L,"nullobj call");
				LuaDLL.lua_error(L);				
				return 1;
			}
                                                        
            // lua_tointeger gives 0 for a value that is not a number, so set_x("abc") or a missing
            // argument sets x to 0 without an error. If the returned integer is wider than int,
            // only the low 32 bits are kept; for example, 4294967297 becomes 1.
            obj.x = LuaDLL.lua_tointeger(L, 2);            
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_y(IntPtr L)
        {            
			UISpriteData obj = Funcs.GetObj(L,1) as UISpriteData;
			if(obj==null)
			{
				LuaStatic.traceback(L,"nullobj call");
				LuaDLL.lua_error(L);				
				return 1;
			}                      
            LuaDLL.lua_pushinteger(L,obj.y);            
            return 1;            
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_y(IntPtr L)
        {			             
			UISpriteData obj = Funcs.GetObj(L,1) as UISpriteData;
			if(obj==null)
			{
				LuaStatic.traceback(L,"nullobj call");
				LuaDLL.lua_error(L);				
				return 1;
			}
                                                        
            obj.y = LuaDLL.lua_tointeger(L, 2);            
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_width(IntPtr L)
        {            
			UISpriteData obj = Funcs.GetObj(L,1) as UISpriteData;
			if(obj==null)
			{
				LuaStatic.traceback(L,"nullobj call");
				LuaDLL.lua_error(L);				
				return 1;
			}                      
            LuaDLL.lua_pushinteger(L,obj.width);            
            return 1;            
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_width(IntPtr L)
        {			             
			UISpriteData obj = Funcs.GetObj(L,1) as UISpriteData;
			if(obj==null)
			{
				LuaStatic.traceback(L,"nullobj call");
				LuaDLL.lua_error(L);				
				return 1;
			}
                                                        
            // As with set_x, a missing argument stores 0, so calling set_width with only the
            // object zeroes the width rather than leaving it unchanged.
            obj.width = LuaDLL.lua_tointeger(L, 2);            
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_height(IntPtr L)
        {            
			UISpriteData obj = Funcs.GetObj(L,1) as UISpriteData;
			if(obj==null)
			{
				LuaStatic.traceback(L,"nullobj call");
				LuaDLL.lua_error(L);				
				return 1;
			}                      
            LuaDLL.lua_pushinteger(L,obj.height);            
            return 1;            
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_height(IntPtr L)
        {			             
			UISpriteData obj = Funcs.GetObj(L,1) as UISpriteData;
			if(obj==null)
			{
				LuaStatic.traceback(L,"nullobj call");
				LuaDLL.lua_error(L);				
				return 1;
			}
                                                        
            // No clamping happens here: set_height(-5) stores -5 exactly as converted.
            obj.height = LuaDLL.lua_tointeger(L, 2);            
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_borderLeft(IntPtr L)
        {            
			UISpriteData obj = Funcs.GetObj(L,1) as UISpriteData;
			if(obj==null)
			{
				LuaStatic.traceback(L,"nullobj call");
				LuaDLL.lua_error(L);				
				return 1;
			}                      
            LuaDLL.lua_pushinteger(L,obj.borderLeft);            
            return 1;            
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_borderLeft(IntPtr L)
        {			             
			UISpriteData obj = Funcs.GetObj(L,1) as UISpriteData;
			if(obj==null)
			{
				LuaStatic.traceback(L,"nullobj call");
				LuaDLL.lua_error(L);				
				return 1;
			}
                                                        
            // Border and padding setters each change one side; SetBorder and SetPadding further
            // down set all four sides in a single call.
            obj.borderLeft = LuaDLL.lua_tointeger(L, 2);            
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_borderRight(IntPtr L)
        {            
			UISpriteData obj = Funcs.GetObj(L,1) as UISpriteData;
			if(obj==null)
			{
				LuaStatic.traceback(L,"nullobj call");
				LuaDLL.lua_error(L);				
				return 1;
			}                      
            LuaDLL.lua_pushinteger(L,obj.borderRight);            
            return 1;            
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_borderRight(IntPtr L)
        {			             
			UISpriteData obj = Funcs.GetObj(L,1) as UISpriteData;
			if(obj==null)
			{
				LuaStatic.traceback(L,"nullobj call");
				LuaDLL.lua_error(L);				
				return 1;
			}
                                                        
            obj.borderRight = LuaDLL.lua_tointeger(L, 2);            
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_borderTop(IntPtr L)
        {            
			UISpriteData obj = Funcs.GetObj(L,1) as UISpriteData;
			if(obj==null)
			{
				LuaStatic.traceback(L,"nullobj call");
				LuaDLL.lua_error(L);				
				return 1;
			}                      
            LuaDLL.lua_pushinteger(L,obj.borderTop);            
            return 1;            
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_borderTop(IntPtr L)
        {			             
			UISpriteData obj = Funcs.GetObj(L,1) as UISpriteData;
			if(obj==null)
			{
				LuaStatic.traceback(L,"nullobj call");
				LuaDLL.lua_error(L);				
				return 1;
			}
                                                        
            obj.borderTop = LuaDLL.lua_tointeger(L, 2);            
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_borderBottom(IntPtr L)
        {            
			UISpriteData obj = Funcs.GetObj(L,1) as UISpriteData;
			if(obj==null)
			{
				LuaStatic.traceback(L,"nullobj call");
				LuaDLL.lua_error(L);				
				return 1;
			}                      
            LuaDLL.lua_pushinteger(L,obj.borderBottom);            
            return 1;            
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_borderBottom(IntPtr L)
        {			             
			UISpriteData obj = Funcs.GetObj(L,1) as UISpriteData;
			if(obj==null)
			{
				LuaStatic.traceback(L,"nullobj call");
				LuaDLL.lua_error(L);				
				return 1;
			}
                                                        
            obj.borderBottom = LuaDLL.lua_tointeger(L, 2);            
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_paddingLeft(IntPtr L)
        {            
			UISpriteData obj = Funcs.GetObj(L,1) as UISpriteData;
			if(obj==null)
			{
				LuaStatic.traceback(L,"nullobj call");
				LuaDLL.lua_error(L);				
				return 1;
			}                      
            LuaDLL.lua_pushinteger(L,obj.paddingLeft);            
            return 1;            
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_paddingLeft(IntPtr L)
        {			             
			UISpriteData obj = Funcs.GetObj(L,1) as UISpriteData;
			if(obj==null)
			{
				LuaStatic.traceback(L,"nullobj call");
				LuaDLL.lua_error(L);				
				return 1;
			}
                                                        
            // Padding sides follow the same rule as the border sides: one field per call,
            // converted with lua_tointeger.
            obj.paddingLeft = LuaDLL.lua_tointeger(L, 2);            
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_paddingRight(IntPtr L)
        {            
			UISpriteData obj = Funcs.GetObj(L,1) as UISpriteData;
			if(obj==null)
			{
				LuaStatic.traceback(L,"nullobj call");
				LuaDLL.lua_error(L);				
				return 1;
			}                      
            LuaDLL.lua_pushinteger(L,obj.paddingRight);            
            return 1;            
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_paddingRight(IntPtr L)
        {			             
			UISpriteData obj = Funcs.GetObj(L,1) as UISpriteData;
			if(obj==null)
			{
				LuaStatic.traceback(L,"nullobj call");
				LuaDLL.lua_error(L);				
				return 1;
			}
                                                        
            obj.paddingRight = LuaDLL.lua_tointeger(L, 2);            
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_paddingTop(IntPtr L)
        {            
			UISpriteData obj = Funcs.GetObj(L,1) as UISpriteData;
			if(obj==null)
			{
				LuaStatic.traceback(L,"nullobj call");
				LuaDLL.lua_error(L);				
				return 1;
			}                      
            LuaDLL.lua_pushinteger(L,obj.paddingTop);            
            return 1;            
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_paddingTop(IntPtr L)
        {			             
			UISpriteData obj = Funcs.GetObj(L,1) as UISpriteData;
			if(obj==null)
			{
				LuaStatic.traceback(L,"nullobj call");
				LuaDLL.lua_error(L);				
				return 1;
			}
                                                        
            obj.paddingTop = LuaDLL.lua_tointeger(L, 2);            
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_paddingBottom(IntPtr L)
        {            
			UISpriteData obj = Funcs.GetObj(L,1) as UISpriteData;
			if(obj==null)
			{
				LuaStatic.traceback(L,"nullobj call");
				LuaDLL.lua_error(L);				
				return 1;
			}                      
            LuaDLL.lua_pushinteger(L,obj.paddingBottom);            
            return 1;            
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_paddingBottom(IntPtr L)
        {			             
			UISpriteData obj = Funcs.GetObj(L,1) as UISpriteData;
			if(obj==null)
			{
				LuaStatic.traceback(L,"nullobj call");
				LuaDLL.lua_error(L);				
				return 1;
			}
                                                        
            obj.paddingBottom = LuaDLL.lua_tointeger(L, 2);            
            return 0;
        }
        
        /// <summary>
        /// Pushes hasBorder as a Lua boolean. From Lua the flag is read-only, because Register adds
        /// get_hasBorder with no matching setter.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_hasBorder(IntPtr L)
        {            
			UISpriteData obj = Funcs.GetObj(L,1) as UISpriteData;
			if(obj==null)
			{
				LuaStatic.traceback(L,"nullobj call");
				LuaDLL.lua_error(L);				
				return 1;
			}                      
            LuaDLL.lua_pushboolean(L,obj.hasBorder);            
            return 1;            
        }
        
        /// <summary>
        /// Read-only in the same way as hasBorder: only get_hasPadding is registered.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_hasPadding(IntPtr L)
        {            
			UISpriteData obj = Funcs.GetObj(L,1) as UISpriteData;
			if(obj==null)
			{
				LuaStatic.traceback(L,"nullobj call");
				LuaDLL.lua_error(L);				
				return 1;
			}                      
            LuaDLL.lua_pushboolean(L,obj.hasPadding);            
            return 1;            
        }
        
        /// <summary>
        /// Forwards slots 2 to 5 as four integers to UISpriteData.SetRect in argument order.
        /// Arguments 10, 20, 64, 32 after the object give arg0=10, arg1=20, arg2=64, arg3=32.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int SetRect(IntPtr L)
        {			
			UISpriteData obj = Funcs.GetObj(L,1) as UISpriteData;
			if(obj==null)
			{
				LuaStatic.traceback(L,"nullobj call");
				LuaDLL.lua_error(L);				
				return 1;
			}
                    
			// Each argument is read on its own with lua_tointeger, so missing trailing arguments
			// become 0; passing only three numbers leaves arg3 at 0.
			int arg0=0;
			arg0 = LuaDLL.lua_tointeger(L, 2);
            int arg1=0;
			arg1 = LuaDLL.lua_tointeger(L, 3);
            int arg2=0;
			arg2 = LuaDLL.lua_tointeger(L, 4);
            int arg3=0;
			arg3 = LuaDLL.lua_tointeger(L, 5);
            obj.SetRect(arg0,arg1,arg2,arg3);           
            return 0;
        }
        
        /// <summary>
        /// Same four-integer forwarding as SetRect, here into UISpriteData.SetPadding, with arg0 to
        /// arg3 in the Lua argument order after the object.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int SetPadding(IntPtr L)
        {			
			UISpriteData obj = Funcs.GetObj(L,1) as UISpriteData;
			if(obj==null)
			{
				LuaStatic.traceback(L,"nullobj call");
				LuaDLL.lua_error(L);				
				return 1;
			}
                    
			int arg0=0;
			arg0 = LuaDLL.lua_tointeger(L, 2);
            int arg1=0;
			arg1 = LuaDLL.lua_tointeger(L, 3);
            int arg2=0;
			arg2 = LuaDLL.lua_tointeger(L, 4);
            int arg3=0;
			arg3 = LuaDLL.lua_tointeger(L, 5);
            obj.SetPadding(arg0,arg1,arg2,arg3);           
            return 0;
        }
        
        /// <summary>
        /// Same four-integer forwarding as SetRect, into UISpriteData.SetBorder; missing values
        /// arrive as 0.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int SetBorder(IntPtr L)
        {			
			UISpriteData obj = Funcs.GetObj(L,1) as UISpriteData;
			if(obj==null)
			{
				LuaStatic.traceback(L,"nullobj call");
				LuaDLL.lua_error(L);				
				return 1;
			}
                    
			int arg0=0;
			arg0 = LuaDLL.lua_tointeger(L, 2);
            int arg1=0;
			arg1 = LuaDLL.lua_tointeger(L, 3);
            int arg2=0;
			arg2 = LuaDLL.lua_tointeger(L, 4);
            int arg3=0;
			arg3 = LuaDLL.lua_tointeger(L, 5);
            obj.SetBorder(arg0,arg1,arg2,arg3);           
            return 0;
        }
        
        /// <summary>
        /// Calls UISpriteData.CopyFrom on the object in slot 1 with the source taken from slot 2; a
        /// nil in slot 2 is passed on as null.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int CopyFrom(IntPtr L)
        {			
			UISpriteData obj = Funcs.GetObj(L,1) as UISpriteData;
			if(obj==null)
			{
				LuaStatic.traceback(L,"nullobj call");
				LuaDLL.lua_error(L);				
				return 1;
			}
                    
            UISpriteData arg0 = null;			
            // Nil is tested first, so it becomes null without calling Funcs.GetObj. Otherwise a
            // direct cast is used instead of as, so an object of another type throws
            // InvalidCastException rather than turning into null.
            if (!LuaDLL.lua_isnil(L,2))
            {
			    arg0 = (UISpriteData)Funcs.GetObj(L, 2);
            }
            else
            {
                arg0 = null;
            }
            obj.CopyFrom(arg0);           
            return 0;
        }
        
        /// <summary>
        /// Uses the same slot 2 handling as CopyFrom, nil to null and a direct cast otherwise, but
        /// forwards to UISpriteData.CopyBorderFrom.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int CopyBorderFrom(IntPtr L)
        {			
			UISpriteData obj = Funcs.GetObj(L,1) as UISpriteData;
			if(obj==null)
			{
				LuaStatic.traceback(L,"nullobj call");
				LuaDLL.lua_error(L);				
				return 1;
			}
                    
            UISpriteData arg0 = null;			
            if (!LuaDLL.lua_isnil(L,2))
            {
			    arg0 = (UISpriteData)Funcs.GetObj(L, 2);
            }
            else
            {
                arg0 = null;
            }
            obj.CopyBorderFrom(arg0);           
            return 0;
        }

        /// <summary>
        /// Lua-side constructor that reads no stack arguments. It creates a fresh UISpriteData and
        /// passes it to LuaStatic.addGameObject2Lua with the type name "UISpriteData"; returning 1
        /// makes the top stack value its single result.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int UISpriteData(IntPtr L)
        {            
			UISpriteData obj=new UISpriteData();                      
			LuaStatic.addGameObject2Lua(L,obj,"UISpriteData");
            return 1;
        }

		#endregion
		
		#region Methods
        /// <summary>
        /// Builds the method table and publishes it twice: directly as the global mtUISpriteData,
        /// and as the __index of a new table stored in the global mtpUISpriteData. The stack is
        /// balanced on return, since each push is consumed by a setfield or setglobal and the final
        /// pop removes the method table.
        /// </summary>
        public static void Register(IntPtr L)
        {
            // The method table stays at -1 between entries. Each push puts a function on top, so
            // the table is at -2 when lua_setfield stores and pops that function.
            LuaDLL.lua_newtable(L);
            // Each callback is wrapped in a new LuaCSFunction delegate and stored under a key
            // equal to its C# name, so Lua looks accessors up as get_x, set_x and so on.
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_name));
                  LuaDLL.lua_setfield(L, -2, "get_name");          
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_name));
                  LuaDLL.lua_setfield(L, -2, "set_name");            
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_x));
                  LuaDLL.lua_setfield(L, -2, "get_x");          
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_x));
                  LuaDLL.lua_setfield(L, -2, "set_x");            
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_y));
                  LuaDLL.lua_setfield(L, -2, "get_y");          
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_y));
                  LuaDLL.lua_setfield(L, -2, "set_y");            
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_width));
                  LuaDLL.lua_setfield(L, -2, "get_width");          
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_width));
                  LuaDLL.lua_setfield(L, -2, "set_width");            
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_height));
                  LuaDLL.lua_setfield(L, -2, "get_height");          
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_height));
                  LuaDLL.lua_setfield(L, -2, "set_height");            
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_borderLeft));
                  LuaDLL.lua_setfield(L, -2, "get_borderLeft");          
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_borderLeft));
                  LuaDLL.lua_setfield(L, -2, "set_borderLeft");            
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_borderRight));
                  LuaDLL.lua_setfield(L, -2, "get_borderRight");          
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_borderRight));
                  LuaDLL.lua_setfield(L, -2, "set_borderRight");            
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_borderTop));
                  LuaDLL.lua_setfield(L, -2, "get_borderTop");          
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_borderTop));
                  LuaDLL.lua_setfield(L, -2, "set_borderTop");            
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_borderBottom));
                  LuaDLL.lua_setfield(L, -2, "get_borderBottom");          
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_borderBottom));
                  LuaDLL.lua_setfield(L, -2, "set_borderBottom");            
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_paddingLeft));
                  LuaDLL.lua_setfield(L, -2, "get_paddingLeft");          
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_paddingLeft));
                  LuaDLL.lua_setfield(L, -2, "set_paddingLeft");            
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_paddingRight));
                  LuaDLL.lua_setfield(L, -2, "get_paddingRight");          
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_paddingRight));
                  LuaDLL.lua_setfield(L, -2, "set_paddingRight");            
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_paddingTop));
                  LuaDLL.lua_setfield(L, -2, "get_paddingTop");          
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_paddingTop));
                  LuaDLL.lua_setfield(L, -2, "set_paddingTop");            
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_paddingBottom));
                  LuaDLL.lua_setfield(L, -2, "get_paddingBottom");          
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_paddingBottom));
                  LuaDLL.lua_setfield(L, -2, "set_paddingBottom");            
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_hasBorder));
                  LuaDLL.lua_setfield(L, -2, "get_hasBorder");          
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_hasPadding));
                  LuaDLL.lua_setfield(L, -2, "get_hasPadding");          
            // Method entries also keep their C# names, including UISpriteData for the constructor,
            // so the constructor can be reached through the method table as well.
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(SetRect));
			      LuaDLL.lua_setfield(L, -2, "SetRect");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(SetPadding));
			      LuaDLL.lua_setfield(L, -2, "SetPadding");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(SetBorder));
			      LuaDLL.lua_setfield(L, -2, "SetBorder");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(CopyFrom));
			      LuaDLL.lua_setfield(L, -2, "CopyFrom");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(CopyBorderFrom));
			      LuaDLL.lua_setfield(L, -2, "CopyBorderFrom");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(UISpriteData));
			      LuaDLL.lua_setfield(L, -2, "UISpriteData");
            // The unbind entry points at LuaStatic.removeGameObjectFrameCache rather than at a
            // callback of this class.
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaStatic.removeGameObjectFrameCache));
                  LuaDLL.lua_setfield(L,-2,"unbind");

			// Duplicates the method table so lua_setglobal can consume the copy and leave the
			// original on the stack for the wrapper step.
			LuaDLL.lua_pushvalue(L,-1);
			LuaDLL.lua_setglobal(L,"mtUISpriteData");

			// The stack becomes [methods, wrapper]. Pushing -2 copies methods on top, and setfield
			// at -2 stores it as wrapper.__index, leaving [methods, wrapper].
			LuaDLL.lua_newtable(L);
			LuaDLL.lua_pushvalue(L,-2);
			LuaDLL.lua_setfield(L,-2,"__index");
			// Pops the wrapper into mtpUISpriteData, leaving only the method table for the pop
			// below.
			LuaDLL.lua_setglobal(L,"mtpUISpriteData");	

            LuaDLL.lua_pop(L, 1);
        }

        /// <summary>
        /// Creates the global UISpriteData table, giving it the name "UISpriteData" and
        /// LuaStatic.GameObjectGC as __gc, then passes it to the Lua function createcstable
        /// together with the method table and a fresh metatable. The Lua global createcstable must
        /// already exist.
        /// </summary>
        public static void SetMtLink(IntPtr L)
        {
            // If Register has not run yet, this pushes nil, and createcstable then receives nil in
            // place of the method table.
            LuaDLL.lua_getglobal(L, "mtUISpriteData");
            
            // The stack is now [methods, class]; the next four calls add the name and __gc fields
            // to the class table.
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushstring(L, "UISpriteData");
            LuaDLL.lua_setfield(L,-2,"name");
            // __gc takes effect for values whose metatable is this class table, routing their
            // collection to LuaStatic.GameObjectGC.
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaStatic.GameObjectGC));
            LuaDLL.lua_setfield(L, -2, "__gc");

            
            // A third empty table is pushed to become the class table's metatable, giving
            // [methods, class, meta].
            LuaDLL.lua_newtable(L);
            // After this push the stack is [methods, class, meta, createcstable]. Each pushvalue
            // -4 reaches one slot deeper relative to the growing top, copying methods, then class,
            // then meta, so the call receives (methods, class, meta).
            LuaDLL.lua_getglobal(L, "createcstable");
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pushvalue(L, -4);
            // Calls createcstable with those three arguments and requests zero results, which
            // leaves [methods, class, meta].
            LuaDLL.lua_pcall(L, 3, 0, 0);
            // Pops meta and installs it as the metatable of the class table at -2.
            LuaDLL.lua_setmetatable(L, -2);

            // Pops the class table into the global UISpriteData; the pop below then drops the
            // method table, so the stack ends where it started.
            LuaDLL.lua_setglobal(L, "UISpriteData");
            LuaDLL.lua_pop(L, 1);
        }
		#endregion
    }
}
