/*
 * Exposes UnityEngine.GameObject, and many members of its Transform, to Lua as static callbacks.
 * Each callback reads its arguments from the Lua stack, calls into Unity, pushes any results and
 * returns how many values it left. The earlier callbacks find the receiver through Funcs.GetObj;
 * the later ones look up the userdata address at stack index 1 in the shared objs map. Register
 * fills one method table, publishes it as the global mtGameObject and wraps it as the __index of a
 * metatable published as mtpGameObject. SetMtLink reads those globals, so it must run after
 * Register.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
namespace LuaInterface
{
    /// <summary>
    /// Holds only static members. Each callback receives the lua_State pointer and works purely
    /// through the stack, so the class keeps no state of its own beyond the objs reference below.
    /// </summary>
    public class LuaGameObject
    {
        /// <summary>
        /// The same dictionary instance as LuaStatic.objs. It is keyed by a Lua userdata's address
        /// taken as a 64-bit integer and holds the managed object behind that userdata. readonly
        /// fixes only the reference: the setters below write entries back, and any change made
        /// through LuaStatic.objs shows up here as well. A lookup miss means the Lua value at that
        /// index is not a userdata this map knows.
        /// </summary>
        public static readonly Dictionary<long, object> objs = LuaStatic.objs;
        /// <summary>
        /// MonoPInvokeCallback marks a static method that native Lua calls through a delegate;
        /// ahead-of-time compiled Mono and IL2CPP builds need it for such reverse calls.
        /// activeInHierarchy is true only when this object and every parent above it are active.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_activeInHierarchy(IntPtr L)
        {
            // UnityEngine.GameObject
            UnityEngine.GameObject obj1 = Funcs.GetObj(L, 1) as UnityEngine.GameObject;
            // Unity's overloaded == catches both a plain C# null, from a failed "as" cast or an
            // unknown argument, and a GameObject whose native side has been destroyed while the
            // managed reference is still alive.
            if (obj1 == null)
            {
                // On a missing or destroyed receiver, the message goes to LuaStatic.traceback and
                // lua_error raises a Lua error. The return after it just gives the C# method the
                // value its signature needs. The same three lines open every callback in this
                // first group.
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // get activeInHierarchy
            LuaDLL.lua_pushboolean(L, obj1.activeInHierarchy);
            // A single boolean is left on the stack, so the count is 1 and the Lua caller receives
            // that value as the property read.
            return 1;
        }
        /// <summary>
        /// activeSelf is the object's own flag as last set by SetActive. For example, a child set
        /// active under an inactive parent reads activeSelf true but activeInHierarchy false.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_activeSelf(IntPtr L)
        {
            // UnityEngine.GameObject
            UnityEngine.GameObject obj1 = Funcs.GetObj(L, 1) as UnityEngine.GameObject;
            if (obj1 == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // get activeSelf
            LuaDLL.lua_pushboolean(L, obj1.activeSelf);
            return 1;
        }

        /// <summary>
        /// This getter and the component getters after it share one shape. Each resolves the
        /// receiver and reads a component shortcut property. It then pushes either the component
        /// with a fixed Lua type name or, when Unity's == reports the component missing, a null
        /// with an empty type name.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_animation(IntPtr L)
        {
            // UnityEngine.GameObject
            UnityEngine.GameObject obj1 = Funcs.GetObj(L, 1) as UnityEngine.GameObject;
            if (obj1 == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // get animation
            if (obj1.animation == null)
            {
                // A missing component still yields exactly one result, because addGameObject2Lua
                // is handed null and string.Empty, so the callback returns 1 on both branches.
                LuaStatic.addGameObject2Lua(L, null, string.Empty);
            }
            else
            {
                // The literal is the Lua type name passed to addGameObject2Lua along with the
                // component. Each of these getters passes the class name of the shortcut's
                // declared type.
                LuaStatic.addGameObject2Lua(L, obj1.animation, "Animation");
            }
            return 1;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_audio(IntPtr L)
        {
            // UnityEngine.GameObject
            UnityEngine.GameObject obj1 = Funcs.GetObj(L, 1) as UnityEngine.GameObject;
            if (obj1 == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // get audio
            if (obj1.audio == null)
            {
                LuaStatic.addGameObject2Lua(L, null, string.Empty);
            }
            else
            {
                // The audio shortcut is typed as AudioSource, so that class name is passed rather
                // than the property name.
                LuaStatic.addGameObject2Lua(L, obj1.audio, "AudioSource");
            }
            return 1;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_camera(IntPtr L)
        {
            // UnityEngine.GameObject
            UnityEngine.GameObject obj1 = Funcs.GetObj(L, 1) as UnityEngine.GameObject;
            if (obj1 == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // get camera
            if (obj1.camera == null)
            {
                LuaStatic.addGameObject2Lua(L, null, string.Empty);
            }
            else
            {
                LuaStatic.addGameObject2Lua(L, obj1.camera, "Camera");
            }
            return 1;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_collider(IntPtr L)
        {
            // UnityEngine.GameObject
            UnityEngine.GameObject obj1 = Funcs.GetObj(L, 1) as UnityEngine.GameObject;
            if (obj1 == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // get collider
            if (obj1.collider == null)
            {
                LuaStatic.addGameObject2Lua(L, null, string.Empty);
            }
            else
            {
                // The value is tagged with the declared type "Collider" even when the actual
                // component is a subclass such as BoxCollider, so Lua sees it under the base name.
                LuaStatic.addGameObject2Lua(L, obj1.collider, "Collider");
            }
            return 1;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_collider2D(IntPtr L)
        {
            // UnityEngine.GameObject
            UnityEngine.GameObject obj1 = Funcs.GetObj(L, 1) as UnityEngine.GameObject;
            if (obj1 == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // get collider2D
            if (obj1.collider2D == null)
            {
                LuaStatic.addGameObject2Lua(L, null, string.Empty);
            }
            else
            {
                // The same base-name rule applies here: any 2D collider subclass is handed to Lua
                // under "Collider2D".
                LuaStatic.addGameObject2Lua(L, obj1.collider2D, "Collider2D");
            }
            return 1;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_constantForce(IntPtr L)
        {
            // UnityEngine.GameObject
            UnityEngine.GameObject obj1 = Funcs.GetObj(L, 1) as UnityEngine.GameObject;
            if (obj1 == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // get constantForce
            if (obj1.constantForce == null)
            {
                LuaStatic.addGameObject2Lua(L, null, string.Empty);
            }
            else
            {
                LuaStatic.addGameObject2Lua(L, obj1.constantForce, "ConstantForce");
            }
            return 1;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_guiText(IntPtr L)
        {
            // UnityEngine.GameObject
            UnityEngine.GameObject obj1 = Funcs.GetObj(L, 1) as UnityEngine.GameObject;
            if (obj1 == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // get guiText
            if (obj1.guiText == null)
            {
                LuaStatic.addGameObject2Lua(L, null, string.Empty);
            }
            else
            {
                LuaStatic.addGameObject2Lua(L, obj1.guiText, "GUIText");
            }
            return 1;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_guiTexture(IntPtr L)
        {
            // UnityEngine.GameObject
            UnityEngine.GameObject obj1 = Funcs.GetObj(L, 1) as UnityEngine.GameObject;
            if (obj1 == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // get guiTexture
            if (obj1.guiTexture == null)
            {
                LuaStatic.addGameObject2Lua(L, null, string.Empty);
            }
            else
            {
                LuaStatic.addGameObject2Lua(L, obj1.guiTexture, "GUITexture");
            }
            return 1;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_hingeJoint(IntPtr L)
        {
            // UnityEngine.GameObject
            UnityEngine.GameObject obj1 = Funcs.GetObj(L, 1) as UnityEngine.GameObject;
            if (obj1 == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // get hingeJoint
            if (obj1.hingeJoint == null)
            {
                LuaStatic.addGameObject2Lua(L, null, string.Empty);
            }
            else
            {
                LuaStatic.addGameObject2Lua(L, obj1.hingeJoint, "HingeJoint");
            }
            return 1;
        }
        /// <summary>
        /// isStatic reports the editor's static flag as a plain boolean; no component lookup is
        /// involved.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_isStatic(IntPtr L)
        {
            // UnityEngine.GameObject
            UnityEngine.GameObject obj1 = Funcs.GetObj(L, 1) as UnityEngine.GameObject;
            if (obj1 == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // get isStatic
            LuaDLL.lua_pushboolean(L, obj1.isStatic);
            return 1;
        }
        /// <summary>
        /// lua_toboolean treats only nil and false as false, so 0 or an empty string at arg 2 set
        /// the flag to true. An absent arg 2 counts as nil and clears it.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_isStatic(IntPtr L)
        {
            // UnityEngine.GameObject
            UnityEngine.GameObject obj1 = Funcs.GetObj(L, 1) as UnityEngine.GameObject;
            if (obj1 == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // set isStatic
            obj1.isStatic = LuaDLL.lua_toboolean(L, 2);
            // Setters leave nothing on the stack, hence 0 results.
            return 0;
        }
        /// <summary>
        /// The layer index goes to Lua as an integer; Unity layers are numbered 0 to 31.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_layer(IntPtr L)
        {
            // UnityEngine.GameObject
            UnityEngine.GameObject obj1 = Funcs.GetObj(L, 1) as UnityEngine.GameObject;
            if (obj1 == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // get layer
            LuaDLL.lua_pushinteger(L, obj1.layer);
            return 1;
        }
        /// <summary>
        /// Arg 2 goes through lua_tointeger, so a value that isn't a number becomes 0, which is
        /// Unity's Default layer. Only the receiver changes here; the SetLayer helper further down
        /// can also recurse into children.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_layer(IntPtr L)
        {
            // UnityEngine.GameObject
            UnityEngine.GameObject obj1 = Funcs.GetObj(L, 1) as UnityEngine.GameObject;
            if (obj1 == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // set layer
            obj1.layer = LuaDLL.lua_tointeger(L, 2);
            return 0;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_light(IntPtr L)
        {
            // UnityEngine.GameObject
            UnityEngine.GameObject obj1 = Funcs.GetObj(L, 1) as UnityEngine.GameObject;
            if (obj1 == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // get light
            if (obj1.light == null)
            {
                LuaStatic.addGameObject2Lua(L, null, string.Empty);
            }
            else
            {
                LuaStatic.addGameObject2Lua(L, obj1.light, "Light");
            }
            return 1;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_particleEmitter(IntPtr L)
        {
            // UnityEngine.GameObject
            UnityEngine.GameObject obj1 = Funcs.GetObj(L, 1) as UnityEngine.GameObject;
            if (obj1 == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // get particleEmitter
            if (obj1.particleEmitter == null)
            {
                LuaStatic.addGameObject2Lua(L, null, string.Empty);
            }
            else
            {
                LuaStatic.addGameObject2Lua(L, obj1.particleEmitter, "ParticleEmitter");
            }
            return 1;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_particleSystem(IntPtr L)
        {
            // UnityEngine.GameObject
            UnityEngine.GameObject obj1 = Funcs.GetObj(L, 1) as UnityEngine.GameObject;
            if (obj1 == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // get particleSystem
            if (obj1.particleSystem == null)
            {
                LuaStatic.addGameObject2Lua(L, null, string.Empty);
            }
            else
            {
                LuaStatic.addGameObject2Lua(L, obj1.particleSystem, "ParticleSystem");
            }
            return 1;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_renderer(IntPtr L)
        {
            // UnityEngine.GameObject
            UnityEngine.GameObject obj1 = Funcs.GetObj(L, 1) as UnityEngine.GameObject;
            if (obj1 == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // get renderer
            if (obj1.renderer == null)
            {
                LuaStatic.addGameObject2Lua(L, null, string.Empty);
            }
            else
            {
                LuaStatic.addGameObject2Lua(L, obj1.renderer, "Renderer");
            }
            return 1;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_rigidbody(IntPtr L)
        {
            // UnityEngine.GameObject
            UnityEngine.GameObject obj1 = Funcs.GetObj(L, 1) as UnityEngine.GameObject;
            if (obj1 == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // get rigidbody
            if (obj1.rigidbody == null)
            {
                LuaStatic.addGameObject2Lua(L, null, string.Empty);
            }
            else
            {
                LuaStatic.addGameObject2Lua(L, obj1.rigidbody, "Rigidbody");
            }
            return 1;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_rigidbody2D(IntPtr L)
        {
            // UnityEngine.GameObject
            UnityEngine.GameObject obj1 = Funcs.GetObj(L, 1) as UnityEngine.GameObject;
            if (obj1 == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // get rigidbody2D
            if (obj1.rigidbody2D == null)
            {
                LuaStatic.addGameObject2Lua(L, null, string.Empty);
            }
            else
            {
                LuaStatic.addGameObject2Lua(L, obj1.rigidbody2D, "Rigidbody2D");
            }
            return 1;
        }
        /// <summary>
        /// The tag string is pushed as-is; an untagged object reports Unity's "Untagged".
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_tag(IntPtr L)
        {
            // UnityEngine.GameObject
            UnityEngine.GameObject obj1 = Funcs.GetObj(L, 1) as UnityEngine.GameObject;
            if (obj1 == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // get tag
            LuaDLL.lua_pushstring(L, obj1.tag);
            return 1;
        }
        /// <summary>
        /// Arg 2 is read with lua_tostring, so a number is accepted in its string form. Unity
        /// requires the tag to be defined in the project's tag list and throws otherwise.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_tag(IntPtr L)
        {
            // UnityEngine.GameObject
            UnityEngine.GameObject obj1 = Funcs.GetObj(L, 1) as UnityEngine.GameObject;
            if (obj1 == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // set tag
            obj1.tag = LuaDLL.lua_tostring(L, 2);
            return 0;
        }
        /// <summary>
        /// This getter pushes the Transform itself under "Transform". The Transform-named members
        /// registered further down act on go.transform directly, so a script can call them on the
        /// GameObject handle without this step.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_transform(IntPtr L)
        {
            // UnityEngine.GameObject
            UnityEngine.GameObject obj1 = Funcs.GetObj(L, 1) as UnityEngine.GameObject;
            if (obj1 == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // get transform
            if (obj1.transform == null)
            {
                LuaStatic.addGameObject2Lua(L, null, string.Empty);
            }
            else
            {
                LuaStatic.addGameObject2Lua(L, obj1.transform, "Transform");
            }
            return 1;
        }
        /// <summary>
        /// Uses Unity's string overload of AddComponent, and the same string becomes the Lua type
        /// name of the result. For example, AddComponent(go, "BoxCollider") adds a BoxCollider and
        /// pushes it tagged "BoxCollider". When Unity returns null, a null with an empty type name
        /// is pushed instead.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int AddComponent(IntPtr L)
        {
            // UnityEngine.GameObject
            UnityEngine.GameObject obj1 = Funcs.GetObj(L, 1) as UnityEngine.GameObject;
            if (obj1 == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // get nameType
            string nameType = null;
            // If arg 2 is neither a string nor a number, nameType stays null and that null reaches
            // Unity unchanged.
            nameType = LuaDLL.lua_tostring(L, 2);
            // get ret
            UnityEngine.Component ret = obj1.AddComponent(nameType);
            string strType = nameType;
            if (ret == null)
            {
                LuaStatic.addGameObject2Lua(L, null, string.Empty);
            }
            else
            {
                LuaStatic.addGameObject2Lua(L, ret, strType);
            }
            return 1;
        }
        /// <summary>
        /// Delegates to Unity's CompareTag and pushes its boolean.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int CompareTag(IntPtr L)
        {
            // UnityEngine.GameObject
            UnityEngine.GameObject obj1 = Funcs.GetObj(L, 1) as UnityEngine.GameObject;
            if (obj1 == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // get tag
            string tag = null;
            tag = LuaDLL.lua_tostring(L, 2);
            // get ret
            bool ret = obj1.CompareTag(tag);
            LuaDLL.lua_pushboolean(L, ret);
            return 1;
        }
        /// <summary>
        /// Looks up the first component matching the type name in arg 2. The requested name, not
        /// the component's actual class, becomes the Lua tag. For example, asking for "Collider" on
        /// an object with a BoxCollider pushes it tagged "Collider".
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int GetComponent(IntPtr L)
        {
            // UnityEngine.GameObject
            UnityEngine.GameObject obj1 = Funcs.GetObj(L, 1) as UnityEngine.GameObject;
            if (obj1 == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // get nameType
            string nameType = null;
            nameType = LuaDLL.lua_tostring(L, 2);
            // get ret
            UnityEngine.Component ret = obj1.GetComponent(nameType);
            string strType = nameType;
            if (ret == null)
            {
                LuaStatic.addGameObject2Lua(L, null, string.Empty);
            }
            else
            {
                LuaStatic.addGameObject2Lua(L, ret, strType);
            }
            return 1;
        }
        /// <summary>
        /// A nil arg 2 passes a null clip through. Any other value must resolve through
        /// Funcs.GetObj to an AnimationClip, otherwise the explicit cast throws
        /// InvalidCastException. Arg 3 is the sample time, and an absent value reads as 0.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int SampleAnimation(IntPtr L)
        {
            // UnityEngine.GameObject
            UnityEngine.GameObject obj1 = Funcs.GetObj(L, 1) as UnityEngine.GameObject;
            if (obj1 == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            UnityEngine.AnimationClip clip = null;
            // lua_isnil also holds for an absent argument, so calling with only the receiver takes
            // the null-clip branch.
            if (!LuaDLL.lua_isnil(L, 2))
            {
                clip = (UnityEngine.AnimationClip)Funcs.GetObj(L, 2);
            }
            else
            {
                clip = null;
            }
            // get time
            float time = 0;
            // lua_tonumber yields a double, so the cast to float keeps only about seven
            // significant digits.
            time = (float)LuaDLL.lua_tonumber(L, 3);
            obj1.SampleAnimation(clip, (float)time);
            return 0;
        }
        /// <summary>
        /// Calls the method named in arg 2 on every MonoBehaviour attached to this GameObject. Arg
        /// 3 is the single parameter: nil or absent passes null, and anything else goes through
        /// Funcs.GetObj.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int SendMessage(IntPtr L)
        {
            // UnityEngine.GameObject
            UnityEngine.GameObject obj1 = Funcs.GetObj(L, 1) as UnityEngine.GameObject;
            if (obj1 == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // get methodName
            string methodName = null;
            methodName = LuaDLL.lua_tostring(L, 2);
            object value = null;
            if (!LuaDLL.lua_isnil(L, 3))
            {
                value = Funcs.GetObj(L, 3);
            }
            else
            {
                value = null;
            }
            // get options
            UnityEngine.SendMessageOptions options = 0;
            // Arg 4 is cast from an integer. An absent arg 4 reads as 0, which in
            // SendMessageOptions is RequireReceiver, so Unity reports an error when no component
            // has the method. Passing 1 (DontRequireReceiver) avoids that.
            options = (UnityEngine.SendMessageOptions)LuaDLL.lua_tointeger(L, 4);
            obj1.SendMessage(methodName, value, options);
            return 0;
        }
        /// <summary>
        /// The flag comes from lua_toboolean, so go:SetActive() with no argument reads nil and
        /// deactivates the object. Only SetActive(go, true) or another truthy value activates it.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int SetActive(IntPtr L)
        {
            // UnityEngine.GameObject
            UnityEngine.GameObject obj1 = Funcs.GetObj(L, 1) as UnityEngine.GameObject;
            if (obj1 == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // get value
            bool value = false;
            value = LuaDLL.lua_toboolean(L, 2);
            obj1.SetActive(value);
            return 0;
        }
        /// <summary>
        /// Static lookup with no receiver: arg 1 is the name. Unity's GameObject.Find only returns
        /// active objects and also accepts "/"-separated paths.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int Find(IntPtr L)
        {
            // get name
            string name = null;
            name = LuaDLL.lua_tostring(L, 1);
            // get ret
            UnityEngine.GameObject ret = UnityEngine.GameObject.Find(name);
            // The default Lua type name is the runtime class name, which is "GameObject" here. A
            // string at arg 2 replaces it, and because lua_isstring also accepts numbers, a 5
            // there would become the type name "5".
            string strType = (ret != null) ? ret.GetType().Name : string.Empty;
            if (LuaDLL.lua_isstring(L, 2))
            {
                strType = LuaDLL.lua_tostring(L, 2);
            }
            if (ret == null)
            {
                LuaStatic.addGameObject2Lua(L, null, string.Empty);
            }
            else
            {
                LuaStatic.addGameObject2Lua(L, ret, strType);
            }
            return 1;
        }
        /// <summary>
        /// Arg 1 is cast to PrimitiveType, in which Sphere is 0, Capsule 1, Cylinder 2, Cube 3,
        /// Plane 4 and Quad 5. CreatePrimitive(3) therefore builds a cube, and an absent argument
        /// reads as 0 and builds a sphere.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int CreatePrimitive(IntPtr L)
        {
            // get type
            UnityEngine.PrimitiveType type = 0;
            type = (UnityEngine.PrimitiveType)LuaDLL.lua_tointeger(L, 1);
            // get ret
            UnityEngine.GameObject ret = UnityEngine.GameObject.CreatePrimitive(type);
            string strType = (ret != null) ? ret.GetType().Name : string.Empty;
            // Same optional arg-2 override of the type name as in Find.
            if (LuaDLL.lua_isstring(L, 2))
            {
                strType = LuaDLL.lua_tostring(L, 2);
            }
            if (ret == null)
            {
                LuaStatic.addGameObject2Lua(L, null, string.Empty);
            }
            else
            {
                LuaStatic.addGameObject2Lua(L, ret, strType);
            }
            return 1;
        }
        /// <summary>
        /// Returns every active object with the tag in arg 1 as a 1-based Lua array table.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int FindGameObjectsWithTag(IntPtr L)
        {
            // get type
            string type = null;
            type = LuaDLL.lua_tostring(L, 1);
            // get ret
            UnityEngine.GameObject[] ret = UnityEngine.GameObject.FindGameObjectsWithTag(type);
            int no = 0;
            // The result table stays below each element while the loop runs and is the single
            // value returned, so an empty search still yields an empty table.
            LuaDLL.lua_newtable(L);
            foreach (var item in ret)
            {
                // Unity's == is applied to each array entry, so a destroyed object would be pushed
                // as a null with an empty type name.
                if (item == null)
                {
                    LuaStatic.addGameObject2Lua(L, null, string.Empty);
                }
                else
                {
                    LuaStatic.addGameObject2Lua(L, item, "GameObject");
                }
                no++;
                // One step traced: the stack is [t, obj]. Pushing 1 gives [t, obj, 1], and
                // insert(-2) moves the key below the value to give [t, 1, obj]. settable(-3) then
                // does t[1] = obj and pops both, back to [t]. Because no starts counting from 1,
                // the table is a proper Lua sequence.
                LuaDLL.lua_pushnumber(L, no);
                LuaDLL.lua_insert(L, -2);
                LuaDLL.lua_settable(L, -3);
            }
            return 1;
        }
        /// <summary>
        /// Returns the first active object carrying the tag in arg 1, with the same optional arg-2
        /// override of the type name as Find.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int FindWithTag(IntPtr L)
        {
            // get tag
            string tag = null;
            tag = LuaDLL.lua_tostring(L, 1);
            // get ret
            UnityEngine.GameObject ret = UnityEngine.GameObject.FindWithTag(tag);
            string strType = (ret != null) ? ret.GetType().Name : string.Empty;
            if (LuaDLL.lua_isstring(L, 2))
            {
                strType = LuaDLL.lua_tostring(L, 2);
            }
            if (ret == null)
            {
                LuaStatic.addGameObject2Lua(L, null, string.Empty);
            }
            else
            {
                LuaStatic.addGameObject2Lua(L, ret, strType);
            }
            return 1;
        }

        /// <summary>
        /// Acts as a constructor from Lua. new GameObject(name) creates an object in the current
        /// scene, which is pushed tagged "GameObject".
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int GameObject(IntPtr L)
        {
            // get name
            string name = null;
            name = LuaDLL.lua_tostring(L, 1);
            // get ret
            UnityEngine.GameObject ret = new UnityEngine.GameObject(name);
            LuaStatic.addGameObject2Lua(L, ret, "GameObject");
            return 1;
        }

        /// <summary>
        /// Reports whether a Lua handle points at nothing usable. It pushes true when the userdata
        /// address isn't a key in objs, or when the key maps to a GameObject that Unity's == treats
        /// as null, such as one destroyed after it was handed to Lua. It answers with a boolean
        /// rather than raising an error.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_isnil(IntPtr L)
        {
            IntPtr userdata = LuaDLL.lua_touserdata(L, 1);
            UnityEngine.GameObject obj = null;
            object objLong = null;
            if (objs.TryGetValue(userdata.ToInt64(), out objLong))
            {
                // The cast gives the value the static type GameObject, so the comparison on the
                // next line uses Unity's overloaded == instead of plain reference equality on
                // object.
                obj = (UnityEngine.GameObject)objLong;
                LuaDLL.lua_pushboolean(L, obj == null);
            }
            else
            {
                // An unknown handle counts as nil for Lua's purposes.
                LuaDLL.lua_pushboolean(L, true);
            }
            return 1;
        }

        /// <summary>
        /// Builds the GameObject method table in one pass. Each pushstdcallcfunction puts a
        /// function on top, and setfield(-2, name) stores it in the table just below and pops it,
        /// so the table is back on top before the next pair. The string is the Lua key and need not
        /// match the C# method name.
        /// </summary>
        public static void Register(IntPtr L)
        {
            // create GameObject methods table
            LuaDLL.lua_newtable(L);
            // methods
            // get function activeInHierarchy
            LuaDLL.lua_pushstdcallcfunction(L, get_activeInHierarchy);
            // Add function get_activeInHierarchy to lua table
            LuaDLL.lua_setfield(L, -2, "get_activeInHierarchy");
            // get function activeSelf
            LuaDLL.lua_pushstdcallcfunction(L, get_activeSelf);
            // Add function get_activeSelf to lua table
            LuaDLL.lua_setfield(L, -2, "get_activeSelf");
            // get function animation
            LuaDLL.lua_pushstdcallcfunction(L, get_animation);
            // Add function get_animation to lua table
            LuaDLL.lua_setfield(L, -2, "get_animation");
            // get function audio
            LuaDLL.lua_pushstdcallcfunction(L, get_audio);
            // Add function get_audio to lua table
            LuaDLL.lua_setfield(L, -2, "get_audio");
            // get function camera
            LuaDLL.lua_pushstdcallcfunction(L, get_camera);
            // Add function get_camera to lua table
            LuaDLL.lua_setfield(L, -2, "get_camera");
            // get function collider
            LuaDLL.lua_pushstdcallcfunction(L, get_collider);
            // Add function get_collider to lua table
            LuaDLL.lua_setfield(L, -2, "get_collider");
            // get function collider2D
            LuaDLL.lua_pushstdcallcfunction(L, get_collider2D);
            // Add function get_collider2D to lua table
            LuaDLL.lua_setfield(L, -2, "get_collider2D");
            // get function constantForce
            LuaDLL.lua_pushstdcallcfunction(L, get_constantForce);
            // Add function get_constantForce to lua table
            LuaDLL.lua_setfield(L, -2, "get_constantForce");
            // get function guiText
            LuaDLL.lua_pushstdcallcfunction(L, get_guiText);
            // Add function get_guiText to lua table
            LuaDLL.lua_setfield(L, -2, "get_guiText");
            // get function guiTexture
            LuaDLL.lua_pushstdcallcfunction(L, get_guiTexture);
            // Add function get_guiTexture to lua table
            LuaDLL.lua_setfield(L, -2, "get_guiTexture");
            // get function hingeJoint
            LuaDLL.lua_pushstdcallcfunction(L, get_hingeJoint);
            // Add function get_hingeJoint to lua table
            LuaDLL.lua_setfield(L, -2, "get_hingeJoint");
            // get function isStatic
            LuaDLL.lua_pushstdcallcfunction(L, get_isStatic);
            // Add function get_isStatic to lua table
            LuaDLL.lua_setfield(L, -2, "get_isStatic");
            // set function isStatic
            LuaDLL.lua_pushstdcallcfunction(L, set_isStatic);
            // Add function set_isStatic to lua table
            LuaDLL.lua_setfield(L, -2, "set_isStatic");
            // get function layer
            LuaDLL.lua_pushstdcallcfunction(L, get_layer);
            // Add function get_layer to lua table
            LuaDLL.lua_setfield(L, -2, "get_layer");
            // set function layer
            LuaDLL.lua_pushstdcallcfunction(L, set_layer);
            // Add function set_layer to lua table
            LuaDLL.lua_setfield(L, -2, "set_layer");
            // get function light
            LuaDLL.lua_pushstdcallcfunction(L, get_light);
            // Add function get_light to lua table
            LuaDLL.lua_setfield(L, -2, "get_light");
            // get function particleEmitter
            LuaDLL.lua_pushstdcallcfunction(L, get_particleEmitter);
            // Add function get_particleEmitter to lua table
            LuaDLL.lua_setfield(L, -2, "get_particleEmitter");
            // get function particleSystem
            LuaDLL.lua_pushstdcallcfunction(L, get_particleSystem);
            // Add function get_particleSystem to lua table
            LuaDLL.lua_setfield(L, -2, "get_particleSystem");
            // get function renderer
            LuaDLL.lua_pushstdcallcfunction(L, get_renderer);
            // Add function get_renderer to lua table
            LuaDLL.lua_setfield(L, -2, "get_renderer");
            // get function rigidbody
            LuaDLL.lua_pushstdcallcfunction(L, get_rigidbody);
            // Add function get_rigidbody to lua table
            LuaDLL.lua_setfield(L, -2, "get_rigidbody");
            // get function rigidbody2D
            LuaDLL.lua_pushstdcallcfunction(L, get_rigidbody2D);
            // Add function get_rigidbody2D to lua table
            LuaDLL.lua_setfield(L, -2, "get_rigidbody2D");
            // get function tag
            LuaDLL.lua_pushstdcallcfunction(L, get_tag);
            // Add function get_tag to lua table
            LuaDLL.lua_setfield(L, -2, "get_tag");
            // set function tag
            LuaDLL.lua_pushstdcallcfunction(L, set_tag);
            // Add function set_tag to lua table
            LuaDLL.lua_setfield(L, -2, "set_tag");
            // get function transform
            LuaDLL.lua_pushstdcallcfunction(L, get_transform);
            // Add function get_transform to lua table
            LuaDLL.lua_setfield(L, -2, "get_transform");
            // get function AddComponent
            LuaDLL.lua_pushstdcallcfunction(L, AddComponent);
            // Add function AddComponent to lua table
            LuaDLL.lua_setfield(L, -2, "AddComponent");
            // get function CompareTag
            LuaDLL.lua_pushstdcallcfunction(L, CompareTag);
            // Add function CompareTag to lua table
            LuaDLL.lua_setfield(L, -2, "CompareTag");
            // get function GetComponent
            LuaDLL.lua_pushstdcallcfunction(L, GetComponent);
            // Add function GetComponent to lua table
            LuaDLL.lua_setfield(L, -2, "GetComponent");
            // get function SampleAnimation
            LuaDLL.lua_pushstdcallcfunction(L, SampleAnimation);
            // Add function SampleAnimation to lua table
            LuaDLL.lua_setfield(L, -2, "SampleAnimation");
            // get function SendMessage
            LuaDLL.lua_pushstdcallcfunction(L, SendMessage);
            // Add function SendMessage to lua table
            LuaDLL.lua_setfield(L, -2, "SendMessage");
            // get function SetActive
            LuaDLL.lua_pushstdcallcfunction(L, SetActive);
            // Add function SetActive to lua table
            LuaDLL.lua_setfield(L, -2, "SetActive");
            // get function Find
            LuaDLL.lua_pushstdcallcfunction(L, Find);
            // Add function Find to lua table
            LuaDLL.lua_setfield(L, -2, "Find");
            // get function CreatePrimitive
            LuaDLL.lua_pushstdcallcfunction(L, CreatePrimitive);
            // Add function CreatePrimitive to lua table
            LuaDLL.lua_setfield(L, -2, "CreatePrimitive");
            // get function FindGameObjectsWithTag
            LuaDLL.lua_pushstdcallcfunction(L, FindGameObjectsWithTag);
            // Add function FindGameObjectsWithTag to lua table
            LuaDLL.lua_setfield(L, -2, "FindGameObjectsWithTag");
            // get function FindWithTag
            LuaDLL.lua_pushstdcallcfunction(L, FindWithTag);
            // Add function FindWithTag to lua table
            LuaDLL.lua_setfield(L, -2, "FindWithTag");
            // get function GameObject
            LuaDLL.lua_pushstdcallcfunction(L, GameObject);
            // Add function GameObject to lua table
            LuaDLL.lua_setfield(L, -2, "GameObject");
            // get function isnil
            LuaDLL.lua_pushstdcallcfunction(L, get_isnil);
            // Add function get_isnil to lua table
            LuaDLL.lua_setfield(L, -2, "get_isnil");
            //Add unbind method
            LuaDLL.lua_pushstdcallcfunction(L, LuaStatic.removeGameObjectFrameCache);
            // "unbind" maps to LuaStatic.removeGameObjectFrameCache; it is the one entry in this
            // table whose key differs from the name of the function stored under it.
            LuaDLL.lua_setfield(L, -2, "unbind");

            // From here the entries cover helpers, from SetLayer through RenderHide, plus
            // Transform members that act on go.transform. Lua can therefore call them directly on
            // a GameObject handle.
            LuaDLL.lua_pushstdcallcfunction(L, SetLayer);
            LuaDLL.lua_setfield(L, -2, "SetLayer");
            LuaDLL.lua_pushstdcallcfunction(L, FindChild);
            LuaDLL.lua_setfield(L, -2, "FindChild");
            LuaDLL.lua_pushstdcallcfunction(L, FindChildDirect);
            LuaDLL.lua_setfield(L, -2, "FindChildDirect");
            LuaDLL.lua_pushstdcallcfunction(L, FindChildByPrefix);
            LuaDLL.lua_setfield(L, -2, "FindChildByPrefix");
            LuaDLL.lua_pushstdcallcfunction(L, GetComponentInChildren);
            LuaDLL.lua_setfield(L, -2, "GetComponentInChildren");
            LuaDLL.lua_pushstdcallcfunction(L, BringUIPanelTopDepth);
            LuaDLL.lua_setfield(L, -2, "BringUIPanelTopDepth");
            LuaDLL.lua_pushstdcallcfunction(L, RenderHide);
            LuaDLL.lua_setfield(L, -2, "RenderHide");
            // get_childCount through Translate carry Transform's property and method names. Each
            // resolves the receiver through objs and then works on go.transform.
            LuaDLL.lua_pushstdcallcfunction(L, get_childCount);
            LuaDLL.lua_setfield(L, -2, "get_childCount");
            LuaDLL.lua_pushstdcallcfunction(L, get_eulerAngles);
            LuaDLL.lua_setfield(L, -2, "get_eulerAngles");
            LuaDLL.lua_pushstdcallcfunction(L, set_eulerAngles);
            LuaDLL.lua_setfield(L, -2, "set_eulerAngles");
            LuaDLL.lua_pushstdcallcfunction(L, get_forward);
            LuaDLL.lua_setfield(L, -2, "get_forward");
            LuaDLL.lua_pushstdcallcfunction(L, set_forward);
            LuaDLL.lua_setfield(L, -2, "set_forward");
            LuaDLL.lua_pushstdcallcfunction(L, get_hasChanged);
            LuaDLL.lua_setfield(L, -2, "get_hasChanged");
            LuaDLL.lua_pushstdcallcfunction(L, set_hasChanged);
            LuaDLL.lua_setfield(L, -2, "set_hasChanged");
            LuaDLL.lua_pushstdcallcfunction(L, get_localEulerAngles);
            LuaDLL.lua_setfield(L, -2, "get_localEulerAngles");
            LuaDLL.lua_pushstdcallcfunction(L, set_localEulerAngles);
            LuaDLL.lua_setfield(L, -2, "set_localEulerAngles");
            LuaDLL.lua_pushstdcallcfunction(L, get_localPosition);
            LuaDLL.lua_setfield(L, -2, "get_localPosition");
            LuaDLL.lua_pushstdcallcfunction(L, set_localPosition);
            LuaDLL.lua_setfield(L, -2, "set_localPosition");
            LuaDLL.lua_pushstdcallcfunction(L, get_localRotation);
            LuaDLL.lua_setfield(L, -2, "get_localRotation");
            LuaDLL.lua_pushstdcallcfunction(L, set_localRotation);
            LuaDLL.lua_setfield(L, -2, "set_localRotation");
            LuaDLL.lua_pushstdcallcfunction(L, get_localScale);
            LuaDLL.lua_setfield(L, -2, "get_localScale");
            LuaDLL.lua_pushstdcallcfunction(L, set_localScale);
            LuaDLL.lua_setfield(L, -2, "set_localScale");
            LuaDLL.lua_pushstdcallcfunction(L, get_localToWorldMatrix);
            LuaDLL.lua_setfield(L, -2, "get_localToWorldMatrix");
            LuaDLL.lua_pushstdcallcfunction(L, get_lossyScale);
            LuaDLL.lua_setfield(L, -2, "get_lossyScale");
            LuaDLL.lua_pushstdcallcfunction(L, get_parent);
            LuaDLL.lua_setfield(L, -2, "get_parent");
            LuaDLL.lua_pushstdcallcfunction(L, set_parent);
            LuaDLL.lua_setfield(L, -2, "set_parent");
            LuaDLL.lua_pushstdcallcfunction(L, get_position);
            LuaDLL.lua_setfield(L, -2, "get_position");
            LuaDLL.lua_pushstdcallcfunction(L, set_position);
            LuaDLL.lua_setfield(L, -2, "set_position");
            LuaDLL.lua_pushstdcallcfunction(L, get_right);
            LuaDLL.lua_setfield(L, -2, "get_right");
            LuaDLL.lua_pushstdcallcfunction(L, set_right);
            LuaDLL.lua_setfield(L, -2, "set_right");
            LuaDLL.lua_pushstdcallcfunction(L, get_root);
            LuaDLL.lua_setfield(L, -2, "get_root");
            LuaDLL.lua_pushstdcallcfunction(L, get_rotation);
            LuaDLL.lua_setfield(L, -2, "get_rotation");
            LuaDLL.lua_pushstdcallcfunction(L, set_rotation);
            LuaDLL.lua_setfield(L, -2, "set_rotation");
            LuaDLL.lua_pushstdcallcfunction(L, get_up);
            LuaDLL.lua_setfield(L, -2, "get_up");
            LuaDLL.lua_pushstdcallcfunction(L, set_up);
            LuaDLL.lua_setfield(L, -2, "set_up");
            LuaDLL.lua_pushstdcallcfunction(L, get_worldToLocalMatrix);
            LuaDLL.lua_setfield(L, -2, "get_worldToLocalMatrix");
            LuaDLL.lua_pushstdcallcfunction(L, DetachChildren);
            LuaDLL.lua_setfield(L, -2, "DetachChildren");
            LuaDLL.lua_pushstdcallcfunction(L, GetChild);
            LuaDLL.lua_setfield(L, -2, "GetChild");
            LuaDLL.lua_pushstdcallcfunction(L, InverseTransformDirection);
            LuaDLL.lua_setfield(L, -2, "InverseTransformDirection");
            LuaDLL.lua_pushstdcallcfunction(L, InverseTransformPoint);
            LuaDLL.lua_setfield(L, -2, "InverseTransformPoint");
            LuaDLL.lua_pushstdcallcfunction(L, IsChildOf);
            LuaDLL.lua_setfield(L, -2, "IsChildOf");
            LuaDLL.lua_pushstdcallcfunction(L, LookAt);
            LuaDLL.lua_setfield(L, -2, "LookAt");
            LuaDLL.lua_pushstdcallcfunction(L, Rotate);
            LuaDLL.lua_setfield(L, -2, "Rotate");
            LuaDLL.lua_pushstdcallcfunction(L, RotateAround);
            LuaDLL.lua_setfield(L, -2, "RotateAround");
            LuaDLL.lua_pushstdcallcfunction(L, TransformDirection);
            LuaDLL.lua_setfield(L, -2, "TransformDirection");
            LuaDLL.lua_pushstdcallcfunction(L, TransformPoint);
            LuaDLL.lua_setfield(L, -2, "TransformPoint");
            LuaDLL.lua_pushstdcallcfunction(L, Translate);
            LuaDLL.lua_setfield(L, -2, "Translate");

            // These four helpers each return a Lua array table of components found on the receiver
            // or its children.
            LuaDLL.lua_pushstdcallcfunction(L, GetRenderersInChildren);
            LuaDLL.lua_setfield(L, -2, "GetRenderersInChildren");
            LuaDLL.lua_pushstdcallcfunction(L, GetComponents);
            LuaDLL.lua_setfield(L, -2, "GetComponents");
            LuaDLL.lua_pushstdcallcfunction(L, GetComponentsInChildren);
            LuaDLL.lua_setfield(L, -2, "GetComponentsInChildren");
            // GetAudioSourceInChildren shares its body with GetComponentsInChildren; the two
            // differ only in passing the fixed type AudioSource.
            LuaDLL.lua_pushstdcallcfunction(L, GetAudioSourceInChildren);
            LuaDLL.lua_setfield(L, -2, "GetAudioSourceInChildren");

            // FindDirect wraps Transform.Find on the receiver.
            LuaDLL.lua_pushstdcallcfunction(L, FindDirect);
            LuaDLL.lua_setfield(L, -2, "FindDirect");

            // pushvalue copies the method table because setglobal pops its argument. The copy
            // becomes mtGameObject while the original stays on the stack for the metatable built
            // next.
            LuaDLL.lua_pushvalue(L, -1);
            LuaDLL.lua_setglobal(L, "mtGameObject");
            // create GameObject metatable
            LuaDLL.lua_newtable(L);
            // metatable.__index = _index
            LuaDLL.lua_pushvalue(L, -2);
            // Before this line the stack is [methods, meta, methods]. setfield(-2, "__index")
            // stores methods as meta.__index and pops it, leaving [methods, meta], so indexing a
            // value with this metatable finds any name registered above.
            LuaDLL.lua_setfield(L, -2, "__index");
            // setglobal pops meta into mtpGameObject, and the pop that follows removes the method
            // table, so Register leaves the stack as it found it.
            LuaDLL.lua_setglobal(L, "mtpGameObject");
            LuaDLL.lua_pop(L, 1);
        }
        /// <summary>
        /// Depends on the mtGameObject global that Register creates, and on mtpObject and
        /// createcstable already being defined in Lua. lua_getglobal pushes nil for any global that
        /// isn't set.
        /// </summary>
        public static void SetMtLink(IntPtr L)
        {
            LuaDLL.lua_getglobal(L, "mtGameObject");
            LuaDLL.lua_getglobal(L, "mtpObject");
            // setmetatable(-2) makes mtpObject the metatable of mtGameObject and pops it, leaving
            // mtGameObject on the stack. Names missing from mtGameObject can then resolve through
            // whatever __index mtpObject provides.
            LuaDLL.lua_setmetatable(L, -2);

            // create static GameObject table
            LuaDLL.lua_newtable(L);
            // push GameObject name
            LuaDLL.lua_pushstring(L, "GameObject");
            // The new static table T gets a name field "GameObject" and, next, a __gc field
            // holding LuaStatic.GameObjectGC.
            LuaDLL.lua_setfield(L, -2, "name");
            LuaDLL.lua_pushstdcallcfunction(L, LuaStatic.GameObjectGC);
            LuaDLL.lua_setfield(L, -2, "__gc");

            // push meta table
            LuaDLL.lua_newtable(L);
            // Stack before the call: [mtGameObject, T, M, createcstable]. Each pushvalue(-4)
            // reaches one slot further up because the previous push grew the stack: the first
            // copies mtGameObject, the second T, the third M. pcall(3, 0) then runs
            // createcstable(mtGameObject, T, M) and leaves [mtGameObject, T, M].
            LuaDLL.lua_getglobal(L, "createcstable");
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pcall(L, 3, 0, 0);
            // setmetatable(-2) makes M the metatable of T and pops M. setglobal then pops T into
            // the global GameObject, and the final pop removes mtGameObject, so SetMtLink also
            // leaves the stack balanced.
            LuaDLL.lua_setmetatable(L, -2);

            // set global GameObject
            LuaDLL.lua_setglobal(L, "GameObject");
            LuaDLL.lua_pop(L, 1);
        }

        /// <summary>
        /// Starts the hand-written group. The receiver comes straight from objs by userdata
        /// address, and the whole body sits in try, so any exception becomes a Lua error carrying
        /// exc.ToString(). That includes InvalidCastException when the handle maps to something
        /// other than a GameObject. Unlike the Transform members below, this helper runs no null
        /// check after the cast.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int SetLayer(IntPtr l)
        {
            try
            {
                IntPtr self = LuaDLL.lua_touserdata(l, 1);
                object obj = null;
                UnityEngine.GameObject go = null;
                if (objs.TryGetValue(self.ToInt64(), out obj))
                {
                    // TryGetValue already placed the entry in obj; the indexer reads the same
                    // entry again, and the cast requires it to be a GameObject.
                    go = (UnityEngine.GameObject)objs[self.ToInt64()];
                }
                else
                {
                    // "Lua traceback:" marks the case where the handle isn't a key in objs. This
                    // keeps it apart from "nullobj call", used below when the key exists but the
                    // object is gone.
                    LuaStatic.traceback(l, "Lua traceback:");
                    LuaDLL.lua_error(l);
                    return 1;
                }
                int layer = LuaDLL.lua_tointeger(l, 2);
                // isRecursive defaults to true, and only a real boolean at arg 3 changes it, since
                // lua_isboolean rejects nil and numbers. SetLayer(go, 5) and SetLayer(go, 5, 0)
                // both recurse; only SetLayer(go, 5, false) limits the change to the receiver.
                bool isRecursive = true;
                if (LuaDLL.lua_isboolean(l, 3))
                {
                    isRecursive = LuaDLL.lua_toboolean(l, 3);
                }
                LuaStatic.SetLayer(go, layer, isRecursive);
                return 0;
            }
            catch (Exception exc)
            {
                string traceString = exc.ToString();
                LuaStatic.traceback(l, traceString);
                LuaDLL.lua_error(l);
                return 1;
            }
        }

        /// <summary>
        /// Passes the name in arg 2 to LuaStatic.FindChild. When nothing is found it returns 0
        /// results, which the Lua caller receives as nil; FindDirect instead pushes a null through
        /// addGameObject2Lua.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int FindChild(IntPtr l)
        {
            try
            {
                IntPtr self = LuaDLL.lua_touserdata(l, 1);
                object obj = null;
                UnityEngine.GameObject go = null;
                if (objs.TryGetValue(self.ToInt64(), out obj))
                {
                    go = (UnityEngine.GameObject)objs[self.ToInt64()];
                }
                else
                {
                    LuaStatic.traceback(l, "Lua traceback:");
                    LuaDLL.lua_error(l);
                    return 1;
                }
                string name = LuaDLL.lua_tostring(l, 2);
                UnityEngine.GameObject ret = LuaStatic.FindChild(go, name);
                if (ret == null)
                {
                    return 0;
                }
                LuaStatic.addGameObject2Lua(l, ret, "GameObject");
                return 1;
            }
            catch (Exception exc)
            {
                string traceString = exc.ToString();
                LuaStatic.traceback(l, traceString);
                LuaDLL.lua_error(l);
                return 1;
            }
        }

        /// <summary>
        /// Arg 3 is read with lua_toboolean, so an absent arg 3 means false. This is the opposite
        /// default to SetLayer, so callers must opt into recursion here.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int FindChildDirect(IntPtr l)
        {
            try
            {
                IntPtr self = LuaDLL.lua_touserdata(l, 1);
                object obj = null;
                UnityEngine.GameObject go = null;
                if (objs.TryGetValue(self.ToInt64(), out obj))
                {
                    go = (UnityEngine.GameObject)objs[self.ToInt64()];
                }
                else
                {
                    LuaStatic.traceback(l, "Lua traceback:");
                    LuaDLL.lua_error(l);
                    return 1;
                }
                string name = LuaDLL.lua_tostring(l, 2);
                bool isRecursive = LuaDLL.lua_toboolean(l, 3);
                UnityEngine.GameObject ret = LuaStatic.FindChildDirect(go, name, isRecursive);
                if (ret == null)
                {
                    return 0;
                }
                LuaStatic.addGameObject2Lua(l, ret, "GameObject");
                return 1;
            }
            catch (Exception exc)
            {
                string traceString = exc.ToString();
                LuaStatic.traceback(l, traceString);
                LuaDLL.lua_error(l);
                return 1;
            }
        }

        /// <summary>
        /// Same argument shape and not-found handling as FindChildDirect; the name in arg 2 is
        /// passed to LuaStatic.FindChildByPrefix.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int FindChildByPrefix(IntPtr l)
        {
            try
            {
                IntPtr self = LuaDLL.lua_touserdata(l, 1);
                object obj = null;
                UnityEngine.GameObject go = null;
                if (objs.TryGetValue(self.ToInt64(), out obj))
                {
                    go = (UnityEngine.GameObject)objs[self.ToInt64()];
                }
                else
                {
                    LuaStatic.traceback(l, "Lua traceback:");
                    LuaDLL.lua_error(l);
                    return 1;
                }
                string name = LuaDLL.lua_tostring(l, 2);
                bool isRecursive = LuaDLL.lua_toboolean(l, 3);
                UnityEngine.GameObject ret = LuaStatic.FindChildByPrefix(go, name, isRecursive);
                if (ret == null)
                {
                    return 0;
                }
                LuaStatic.addGameObject2Lua(l, ret, "GameObject");
                return 1;
            }
            catch (Exception exc)
            {
                string traceString = exc.ToString();
                LuaStatic.traceback(l, traceString);
                LuaDLL.lua_error(l);
                return 1;
            }
        }

        /// <summary>
        /// Arg 2 is the component type name passed to LuaStatic.GetComponentInChildren. When no
        /// component is found, the callback returns 0 results, so Lua sees nil.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int GetComponentInChildren(IntPtr l)
        {
            try
            {
                IntPtr self = LuaDLL.lua_touserdata(l, 1);
                object obj = null;
                UnityEngine.GameObject go = null;
                if (objs.TryGetValue(self.ToInt64(), out obj))
                {
                    go = (UnityEngine.GameObject)objs[self.ToInt64()];
                }
                else
                {
                    LuaStatic.traceback(l, "Lua traceback:");
                    LuaDLL.lua_error(l);
                    return 1;
                }
                string component = LuaDLL.lua_tostring(l, 2);
                Component ret = LuaStatic.GetComponentInChildren(go, component);
                if (ret == null)
                {
                    return 0;
                }
                // The result is tagged with the requested name unless arg 3 is a string or number.
                // For example, ("BoxCollider", "Collider") pushes the component tagged "Collider".
                string type = component;
                if (LuaDLL.lua_isstring(l, 3))
                {
                    type = LuaDLL.lua_tostring(l, 3);
                }
                LuaStatic.addGameObject2Lua(l, ret, type);
                return 1;
            }
            catch (Exception exc)
            {
                string traceString = exc.ToString();
                LuaStatic.traceback(l, traceString);
                LuaDLL.lua_error(l);
                return 1;
            }
        }

        /// <summary>
        /// Restacks every UIPanel under the receiver above a base depth while keeping the panels'
        /// relative order, then returns the highest depth it assigned.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int BringUIPanelTopDepth(IntPtr l)
        {
            try
            {
                IntPtr self = LuaDLL.lua_touserdata(l, 1);
                object obj = null;
                UnityEngine.GameObject go = null;
                if (objs.TryGetValue(self.ToInt64(), out obj))
                {
                    go = (UnityEngine.GameObject)objs[self.ToInt64()];
                }
                else
                {
                    LuaStatic.traceback(l, "Lua traceback:");
                    LuaDLL.lua_error(l);
                    return 1;
                }
                // lua_isnumber also accepts strings that convert to numbers, so "10" passes this
                // check.
                if (!LuaDLL.lua_isnumber(l, 2))
                {
                    LuaStatic.traceback(l, "BringUIPanelTopDepth #2 must be a integer");
                    LuaDLL.lua_error(l);
                    return 1;
                }
                int depth = LuaDLL.lua_tointeger(l, 2);
                // The true argument includes panels on inactive objects. Unity's
                // GetComponentsInChildren also searches the receiver itself.
                UIPanel[] panels = go.GetComponentsInChildren<UIPanel>(true);
                List<UIPanel> oldPanels = new List<UIPanel>(panels);
                // Sorting ascending by current depth gives the lowest panel the first new slot.
                oldPanels.Sort((p1, p2) => { return p1.depth >= p2.depth ? 1 : -1; });
                foreach(UIPanel p in oldPanels)
                {
                    // The pre-increment assigns base+1, base+2 and so on. With base 10 and panels
                    // at depths 5, 2 and 7, the sorted order 2, 5, 7 becomes 11, 12, 13, and 13 is
                    // pushed. With no panels the loop doesn't run and 10 comes back unchanged.
                    p.depth = ++depth;
                }
                LuaDLL.lua_pushinteger(l, depth);
                return 1;
            }
            catch (Exception exc)
            {
                string traceString = exc.ToString();
                LuaStatic.traceback(l, traceString);
                LuaDLL.lua_error(l);
                return 1;
            }
        }

        /// <summary>
        /// Arg 2 goes through lua_toboolean, so an absent flag reads as false before it reaches
        /// LuaStatic.RenderHide.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int RenderHide(IntPtr l)
        {
            try
            {
                IntPtr self = LuaDLL.lua_touserdata(l, 1);
                object obj = null;
                UnityEngine.GameObject go = null;
                if (objs.TryGetValue(self.ToInt64(), out obj))
                {
                    go = (UnityEngine.GameObject)objs[self.ToInt64()];
                }
                else
                {
                    LuaStatic.traceback(l, "Lua traceback:");
                    LuaDLL.lua_error(l);
                    return 1;
                }
                bool isHide = LuaDLL.lua_toboolean(l, 2);
                LuaStatic.RenderHide(go, isHide);
                return 0;
            }
            catch (Exception exc)
            {
                string traceString = exc.ToString();
                LuaStatic.traceback(l, traceString);
                LuaDLL.lua_error(l);
                return 1;
            }
        }

        /// <summary>
        /// Collects renderers from the receiver and all its descendants, including ones on inactive
        /// objects, into a Lua array table.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int GetRenderersInChildren(IntPtr l)
        {
            try
            {
                IntPtr self = LuaDLL.lua_touserdata(l, 1);
                object obj = null;
                UnityEngine.GameObject go = null;
                if (objs.TryGetValue(self.ToInt64(), out obj))
                {
                    go = (UnityEngine.GameObject)objs[self.ToInt64()];
                }
                else
                {
                    LuaStatic.traceback(l, "Lua traceback:");
                    LuaDLL.lua_error(l);
                    return 1;
                }
                Renderer[] array = go.GetComponentsInChildren<Renderer>(true);
                LuaDLL.lua_newtable(l);
                int no = 0;
                int num = 0;
                while (no < array.Length)
                {
                    Renderer item = array[no];
                    // Disabled renderers are skipped, and num counts only those added, so the
                    // table stays a dense 1..n sequence. For example, [enabled MeshRenderer,
                    // disabled SkinnedMeshRenderer, enabled LineRenderer] gives {1 = MeshRenderer
                    // tagged "MeshRenderer", 2 = LineRenderer tagged "Renderer"}.
                    if (item.enabled)
                    {
                        string type = "Renderer";
                        // Only these two subclasses get their own tag; every other Renderer
                        // subclass keeps the base name.
                        if (item is MeshRenderer)
                        {
                            type = "MeshRenderer";
                        }
                        else if (item is SkinnedMeshRenderer)
                        {
                            type = "SkinnedMeshRenderer";
                        }
                        LuaStatic.addGameObject2Lua(l, item, type);
                        // The same key and value shuffle as in FindGameObjectsWithTag: push the
                        // key, insert it below the value, then settable on the table at -3.
                        LuaDLL.lua_pushnumber(l, ++num);
                        LuaDLL.lua_insert(l, -2);
                        LuaDLL.lua_settable(l, -3);
                    }
                    no++;
                }
                return 1;
            }
            catch (Exception exc)
            {
                string traceString = exc.ToString();
                LuaStatic.traceback(l, traceString);
                LuaDLL.lua_error(l);
                return 1;
            }
        }
        /// <summary>
        /// Looks up components on the receiver only, by the type name in arg 2 through
        /// LuaStatic.GetComponents. Every element is tagged with that same string.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int GetComponents(IntPtr l)
        {
            try
            {
                IntPtr self = LuaDLL.lua_touserdata(l, 1);
                object obj = null;
                UnityEngine.GameObject go = null;
                if (objs.TryGetValue(self.ToInt64(), out obj))
                {
                    go = (UnityEngine.GameObject)objs[self.ToInt64()];
                }
                else
                {
                    LuaStatic.traceback(l, "Lua traceback:");
                    LuaDLL.lua_error(l);
                    return 1;
                }
                string type = LuaDLL.lua_tostring(l, 2);
                Component[] array = LuaStatic.GetComponents(go, type);
                LuaDLL.lua_newtable(l);
                int no = 0;
                int num = 0;
                while (no < array.Length)
                {
                    Component item = array[no];
                    LuaStatic.addGameObject2Lua(l, item, type);
                    LuaDLL.lua_pushnumber(l, ++num);
                    LuaDLL.lua_insert(l, -2);
                    LuaDLL.lua_settable(l, -3);
                    no++;
                }
                return 1;
            }
            catch (Exception exc)
            {
                string traceString = exc.ToString();
                LuaStatic.traceback(l, traceString);
                LuaDLL.lua_error(l);
                return 1;
            }
        }
        /// <summary>
        /// Shared private body, not registered in Lua itself. A null typeValue means a lookup by
        /// name through LuaStatic; a non-null one uses Unity's Type overload. Either way each
        /// element is tagged with the string in arg 2, so for GetAudioSourceInChildren arg 2 only
        /// names the Lua type.
        /// </summary>
        private static int GetComponentsInChildren(IntPtr l, Type typeValue)
        {
            try
            {
                // gettop is the argument count, so arg 3 is read only when passed and
                // includeInactive is false otherwise. An explicit nil still counts toward the top
                // and converts to false.
                int argTypes = LuaDLL.lua_gettop(l);
                IntPtr self = LuaDLL.lua_touserdata(l, 1);
                object obj = null;
                UnityEngine.GameObject go = null;
                if (objs.TryGetValue(self.ToInt64(), out obj))
                {
                    go = (UnityEngine.GameObject)objs[self.ToInt64()];
                }
                else
                {
                    LuaStatic.traceback(l, "Lua traceback:");
                    LuaDLL.lua_error(l);
                    return 1;
                }
                string typeName = LuaDLL.lua_tostring(l, 2);
                bool includeInactive = false;
                if (argTypes >= 3)
                {
                    includeInactive = LuaDLL.lua_toboolean(l, 3);
                }
                Component[] list = null;
                if(typeValue != null)
                {
                    list = go.GetComponentsInChildren(typeValue, includeInactive);
                }
                else
                {
                    list = LuaStatic.GetComponentsInChildren(go, typeName, includeInactive);
                }
                LuaDLL.lua_newtable(l);
                int no = 0;
                int num = 0;
                while (no < list.Length)
                {
                    Component item = list[no];
                    LuaStatic.addGameObject2Lua(l, item, typeName);
                    LuaDLL.lua_pushnumber(l, ++num);
                    LuaDLL.lua_insert(l, -2);
                    LuaDLL.lua_settable(l, -3);
                    no++;
                }
                return 1;
            }
            catch (Exception exc)
            {
                string traceString = exc.ToString();
                LuaStatic.traceback(l, traceString);
                LuaDLL.lua_error(l);
                return 1;
            }

        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int GetComponentsInChildren(IntPtr l)
        {
            // Passing null selects the lookup by the name in arg 2.
            return GetComponentsInChildren(l, null);
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int GetAudioSourceInChildren(IntPtr l)
        {
            // Fixes the lookup to AudioSource regardless of the string in arg 2.
            return GetComponentsInChildren(l, typeof(AudioSource));
        }
        /// <summary>
        /// From here every member also tests go == null after the cast. That raises "nullobj call"
        /// for a destroyed GameObject whose handle is still in objs. childCount counts direct
        /// children only.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_childCount(IntPtr l)
        {
            try
            {
                IntPtr self = LuaDLL.lua_touserdata(l, 1);
                object obj = null;
                UnityEngine.GameObject go = null;
                if (objs.TryGetValue(self.ToInt64(), out obj))
                {
                    go = (UnityEngine.GameObject)objs[self.ToInt64()];
                    if (go == null)
                    {
                        LuaStatic.traceback(l, "nullobj call");
                        LuaDLL.lua_error(l);
                        return 1;
                    }
                }
                else
                {
                    LuaStatic.traceback(l, "Lua traceback:");
                    LuaDLL.lua_error(l);
                    return 1;
                }
                LuaDLL.lua_pushinteger(l, go.transform.childCount);
                return 1;
            }
            catch (Exception exc)
            {
                string traceString = exc.ToString();
                LuaStatic.traceback(l, traceString);
                LuaDLL.lua_error(l);
                return 1;
            }
        }

        /// <summary>
        /// The world rotation as Euler degrees goes out through WriteVector3ToLua. Unity normalises
        /// the angles to 0–360, so a rotation set as -90 reads back as 270.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_eulerAngles(IntPtr l)
        {
            try
            {
                IntPtr self = LuaDLL.lua_touserdata(l, 1);
                object obj = null;
                UnityEngine.GameObject go = null;
                if (objs.TryGetValue(self.ToInt64(), out obj))
                {
                    go = (UnityEngine.GameObject)objs[self.ToInt64()];
                    if (go == null)
                    {
                        LuaStatic.traceback(l, "nullobj call");
                        LuaDLL.lua_error(l);
                        return 1;
                    }
                }
                else
                {
                    LuaStatic.traceback(l, "Lua traceback:");
                    LuaDLL.lua_error(l);
                    return 1;
                }
                LuaStatic.WriteVector3ToLua(l, go.transform.eulerAngles);
                return 1;
            }
            catch (Exception exc)
            {
                string traceString = exc.ToString();
                LuaStatic.traceback(l, traceString);
                LuaDLL.lua_error(l);
                return 1;
            }
        }

        /// <summary>
        /// Arg 2 is converted by LuaStatic.ReadVector3FromLua, and the world rotation is set from
        /// those Euler degrees.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_eulerAngles(IntPtr l)
        {
            try
            {
                IntPtr self = LuaDLL.lua_touserdata(l, 1);
                object obj = null;
                UnityEngine.GameObject go = null;
                if (objs.TryGetValue(self.ToInt64(), out obj))
                {
                    go = (UnityEngine.GameObject)objs[self.ToInt64()];
                    if (go == null)
                    {
                        LuaStatic.traceback(l, "nullobj call");
                        LuaDLL.lua_error(l);
                        return 1;
                    }
                }
                else
                {
                    LuaStatic.traceback(l, "Lua traceback:");
                    LuaDLL.lua_error(l);
                    return 1;
                }

                UnityEngine.Vector3 value = default(UnityEngine.Vector3);
                value = LuaStatic.ReadVector3FromLua(l, 2);
                go.transform.eulerAngles = value;
                // go came from this same entry, so writing it back under its key leaves the map
                // pointing at the same GameObject. The same write follows most Transform members
                // below.
                objs[self.ToInt64()] = go;
                return 0;
            }
            catch (Exception exc)
            {
                string traceString = exc.ToString();
                LuaStatic.traceback(l, traceString);
                LuaDLL.lua_error(l);
                return 1;
            }
        }

        /// <summary>
        /// forward is the object's blue z axis in world space, a unit vector.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_forward(IntPtr l)
        {
            try
            {
                IntPtr self = LuaDLL.lua_touserdata(l, 1);
                object obj = null;
                UnityEngine.GameObject go = null;
                if (objs.TryGetValue(self.ToInt64(), out obj))
                {
                    go = (UnityEngine.GameObject)objs[self.ToInt64()];
                    if (go == null)
                    {
                        LuaStatic.traceback(l, "nullobj call");
                        LuaDLL.lua_error(l);
                        return 1;
                    }
                }
                else
                {
                    LuaStatic.traceback(l, "Lua traceback:");
                    LuaDLL.lua_error(l);
                    return 1;
                }
                LuaStatic.WriteVector3ToLua(l, go.transform.forward);
                return 1;
            }
            catch (Exception exc)
            {
                string traceString = exc.ToString();
                LuaStatic.traceback(l, traceString);
                LuaDLL.lua_error(l);
                return 1;
            }
        }

        /// <summary>
        /// Assigning forward rotates the object so that its z axis points along the given vector.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_forward(IntPtr l)
        {
            try
            {
                IntPtr self = LuaDLL.lua_touserdata(l, 1);
                object obj = null;
                UnityEngine.GameObject go = null;
                if (objs.TryGetValue(self.ToInt64(), out obj))
                {
                    go = (UnityEngine.GameObject)objs[self.ToInt64()];
                    if (go == null)
                    {
                        LuaStatic.traceback(l, "nullobj call");
                        LuaDLL.lua_error(l);
                        return 1;
                    }
                }
                else
                {
                    LuaStatic.traceback(l, "Lua traceback:");
                    LuaDLL.lua_error(l);
                    return 1;
                }

                UnityEngine.Vector3 value = default(UnityEngine.Vector3);
                value = LuaStatic.ReadVector3FromLua(l, 2);
                go.transform.forward = value;
                objs[self.ToInt64()] = go;
                return 0;
            }
            catch (Exception exc)
            {
                string traceString = exc.ToString();
                LuaStatic.traceback(l, traceString);
                LuaDLL.lua_error(l);
                return 1;
            }
        }

        /// <summary>
        /// Unity sets hasChanged whenever the transform changes and never clears it itself; scripts
        /// reset it through set_hasChanged.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_hasChanged(IntPtr l)
        {
            try
            {
                IntPtr self = LuaDLL.lua_touserdata(l, 1);
                object obj = null;
                UnityEngine.GameObject go = null;
                if (objs.TryGetValue(self.ToInt64(), out obj))
                {
                    go = (UnityEngine.GameObject)objs[self.ToInt64()];
                    if (go == null)
                    {
                        LuaStatic.traceback(l, "nullobj call");
                        LuaDLL.lua_error(l);
                        return 1;
                    }
                }
                else
                {
                    LuaStatic.traceback(l, "Lua traceback:");
                    LuaDLL.lua_error(l);
                    return 1;
                }
                LuaDLL.lua_pushboolean(l, go.transform.hasChanged);
                return 1;
            }
            catch (Exception exc)
            {
                string traceString = exc.ToString();
                LuaStatic.traceback(l, traceString);
                LuaDLL.lua_error(l);
                return 1;
            }
        }

        /// <summary>
        /// Usually called with false after reacting to a change, so the next change can be
        /// detected.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_hasChanged(IntPtr l)
        {
            try
            {
                IntPtr self = LuaDLL.lua_touserdata(l, 1);
                object obj = null;
                UnityEngine.GameObject go = null;
                if (objs.TryGetValue(self.ToInt64(), out obj))
                {
                    go = (UnityEngine.GameObject)objs[self.ToInt64()];
                    if (go == null)
                    {
                        LuaStatic.traceback(l, "nullobj call");
                        LuaDLL.lua_error(l);
                        return 1;
                    }
                }
                else
                {
                    LuaStatic.traceback(l, "Lua traceback:");
                    LuaDLL.lua_error(l);
                    return 1;
                }

                bool value = LuaDLL.lua_toboolean(l, 2);
                go.transform.hasChanged = value;
                objs[self.ToInt64()] = go;
                return 0;
            }
            catch (Exception exc)
            {
                string traceString = exc.ToString();
                LuaStatic.traceback(l, traceString);
                LuaDLL.lua_error(l);
                return 1;
            }
        }

        /// <summary>
        /// The Euler angles relative to the parent, normalised the same way as get_eulerAngles.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_localEulerAngles(IntPtr l)
        {
            try
            {
                IntPtr self = LuaDLL.lua_touserdata(l, 1);
                object obj = null;
                UnityEngine.GameObject go = null;
                if (objs.TryGetValue(self.ToInt64(), out obj))
                {
                    go = (UnityEngine.GameObject)objs[self.ToInt64()];
                    if (go == null)
                    {
                        LuaStatic.traceback(l, "nullobj call");
                        LuaDLL.lua_error(l);
                        return 1;
                    }
                }
                else
                {
                    LuaStatic.traceback(l, "Lua traceback:");
                    LuaDLL.lua_error(l);
                    return 1;
                }
                LuaStatic.WriteVector3ToLua(l, go.transform.localEulerAngles);
                return 1;
            }
            catch (Exception exc)
            {
                string traceString = exc.ToString();
                LuaStatic.traceback(l, traceString);
                LuaDLL.lua_error(l);
                return 1;
            }
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_localEulerAngles(IntPtr l)
        {
            try
            {
                IntPtr self = LuaDLL.lua_touserdata(l, 1);
                object obj = null;
                UnityEngine.GameObject go = null;
                if (objs.TryGetValue(self.ToInt64(), out obj))
                {
                    go = (UnityEngine.GameObject)objs[self.ToInt64()];
                    if (go == null)
                    {
                        LuaStatic.traceback(l, "nullobj call");
                        LuaDLL.lua_error(l);
                        return 1;
                    }
                }
                else
                {
                    LuaStatic.traceback(l, "Lua traceback:");
                    LuaDLL.lua_error(l);
                    return 1;
                }

                UnityEngine.Vector3 value = default(UnityEngine.Vector3);
                value = LuaStatic.ReadVector3FromLua(l, 2);
                go.transform.localEulerAngles = value;
                objs[self.ToInt64()] = go;
                return 0;
            }
            catch (Exception exc)
            {
                string traceString = exc.ToString();
                LuaStatic.traceback(l, traceString);
                LuaDLL.lua_error(l);
                return 1;
            }
        }

        /// <summary>
        /// Position relative to the parent; it equals the world position when the object has no
        /// parent.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_localPosition(IntPtr l)
        {
            try
            {
                IntPtr self = LuaDLL.lua_touserdata(l, 1);
                object obj = null;
                UnityEngine.GameObject go = null;
                if (objs.TryGetValue(self.ToInt64(), out obj))
                {
                    go = (UnityEngine.GameObject)objs[self.ToInt64()];
                    if (go == null)
                    {
                        LuaStatic.traceback(l, "nullobj call");
                        LuaDLL.lua_error(l);
                        return 1;
                    }
                }
                else
                {
                    LuaStatic.traceback(l, "Lua traceback:");
                    LuaDLL.lua_error(l);
                    return 1;
                }
                LuaStatic.WriteVector3ToLua(l, go.transform.localPosition);
                return 1;
            }
            catch (Exception exc)
            {
                string traceString = exc.ToString();
                LuaStatic.traceback(l, traceString);
                LuaDLL.lua_error(l);
                return 1;
            }
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_localPosition(IntPtr l)
        {
            try
            {
                IntPtr self = LuaDLL.lua_touserdata(l, 1);
                object obj = null;
                UnityEngine.GameObject go = null;
                if (objs.TryGetValue(self.ToInt64(), out obj))
                {
                    go = (UnityEngine.GameObject)objs[self.ToInt64()];
                    if (go == null)
                    {
                        LuaStatic.traceback(l, "nullobj call");
                        LuaDLL.lua_error(l);
                        return 1;
                    }
                }
                else
                {
                    LuaStatic.traceback(l, "Lua traceback:");
                    LuaDLL.lua_error(l);
                    return 1;
                }

                UnityEngine.Vector3 value = default(UnityEngine.Vector3);
                value = LuaStatic.ReadVector3FromLua(l, 2);
                go.transform.localPosition = value;
                objs[self.ToInt64()] = go;
                return 0;
            }
            catch (Exception exc)
            {
                string traceString = exc.ToString();
                LuaStatic.traceback(l, traceString);
                LuaDLL.lua_error(l);
                return 1;
            }
        }

        /// <summary>
        /// Unlike the vector getters, the Quaternion goes out through addGameObject2Lua under the
        /// type name "Quaternion" rather than through WriteVector3ToLua.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_localRotation(IntPtr l)
        {
            try
            {
                IntPtr self = LuaDLL.lua_touserdata(l, 1);
                object obj = null;
                UnityEngine.GameObject go = null;
                if (objs.TryGetValue(self.ToInt64(), out obj))
                {
                    go = (UnityEngine.GameObject)objs[self.ToInt64()];
                    if (go == null)
                    {
                        LuaStatic.traceback(l, "nullobj call");
                        LuaDLL.lua_error(l);
                        return 1;
                    }
                }
                else
                {
                    LuaStatic.traceback(l, "Lua traceback:");
                    LuaDLL.lua_error(l);
                    return 1;
                }
                LuaStatic.addGameObject2Lua(l, go.transform.localRotation, "Quaternion");
                return 1;
            }
            catch (Exception exc)
            {
                string traceString = exc.ToString();
                LuaStatic.traceback(l, traceString);
                LuaDLL.lua_error(l);
                return 1;
            }
        }

        /// <summary>
        /// The setter side of get_localRotation. The Quaternion travels in by handle, not as a
        /// table of numbers.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_localRotation(IntPtr l)
        {
            try
            {
                IntPtr self = LuaDLL.lua_touserdata(l, 1);
                object obj = null;
                UnityEngine.GameObject go = null;
                if (objs.TryGetValue(self.ToInt64(), out obj))
                {
                    go = (UnityEngine.GameObject)objs[self.ToInt64()];
                    if (go == null)
                    {
                        LuaStatic.traceback(l, "nullobj call");
                        LuaDLL.lua_error(l);
                        return 1;
                    }
                }
                else
                {
                    LuaStatic.traceback(l, "Lua traceback:");
                    LuaDLL.lua_error(l);
                    return 1;
                }

                UnityEngine.Quaternion value = UnityEngine.Quaternion.identity;
                // A nil argument leaves value as the identity rotation, and that is what gets
                // assigned.
                if (!LuaDLL.lua_isnil(l, 2))
                {
                    IntPtr pitem = LuaDLL.lua_touserdata(l, 2);
                    // The userdata address must key a boxed Quaternion in objs. A missing key
                    // makes the Dictionary indexer throw KeyNotFoundException, and any other type
                    // fails the unboxing cast; the catch turns either into a Lua error.
                    value = (UnityEngine.Quaternion)objs[pitem.ToInt64()];
                }
                go.transform.localRotation = value;
                objs[self.ToInt64()] = go;
                return 0;
            }
            catch (Exception exc)
            {
                string traceString = exc.ToString();
                LuaStatic.traceback(l, traceString);
                LuaDLL.lua_error(l);
                return 1;
            }
        }

        /// <summary>
        /// localScale is the scale relative to the parent, as three numbers.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_localScale(IntPtr l)
        {
            try
            {
                IntPtr self = LuaDLL.lua_touserdata(l, 1);
                object obj = null;
                UnityEngine.GameObject go = null;
                if (objs.TryGetValue(self.ToInt64(), out obj))
                {
                    go = (UnityEngine.GameObject)objs[self.ToInt64()];
                    if (go == null)
                    {
                        LuaStatic.traceback(l, "nullobj call");
                        LuaDLL.lua_error(l);
                        return 1;
                    }
                }
                else
                {
                    LuaStatic.traceback(l, "Lua traceback:");
                    LuaDLL.lua_error(l);
                    return 1;
                }
                LuaStatic.WriteVector3ToLua(l, go.transform.localScale);
                return 1;
            }
            catch (Exception exc)
            {
                string traceString = exc.ToString();
                LuaStatic.traceback(l, traceString);
                LuaDLL.lua_error(l);
                return 1;
            }
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_localScale(IntPtr l)
        {
            try
            {
                IntPtr self = LuaDLL.lua_touserdata(l, 1);
                object obj = null;
                UnityEngine.GameObject go = null;
                if (objs.TryGetValue(self.ToInt64(), out obj))
                {
                    go = (UnityEngine.GameObject)objs[self.ToInt64()];
                    if (go == null)
                    {
                        LuaStatic.traceback(l, "nullobj call");
                        LuaDLL.lua_error(l);
                        return 1;
                    }
                }
                else
                {
                    LuaStatic.traceback(l, "Lua traceback:");
                    LuaDLL.lua_error(l);
                    return 1;
                }

                UnityEngine.Vector3 value = default(UnityEngine.Vector3);
                value = LuaStatic.ReadVector3FromLua(l, 2);
                go.transform.localScale = value;
                objs[self.ToInt64()] = go;
                return 0;
            }
            catch (Exception exc)
            {
                string traceString = exc.ToString();
                LuaStatic.traceback(l, traceString);
                LuaDLL.lua_error(l);
                return 1;
            }
        }

        /// <summary>
        /// The matrix goes out as a handle tagged "Matrix4x4", like the quaternions.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_localToWorldMatrix(IntPtr l)
        {
            try
            {
                IntPtr self = LuaDLL.lua_touserdata(l, 1);
                object obj = null;
                UnityEngine.GameObject go = null;
                if (objs.TryGetValue(self.ToInt64(), out obj))
                {
                    go = (UnityEngine.GameObject)objs[self.ToInt64()];
                    if (go == null)
                    {
                        LuaStatic.traceback(l, "nullobj call");
                        LuaDLL.lua_error(l);
                        return 1;
                    }
                }
                else
                {
                    LuaStatic.traceback(l, "Lua traceback:");
                    LuaDLL.lua_error(l);
                    return 1;
                }
                LuaStatic.addGameObject2Lua(l, go.transform.localToWorldMatrix, "Matrix4x4");
                return 1;
            }
            catch (Exception exc)
            {
                string traceString = exc.ToString();
                LuaStatic.traceback(l, traceString);
                LuaDLL.lua_error(l);
                return 1;
            }
        }

        /// <summary>
        /// lossyScale is Unity's read-only world-scale estimate, so no setter is registered for it.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_lossyScale(IntPtr l)
        {
            try
            {
                IntPtr self = LuaDLL.lua_touserdata(l, 1);
                object obj = null;
                UnityEngine.GameObject go = null;
                if (objs.TryGetValue(self.ToInt64(), out obj))
                {
                    go = (UnityEngine.GameObject)objs[self.ToInt64()];
                    if (go == null)
                    {
                        LuaStatic.traceback(l, "nullobj call");
                        LuaDLL.lua_error(l);
                        return 1;
                    }
                }
                else
                {
                    LuaStatic.traceback(l, "Lua traceback:");
                    LuaDLL.lua_error(l);
                    return 1;
                }
                LuaStatic.WriteVector3ToLua(l, go.transform.lossyScale);
                return 1;
            }
            catch (Exception exc)
            {
                string traceString = exc.ToString();
                LuaStatic.traceback(l, traceString);
                LuaDLL.lua_error(l);
                return 1;
            }
        }

        /// <summary>
        /// Pushes the parent's GameObject rather than its Transform. With no parent, null is pushed
        /// with "GameObject" instead of the string.Empty used elsewhere.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_parent(IntPtr l)
        {
            try
            {
                IntPtr self = LuaDLL.lua_touserdata(l, 1);
                object obj = null;
                UnityEngine.GameObject go = null;
                if (objs.TryGetValue(self.ToInt64(), out obj))
                {
                    go = (UnityEngine.GameObject)objs[self.ToInt64()];
                    if (go == null)
                    {
                        LuaStatic.traceback(l, "nullobj call");
                        LuaDLL.lua_error(l);
                        return 1;
                    }
                }
                else
                {
                    LuaStatic.traceback(l, "Lua traceback:");
                    LuaDLL.lua_error(l);
                    return 1;
                }
                UnityEngine.Transform value = go.transform.parent;
                LuaStatic.addGameObject2Lua(l, value != null ? value.gameObject : null, "GameObject");
                return 1;
            }
            catch (Exception exc)
            {
                string traceString = exc.ToString();
                LuaStatic.traceback(l, traceString);
                LuaDLL.lua_error(l);
                return 1;
            }
        }
        /// <summary>
        /// A nil arg 2 detaches the object to the scene root; otherwise arg 2 must be a GameObject
        /// handle in objs. Transform.parent keeps the world position. For example, a child at world
        /// (5,0,0) placed under an unrotated, unit-scale parent at (2,0,0) ends with localPosition
        /// (3,0,0).
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_parent(IntPtr l)
        {
            try
            {
                IntPtr self = LuaDLL.lua_touserdata(l, 1);
                object obj = null;
                UnityEngine.GameObject go = null;
                if (objs.TryGetValue(self.ToInt64(), out obj))
                {
                    go = (UnityEngine.GameObject)objs[self.ToInt64()];
                    if (go == null)
                    {
                        LuaStatic.traceback(l, "nullobj call");
                        LuaDLL.lua_error(l);
                        return 1;
                    }
                }
                else
                {
                    LuaStatic.traceback(l, "Lua traceback:");
                    LuaDLL.lua_error(l);
                    return 1;
                }

                UnityEngine.Transform value = null;
                if (!LuaDLL.lua_isnil(l, 2))
                {
                    IntPtr pitem = LuaDLL.lua_touserdata(l, 2);
                    // The lookup needs the parent's handle to be registered, and the cast needs a
                    // GameObject; a Transform handle would fail the cast.
                    UnityEngine.GameObject item = (UnityEngine.GameObject)objs[pitem.ToInt64()];
                    value = item.transform;
                }
                go.transform.parent = value;
                objs[self.ToInt64()] = go;
                return 0;
            }
            catch (Exception exc)
            {
                string traceString = exc.ToString();
                LuaStatic.traceback(l, traceString);
                LuaDLL.lua_error(l);
                return 1;
            }
        }

        /// <summary>
        /// World position as three numbers.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_position(IntPtr l)
        {
            try
            {
                IntPtr self = LuaDLL.lua_touserdata(l, 1);
                object obj = null;
                UnityEngine.GameObject go = null;
                if (objs.TryGetValue(self.ToInt64(), out obj))
                {
                    go = (UnityEngine.GameObject)objs[self.ToInt64()];
                    if (go == null)
                    {
                        LuaStatic.traceback(l, "nullobj call");
                        LuaDLL.lua_error(l);
                        return 1;
                    }
                }
                else
                {
                    LuaStatic.traceback(l, "Lua traceback:");
                    LuaDLL.lua_error(l);
                    return 1;
                }
                LuaStatic.WriteVector3ToLua(l, go.transform.position);
                return 1;
            }
            catch (Exception exc)
            {
                string traceString = exc.ToString();
                LuaStatic.traceback(l, traceString);
                LuaDLL.lua_error(l);
                return 1;
            }
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_position(IntPtr l)
        {
            try
            {
                IntPtr self = LuaDLL.lua_touserdata(l, 1);
                object obj = null;
                UnityEngine.GameObject go = null;
                if (objs.TryGetValue(self.ToInt64(), out obj))
                {
                    go = (UnityEngine.GameObject)objs[self.ToInt64()];
                    if (go == null)
                    {
                        LuaStatic.traceback(l, "nullobj call");
                        LuaDLL.lua_error(l);
                        return 1;
                    }
                }
                else
                {
                    LuaStatic.traceback(l, "Lua traceback:");
                    LuaDLL.lua_error(l);
                    return 1;
                }

                UnityEngine.Vector3 value = default(UnityEngine.Vector3);
                value = LuaStatic.ReadVector3FromLua(l, 2);
                go.transform.position = value;
                objs[self.ToInt64()] = go;
                return 0;
            }
            catch (Exception exc)
            {
                string traceString = exc.ToString();
                LuaStatic.traceback(l, traceString);
                LuaDLL.lua_error(l);
                return 1;
            }
        }

        /// <summary>
        /// right is the red x axis in world space; the setter turns the object so that its x axis
        /// follows the given vector.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_right(IntPtr l)
        {
            try
            {
                IntPtr self = LuaDLL.lua_touserdata(l, 1);
                object obj = null;
                UnityEngine.GameObject go = null;
                if (objs.TryGetValue(self.ToInt64(), out obj))
                {
                    go = (UnityEngine.GameObject)objs[self.ToInt64()];
                    if (go == null)
                    {
                        LuaStatic.traceback(l, "nullobj call");
                        LuaDLL.lua_error(l);
                        return 1;
                    }
                }
                else
                {
                    LuaStatic.traceback(l, "Lua traceback:");
                    LuaDLL.lua_error(l);
                    return 1;
                }
                LuaStatic.WriteVector3ToLua(l, go.transform.right);
                return 1;
            }
            catch (Exception exc)
            {
                string traceString = exc.ToString();
                LuaStatic.traceback(l, traceString);
                LuaDLL.lua_error(l);
                return 1;
            }
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_right(IntPtr l)
        {
            try
            {
                IntPtr self = LuaDLL.lua_touserdata(l, 1);
                object obj = null;
                UnityEngine.GameObject go = null;
                if (objs.TryGetValue(self.ToInt64(), out obj))
                {
                    go = (UnityEngine.GameObject)objs[self.ToInt64()];
                    if (go == null)
                    {
                        LuaStatic.traceback(l, "nullobj call");
                        LuaDLL.lua_error(l);
                        return 1;
                    }
                }
                else
                {
                    LuaStatic.traceback(l, "Lua traceback:");
                    LuaDLL.lua_error(l);
                    return 1;
                }

                UnityEngine.Vector3 value = default(UnityEngine.Vector3);
                value = LuaStatic.ReadVector3FromLua(l, 2);
                go.transform.right = value;
                objs[self.ToInt64()] = go;
                return 0;
            }
            catch (Exception exc)
            {
                string traceString = exc.ToString();
                LuaStatic.traceback(l, traceString);
                LuaDLL.lua_error(l);
                return 1;
            }
        }

        /// <summary>
        /// transform.root is the topmost ancestor, or the object itself when it has no parent,
        /// pushed as its GameObject.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_root(IntPtr l)
        {
            try
            {
                IntPtr self = LuaDLL.lua_touserdata(l, 1);
                object obj = null;
                UnityEngine.GameObject go = null;
                if (objs.TryGetValue(self.ToInt64(), out obj))
                {
                    go = (UnityEngine.GameObject)objs[self.ToInt64()];
                    if (go == null)
                    {
                        LuaStatic.traceback(l, "nullobj call");
                        LuaDLL.lua_error(l);
                        return 1;
                    }
                }
                else
                {
                    LuaStatic.traceback(l, "Lua traceback:");
                    LuaDLL.lua_error(l);
                    return 1;
                }
                if (go.transform.root == null)
                {
                    LuaStatic.addGameObject2Lua(l, null, string.Empty);
                }
                else
                {
                    LuaStatic.addGameObject2Lua(l, go.transform.root.gameObject, "GameObject");
                }
                return 1;
            }
            catch (Exception exc)
            {
                string traceString = exc.ToString();
                LuaStatic.traceback(l, traceString);
                LuaDLL.lua_error(l);
                return 1;
            }
        }

        /// <summary>
        /// World rotation, handed out as a "Quaternion" handle like get_localRotation.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_rotation(IntPtr l)
        {
            try
            {
                IntPtr self = LuaDLL.lua_touserdata(l, 1);
                object obj = null;
                UnityEngine.GameObject go = null;
                if (objs.TryGetValue(self.ToInt64(), out obj))
                {
                    go = (UnityEngine.GameObject)objs[self.ToInt64()];
                    if (go == null)
                    {
                        LuaStatic.traceback(l, "nullobj call");
                        LuaDLL.lua_error(l);
                        return 1;
                    }
                }
                else
                {
                    LuaStatic.traceback(l, "Lua traceback:");
                    LuaDLL.lua_error(l);
                    return 1;
                }
                LuaStatic.addGameObject2Lua(l, go.transform.rotation, "Quaternion");
                return 1;
            }
            catch (Exception exc)
            {
                string traceString = exc.ToString();
                LuaStatic.traceback(l, traceString);
                LuaDLL.lua_error(l);
                return 1;
            }
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_rotation(IntPtr l)
        {
            try
            {
                IntPtr self = LuaDLL.lua_touserdata(l, 1);
                object obj = null;
                UnityEngine.GameObject go = null;
                if (objs.TryGetValue(self.ToInt64(), out obj))
                {
                    go = (UnityEngine.GameObject)objs[self.ToInt64()];
                    if (go == null)
                    {
                        LuaStatic.traceback(l, "nullobj call");
                        LuaDLL.lua_error(l);
                        return 1;
                    }
                }
                else
                {
                    LuaStatic.traceback(l, "Lua traceback:");
                    LuaDLL.lua_error(l);
                    return 1;
                }

                UnityEngine.Quaternion value = UnityEngine.Quaternion.identity;
                if (!LuaDLL.lua_isnil(l, 2))
                {
                    IntPtr pitem = LuaDLL.lua_touserdata(l, 2);

                    // The same rule as set_localRotation: nil gives the identity, and
                    // otherwise the handle must map to a boxed Quaternion.
                    value = (UnityEngine.Quaternion)objs[pitem.ToInt64()];
                }
                go.transform.rotation = value;
                objs[self.ToInt64()] = go;
                return 0;
            }
            catch (Exception exc)
            {
                string traceString = exc.ToString();
                LuaStatic.traceback(l, traceString);
                LuaDLL.lua_error(l);
                return 1;
            }
        }

        /// <summary>
        /// up is the green y axis in world space; the setter turns the object so that its y axis
        /// follows the given vector.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_up(IntPtr l)
        {
            try
            {
                IntPtr self = LuaDLL.lua_touserdata(l, 1);
                object obj = null;
                UnityEngine.GameObject go = null;
                if (objs.TryGetValue(self.ToInt64(), out obj))
                {
                    go = (UnityEngine.GameObject)objs[self.ToInt64()];
                    if (go == null)
                    {
                        LuaStatic.traceback(l, "nullobj call");
                        LuaDLL.lua_error(l);
                        return 1;
                    }
                }
                else
                {
                    LuaStatic.traceback(l, "Lua traceback:");
                    LuaDLL.lua_error(l);
                    return 1;
                }
                LuaStatic.WriteVector3ToLua(l, go.transform.up);
                return 1;
            }
            catch (Exception exc)
            {
                string traceString = exc.ToString();
                LuaStatic.traceback(l, traceString);
                LuaDLL.lua_error(l);
                return 1;
            }
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_up(IntPtr l)
        {
            try
            {
                IntPtr self = LuaDLL.lua_touserdata(l, 1);
                object obj = null;
                UnityEngine.GameObject go = null;
                if (objs.TryGetValue(self.ToInt64(), out obj))
                {
                    go = (UnityEngine.GameObject)objs[self.ToInt64()];
                    if (go == null)
                    {
                        LuaStatic.traceback(l, "nullobj call");
                        LuaDLL.lua_error(l);
                        return 1;
                    }
                }
                else
                {
                    LuaStatic.traceback(l, "Lua traceback:");
                    LuaDLL.lua_error(l);
                    return 1;
                }

                UnityEngine.Vector3 value = default(UnityEngine.Vector3);
                value = LuaStatic.ReadVector3FromLua(l, 2);
                go.transform.up = value;
                objs[self.ToInt64()] = go;
                return 0;
            }
            catch (Exception exc)
            {
                string traceString = exc.ToString();
                LuaStatic.traceback(l, traceString);
                LuaDLL.lua_error(l);
                return 1;
            }
        }

        /// <summary>
        /// The inverse of localToWorldMatrix, pushed as a "Matrix4x4" handle.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_worldToLocalMatrix(IntPtr l)
        {
            try
            {
                IntPtr self = LuaDLL.lua_touserdata(l, 1);
                object obj = null;
                UnityEngine.GameObject go = null;
                if (objs.TryGetValue(self.ToInt64(), out obj))
                {
                    go = (UnityEngine.GameObject)objs[self.ToInt64()];
                    if (go == null)
                    {
                        LuaStatic.traceback(l, "nullobj call");
                        LuaDLL.lua_error(l);
                        return 1;
                    }
                }
                else
                {
                    LuaStatic.traceback(l, "Lua traceback:");
                    LuaDLL.lua_error(l);
                    return 1;
                }
                LuaStatic.addGameObject2Lua(l, go.transform.worldToLocalMatrix, "Matrix4x4");
                return 1;
            }
            catch (Exception exc)
            {
                string traceString = exc.ToString();
                LuaStatic.traceback(l, traceString);
                LuaDLL.lua_error(l);
                return 1;
            }
        }

        /// <summary>
        /// Unparents every child. Each child keeps its world position and becomes a root object;
        /// nothing is returned to Lua.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int DetachChildren(IntPtr l)
        {
            try
            {
                IntPtr self = LuaDLL.lua_touserdata(l, 1);
                object obj = null;
                UnityEngine.GameObject go = null;
                if (objs.TryGetValue(self.ToInt64(), out obj))
                {
                    go = (UnityEngine.GameObject)objs[self.ToInt64()];
                    if (go == null)
                    {
                        LuaStatic.traceback(l, "nullobj call");
                        LuaDLL.lua_error(l);
                        return 1;
                    }
                }
                else
                {
                    LuaStatic.traceback(l, "Lua traceback:");
                    LuaDLL.lua_error(l);
                    return 1;
                }
                go.transform.DetachChildren();
                objs[self.ToInt64()] = go;
                return 0;
            }
            catch (Exception exc)
            {
                string traceString = exc.ToString();
                LuaStatic.traceback(l, traceString);
                LuaDLL.lua_error(l);
                return 1;
            }
        }

        /// <summary>
        /// The index is zero-based. Unity throws for an index outside 0..childCount-1, and the
        /// catch turns that into a Lua error. With childCount 3 the valid indices are 0, 1 and 2,
        /// so GetChild(go, 3) raises an error.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int GetChild(IntPtr l)
        {
            try
            {
                IntPtr self = LuaDLL.lua_touserdata(l, 1);
                object obj = null;
                UnityEngine.GameObject go = null;
                if (objs.TryGetValue(self.ToInt64(), out obj))
                {
                    go = (UnityEngine.GameObject)objs[self.ToInt64()];
                    if (go == null)
                    {
                        LuaStatic.traceback(l, "nullobj call");
                        LuaDLL.lua_error(l);
                        return 1;
                    }
                }
                else
                {
                    LuaStatic.traceback(l, "Lua traceback:");
                    LuaDLL.lua_error(l);
                    return 1;
                }

                int index = 0;

                index = LuaDLL.lua_tointeger(l, 2);
                Transform transform = go.transform.GetChild(index);
                if (transform == null)
                {
                    LuaStatic.addGameObject2Lua(l, null, string.Empty);
                }
                else
                {
                    LuaStatic.addGameObject2Lua(l, transform.gameObject, "GameObject");
                }
                objs[self.ToInt64()] = go;
                return 1;
            }
            catch (Exception exc)
            {
                string traceString = exc.ToString();
                LuaStatic.traceback(l, traceString);
                LuaDLL.lua_error(l);
                return 1;
            }
        }

        /// <summary>
        /// Converts a world direction into local space using rotation only; position and scale
        /// don't affect it.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int InverseTransformDirection(IntPtr l)
        {
            try
            {
                IntPtr self = LuaDLL.lua_touserdata(l, 1);
                object obj = null;
                UnityEngine.GameObject go = null;
                if (objs.TryGetValue(self.ToInt64(), out obj))
                {
                    go = (UnityEngine.GameObject)objs[self.ToInt64()];
                    if (go == null)
                    {
                        LuaStatic.traceback(l, "nullobj call");
                        LuaDLL.lua_error(l);
                        return 1;
                    }
                }
                else
                {
                    LuaStatic.traceback(l, "Lua traceback:");
                    LuaDLL.lua_error(l);
                    return 1;
                }

                UnityEngine.Vector3 direction = default(UnityEngine.Vector3);
                UnityEngine.Vector3 arg0 = default(UnityEngine.Vector3);
                arg0 = LuaStatic.ReadVector3FromLua(l, 2);
                direction = arg0;
                UnityEngine.Vector3 result = go.transform.InverseTransformDirection(direction);
                LuaStatic.WriteVector3ToLua(l, result);
                objs[self.ToInt64()] = go;
                return 1;
            }
            catch (Exception exc)
            {
                string traceString = exc.ToString();
                LuaStatic.traceback(l, traceString);
                LuaDLL.lua_error(l);
                return 1;
            }
        }

        /// <summary>
        /// Inverse of TransformPoint. For an object at (1,0,0) with no rotation and unit scale,
        /// (1,0,2) maps to (0,0,2).
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int InverseTransformPoint(IntPtr l)
        {
            try
            {
                IntPtr self = LuaDLL.lua_touserdata(l, 1);
                object obj = null;
                UnityEngine.GameObject go = null;
                if (objs.TryGetValue(self.ToInt64(), out obj))
                {
                    go = (UnityEngine.GameObject)objs[self.ToInt64()];
                    if (go == null)
                    {
                        LuaStatic.traceback(l, "nullobj call");
                        LuaDLL.lua_error(l);
                        return 1;
                    }
                }
                else
                {
                    LuaStatic.traceback(l, "Lua traceback:");
                    LuaDLL.lua_error(l);
                    return 1;
                }

                UnityEngine.Vector3 position = default(UnityEngine.Vector3);
                UnityEngine.Vector3 arg0 = default(UnityEngine.Vector3);
                arg0 = LuaStatic.ReadVector3FromLua(l, 2);
                position = arg0;
                UnityEngine.Vector3 result = go.transform.InverseTransformPoint(position);
                LuaStatic.WriteVector3ToLua(l, result);
                objs[self.ToInt64()] = go;
                return 1;
            }
            catch (Exception exc)
            {
                string traceString = exc.ToString();
                LuaStatic.traceback(l, traceString);
                LuaDLL.lua_error(l);
                return 1;
            }
        }

        /// <summary>
        /// Pushes true when the receiver sits anywhere below the given object, and Unity also
        /// returns true when the object given is the receiver itself.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int IsChildOf(IntPtr l)
        {
            try
            {
                IntPtr self = LuaDLL.lua_touserdata(l, 1);
                object obj = null;
                UnityEngine.GameObject go = null;
                if (objs.TryGetValue(self.ToInt64(), out obj))
                {
                    go = (UnityEngine.GameObject)objs[self.ToInt64()];
                    if (go == null)
                    {
                        LuaStatic.traceback(l, "nullobj call");
                        LuaDLL.lua_error(l);
                        return 1;
                    }
                }
                else
                {
                    LuaStatic.traceback(l, "Lua traceback:");
                    LuaDLL.lua_error(l);
                    return 1;
                }
                UnityEngine.GameObject parent = null;
                UnityEngine.GameObject arg0 = null;
                if (!LuaDLL.lua_isnil(l, 2))
                {
                    IntPtr pitem = LuaDLL.lua_touserdata(l, 2);

                    // Arg 2 is looked up by address in objs and must be a GameObject.
                    UnityEngine.GameObject item = (UnityEngine.GameObject)objs[pitem.ToInt64()];
                    arg0 = item;
                }
                parent = arg0;
                bool result = go.transform.IsChildOf(parent.transform);
                LuaDLL.lua_pushboolean(l, result);
                objs[self.ToInt64()] = go;
                return 1;
            }
            catch (Exception exc)
            {
                string traceString = exc.ToString();
                LuaStatic.traceback(l, traceString);
                LuaDLL.lua_error(l);
                return 1;
            }
        }

        /// <summary>
        /// Arg 3 is always read as worldUp; this code has no fallback to Vector3.up when it is
        /// absent.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int LookAt(IntPtr l)
        {
            try
            {
                IntPtr self = LuaDLL.lua_touserdata(l, 1);
                object obj = null;
                UnityEngine.GameObject go = null;
                if (objs.TryGetValue(self.ToInt64(), out obj))
                {
                    go = (UnityEngine.GameObject)objs[self.ToInt64()];
                    if (go == null)
                    {
                        LuaStatic.traceback(l, "nullobj call");
                        LuaDLL.lua_error(l);
                        return 1;
                    }
                }
                else
                {
                    LuaStatic.traceback(l, "Lua traceback:");
                    LuaDLL.lua_error(l);
                    return 1;
                }

                UnityEngine.Vector3 worldPosition = default(UnityEngine.Vector3);
                UnityEngine.Vector3 arg0 = default(UnityEngine.Vector3);
                arg0 = LuaStatic.ReadVector3FromLua(l, 2);
                worldPosition = arg0;

                UnityEngine.Vector3 worldUp = default(UnityEngine.Vector3);
                UnityEngine.Vector3 arg1 = default(UnityEngine.Vector3);
                arg1 = LuaStatic.ReadVector3FromLua(l, 3);
                worldUp = arg1;
                go.transform.LookAt(worldPosition, worldUp);
                objs[self.ToInt64()] = go;
                return 0;
            }
            catch (Exception exc)
            {
                string traceString = exc.ToString();
                LuaStatic.traceback(l, traceString);
                LuaDLL.lua_error(l);
                return 1;
            }
        }

        /// <summary>
        /// Arg 3 is cast to Space, where World is 0 and Self is 1. Omitting it therefore rotates
        /// about world axes, not about Unity's own default of Self.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int Rotate(IntPtr l)
        {
            try
            {
                IntPtr self = LuaDLL.lua_touserdata(l, 1);
                object obj = null;
                UnityEngine.GameObject go = null;
                if (objs.TryGetValue(self.ToInt64(), out obj))
                {
                    go = (UnityEngine.GameObject)objs[self.ToInt64()];
                    if (go == null)
                    {
                        LuaStatic.traceback(l, "nullobj call");
                        LuaDLL.lua_error(l);
                        return 1;
                    }
                }
                else
                {
                    LuaStatic.traceback(l, "Lua traceback:");
                    LuaDLL.lua_error(l);
                    return 1;
                }

                UnityEngine.Vector3 eulers = default(UnityEngine.Vector3);
                UnityEngine.Vector3 arg0 = default(UnityEngine.Vector3);
                arg0 = LuaStatic.ReadVector3FromLua(l, 2);
                eulers = arg0;

                UnityEngine.Space relativeTo = 0;
                relativeTo = (UnityEngine.Space)LuaDLL.lua_tointeger(l, 3);
                go.transform.Rotate(eulers, relativeTo);
                objs[self.ToInt64()] = go;
                return 0;
            }
            catch (Exception exc)
            {
                string traceString = exc.ToString();
                LuaStatic.traceback(l, traceString);
                LuaDLL.lua_error(l);
                return 1;
            }
        }

        /// <summary>
        /// Moves and turns the object around a point. For an object at (1,0,0) with point (0,0,0),
        /// axis (0,1,0) and angle 90, it ends at about (0,0,-1).
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int RotateAround(IntPtr l)
        {
            try
            {
                IntPtr self = LuaDLL.lua_touserdata(l, 1);
                object obj = null;
                UnityEngine.GameObject go = null;
                if (objs.TryGetValue(self.ToInt64(), out obj))
                {
                    go = (UnityEngine.GameObject)objs[self.ToInt64()];
                    if (go == null)
                    {
                        LuaStatic.traceback(l, "nullobj call");
                        LuaDLL.lua_error(l);
                        return 1;
                    }
                }
                else
                {
                    LuaStatic.traceback(l, "Lua traceback:");
                    LuaDLL.lua_error(l);
                    return 1;
                }

                UnityEngine.Vector3 point = default(UnityEngine.Vector3);
                UnityEngine.Vector3 arg0 = default(UnityEngine.Vector3);
                arg0 = LuaStatic.ReadVector3FromLua(l, 2);
                point = arg0;

                UnityEngine.Vector3 axis = default(UnityEngine.Vector3);
                UnityEngine.Vector3 arg1 = default(UnityEngine.Vector3);
                arg1 = LuaStatic.ReadVector3FromLua(l, 3);
                axis = arg1;

                // arg "float angle"
                float angle = 0f;
                // The angle from arg 4 is in degrees; an absent value reads as 0 and leaves the
                // object in place.
                angle = (float)LuaDLL.lua_tonumber(l, 4);
                go.transform.RotateAround(point, axis, (float)angle);
                objs[self.ToInt64()] = go;
                return 0;
            }
            catch (Exception exc)
            {
                string traceString = exc.ToString();
                LuaStatic.traceback(l, traceString);
                LuaDLL.lua_error(l);
                return 1;
            }
        }

        /// <summary>
        /// Local direction to world, using rotation only. For an object turned 90 degrees about y,
        /// (0,0,1) maps to (1,0,0).
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int TransformDirection(IntPtr l)
        {
            try
            {
                IntPtr self = LuaDLL.lua_touserdata(l, 1);
                object obj = null;
                UnityEngine.GameObject go = null;
                if (objs.TryGetValue(self.ToInt64(), out obj))
                {
                    go = (UnityEngine.GameObject)objs[self.ToInt64()];
                    if (go == null)
                    {
                        LuaStatic.traceback(l, "nullobj call");
                        LuaDLL.lua_error(l);
                        return 1;
                    }
                }
                else
                {
                    LuaStatic.traceback(l, "Lua traceback:");
                    LuaDLL.lua_error(l);
                    return 1;
                }

                UnityEngine.Vector3 direction = default(UnityEngine.Vector3);
                UnityEngine.Vector3 arg0 = default(UnityEngine.Vector3);
                arg0 = LuaStatic.ReadVector3FromLua(l, 2);
                direction = arg0;
                UnityEngine.Vector3 result = go.transform.TransformDirection(direction);
                LuaStatic.WriteVector3ToLua(l, result);
                objs[self.ToInt64()] = go;
                return 1;
            }
            catch (Exception exc)
            {
                string traceString = exc.ToString();
                LuaStatic.traceback(l, traceString);
                LuaDLL.lua_error(l);
                return 1;
            }
        }

        /// <summary>
        /// Local point to world, using position, rotation and scale. For an unrotated object at
        /// (1,0,0) with scale 2, (0,0,1) maps to (1,0,2).
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int TransformPoint(IntPtr l)
        {
            try
            {
                IntPtr self = LuaDLL.lua_touserdata(l, 1);
                object obj = null;
                UnityEngine.GameObject go = null;
                if (objs.TryGetValue(self.ToInt64(), out obj))
                {
                    go = (UnityEngine.GameObject)objs[self.ToInt64()];
                    if (go == null)
                    {
                        LuaStatic.traceback(l, "nullobj call");
                        LuaDLL.lua_error(l);
                        return 1;
                    }
                }
                else
                {
                    LuaStatic.traceback(l, "Lua traceback:");
                    LuaDLL.lua_error(l);
                    return 1;
                }

                UnityEngine.Vector3 position = default(UnityEngine.Vector3);
                UnityEngine.Vector3 arg0 = default(UnityEngine.Vector3);
                arg0 = LuaStatic.ReadVector3FromLua(l, 2);
                position = arg0;
                UnityEngine.Vector3 result = go.transform.TransformPoint(position);
                LuaStatic.WriteVector3ToLua(l, result);
                objs[self.ToInt64()] = go;
                return 1;
            }
            catch (Exception exc)
            {
                string traceString = exc.ToString();
                LuaStatic.traceback(l, traceString);
                LuaDLL.lua_error(l);
                return 1;
            }
        }

        /// <summary>
        /// Uses the same Space cast as Rotate, so omitting arg 3 moves the object along world axes.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int Translate(IntPtr l)
        {
            try
            {
                IntPtr self = LuaDLL.lua_touserdata(l, 1);
                object obj = null;
                UnityEngine.GameObject go = null;
                if (objs.TryGetValue(self.ToInt64(), out obj))
                {
                    go = (UnityEngine.GameObject)objs[self.ToInt64()];
                    if (go == null)
                    {
                        LuaStatic.traceback(l, "nullobj call");
                        LuaDLL.lua_error(l);
                        return 1;
                    }
                }
                else
                {
                    LuaStatic.traceback(l, "Lua traceback:");
                    LuaDLL.lua_error(l);
                    return 1;
                }

                UnityEngine.Vector3 translation = default(UnityEngine.Vector3);
                UnityEngine.Vector3 arg0 = default(UnityEngine.Vector3);
                arg0 = LuaStatic.ReadVector3FromLua(l, 2);
                translation = arg0;

                UnityEngine.Space relativeTo = 0;
                relativeTo = (UnityEngine.Space)LuaDLL.lua_tointeger(l, 3);
                go.transform.Translate(translation, relativeTo);
                objs[self.ToInt64()] = go;
                return 0;
            }
            catch (Exception exc)
            {
                string traceString = exc.ToString();
                LuaStatic.traceback(l, traceString);
                LuaDLL.lua_error(l);
                return 1;
            }
        }

        /// <summary>
        /// Transform.Find matches a direct child by name, or follows a "/"-separated path through
        /// descendants. A miss still returns one value: a null with an empty type name.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int FindDirect(IntPtr l)
        {
            IntPtr self = LuaDLL.lua_touserdata(l, 1);
            object obj = null;
            UnityEngine.GameObject go = null;
            if (objs.TryGetValue(self.ToInt64(), out obj))
            {
                go = (UnityEngine.GameObject)objs[self.ToInt64()];
                if (go == null)
                {
                    LuaStatic.traceback(l, "nullobj call");
                    LuaDLL.lua_error(l);
                    return 1;
                }
            }
            else
            {
                LuaStatic.traceback(l, "Lua traceback:");
                LuaDLL.lua_error(l);
                return 1;
            }

            // get n
            string n = null;
            n = LuaDLL.lua_tostring(l, 2);
            UnityEngine.Transform ret = go.transform.Find(n);
            if (ret == null)
            {
                LuaStatic.addGameObject2Lua(l, null, string.Empty);
            }
            else
            {
                LuaStatic.addGameObject2Lua(l, ret.gameObject, "GameObject");
            }
            return 1;
        }
    }
}
