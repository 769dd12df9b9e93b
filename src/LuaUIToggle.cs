/*
 * Exposes the properties, static members and one static method of UIToggle to Lua as C callbacks
 * that take and return values on the Lua stack. Each instance accessor reads its target UIToggle
 * from stack slot 1 and raises a Lua error if that slot does not resolve to one. List-valued
 * members are copied in both directions between Lua arrays (keys 1..n) and the C# collection,
 * replacing the C# collection on every set. Register builds the method table and stores it as the
 * global mtUIToggle, plus a proxy mtpUIToggle whose __index points at it. SetMtLink must run after
 * Register, and after mtpUIWidgetContainer exists, to chain lookups to the parent table and
 * publish the global UIToggle.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using AOT;
using LuaInterface;
using Object = UnityEngine.Object;




namespace LuaInterface
{
    public class LuaUIToggle
    {
        /// <summary>
        /// Refers to the same dictionary object as LuaStatic.objs, not a copy; get_isnil looks
        /// entries up in it by the userdata pointer converted to a long.
        /// </summary>
        public static readonly Dictionary<long, object> objs = LuaStatic.objs;
		
		/// <summary>
		/// Getter: pushes the toggle's value as a Lua boolean and returns 1, the number of results
		/// left on the stack.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_value(IntPtr L)
        {
         // Slot 1 holds the Lua-side self object; the 'as' cast turns an unresolved object or one
         // of another type into null.
         UIToggle o = Funcs.GetObj(L,1) as UIToggle;
        if (o == null) {
            LuaStatic.traceback(L, "nullobj call");
            // Every instance accessor below uses this guard: it records a traceback labelled
            // "nullobj call" and raises a Lua error rather than touching a null target.
            LuaDLL.lua_error(L);
            return 1;
        }

        LuaDLL.lua_pushboolean(L, o.value);

        return 1;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_value(IntPtr L)
        {
         UIToggle o = Funcs.GetObj(L,1) as UIToggle;
        if (o == null) {
            LuaStatic.traceback(L, "nullobj call");
            LuaDLL.lua_error(L);
             return 1;
        }

            // lua_toboolean follows Lua truthiness: only nil and false give false, so passing the
            // number 0 sets the value to true.
            o.value = LuaDLL.lua_toboolean(L, 2);

        return 0;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_isChecked(IntPtr L)
        {
         UIToggle o = Funcs.GetObj(L,1) as UIToggle;
        if (o == null) {
            LuaStatic.traceback(L, "nullobj call");
            LuaDLL.lua_error(L);
            return 1;
        }

        LuaDLL.lua_pushboolean(L, o.isChecked);

        return 1;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_isChecked(IntPtr L)
        {
         UIToggle o = Funcs.GetObj(L,1) as UIToggle;
        if (o == null) {
            LuaStatic.traceback(L, "nullobj call");
            LuaDLL.lua_error(L);
             return 1;
        }

            o.isChecked = LuaDLL.lua_toboolean(L, 2);

        return 0;
        }
        /// <summary>
        /// Returns the static UIToggle.list as a new Lua array; null entries are still pushed
        /// through addGameObject2Lua, so positions stay aligned with the C# list.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_list(IntPtr L)
        {
        int count = 0;
        LuaDLL.lua_newtable(L);
  
        foreach (UIToggle item in UIToggle.list)
        {
            if (item == null)
            {
                LuaStatic.addGameObject2Lua(L, null, "");
            }
            else
            {
                LuaStatic.addGameObject2Lua(L, item, "UIToggle");
            }
            count = count + 1;
            // Stack trace for the first item: [t, obj] becomes [t, obj, 1], then lua_insert gives
            // [t, 1, obj], and lua_settable at -3 stores t[1] = obj and pops both, leaving only t
            // to return. This requires addGameObject2Lua to leave exactly one value.
            LuaDLL.lua_pushnumber(L, count);
            LuaDLL.lua_insert(L, -2);
            LuaDLL.lua_settable(L, -3);
        }

        return 1;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_list(IntPtr L)
        {
         
        // The static list is replaced before reading, so an empty Lua table leaves an empty list
        // rather than the previous contents.
        UIToggle.list = new BetterList<UIToggle>();

        // Reads the length of the table in slot 1; indices run 1..max to match Lua's 1-based
        // arrays.
        int max = LuaDLL.lua_objlen(L, 1);

        for (int i = 0; i < max; i++)
        {
            
                
            var val1 = default(UIToggle);
            LuaDLL.lua_pushinteger(L, i + 1);
            // Index -2 is the table only while it is the topmost argument, because the key was
            // just pushed above it.
            LuaDLL.lua_gettable(L, -2);
            if (!LuaDLL.lua_isnil(L, -1))
            {
                            val1 = (UIToggle)Funcs.GetObj(L, -1);
                            }
                            else
                            {
                                val1 = null;
                            }
            // Pops the fetched element so that -2 again refers to the table on the next iteration.
            LuaDLL.lua_pop(L, 1);
            UIToggle.list.Add(val1);
        }
  

        return 0;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_current(IntPtr L)
        {
         // UIToggle.current is static, so no self argument is read; a null current is pushed with
         // an empty type name.
         if(UIToggle.current==null) 
        {
            LuaStatic.addGameObject2Lua(L , null , "" );
        }
        else {

                LuaStatic.addGameObject2Lua(L , UIToggle.current , "UIToggle" );

        }

        return 1;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_current(IntPtr L)
        {
         // Static setter: the new value is in slot 1, not slot 2, because there is no self
         // argument.
         if (!LuaDLL.lua_isnil(L, 1))

            {

                            UIToggle.current = (UIToggle)Funcs.GetObj(L, 1);

            }

            else

            {

                UIToggle.current = null;

            }

        return 0;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_group(IntPtr L)
        {
         UIToggle o = Funcs.GetObj(L,1) as UIToggle;
        if (o == null) {
            LuaStatic.traceback(L, "nullobj call");
            LuaDLL.lua_error(L);
            return 1;
        }

        // Pushes the group number as a Lua integer.
        LuaDLL.lua_pushinteger(L, o.group);

        return 1;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_group(IntPtr L)
        {
         UIToggle o = Funcs.GetObj(L,1) as UIToggle;
        if (o == null) {
            LuaStatic.traceback(L, "nullobj call");
            LuaDLL.lua_error(L);
             return 1;
        }

            // lua_tointeger gives 0 for a value that is not a number or a numeric string, so a
            // non-numeric argument puts the toggle in group 0.
            o.group = LuaDLL.lua_tointeger(L, 2);

        return 0;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_activeSprite(IntPtr L)
        {
         UIToggle o = Funcs.GetObj(L,1) as UIToggle;
        if (o == null) {
            LuaStatic.traceback(L, "nullobj call");
            LuaDLL.lua_error(L);
            return 1;
        }

        if(o.activeSprite==null) 
        {
            LuaStatic.addGameObject2Lua(L , null , "" );
        }
        else {

                // The sprite is handed to Lua under the type name "UIWidget", the type of the
                // field, not its runtime type.
                LuaStatic.addGameObject2Lua(L , o.activeSprite , "UIWidget" );

        }

        return 1;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_activeSprite(IntPtr L)
        {
         UIToggle o = Funcs.GetObj(L,1) as UIToggle;
        if (o == null) {
            LuaStatic.traceback(L, "nullobj call");
           LuaDLL.lua_error(L);
            return 1;
        }

    // A nil argument clears the reference; anything else is resolved through Funcs.GetObj and cast
    // to UIWidget.
    if (!LuaDLL.lua_isnil(L, 2))



            {



                            o.activeSprite = (UIWidget)Funcs.GetObj(L, 2);



            }



            else



            {



                o.activeSprite = null;



            }

        return 0;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_activeAnimation(IntPtr L)
        {
         UIToggle o = Funcs.GetObj(L,1) as UIToggle;
        if (o == null) {
            LuaStatic.traceback(L, "nullobj call");
            LuaDLL.lua_error(L);
            return 1;
        }

        if(o.activeAnimation==null) 
        {
            LuaStatic.addGameObject2Lua(L , null , "" );
        }
        else {

                // Pushed to Lua under the type name "Animation".
                LuaStatic.addGameObject2Lua(L , o.activeAnimation , "Animation" );

        }

        return 1;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_activeAnimation(IntPtr L)
        {
         UIToggle o = Funcs.GetObj(L,1) as UIToggle;
        if (o == null) {
            LuaStatic.traceback(L, "nullobj call");
           LuaDLL.lua_error(L);
            return 1;
        }

    // Same pattern as set_activeSprite: nil clears, any other value is cast to Animation.
    if (!LuaDLL.lua_isnil(L, 2))



            {



                            o.activeAnimation = (Animation)Funcs.GetObj(L, 2);



            }



            else



            {



                o.activeAnimation = null;



            }

        return 0;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_startsActive(IntPtr L)
        {
         UIToggle o = Funcs.GetObj(L,1) as UIToggle;
        if (o == null) {
            LuaStatic.traceback(L, "nullobj call");
            LuaDLL.lua_error(L);
            return 1;
        }

        LuaDLL.lua_pushboolean(L, o.startsActive);

        return 1;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_startsActive(IntPtr L)
        {
         UIToggle o = Funcs.GetObj(L,1) as UIToggle;
        if (o == null) {
            LuaStatic.traceback(L, "nullobj call");
            LuaDLL.lua_error(L);
             return 1;
        }

            o.startsActive = LuaDLL.lua_toboolean(L, 2);

        return 0;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_instantTween(IntPtr L)
        {
         UIToggle o = Funcs.GetObj(L,1) as UIToggle;
        if (o == null) {
            LuaStatic.traceback(L, "nullobj call");
            LuaDLL.lua_error(L);
            return 1;
        }

        LuaDLL.lua_pushboolean(L, o.instantTween);

        return 1;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_instantTween(IntPtr L)
        {
         UIToggle o = Funcs.GetObj(L,1) as UIToggle;
        if (o == null) {
            LuaStatic.traceback(L, "nullobj call");
            LuaDLL.lua_error(L);
             return 1;
        }

            o.instantTween = LuaDLL.lua_toboolean(L, 2);

        return 0;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_optionCanBeNone(IntPtr L)
        {
         UIToggle o = Funcs.GetObj(L,1) as UIToggle;
        if (o == null) {
            LuaStatic.traceback(L, "nullobj call");
            LuaDLL.lua_error(L);
            return 1;
        }

        LuaDLL.lua_pushboolean(L, o.optionCanBeNone);

        return 1;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_optionCanBeNone(IntPtr L)
        {
         UIToggle o = Funcs.GetObj(L,1) as UIToggle;
        if (o == null) {
            LuaStatic.traceback(L, "nullobj call");
            LuaDLL.lua_error(L);
             return 1;
        }

            o.optionCanBeNone = LuaDLL.lua_toboolean(L, 2);

        return 0;
        }
        /// <summary>
        /// Returns a new Lua array built from the toggle's onChange list, using the same stack
        /// sequence as get_list.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_onChange(IntPtr L)
        {
         UIToggle o = Funcs.GetObj(L,1) as UIToggle;
        if (o == null) {
            LuaStatic.traceback(L, "nullobj call");
            LuaDLL.lua_error(L);
            return 1;
        }

        int count = 0;
        LuaDLL.lua_newtable(L);
  
        foreach (EventDelegate item in o.onChange)
        {
            if (item == null)
            {
                LuaStatic.addGameObject2Lua(L, null, "");
            }
            else
            {
                LuaStatic.addGameObject2Lua(L, item, "EventDelegate");
            }
            count = count + 1;
            LuaDLL.lua_pushnumber(L, count);
            LuaDLL.lua_insert(L, -2);
            LuaDLL.lua_settable(L, -3);
        }

        return 1;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_onChange(IntPtr L)
        {
         UIToggle o = Funcs.GetObj(L,1) as UIToggle;
        if (o == null) {
            LuaStatic.traceback(L, "nullobj call");
            LuaDLL.lua_error(L);
             return 1;
        }

        // A fresh List replaces onChange before filling, so the handlers previously on the list
        // are dropped, and an empty Lua table leaves none.
        o.onChange = new List<EventDelegate>();
        // The handler table is in slot 2, after self in slot 1.
        int maxonChange = LuaDLL.lua_objlen(L, 2);
        for (int i = 0; i < maxonChange; i++)
        {
            
                
            var val1 = default(EventDelegate);
            LuaDLL.lua_pushinteger(L, i + 1);
            // As in set_list, -2 names the handler table only while it is the top argument beneath
            // the pushed key.
            LuaDLL.lua_gettable(L, -2);
            if (!LuaDLL.lua_isnil(L, -1))
            {
                            val1 = (EventDelegate)Funcs.GetObj(L, -1);
                            }
                            else
                            {
                                val1 = null;
                            }
            LuaDLL.lua_pop(L, 1);
            o.onChange.Add(val1);
        }
 

        return 0;
        }
        /// <summary>
        /// Static call: slot 1 gives the group number, and an optional slot 2 string overrides the
        /// type name used when wrapping the result.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int GetActiveToggle(IntPtr L)
        {
            int level = 0;
           // A non-numeric level becomes 0 through lua_tointeger.
           level = LuaDLL.lua_tointeger(L, 1);

            
                        var ret = UIToggle.GetActiveToggle(level);

            // The default type name is the runtime type of the returned object, or an empty string
            // when there is no active toggle.
            string typeName = ret == null ? "" :ret.GetType().Name;
            // lua_isstring is also true for numbers, so a numeric second argument is converted and
            // used as the type name.
            if (LuaDLL.lua_isstring(L, 2))
            {
                typeName = LuaDLL.lua_tostring(L, 2);
            }
                if (ret == null)
                {
                    LuaStatic.addGameObject2Lua(L, null, "");
                }
                else
                {
                    LuaStatic.addGameObject2Lua(L, ret, typeName);
                }
                            return 1;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_isnil(IntPtr L)
        {
           IntPtr ptr = LuaDLL.lua_touserdata(L,1);
     
            UIToggle go = null;

            object obj = null;

            // The dictionary key is the userdata pointer widened to a 64-bit integer.
            if (objs.TryGetValue(ptr.ToInt64(), out obj))
            {

              go = (UIToggle)obj;
              LuaDLL.lua_pushboolean(L, go == null);        

            }
            else
            {

                                LuaDLL.lua_pushboolean(L, true);        

                          }

            return 1;
        }
        /// <summary>
        /// Builds one table mapping each Lua name to its callback, including get_isnil and an
        /// "unbind" entry that calls LuaStatic.removeGameObjectFrameCache.
        /// </summary>
        public static void Register(IntPtr L)
        {
                    LuaDLL.lua_newtable(L);
					LuaDLL.lua_pushstdcallcfunction(L, get_value);
            LuaDLL.lua_setfield(L, -2, "get_value");
					LuaDLL.lua_pushstdcallcfunction(L, set_value);
            LuaDLL.lua_setfield(L, -2, "set_value");
					LuaDLL.lua_pushstdcallcfunction(L, get_isChecked);
            LuaDLL.lua_setfield(L, -2, "get_isChecked");
					LuaDLL.lua_pushstdcallcfunction(L, set_isChecked);
            LuaDLL.lua_setfield(L, -2, "set_isChecked");
					LuaDLL.lua_pushstdcallcfunction(L, get_list);
            LuaDLL.lua_setfield(L, -2, "get_list");
					LuaDLL.lua_pushstdcallcfunction(L, set_list);
            LuaDLL.lua_setfield(L, -2, "set_list");
					LuaDLL.lua_pushstdcallcfunction(L, get_current);
            LuaDLL.lua_setfield(L, -2, "get_current");
					LuaDLL.lua_pushstdcallcfunction(L, set_current);
            LuaDLL.lua_setfield(L, -2, "set_current");
					LuaDLL.lua_pushstdcallcfunction(L, get_group);
            LuaDLL.lua_setfield(L, -2, "get_group");
					LuaDLL.lua_pushstdcallcfunction(L, set_group);
            LuaDLL.lua_setfield(L, -2, "set_group");
					LuaDLL.lua_pushstdcallcfunction(L, get_activeSprite);
            LuaDLL.lua_setfield(L, -2, "get_activeSprite");
					LuaDLL.lua_pushstdcallcfunction(L, set_activeSprite);
            LuaDLL.lua_setfield(L, -2, "set_activeSprite");
					LuaDLL.lua_pushstdcallcfunction(L, get_activeAnimation);
            LuaDLL.lua_setfield(L, -2, "get_activeAnimation");
					LuaDLL.lua_pushstdcallcfunction(L, set_activeAnimation);
            LuaDLL.lua_setfield(L, -2, "set_activeAnimation");
					LuaDLL.lua_pushstdcallcfunction(L, get_startsActive);
            LuaDLL.lua_setfield(L, -2, "get_startsActive");
					LuaDLL.lua_pushstdcallcfunction(L, set_startsActive);
            LuaDLL.lua_setfield(L, -2, "set_startsActive");
					LuaDLL.lua_pushstdcallcfunction(L, get_instantTween);
            LuaDLL.lua_setfield(L, -2, "get_instantTween");
					LuaDLL.lua_pushstdcallcfunction(L, set_instantTween);
            LuaDLL.lua_setfield(L, -2, "set_instantTween");
					LuaDLL.lua_pushstdcallcfunction(L, get_optionCanBeNone);
            LuaDLL.lua_setfield(L, -2, "get_optionCanBeNone");
					LuaDLL.lua_pushstdcallcfunction(L, set_optionCanBeNone);
            LuaDLL.lua_setfield(L, -2, "set_optionCanBeNone");
					LuaDLL.lua_pushstdcallcfunction(L, get_onChange);
            LuaDLL.lua_setfield(L, -2, "get_onChange");
					LuaDLL.lua_pushstdcallcfunction(L, set_onChange);
            LuaDLL.lua_setfield(L, -2, "set_onChange");
					LuaDLL.lua_pushstdcallcfunction(L, GetActiveToggle);
            LuaDLL.lua_setfield(L, -2, "GetActiveToggle");
				LuaDLL.lua_pushstdcallcfunction(L, get_isnil);
			LuaDLL.lua_setfield(L, -2, "get_isnil");
			LuaDLL.lua_pushstdcallcfunction(L, LuaStatic.removeGameObjectFrameCache);
			LuaDLL.lua_setfield(L, -2, "unbind");	
			// The copy is consumed by lua_setglobal, so the original method table stays on the
			// stack for the proxy step below.
			LuaDLL.lua_pushvalue(L, -1);
			LuaDLL.lua_setglobal(L, "mtUIToggle");
					
			
			// Creates the proxy table and sets its __index field to the method table, then stores
			// the proxy as the global mtpUIToggle. Another type's table can use mtpUIToggle as its
			// metatable and fall back to these methods.
			LuaDLL.lua_newtable(L);
			LuaDLL.lua_pushvalue(L, -2);
			LuaDLL.lua_setfield(L,-2,"__index");
			LuaDLL.lua_setglobal(L, "mtpUIToggle");
			
			
// Pops the method table so Register leaves the stack as it found it.
LuaDLL.lua_pop(L,1);
		}
		public static void SetMtLink(IntPtr L)
		{
			// Makes mtpUIWidgetContainer the metatable of mtUIToggle, so names missing from this
			// table are looked up through that proxy.
			LuaDLL.lua_getglobal(L,"mtUIToggle");
			LuaDLL.lua_getglobal(L,"mtpUIWidgetContainer");
			LuaDLL.lua_setmetatable(L,-2);
			
			// Second table: it holds the type name "UIToggle" and a __gc hook pointing at
			// LuaStatic.GameObjectGC.
			LuaDLL.lua_newtable(L);
LuaDLL.lua_pushstring(L,"UIToggle");
LuaDLL.lua_setfield(L,-2,"name");
LuaDLL.lua_pushstdcallcfunction(L,LuaStatic.GameObjectGC);
LuaDLL.lua_setfield(L,-2,"__gc");
LuaDLL.lua_newtable(L);
// Each pushvalue of -4 copies one of the three tables below the function. The stack becomes [mt,
// meta, cls, fn, mt, meta, cls], so createcstable receives (mtUIToggle, the name/__gc table, the
// new empty table). With zero results requested, the pcall leaves [mt, meta, cls] when it
// succeeds.
LuaDLL.lua_getglobal(L,"createcstable");
LuaDLL.lua_pushvalue(L,-4);
LuaDLL.lua_pushvalue(L,-4);
LuaDLL.lua_pushvalue(L,-4);
LuaDLL.lua_pcall(L, 3, 0, 0);
// Pops the table filled by createcstable and makes it the metatable of the name/__gc table, which
// is then popped and stored as the global UIToggle.
LuaDLL.lua_setmetatable(L,-2);
LuaDLL.lua_setglobal(L,"UIToggle");
			// Removes mtUIToggle, the last value this method pushed.
			LuaDLL.lua_pop(L,1);		
		}
	}
}
