/*
 * Exposes UnityEngine.Animation to Lua as a set of static C callbacks that each read a wrapped
 * Animation from Lua stack slot 1, take their other arguments from slot 2 onward, call the
 * matching Animation member, push any result and return how many values were pushed. Register
 * collects the callbacks into a table published as the global mtAnimation and builds mtpAnimation,
 * whose __index points at it. SetMtLink then chains mtAnimation to the global mtpBehaviour and
 * builds the global Animation table. SetMtLink reads the globals that Register and other setup
 * create, so Register must run first. get_isnil and State look wrapped objects up directly in the
 * shared objs dictionary that LuaStatic owns.
 */
using System;
using System.Collections.Generic;

namespace LuaInterface
{
    /// <summary>
    /// Holds no per-instance state; everything Lua reaches is static, so an instance built with the
    /// empty constructor has nothing to offer.
    /// </summary>
    public class LuaAnimation
    {
		public LuaAnimation()
       {
       }


	   
        /// <summary>
        /// Aliases LuaStatic.objs instead of copying it, so lookups here see the same entries that
        /// the rest of the binding layer adds and removes. Keys are userdata addresses widened to
        /// long.
        /// </summary>
        public static readonly Dictionary< long,object > objs = LuaStatic.objs; 
     
        /// <summary>
        /// Pushes the Animation's default clip. When the clip is null, it still pushes one value,
        /// built by addGameObject2Lua from null and an empty type name, rather than calling
        /// lua_pushnil.
        /// </summary>
        [MonoPInvokeCallback( typeof( LuaCSFunction ) )]
        public static int get_clip( System.IntPtr L )
        {
			// The "as" cast turns both a missing object and an object of some other type into
			// null, so either case takes the error branch below.
			UnityEngine.Animation o = Funcs.GetObj(L, 1) as UnityEngine.Animation;
			if (o == null)
			{
				// Records a traceback under the "nullobj call" message before raising. In standard
				// Lua, lua_error does not return, so the return that follows only keeps every path
				// yielding a count.
				LuaStatic.traceback(L,"nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			
                        // This null check keeps the "AnimationClip" type name from being attached
                        // to a missing clip.
                        if (o.clip == null)
                        {
                            LuaStatic.addGameObject2Lua(L, null, string.Empty);
                        }
                        else
                        {
			LuaStatic.addGameObject2Lua(L, o.clip, "AnimationClip");
                        }

			// The result count tells Lua that exactly one value was left on the stack.
			return 1;
        }
        /// <summary>
        /// Assigns the default clip from slot 2. An explicit Lua nil clears it. Any other value
        /// must be an AnimationClip, or the cast throws InvalidCastException.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_clip(System.IntPtr L)
        {
			UnityEngine.Animation o = Funcs.GetObj(L, 1) as UnityEngine.Animation;
			if (o == null)
			{
				LuaStatic.traceback(L,"nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}

			// The nil test comes first so that nil never reaches the cast below.
			if (!LuaDLL.lua_isnil(L, 2))
			{
				o.clip = (UnityEngine.AnimationClip)Funcs.GetObj(L, 2);
			}
			else
			{
				o.clip = null;
			}
                        // Setters push nothing, so they report zero results.
                        return 0;
        }
        /// <summary>
        /// Reads playAutomatically and pushes it as a Lua boolean.
        /// </summary>
        [MonoPInvokeCallback( typeof( LuaCSFunction ) )]
        public static int get_playAutomatically( System.IntPtr L )
        {
			UnityEngine.Animation o = Funcs.GetObj(L, 1) as UnityEngine.Animation;
			if (o == null)
			{
				LuaStatic.traceback(L,"nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			LuaDLL.lua_pushboolean(L,o.playAutomatically);
			return 1;
        }
        /// <summary>
        /// Writes playAutomatically from slot 2.
        /// </summary>
        [MonoPInvokeCallback( typeof( LuaCSFunction ) )]
        public static int set_playAutomatically( System.IntPtr L )
        {
			UnityEngine.Animation o = Funcs.GetObj(L, 1) as UnityEngine.Animation;
			if (o == null)
			{
				LuaStatic.traceback(L,"nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			// lua_toboolean follows Lua truthiness: nil, a missing argument and false give false,
			// and any other value, including the number 0, gives true.
			o.playAutomatically = LuaDLL.lua_toboolean(L,2);
                        return 0;
        }
        /// <summary>
        /// Enum properties cross to Lua as plain integers.
        /// </summary>
        [MonoPInvokeCallback( typeof( LuaCSFunction ) )]
        public static int get_wrapMode( System.IntPtr L )
        {
			UnityEngine.Animation o = Funcs.GetObj(L, 1) as UnityEngine.Animation;
			if (o == null)
			{
				LuaStatic.traceback(L,"nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			// Pushes the numeric value of the WrapMode. Lua code must compare it against the same
			// integer codes, not against names.
			LuaDLL.lua_pushinteger(L,(int) o.wrapMode);
			return 1;
        }
        [MonoPInvokeCallback( typeof( LuaCSFunction ) )]
        public static int set_wrapMode( System.IntPtr L )
        {
			UnityEngine.Animation o = Funcs.GetObj(L, 1) as UnityEngine.Animation;
			if (o == null)
			{
				LuaStatic.traceback(L,"nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			// Casting an integer to an enum does no range check, so a number that matches no
			// WrapMode member is stored as-is. A missing or non-numeric argument reads as 0.
			o.wrapMode =(UnityEngine.WrapMode) LuaDLL.lua_tointeger(L,2);
                        return 0;
        }
        /// <summary>
        /// Read-only in this binding: Register adds no set_isPlaying. IsPlaying further down takes
        /// a clip name instead.
        /// </summary>
        [MonoPInvokeCallback( typeof( LuaCSFunction ) )]
        public static int get_isPlaying( System.IntPtr L )
        {
			UnityEngine.Animation o = Funcs.GetObj(L, 1) as UnityEngine.Animation;
			if (o == null)
			{
				LuaStatic.traceback(L,"nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			LuaDLL.lua_pushboolean(L,o.isPlaying);
			return 1;
        }
        /// <summary>
        /// Reads animatePhysics.
        /// </summary>
        [MonoPInvokeCallback( typeof( LuaCSFunction ) )]
        public static int get_animatePhysics( System.IntPtr L )
        {
			UnityEngine.Animation o = Funcs.GetObj(L, 1) as UnityEngine.Animation;
			if (o == null)
			{
				LuaStatic.traceback(L,"nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			LuaDLL.lua_pushboolean(L,o.animatePhysics);
			return 1;
        }
        /// <summary>
        /// Writes animatePhysics using the same truthiness rule as set_playAutomatically.
        /// </summary>
        [MonoPInvokeCallback( typeof( LuaCSFunction ) )]
        public static int set_animatePhysics( System.IntPtr L )
        {
			UnityEngine.Animation o = Funcs.GetObj(L, 1) as UnityEngine.Animation;
			if (o == null)
			{
				LuaStatic.traceback(L,"nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			o.animatePhysics = LuaDLL.lua_toboolean(L,2);
                        return 0;
        }
        /// <summary>
        /// Reads animateOnlyIfVisible.
        /// </summary>
        [MonoPInvokeCallback( typeof( LuaCSFunction ) )]
        public static int get_animateOnlyIfVisible( System.IntPtr L )
        {
			UnityEngine.Animation o = Funcs.GetObj(L, 1) as UnityEngine.Animation;
			if (o == null)
			{
				LuaStatic.traceback(L,"nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			LuaDLL.lua_pushboolean(L,o.animateOnlyIfVisible);
			return 1;
        }
        /// <summary>
        /// Writes animateOnlyIfVisible from slot 2.
        /// </summary>
        [MonoPInvokeCallback( typeof( LuaCSFunction ) )]
        public static int set_animateOnlyIfVisible( System.IntPtr L )
        {
			UnityEngine.Animation o = Funcs.GetObj(L, 1) as UnityEngine.Animation;
			if (o == null)
			{
				LuaStatic.traceback(L,"nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			o.animateOnlyIfVisible = LuaDLL.lua_toboolean(L,2);
                        return 0;
        }
        /// <summary>
        /// Reads cullingType as its integer value.
        /// </summary>
        [MonoPInvokeCallback( typeof( LuaCSFunction ) )]
        public static int get_cullingType( System.IntPtr L )
        {
			UnityEngine.Animation o = Funcs.GetObj(L, 1) as UnityEngine.Animation;
			if (o == null)
			{
				LuaStatic.traceback(L,"nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			LuaDLL.lua_pushinteger(L,(int) o.cullingType);
			return 1;
        }
        /// <summary>
        /// Writes cullingType from an integer, with the same unchecked enum cast as set_wrapMode.
        /// </summary>
        [MonoPInvokeCallback( typeof( LuaCSFunction ) )]
        public static int set_cullingType( System.IntPtr L )
        {
			UnityEngine.Animation o = Funcs.GetObj(L, 1) as UnityEngine.Animation;
			if (o == null)
			{
				LuaStatic.traceback(L,"nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			o.cullingType =(UnityEngine.AnimationCullingType) LuaDLL.lua_tointeger(L,2);
                        return 0;
        }
        /// <summary>
        /// Bounds is a struct, so the value handed to addGameObject2Lua is a boxed snapshot.
        /// Changing it from Lua does not alter the Animation until set_localBounds is called with
        /// it.
        /// </summary>
        [MonoPInvokeCallback( typeof( LuaCSFunction ) )]
        public static int get_localBounds( System.IntPtr L )
        {
			UnityEngine.Animation o = Funcs.GetObj(L, 1) as UnityEngine.Animation;
			if (o == null)
			{
				LuaStatic.traceback(L,"nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			// Tagged "Bounds" so the Lua side can treat the wrapper as a Bounds.
			LuaStatic.addGameObject2Lua(L,o.localBounds,"Bounds");

			return 1;
        }
        /// <summary>
        /// Writes localBounds from slot 2. Nil resets it to the default Bounds, whose center and
        /// extents are all zero.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_localBounds(System.IntPtr L)
        {
			UnityEngine.Animation o = Funcs.GetObj(L, 1) as UnityEngine.Animation;
			if (o == null)
			{
				LuaStatic.traceback(L,"nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}

			if (!LuaDLL.lua_isnil(L, 2))
			{
				// An unboxing cast: the object stored for slot 2 must be exactly a boxed
				// UnityEngine.Bounds, or the cast throws InvalidCastException.
				o.localBounds =  (UnityEngine.Bounds)Funcs.GetObj(L, 2);
			}
			else
			{
				o.localBounds = default(UnityEngine.Bounds);
			}
                        return 0;
        }
        /// <summary>
        /// Stops every animation on the component and takes no argument beyond self.
        /// </summary>
        [MonoPInvokeCallback( typeof( LuaCSFunction ) )]
        public static int Stop( System.IntPtr L )
        {
			UnityEngine.Animation o = Funcs.GetObj(L, 1) as UnityEngine.Animation;
			if (o == null)
			{
				LuaStatic.traceback(L,"nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			o.Stop();
			return 0;
        }
        /// <summary>
        /// Stops only the state named by the string in slot 2.
        /// </summary>
        [MonoPInvokeCallback( typeof( LuaCSFunction ) )]
        public static int Stop_2( System.IntPtr L )
        {
			UnityEngine.Animation o = Funcs.GetObj(L, 1) as UnityEngine.Animation;
			if (o == null)
			{
				LuaStatic.traceback(L,"nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			string _name=null;
			_name=LuaDLL.lua_tostring(L,2);
			o.Stop(_name);
			return 0;
        }
        /// <summary>
        /// In this pair the numbering runs the other way from Stop: the unsuffixed Rewind takes a
        /// name from slot 2, and Rewind_2 takes none.
        /// </summary>
        [MonoPInvokeCallback( typeof( LuaCSFunction ) )]
        public static int Rewind( System.IntPtr L )
        {
			UnityEngine.Animation o = Funcs.GetObj(L, 1) as UnityEngine.Animation;
			if (o == null)
			{
				LuaStatic.traceback(L,"nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			string _name=null;
			_name=LuaDLL.lua_tostring(L,2);
			o.Rewind(_name);
			return 0;
        }
        /// <summary>
        /// Rewinds every animation on the component.
        /// </summary>
        [MonoPInvokeCallback( typeof( LuaCSFunction ) )]
        public static int Rewind_2( System.IntPtr L )
        {
			UnityEngine.Animation o = Funcs.GetObj(L, 1) as UnityEngine.Animation;
			if (o == null)
			{
				LuaStatic.traceback(L,"nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			o.Rewind();
			return 0;
        }
        /// <summary>
        /// Samples the current animation state at once, with no further arguments.
        /// </summary>
        [MonoPInvokeCallback( typeof( LuaCSFunction ) )]
        public static int Sample( System.IntPtr L )
        {
			UnityEngine.Animation o = Funcs.GetObj(L, 1) as UnityEngine.Animation;
			if (o == null)
			{
				LuaStatic.traceback(L,"nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			o.Sample();
			return 0;
        }
        /// <summary>
        /// Answers for one named clip from slot 2 and pushes the boolean, unlike get_isPlaying,
        /// which reports the whole component.
        /// </summary>
        [MonoPInvokeCallback( typeof( LuaCSFunction ) )]
        public static int IsPlaying( System.IntPtr L )
        {
			UnityEngine.Animation o = Funcs.GetObj(L, 1) as UnityEngine.Animation;
			if (o == null)
			{
				LuaStatic.traceback(L,"nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			string _name=null;
			_name=LuaDLL.lua_tostring(L,2);
			bool _r=o.IsPlaying(_name);
			LuaDLL.lua_pushboolean(L,_r);
			return 1;
        }
        /// <summary>
        /// Plays the default clip and pushes Unity's boolean result. Each Play variant is
        /// registered under its own name, so Lua picks the overload by name, not by argument types.
        /// </summary>
        [MonoPInvokeCallback( typeof( LuaCSFunction ) )]
        public static int Play( System.IntPtr L )
        {
			UnityEngine.Animation o = Funcs.GetObj(L, 1) as UnityEngine.Animation;
			if (o == null)
			{
				LuaStatic.traceback(L,"nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			bool _r=o.Play();
			LuaDLL.lua_pushboolean(L,_r);
			return 1;
        }
        /// <summary>
        /// Plays the default clip with a PlayMode taken from slot 2.
        /// </summary>
        [MonoPInvokeCallback( typeof( LuaCSFunction ) )]
        public static int Play_2( System.IntPtr L )
        {
			UnityEngine.Animation o = Funcs.GetObj(L, 1) as UnityEngine.Animation;
			if (o == null)
			{
				LuaStatic.traceback(L,"nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			UnityEngine.PlayMode _mode=UnityEngine.PlayMode.StopSameLayer;
			// The initializer above is always overwritten, so an absent or non-numeric slot 2
			// yields the PlayMode whose value is 0, not the initializer.
			_mode=(UnityEngine.PlayMode)LuaDLL.lua_tointeger(L,2);
			bool _r=o.Play(_mode);
			LuaDLL.lua_pushboolean(L,_r);
			return 1;
        }
        /// <summary>
        /// Argument order is clip name in slot 2, then PlayMode in slot 3.
        /// </summary>
        [MonoPInvokeCallback( typeof( LuaCSFunction ) )]
        public static int Play_3( System.IntPtr L )
        {
			UnityEngine.Animation o = Funcs.GetObj(L, 1) as UnityEngine.Animation;
			if (o == null)
			{
				LuaStatic.traceback(L,"nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			string _animation=null;
			_animation=LuaDLL.lua_tostring(L,2);
			UnityEngine.PlayMode _mode=UnityEngine.PlayMode.StopSameLayer;
			_mode=(UnityEngine.PlayMode)LuaDLL.lua_tointeger(L,3);
			bool _r=o.Play(_animation,_mode);
			LuaDLL.lua_pushboolean(L,_r);
			return 1;
        }
        /// <summary>
        /// Plays the clip named in slot 2 with Unity's default PlayMode.
        /// </summary>
        [MonoPInvokeCallback( typeof( LuaCSFunction ) )]
        public static int Play_4( System.IntPtr L )
        {
			UnityEngine.Animation o = Funcs.GetObj(L, 1) as UnityEngine.Animation;
			if (o == null)
			{
				LuaStatic.traceback(L,"nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			string _animation=null;
			_animation=LuaDLL.lua_tostring(L,2);
			bool _r=o.Play(_animation);
			LuaDLL.lua_pushboolean(L,_r);
			return 1;
        }
        /// <summary>
        /// Cross-fades to the named clip over a fade length (slot 3) with a PlayMode (slot 4). It
        /// returns nothing to Lua.
        /// </summary>
        [MonoPInvokeCallback( typeof( LuaCSFunction ) )]
        public static int CrossFade( System.IntPtr L )
        {
			UnityEngine.Animation o = Funcs.GetObj(L, 1) as UnityEngine.Animation;
			if (o == null)
			{
				LuaStatic.traceback(L,"nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			string _animation=null;
			_animation=LuaDLL.lua_tostring(L,2);
			float _fadeLength=0f;
			// The Lua number arrives as a double and is narrowed to float. For example, 0.3
			// becomes the nearest float, 0.300000012.
			_fadeLength=(float)LuaDLL.lua_tonumber(L,3);
			UnityEngine.PlayMode _mode=UnityEngine.PlayMode.StopSameLayer;
			_mode=(UnityEngine.PlayMode)LuaDLL.lua_tointeger(L,4);
			o.CrossFade(_animation,_fadeLength,_mode);
			return 0;
        }
        /// <summary>
        /// Same as CrossFade but leaves PlayMode to Unity's default.
        /// </summary>
        [MonoPInvokeCallback( typeof( LuaCSFunction ) )]
        public static int CrossFade_2( System.IntPtr L )
        {
			UnityEngine.Animation o = Funcs.GetObj(L, 1) as UnityEngine.Animation;
			if (o == null)
			{
				LuaStatic.traceback(L,"nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			string _animation=null;
			_animation=LuaDLL.lua_tostring(L,2);
			float _fadeLength=0f;
			_fadeLength=(float)LuaDLL.lua_tonumber(L,3);
			o.CrossFade(_animation,_fadeLength);
			return 0;
        }
        /// <summary>
        /// Cross-fades using only the clip name, so fade length and mode come from Unity's
        /// defaults.
        /// </summary>
        [MonoPInvokeCallback( typeof( LuaCSFunction ) )]
        public static int CrossFade_3( System.IntPtr L )
        {
			UnityEngine.Animation o = Funcs.GetObj(L, 1) as UnityEngine.Animation;
			if (o == null)
			{
				LuaStatic.traceback(L,"nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			string _animation=null;
			_animation=LuaDLL.lua_tostring(L,2);
			o.CrossFade(_animation);
			return 0;
        }
        /// <summary>
        /// Blends the named clip toward a target weight (slot 3) over a fade length (slot 4).
        /// </summary>
        [MonoPInvokeCallback( typeof( LuaCSFunction ) )]
        public static int Blend( System.IntPtr L )
        {
			UnityEngine.Animation o = Funcs.GetObj(L, 1) as UnityEngine.Animation;
			if (o == null)
			{
				LuaStatic.traceback(L,"nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			string _animation=null;
			_animation=LuaDLL.lua_tostring(L,2);
			float _targetWeight=0f;
			_targetWeight=(float)LuaDLL.lua_tonumber(L,3);
			float _fadeLength=0f;
			_fadeLength=(float)LuaDLL.lua_tonumber(L,4);
			o.Blend(_animation,_targetWeight,_fadeLength);
			return 0;
        }
        /// <summary>
        /// Blends toward a target weight with Unity's default fade length.
        /// </summary>
        [MonoPInvokeCallback( typeof( LuaCSFunction ) )]
        public static int Blend_2( System.IntPtr L )
        {
			UnityEngine.Animation o = Funcs.GetObj(L, 1) as UnityEngine.Animation;
			if (o == null)
			{
				LuaStatic.traceback(L,"nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			string _animation=null;
			_animation=LuaDLL.lua_tostring(L,2);
			float _targetWeight=0f;
			_targetWeight=(float)LuaDLL.lua_tonumber(L,3);
			o.Blend(_animation,_targetWeight);
			return 0;
        }
        /// <summary>
        /// Blends the named clip with Unity's default weight and fade length.
        /// </summary>
        [MonoPInvokeCallback( typeof( LuaCSFunction ) )]
        public static int Blend_3( System.IntPtr L )
        {
			UnityEngine.Animation o = Funcs.GetObj(L, 1) as UnityEngine.Animation;
			if (o == null)
			{
				LuaStatic.traceback(L,"nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			string _animation=null;
			_animation=LuaDLL.lua_tostring(L,2);
			o.Blend(_animation);
			return 0;
        }
        /// <summary>
        /// Queues a cross-fade and pushes the resulting AnimationState. Slots 2 to 5 are clip name,
        /// fade length, QueueMode and PlayMode. Slot 6 may give a type name for the Lua-side
        /// wrapper.
        /// </summary>
        [MonoPInvokeCallback( typeof( LuaCSFunction ) )]
        public static int CrossFadeQueued( System.IntPtr L )
        {
			UnityEngine.Animation o = Funcs.GetObj(L, 1) as UnityEngine.Animation;
			if (o == null)
			{
				LuaStatic.traceback(L,"nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			string _animation=null;
			_animation=LuaDLL.lua_tostring(L,2);
			float _fadeLength=0f;
			_fadeLength=(float)LuaDLL.lua_tonumber(L,3);
			UnityEngine.QueueMode _queue=UnityEngine.QueueMode.CompleteOthers;
			_queue=(UnityEngine.QueueMode)LuaDLL.lua_tointeger(L,4);
			UnityEngine.PlayMode _mode=UnityEngine.PlayMode.StopSameLayer;
			_mode=(UnityEngine.PlayMode)LuaDLL.lua_tointeger(L,5);
			UnityEngine.AnimationState _r=o.CrossFadeQueued(_animation,_fadeLength,_queue,_mode);
                        // The wrapper's type name defaults to the runtime type of the result, for
                        // example "AnimationState". A string one slot past the last real parameter
                        // overrides it.
                        string ret_name = ((_r == null) ? string.Empty : _r.GetType().Name);
                        // lua_isstring is also true for numbers, so a number in slot 6 is
                        // converted with lua_tostring and used as the type name.
                        if (LuaDLL.lua_isstring(L, 6))
                        {
                            ret_name = LuaDLL.lua_tostring(L, 6);
                        }
                        // A null state is still pushed as one value, built from null and an empty
                        // name, so Lua always gets exactly one result.
                        if (_r == null)
                        {
                            LuaStatic.addGameObject2Lua(L, null, string.Empty);
                        }
                        else
                        {
			LuaStatic.addGameObject2Lua(L,_r,ret_name);
                        }
			return 1;
        }
        /// <summary>
        /// Like CrossFadeQueued without a PlayMode, so the optional type-name override moves to
        /// slot 5.
        /// </summary>
        [MonoPInvokeCallback( typeof( LuaCSFunction ) )]
        public static int CrossFadeQueued_2( System.IntPtr L )
        {
			UnityEngine.Animation o = Funcs.GetObj(L, 1) as UnityEngine.Animation;
			if (o == null)
			{
				LuaStatic.traceback(L,"nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			string _animation=null;
			_animation=LuaDLL.lua_tostring(L,2);
			float _fadeLength=0f;
			_fadeLength=(float)LuaDLL.lua_tonumber(L,3);
			UnityEngine.QueueMode _queue=UnityEngine.QueueMode.CompleteOthers;
			_queue=(UnityEngine.QueueMode)LuaDLL.lua_tointeger(L,4);
			UnityEngine.AnimationState _r=o.CrossFadeQueued(_animation,_fadeLength,_queue);
                        string ret_name = ((_r == null) ? string.Empty : _r.GetType().Name);
                        if (LuaDLL.lua_isstring(L, 5))
                        {
                            ret_name = LuaDLL.lua_tostring(L, 5);
                        }
                        if (_r == null)
                        {
                            LuaStatic.addGameObject2Lua(L, null, string.Empty);
                        }
                        else
                        {
			LuaStatic.addGameObject2Lua(L,_r,ret_name);
                        }
			return 1;
        }
        /// <summary>
        /// Clip name and fade length only; the type-name override sits in slot 4.
        /// </summary>
        [MonoPInvokeCallback( typeof( LuaCSFunction ) )]
        public static int CrossFadeQueued_3( System.IntPtr L )
        {
			UnityEngine.Animation o = Funcs.GetObj(L, 1) as UnityEngine.Animation;
			if (o == null)
			{
				LuaStatic.traceback(L,"nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			string _animation=null;
			_animation=LuaDLL.lua_tostring(L,2);
			float _fadeLength=0f;
			_fadeLength=(float)LuaDLL.lua_tonumber(L,3);
			UnityEngine.AnimationState _r=o.CrossFadeQueued(_animation,_fadeLength);
                        string ret_name = ((_r == null) ? string.Empty : _r.GetType().Name);
                        if (LuaDLL.lua_isstring(L, 4))
                        {
                            ret_name = LuaDLL.lua_tostring(L, 4);
                        }
                        if (_r == null)
                        {
                            LuaStatic.addGameObject2Lua(L, null, string.Empty);
                        }
                        else
                        {
			LuaStatic.addGameObject2Lua(L,_r,ret_name);
                        }
			return 1;
        }
        /// <summary>
        /// Clip name only; the type-name override sits in slot 3.
        /// </summary>
        [MonoPInvokeCallback( typeof( LuaCSFunction ) )]
        public static int CrossFadeQueued_4( System.IntPtr L )
        {
			UnityEngine.Animation o = Funcs.GetObj(L, 1) as UnityEngine.Animation;
			if (o == null)
			{
				LuaStatic.traceback(L,"nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			string _animation=null;
			_animation=LuaDLL.lua_tostring(L,2);
			UnityEngine.AnimationState _r=o.CrossFadeQueued(_animation);
                        string ret_name = ((_r == null) ? string.Empty : _r.GetType().Name);
                        if (LuaDLL.lua_isstring(L, 3))
                        {
                            ret_name = LuaDLL.lua_tostring(L, 3);
                        }
                        if (_r == null)
                        {
                            LuaStatic.addGameObject2Lua(L, null, string.Empty);
                        }
                        else
                        {
			LuaStatic.addGameObject2Lua(L,_r,ret_name);
                        }
			return 1;
        }
        /// <summary>
        /// Queues the named clip with a QueueMode (slot 3) and PlayMode (slot 4) and pushes the new
        /// AnimationState. The optional wrapper type name is read from slot 5.
        /// </summary>
        [MonoPInvokeCallback( typeof( LuaCSFunction ) )]
        public static int PlayQueued( System.IntPtr L )
        {
			UnityEngine.Animation o = Funcs.GetObj(L, 1) as UnityEngine.Animation;
			if (o == null)
			{
				LuaStatic.traceback(L,"nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			string _animation=null;
			_animation=LuaDLL.lua_tostring(L,2);
			UnityEngine.QueueMode _queue=UnityEngine.QueueMode.CompleteOthers;
			_queue=(UnityEngine.QueueMode)LuaDLL.lua_tointeger(L,3);
			UnityEngine.PlayMode _mode=UnityEngine.PlayMode.StopSameLayer;
			_mode=(UnityEngine.PlayMode)LuaDLL.lua_tointeger(L,4);
			UnityEngine.AnimationState _r=o.PlayQueued(_animation,_queue,_mode);
                        string ret_name = ((_r == null) ? string.Empty : _r.GetType().Name);
                        // Slot 5 is one past the last real parameter, following the same rule as
                        // the cross-fade variants.
                        if (LuaDLL.lua_isstring(L, 5))
                        {
                            ret_name = LuaDLL.lua_tostring(L, 5);
                        }
                        if (_r == null)
                        {
                            LuaStatic.addGameObject2Lua(L, null, string.Empty);
                        }
                        else
                        {
			LuaStatic.addGameObject2Lua(L,_r,ret_name);
                        }
			return 1;
        }
        /// <summary>
        /// Queue mode only; the type-name override is in slot 4.
        /// </summary>
        [MonoPInvokeCallback( typeof( LuaCSFunction ) )]
        public static int PlayQueued_2( System.IntPtr L )
        {
			UnityEngine.Animation o = Funcs.GetObj(L, 1) as UnityEngine.Animation;
			if (o == null)
			{
				LuaStatic.traceback(L,"nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			string _animation=null;
			_animation=LuaDLL.lua_tostring(L,2);
			UnityEngine.QueueMode _queue=UnityEngine.QueueMode.CompleteOthers;
			_queue=(UnityEngine.QueueMode)LuaDLL.lua_tointeger(L,3);
			UnityEngine.AnimationState _r=o.PlayQueued(_animation,_queue);
                        string ret_name = ((_r == null) ? string.Empty : _r.GetType().Name);
                        if (LuaDLL.lua_isstring(L, 4))
                        {
                            ret_name = LuaDLL.lua_tostring(L, 4);
                        }
                        if (_r == null)
                        {
                            LuaStatic.addGameObject2Lua(L, null, string.Empty);
                        }
                        else
                        {
			LuaStatic.addGameObject2Lua(L,_r,ret_name);
                        }
			return 1;
        }
        /// <summary>
        /// Clip name only; the type-name override is in slot 3.
        /// </summary>
        [MonoPInvokeCallback( typeof( LuaCSFunction ) )]
        public static int PlayQueued_3( System.IntPtr L )
        {
			UnityEngine.Animation o = Funcs.GetObj(L, 1) as UnityEngine.Animation;
			if (o == null)
			{
				LuaStatic.traceback(L,"nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			string _animation=null;
			_animation=LuaDLL.lua_tostring(L,2);
			UnityEngine.AnimationState _r=o.PlayQueued(_animation);
                        string ret_name = ((_r == null) ? string.Empty : _r.GetType().Name);
                        if (LuaDLL.lua_isstring(L, 3))
                        {
                            ret_name = LuaDLL.lua_tostring(L, 3);
                        }
                        if (_r == null)
                        {
                            LuaStatic.addGameObject2Lua(L, null, string.Empty);
                        }
                        else
                        {
			LuaStatic.addGameObject2Lua(L,_r,ret_name);
                        }
			return 1;
        }
        /// <summary>
        /// Adds the clip from slot 2 under the name in slot 3. A Lua nil passes a null clip through
        /// to Unity.
        /// </summary>
        [MonoPInvokeCallback( typeof( LuaCSFunction ) )]
        public static int AddClip( System.IntPtr L )
        {
			UnityEngine.Animation o = Funcs.GetObj(L, 1) as UnityEngine.Animation;
			if (o == null)
			{
				LuaStatic.traceback(L,"nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			UnityEngine.AnimationClip _clip=null;
			// The nil test keeps a Lua nil away from the explicit AnimationClip cast, which would
			// otherwise be handed a value that is not a clip.
			if (!LuaDLL.lua_isnil(L, 2))
			{
				_clip=(UnityEngine.AnimationClip)Funcs.GetObj(L, 2);
			}
			else
			{
				_clip=null;
			}
			string _newName=null;
			_newName=LuaDLL.lua_tostring(L,3);
			o.AddClip(_clip,_newName);
			return 0;
        }
        /// <summary>
        /// Adds a frame range of a clip. Slots 4 and 5 are first and last frame, and slot 6 is the
        /// add-loop-frame flag, read by truthiness.
        /// </summary>
        [MonoPInvokeCallback( typeof( LuaCSFunction ) )]
        public static int AddClip_2( System.IntPtr L )
        {
			UnityEngine.Animation o = Funcs.GetObj(L, 1) as UnityEngine.Animation;
			if (o == null)
			{
				LuaStatic.traceback(L,"nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			UnityEngine.AnimationClip _clip=null;
			if (!LuaDLL.lua_isnil(L, 2))
			{
				_clip=(UnityEngine.AnimationClip)Funcs.GetObj(L, 2);
			}
			else
			{
				_clip=null;
			}
			string _newName=null;
			_newName=LuaDLL.lua_tostring(L,3);
			int _firstFrame=0;
			// lua_tointeger truncates to int. A missing frame argument reads as 0.
			_firstFrame=LuaDLL.lua_tointeger(L,4);
			int _lastFrame=0;
			_lastFrame=LuaDLL.lua_tointeger(L,5);
			bool _addLoopFrame= false;
			_addLoopFrame=LuaDLL.lua_toboolean(L,6);
			o.AddClip(_clip,_newName,_firstFrame,_lastFrame,_addLoopFrame);
			return 0;
        }
        /// <summary>
        /// Same as AddClip_2 but leaves the loop-frame flag to Unity's default.
        /// </summary>
        [MonoPInvokeCallback( typeof( LuaCSFunction ) )]
        public static int AddClip_3( System.IntPtr L )
        {
			UnityEngine.Animation o = Funcs.GetObj(L, 1) as UnityEngine.Animation;
			if (o == null)
			{
				LuaStatic.traceback(L,"nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			UnityEngine.AnimationClip _clip=null;
			if (!LuaDLL.lua_isnil(L, 2))
			{
				_clip=(UnityEngine.AnimationClip)Funcs.GetObj(L, 2);
			}
			else
			{
				_clip=null;
			}
			string _newName=null;
			_newName=LuaDLL.lua_tostring(L,3);
			int _firstFrame=0;
			_firstFrame=LuaDLL.lua_tointeger(L,4);
			int _lastFrame=0;
			_lastFrame=LuaDLL.lua_tointeger(L,5);
			o.AddClip(_clip,_newName,_firstFrame,_lastFrame);
			return 0;
        }
        /// <summary>
        /// Removes a clip given as an AnimationClip object in slot 2. RemoveClip_2 removes one by
        /// name.
        /// </summary>
        [MonoPInvokeCallback( typeof( LuaCSFunction ) )]
        public static int RemoveClip( System.IntPtr L )
        {
			UnityEngine.Animation o = Funcs.GetObj(L, 1) as UnityEngine.Animation;
			if (o == null)
			{
				LuaStatic.traceback(L,"nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			UnityEngine.AnimationClip _clip=null;
			if (!LuaDLL.lua_isnil(L, 2))
			{
				_clip=(UnityEngine.AnimationClip)Funcs.GetObj(L, 2);
			}
			else
			{
				_clip=null;
			}
			o.RemoveClip(_clip);
			return 0;
        }
        /// <summary>
        /// Removes a clip by the name string in slot 2.
        /// </summary>
        [MonoPInvokeCallback( typeof( LuaCSFunction ) )]
        public static int RemoveClip_2( System.IntPtr L )
        {
			UnityEngine.Animation o = Funcs.GetObj(L, 1) as UnityEngine.Animation;
			if (o == null)
			{
				LuaStatic.traceback(L,"nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			string _clipName=null;
			_clipName=LuaDLL.lua_tostring(L,2);
			o.RemoveClip(_clipName);
			return 0;
        }
        /// <summary>
        /// Pushes the number of clips on the component as a Lua integer.
        /// </summary>
        [MonoPInvokeCallback( typeof( LuaCSFunction ) )]
        public static int GetClipCount( System.IntPtr L )
        {
			UnityEngine.Animation o = Funcs.GetObj(L, 1) as UnityEngine.Animation;
			if (o == null)
			{
				LuaStatic.traceback(L,"nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			int _r=o.GetClipCount();
			LuaDLL.lua_pushinteger(L,_r);
			return 1;
        }
        /// <summary>
        /// Takes an AnimationPlayMode, a different enum from the PlayMode that Play_2 reads, so the
        /// integer in slot 2 is read against that enum's values.
        /// </summary>
        [MonoPInvokeCallback( typeof( LuaCSFunction ) )]
        public static int Play_5( System.IntPtr L )
        {
			UnityEngine.Animation o = Funcs.GetObj(L, 1) as UnityEngine.Animation;
			if (o == null)
			{
				LuaStatic.traceback(L,"nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			UnityEngine.AnimationPlayMode _mode=UnityEngine.AnimationPlayMode.Stop;
			_mode=(UnityEngine.AnimationPlayMode)LuaDLL.lua_tointeger(L,2);
			bool _r=o.Play(_mode);
			LuaDLL.lua_pushboolean(L,_r);
			return 1;
        }
        /// <summary>
        /// Clip name in slot 2 and AnimationPlayMode in slot 3.
        /// </summary>
        [MonoPInvokeCallback( typeof( LuaCSFunction ) )]
        public static int Play_6( System.IntPtr L )
        {
			UnityEngine.Animation o = Funcs.GetObj(L, 1) as UnityEngine.Animation;
			if (o == null)
			{
				LuaStatic.traceback(L,"nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			string _animation=null;
			_animation=LuaDLL.lua_tostring(L,2);
			UnityEngine.AnimationPlayMode _mode=UnityEngine.AnimationPlayMode.Stop;
			_mode=(UnityEngine.AnimationPlayMode)LuaDLL.lua_tointeger(L,3);
			bool _r=o.Play(_animation,_mode);
			LuaDLL.lua_pushboolean(L,_r);
			return 1;
        }
        /// <summary>
        /// Synchronizes the playback speeds of the layer number given in slot 2.
        /// </summary>
        [MonoPInvokeCallback( typeof( LuaCSFunction ) )]
        public static int SyncLayer( System.IntPtr L )
        {
			UnityEngine.Animation o = Funcs.GetObj(L, 1) as UnityEngine.Animation;
			if (o == null)
			{
				LuaStatic.traceback(L,"nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			int _layer=0;
			_layer=LuaDLL.lua_tointeger(L,2);
			o.SyncLayer(_layer);
			return 0;
        }
        /// <summary>
        /// Pushes the component's IEnumerator as a wrapped object. Slot 2 may override the
        /// wrapper's type name, which otherwise is the enumerator's runtime type name.
        /// </summary>
        [MonoPInvokeCallback( typeof( LuaCSFunction ) )]
        public static int GetEnumerator( System.IntPtr L )
        {
			UnityEngine.Animation o = Funcs.GetObj(L, 1) as UnityEngine.Animation;
			if (o == null)
			{
				LuaStatic.traceback(L,"nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			System.Collections.IEnumerator _r=o.GetEnumerator();
                        string ret_name = ((_r == null) ? string.Empty : _r.GetType().Name);
                        // This is the first free slot, because the enumerator call takes no
                        // arguments.
                        if (LuaDLL.lua_isstring(L, 2))
                        {
                            ret_name = LuaDLL.lua_tostring(L, 2);
                        }
                        if (_r == null)
                        {
                            LuaStatic.addGameObject2Lua(L, null, string.Empty);
                        }
                        else
                        {
			LuaStatic.addGameObject2Lua(L,_r,ret_name);
                        }
			return 1;
        }
        /// <summary>
        /// Looks up a clip by the name in slot 2 and pushes it. Slot 3 may override the wrapper
        /// type name.
        /// </summary>
        [MonoPInvokeCallback( typeof( LuaCSFunction ) )]
        public static int GetClip( System.IntPtr L )
        {
			UnityEngine.Animation o = Funcs.GetObj(L, 1) as UnityEngine.Animation;
			if (o == null)
			{
				LuaStatic.traceback(L,"nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			string _name=null;
			_name=LuaDLL.lua_tostring(L,2);
			UnityEngine.AnimationClip _r=o.GetClip(_name);
                        string ret_name = ((_r == null) ? string.Empty : _r.GetType().Name);
                        // With a name in slot 2, the optional override moves to slot 3.
                        if (LuaDLL.lua_isstring(L, 3))
                        {
                            ret_name = LuaDLL.lua_tostring(L, 3);
                        }
                        if (_r == null)
                        {
                            LuaStatic.addGameObject2Lua(L, null, string.Empty);
                        }
                        else
                        {
			LuaStatic.addGameObject2Lua(L,_r,ret_name);
                        }
			return 1;
        }
	
	
        /// <summary>
        /// Reports whether the wrapped Animation is gone, without going through Funcs.GetObj, so it
        /// never raises the "nullobj call" error.
        /// </summary>
        [MonoPInvokeCallback( typeof( LuaCSFunction ) )]
        public static int get_isnil( System.IntPtr L )
        {
			// The userdata address in slot 1 is the key used in objs.
			System.IntPtr p = LuaDLL.lua_touserdata(L, 1);
			UnityEngine.Animation o = null;
            object oself = null;
            // An address with no entry counts as nil, so true is pushed in the else branch.
            if (objs.TryGetValue(p.ToInt64(), out oself))
			{
				// A direct cast, not "as": an entry of another type throws InvalidCastException
				// here, and there is no try block in this method.
				o = (UnityEngine.Animation)oself;
				// o is typed as a UnityEngine.Object subtype, so == uses Unity's overloaded
				// equality. It is also true for a destroyed component whose managed object still
				// exists.
				LuaDLL.lua_pushboolean(L,o==null);
			}
			else
			{
				LuaDLL.lua_pushboolean(L, true);
			}
			return 1;
        }
        

        /// <summary>
        /// Builds the method table on the Lua stack, stores it as the global mtAnimation, then
        /// builds mtpAnimation with __index set to it. The stack is left as it was found.
        /// </summary>
        public static void Register( System.IntPtr L )
        {
            // Every lua_setfield below uses index -2 because the function just pushed sits at -1
            // and this table directly under it. The setfield pops the function.
            LuaDLL.lua_newtable(L);
    
            // Each callback is wrapped in a new LuaCSFunction delegate and then stored under its
            // C# name, suffixed overloads included.
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_clip));
            LuaDLL.lua_setfield(L, -2, "get_clip");
    
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_clip));
            LuaDLL.lua_setfield(L, -2, "set_clip");
    
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_playAutomatically));
            LuaDLL.lua_setfield(L, -2, "get_playAutomatically");
    
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_playAutomatically));
            LuaDLL.lua_setfield(L, -2, "set_playAutomatically");
    
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_wrapMode));
            LuaDLL.lua_setfield(L, -2, "get_wrapMode");
    
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_wrapMode));
            LuaDLL.lua_setfield(L, -2, "set_wrapMode");
    
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_isPlaying));
            LuaDLL.lua_setfield(L, -2, "get_isPlaying");
    
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_animatePhysics));
            LuaDLL.lua_setfield(L, -2, "get_animatePhysics");
    
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_animatePhysics));
            LuaDLL.lua_setfield(L, -2, "set_animatePhysics");
    
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_animateOnlyIfVisible));
            LuaDLL.lua_setfield(L, -2, "get_animateOnlyIfVisible");
    
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_animateOnlyIfVisible));
            LuaDLL.lua_setfield(L, -2, "set_animateOnlyIfVisible");
    
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_cullingType));
            LuaDLL.lua_setfield(L, -2, "get_cullingType");
    
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_cullingType));
            LuaDLL.lua_setfield(L, -2, "set_cullingType");
    
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_localBounds));
            LuaDLL.lua_setfield(L, -2, "get_localBounds");
    
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_localBounds));
            LuaDLL.lua_setfield(L, -2, "set_localBounds");
    
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(Stop));
            LuaDLL.lua_setfield(L, -2, "Stop");
    
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(Stop_2));
            LuaDLL.lua_setfield(L, -2, "Stop_2");
    
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(Rewind));
            LuaDLL.lua_setfield(L, -2, "Rewind");
    
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(Rewind_2));
            LuaDLL.lua_setfield(L, -2, "Rewind_2");
    
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(Sample));
            LuaDLL.lua_setfield(L, -2, "Sample");
    
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(IsPlaying));
            LuaDLL.lua_setfield(L, -2, "IsPlaying");
    
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(Play));
            LuaDLL.lua_setfield(L, -2, "Play");
    
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(Play_2));
            LuaDLL.lua_setfield(L, -2, "Play_2");
    
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(Play_3));
            LuaDLL.lua_setfield(L, -2, "Play_3");
    
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(Play_4));
            LuaDLL.lua_setfield(L, -2, "Play_4");
    
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(CrossFade));
            LuaDLL.lua_setfield(L, -2, "CrossFade");
    
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(CrossFade_2));
            LuaDLL.lua_setfield(L, -2, "CrossFade_2");
    
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(CrossFade_3));
            LuaDLL.lua_setfield(L, -2, "CrossFade_3");
    
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(Blend));
            LuaDLL.lua_setfield(L, -2, "Blend");
    
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(Blend_2));
            LuaDLL.lua_setfield(L, -2, "Blend_2");
    
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(Blend_3));
            LuaDLL.lua_setfield(L, -2, "Blend_3");
    
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(CrossFadeQueued));
            LuaDLL.lua_setfield(L, -2, "CrossFadeQueued");
    
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(CrossFadeQueued_2));
            LuaDLL.lua_setfield(L, -2, "CrossFadeQueued_2");
    
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(CrossFadeQueued_3));
            LuaDLL.lua_setfield(L, -2, "CrossFadeQueued_3");
    
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(CrossFadeQueued_4));
            LuaDLL.lua_setfield(L, -2, "CrossFadeQueued_4");
    
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(PlayQueued));
            LuaDLL.lua_setfield(L, -2, "PlayQueued");
    
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(PlayQueued_2));
            LuaDLL.lua_setfield(L, -2, "PlayQueued_2");
    
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(PlayQueued_3));
            LuaDLL.lua_setfield(L, -2, "PlayQueued_3");
    
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(AddClip));
            LuaDLL.lua_setfield(L, -2, "AddClip");
    
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(AddClip_2));
            LuaDLL.lua_setfield(L, -2, "AddClip_2");
    
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(AddClip_3));
            LuaDLL.lua_setfield(L, -2, "AddClip_3");
    
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(RemoveClip));
            LuaDLL.lua_setfield(L, -2, "RemoveClip");
    
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(RemoveClip_2));
            LuaDLL.lua_setfield(L, -2, "RemoveClip_2");
    
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(GetClipCount));
            LuaDLL.lua_setfield(L, -2, "GetClipCount");
    
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(Play_5));
            LuaDLL.lua_setfield(L, -2, "Play_5");
    
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(Play_6));
            LuaDLL.lua_setfield(L, -2, "Play_6");
    
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(SyncLayer));
            LuaDLL.lua_setfield(L, -2, "SyncLayer");
    
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(GetEnumerator));
            LuaDLL.lua_setfield(L, -2, "GetEnumerator");
    
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(GetClip));
            LuaDLL.lua_setfield(L, -2, "GetClip");
                // Registered alongside the Animation methods so Lua can check for a destroyed
                // component before calling anything that would raise "nullobj call".
                LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_isnil));
                LuaDLL.lua_setfield(L, -2, "get_isnil");
            // The "unbind" entry points at a LuaStatic routine rather than one defined in this
            // class.
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaStatic.removeGameObjectFrameCache));
            LuaDLL.lua_setfield(L, -2, "unbind");
            
            // State gives Lua access to the named AnimationState lookup.
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(State));
            LuaDLL.lua_setfield(L,-2,"State");
            // The table is duplicated because lua_setglobal pops its value. The copy becomes
            // mtAnimation, and the original stays on the stack for the __index link.
            LuaDLL.lua_pushvalue(L,-1);
            LuaDLL.lua_setglobal(L,"mtAnimation");
            
            // New table T with T.__index = mtAnimation. After setfield pops the copy, T is at -1,
            // and setglobal stores it as mtpAnimation and pops it.
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushvalue(L, -2);
            LuaDLL.lua_setfield(L, -2, "__index");
            LuaDLL.lua_setglobal(L, "mtpAnimation");
            // Pops the original mtAnimation, so the stack returns to its starting depth.
            LuaDLL.lua_pop(L, 1);
        }

        /// <summary>
        /// Links the tables that Register made into the inheritance chain and creates the global
        /// Animation table. It needs the globals mtAnimation, mtpBehaviour and createcstable to
        /// exist beforehand.
        /// </summary>
        public static void SetMtLink(System.IntPtr L)
        {
            // Gives mtAnimation the table mtpBehaviour as its metatable, so lookups missing from
            // mtAnimation fall through to mtpBehaviour. After this, only mtAnimation stays on the
            // stack.
            LuaDLL.lua_getglobal( L,"mtAnimation");LuaDLL.lua_getglobal( L,"mtpBehaviour");LuaDLL.lua_setmetatable(L,-2);
                    // Builds the table that becomes the global Animation, with a name field and a
                    // __gc handler from LuaStatic.
                    LuaDLL.lua_newtable( L );
                    LuaDLL.lua_pushstring( L , "Animation");
                    LuaDLL.lua_setfield( L, -2, "name" );
                    LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaStatic.GameObjectGC));
                    LuaDLL.lua_setfield(L, -2, "__gc");
            
                    // Stack trace from here: [mtAnimation, T1, T2], then createcstable is pushed.
                    // Each pushvalue(-4) copies, in turn, mtAnimation, T1 and T2, because every
                    // push shifts the next target under index -4.
                    LuaDLL.lua_newtable(L);
                    LuaDLL.lua_getglobal(L, "createcstable");
                    LuaDLL.lua_pushvalue(L,-4);
                    LuaDLL.lua_pushvalue(L,-4);
                    LuaDLL.lua_pushvalue(L,-4);
                    // The call takes the three copies as arguments and discards any results,
                    // leaving [mtAnimation, T1, T2].
                    LuaDLL.lua_pcall(L, 3, 0, 0);
                    // Makes T2 the metatable of T1 and pops T2, leaving [mtAnimation, T1].
                    LuaDLL.lua_setmetatable(L,-2);
                    // Publishes T1 as the global Animation. The final pop removes mtAnimation and
                    // restores the stack depth.
                    LuaDLL.lua_setglobal(L,"Animation");
                    LuaDLL.lua_pop(L, 1);
        }
        
        /// <summary>
        /// Returns the AnimationState that the Animation indexer gives for the name in slot 2, or
        /// pushes nil when there is none. Unlike the other callbacks, it turns any exception into a
        /// Lua error.
        /// </summary>
        [MonoPInvokeCallback( typeof( LuaCSFunction ) )]
        public static int State( System.IntPtr L )
        {
            // The try block is needed because both the indexer and a null component below can
            // throw. An escaping managed exception would otherwise cross back into native Lua.
            try
            {
	            System.IntPtr p = LuaDLL.lua_touserdata(L, 1);
	            object oself = null;
                UnityEngine.Animation o = null;
                // If the entry is not an Animation, the "as" cast leaves o null. The indexer below
                // then throws NullReferenceException, which the catch reports through traceback.
                if (objs.TryGetValue(p.ToInt64(), out oself))
                {
                    o = objs[p.ToInt64()] as UnityEngine.Animation;
                }
		        else
		        {
		    	    // An unknown userdata address is raised as a Lua error with a traceback, not
		    	    // reported as nil.
		    	    LuaStatic.traceback(L,"Lua traceback:");
				    LuaDLL.lua_error(L);
				    return 1;
		        }
				string _name = null;				
				_name = LuaDLL.lua_tostring(L, 2);				
                // Uses the Animation indexer, so a name with no state gives null and leads to nil
                // in Lua.
                UnityEngine.AnimationState _r = o[_name];
                if (_r == null)
                {
                     LuaDLL.lua_pushnil(L);
                }
                else
                {
			        // Pushed with the fixed type name "AnimationState" rather than a runtime type
			        // name or a caller-supplied one.
			        LuaStatic.addGameObject2Lua(L, _r, "AnimationState");
                }
			    return 1;
            }catch(Exception exceptionInfo)
            {
                // The full exception text, stack included, becomes the traceback message before
                // lua_error raises it.
                string strError = exceptionInfo.ToString();
		        LuaStatic.traceback(L,strError);
		        LuaDLL.lua_error(L);
                return 1;
            }
        }
  
  
    }
}
