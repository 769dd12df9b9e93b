/*
 * Exposes UnityEngine.Mesh to Lua scripts. Each static callback reads the mesh from Lua stack slot
 * 1, calls the matching Mesh member, pushes any result and returns how many values it left on the
 * stack. Arrays cross the boundary in both directions as 1-based Lua tables, and each element is
 * converted by a per-type helper; a nil slot read back from Lua becomes a default struct. Register
 * builds the callback table, publishes it as global mtMesh and adds an __index proxy, mtpMesh.
 * SetMtLink must run after it, because it reads mtMesh, chains it to mtpObject and publishes the
 * global class table Mesh.
 */
namespace LuaInterface
{
    using System;
    using System.Collections.Generic;
    using UnityEngine;

    /// <summary>
    /// Holds no state of its own. Every member is static, and the only field points at LuaStatic's
    /// registry, so lookups here see every entry LuaStatic adds or removes.
    /// </summary>
    public class LuaMesh
    {
        /// <summary>
        /// Same dictionary instance as LuaStatic.objs, keyed by a Lua userdata address converted to
        /// long. In this class only get_isnil reads it directly, and nothing here adds or removes
        /// entries.
        /// </summary>
        public static readonly Dictionary<long, object> objs = LuaStatic.objs;

        /// <summary>
        /// Lua-side constructor. It ignores any arguments, creates an empty Mesh and passes it to
        /// addGameObject2Lua under the type name "Mesh", which leaves the wrapped value on the
        /// stack as the single result.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int Mesh(IntPtr L)
        {
            UnityEngine.Mesh mesh = new UnityEngine.Mesh();
            LuaStatic.addGameObject2Lua(L, mesh, "Mesh");
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int Clear(IntPtr L)
        {
            // Slot 1 holds the receiver, as in a Lua method call mesh:Clear(flag). The as-cast
            // turns a missing object, or one of another type, into null instead of throwing.
            UnityEngine.Mesh obj = Funcs.GetObj(L, 1) as UnityEngine.Mesh;
            // Every callback that works on an existing mesh starts with this guard: it builds a
            // traceback tagged "nullobj call" and raises a Lua error before the mesh is touched.
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            bool flag = false;
            // lua_toboolean yields false for nil, false or an omitted argument and true for any
            // other value. So mesh:Clear() passes false, while mesh:Clear(0) passes true, because
            // 0 is truthy in Lua.
            flag = LuaDLL.lua_toboolean(L, 2);
            obj.Clear(flag);
            // Returns 0 because nothing was pushed, so the Lua caller receives no values.
            return 0;
        }

        /// <summary>
        /// Parameterless overload. Register stores it under Clear_2 because a Lua table holds only
        /// one function per key, so each further overload gets a numbered suffix.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int Clear_2(IntPtr L)
        {
            UnityEngine.Mesh obj = Funcs.GetObj(L, 1) as UnityEngine.Mesh;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            obj.Clear();
            return 0;
        }

        /// <summary>
        /// Combines the meshes listed in a Lua array into this mesh. The arguments are (mesh,
        /// array, mergeSubMeshes, useMatrices).
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int CombineMeshes(IntPtr L)
        {
            UnityEngine.Mesh obj = Funcs.GetObj(L, 1) as UnityEngine.Mesh;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            UnityEngine.CombineInstance[] combine = null;
            List<UnityEngine.CombineInstance> list = new List<UnityEngine.CombineInstance>();
            // lua_objlen gives the border length of the value at slot 2, so {a, b, c} yields 3
            // passes. A nil argument yields 0, and then an empty array is passed to CombineMeshes.
            int num = LuaDLL.lua_objlen(L, 2);
            for (int i = 0; i < num; i++)
            {
                UnityEngine.CombineInstance item = new UnityEngine.CombineInstance();
                // Pushes key i+1 because Lua arrays are 1-based: i = 0 fetches element [1].
                // lua_gettable replaces the key with the element, so the stack is one slot taller
                // until the pop below.
                LuaDLL.lua_pushinteger(L, i + 1);
                // The absolute index 2 names the array no matter how many arguments follow it,
                // unlike the relative -2 used in CombineMeshes_3.
                LuaDLL.lua_gettable(L, 2);
                // A nil element becomes a default CombineInstance instead of reaching the unboxing
                // cast.
                if (!LuaDLL.lua_isnil(L, -1))
                {
                    // This is an unboxing cast, so GetObj must return a boxed CombineInstance for
                    // the element. Any other boxed type throws InvalidCastException.
                    item = (UnityEngine.CombineInstance)Funcs.GetObj(L, -1);
                }
                else
                {
                    item = new UnityEngine.CombineInstance();
                }
                // Popping the element restores the stack height from before the key was pushed.
                // This keeps later relative offsets valid on the next pass.
                LuaDLL.lua_pop(L, 1);
                list.Add(item);
            }
            // ToArray yields exactly num entries, in Lua order, for the call below.
            combine = list.ToArray();
            bool mergeSubMeshes = false;
            // The flags at slots 3 and 4 each read as false when omitted or nil.
            mergeSubMeshes = LuaDLL.lua_toboolean(L, 3);
            bool useMatrices = false;
            useMatrices = LuaDLL.lua_toboolean(L, 4);
            obj.CombineMeshes(combine, mergeSubMeshes, useMatrices);
            return 0;
        }

        /// <summary>
        /// Three-argument form (mesh, array, mergeSubMeshes), stored as CombineMeshes_2. It reads
        /// the array exactly as CombineMeshes does.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int CombineMeshes_2(IntPtr L)
        {
            UnityEngine.Mesh obj = Funcs.GetObj(L, 1) as UnityEngine.Mesh;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            UnityEngine.CombineInstance[] combine = null;
            List<UnityEngine.CombineInstance> list = new List<UnityEngine.CombineInstance>();
            int num = LuaDLL.lua_objlen(L, 2);
            for (int i = 0; i < num; i++)
            {
                UnityEngine.CombineInstance item = new UnityEngine.CombineInstance();
                LuaDLL.lua_pushinteger(L, i + 1);
                LuaDLL.lua_gettable(L, 2);
                if (!LuaDLL.lua_isnil(L, -1))
                {
                    item = (UnityEngine.CombineInstance)Funcs.GetObj(L, -1);
                }
                else
                {
                    item = new UnityEngine.CombineInstance();
                }
                LuaDLL.lua_pop(L, 1);
                list.Add(item);
            }
            combine = list.ToArray();
            bool mergeSubMeshes = false;
            mergeSubMeshes = LuaDLL.lua_toboolean(L, 3);
            // Only mergeSubMeshes is forwarded, so the two-parameter Unity overload applies its
            // own default for the matrices flag.
            obj.CombineMeshes(combine, mergeSubMeshes);
            return 0;
        }

        /// <summary>
        /// Two-argument form (mesh, array), stored as CombineMeshes_3.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int CombineMeshes_3(IntPtr L)
        {
            UnityEngine.Mesh obj = Funcs.GetObj(L, 1) as UnityEngine.Mesh;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            UnityEngine.CombineInstance[] combine = null;
            List<UnityEngine.CombineInstance> list = new List<UnityEngine.CombineInstance>();
            int num = LuaDLL.lua_objlen(L, 2);
            for (int i = 0; i < num; i++)
            {
                UnityEngine.CombineInstance item = new UnityEngine.CombineInstance();
                LuaDLL.lua_pushinteger(L, i + 1);
                // The relative index -2 reaches the array only while the stack holds just the mesh
                // and the array when the key is pushed. With the key at slot 3, -2 resolves to
                // slot 2.
                LuaDLL.lua_gettable(L, -2);
                if (!LuaDLL.lua_isnil(L, -1))
                {
                    item = (UnityEngine.CombineInstance)Funcs.GetObj(L, -1);
                }
                else
                {
                    item = new UnityEngine.CombineInstance();
                }
                LuaDLL.lua_pop(L, 1);
                list.Add(item);
            }
            combine = list.ToArray();
            // Only the combine array is forwarded, so Unity's single-parameter overload supplies
            // both flags.
            obj.CombineMeshes(combine);
            return 0;
        }

        /// <summary>
        /// Returns bindposes as a new Lua array of wrapped Matrix4x4 values with keys 1..n. An
        /// empty bindposes array gives an empty table.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_bindposes(IntPtr L)
        {
            UnityEngine.Mesh obj = Funcs.GetObj(L, 1) as UnityEngine.Mesh;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            int num = 0;
            // The result table stays on top between passes. Each element is appended by the push,
            // insert and settable sequence below.
            LuaDLL.lua_newtable(L);
            foreach (UnityEngine.Matrix4x4 matrixx in obj.bindposes)
            {
                // Each matrix is boxed and wrapped by addGameObject2Lua under the type name
                // "Matrix4x4", which leaves it on top, above the table.
                LuaStatic.addGameObject2Lua(L, matrixx, "Matrix4x4");
                num++;
                LuaDLL.lua_pushnumber(L, num);
                // Trace for the first element: [t, v] becomes [t, v, 1] after the key push.
                // lua_insert moves the key below the value, giving [t, 1, v]. lua_settable at -3
                // then stores t[1] = v and pops both, leaving [t].
                LuaDLL.lua_insert(L, -2);
                LuaDLL.lua_settable(L, -3);
            }
            return 1;
        }

        /// <summary>
        /// Pushes the blend shape count as a Lua integer. Nothing beyond the mesh is read.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_blendShapeCount(IntPtr L)
        {
            UnityEngine.Mesh obj = Funcs.GetObj(L, 1) as UnityEngine.Mesh;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            LuaDLL.lua_pushinteger(L, obj.blendShapeCount);
            return 1;
        }

        /// <summary>
        /// Same array-building sequence as get_bindposes, with each element wrapped under the type
        /// name "BoneWeight".
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_boneWeights(IntPtr L)
        {
            UnityEngine.Mesh obj = Funcs.GetObj(L, 1) as UnityEngine.Mesh;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            int num = 0;
            LuaDLL.lua_newtable(L);
            foreach (UnityEngine.BoneWeight weight in obj.boneWeights)
            {
                LuaStatic.addGameObject2Lua(L, weight, "BoneWeight");
                num++;
                LuaDLL.lua_pushnumber(L, num);
                LuaDLL.lua_insert(L, -2);
                LuaDLL.lua_settable(L, -3);
            }
            return 1;
        }

        /// <summary>
        /// Returns a single wrapped value, not a table. bounds is a struct property, so the value
        /// wrapped here is a copy taken at this moment.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_bounds(IntPtr L)
        {
            UnityEngine.Mesh obj = Funcs.GetObj(L, 1) as UnityEngine.Mesh;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            LuaStatic.addGameObject2Lua(L, obj.bounds, "Bounds");
            return 1;
        }

        /// <summary>
        /// Colors come back as an array of wrapped Color values, built by the same insert and
        /// settable sequence.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_colors(IntPtr L)
        {
            UnityEngine.Mesh obj = Funcs.GetObj(L, 1) as UnityEngine.Mesh;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            int num = 0;
            LuaDLL.lua_newtable(L);
            foreach (UnityEngine.Color color in obj.colors)
            {
                LuaStatic.addGameObject2Lua(L, color, "Color");
                num++;
                LuaDLL.lua_pushnumber(L, num);
                LuaDLL.lua_insert(L, -2);
                LuaDLL.lua_settable(L, -3);
            }
            return 1;
        }

        /// <summary>
        /// Byte-channel counterpart of get_colors. Each Color32 is wrapped under the type name
        /// "Color32".
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_colors32(IntPtr L)
        {
            UnityEngine.Mesh obj = Funcs.GetObj(L, 1) as UnityEngine.Mesh;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            int num = 0;
            LuaDLL.lua_newtable(L);
            foreach (UnityEngine.Color32 local in obj.colors32)
            {
                LuaStatic.addGameObject2Lua(L, local, "Color32");
                num++;
                LuaDLL.lua_pushnumber(L, num);
                LuaDLL.lua_insert(L, -2);
                LuaDLL.lua_settable(L, -3);
            }
            return 1;
        }

        /// <summary>
        /// Reports whether the Lua handle at slot 1 still refers to a live mesh. Unlike the other
        /// callbacks, it raises no error for a missing object.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_isnil(IntPtr L)
        {
            // lua_touserdata returns a null pointer for any value that is not userdata. For
            // userdata, the address converted to long is the registry key.
            IntPtr ptr = LuaDLL.lua_touserdata(L, 1);
            UnityEngine.Mesh mesh = null;
            object obj2 = null;
            // With no registry entry, the handle is treated as nil and true is pushed.
            if (objs.TryGetValue(ptr.ToInt64(), out obj2))
            {
                // The direct cast throws InvalidCastException if the entry is not a Mesh. The
                // comparison below uses UnityEngine.Object's equality operator, so a mesh that was
                // destroyed but is still stored here also reports true.
                mesh = (UnityEngine.Mesh)obj2;
                LuaDLL.lua_pushboolean(L, mesh == null);
            }
            else
            {
                LuaDLL.lua_pushboolean(L, true);
            }
            return 1;
        }

        /// <summary>
        /// Pushes isReadable as a Lua boolean.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_isReadable(IntPtr L)
        {
            UnityEngine.Mesh obj = Funcs.GetObj(L, 1) as UnityEngine.Mesh;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            LuaDLL.lua_pushboolean(L, obj.isReadable);
            return 1;
        }

        /// <summary>
        /// Looks up a blend shape by the name at slot 2 and pushes the index Unity returns.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int GetBlendShapeIndex(IntPtr L)
        {
            UnityEngine.Mesh obj = Funcs.GetObj(L, 1) as UnityEngine.Mesh;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            string blendShapeName = null;
            // lua_tostring converts a number argument to its string form, so a numeric name such
            // as 5 is searched as "5".
            blendShapeName = LuaDLL.lua_tostring(L, 2);
            int blendShapeIndex = obj.GetBlendShapeIndex(blendShapeName);
            LuaDLL.lua_pushinteger(L, blendShapeIndex);
            return 1;
        }

        /// <summary>
        /// Reverse of GetBlendShapeIndex: reads the index from slot 2 and pushes the name as a Lua
        /// string.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int GetBlendShapeName(IntPtr L)
        {
            UnityEngine.Mesh obj = Funcs.GetObj(L, 1) as UnityEngine.Mesh;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            int index = 0;
            // lua_tointeger gives 0 for a missing or non-numeric argument, so a call with no index
            // asks for shape 0.
            index = LuaDLL.lua_tointeger(L, 2);
            string blendShapeName = obj.GetBlendShapeName(index);
            LuaDLL.lua_pushstring(L, blendShapeName);
            return 1;
        }

        /// <summary>
        /// Pushes the index buffer of one submesh as a 1-based Lua array of integers.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int GetIndices(IntPtr L)
        {
            UnityEngine.Mesh obj = Funcs.GetObj(L, 1) as UnityEngine.Mesh;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            int submesh = 0;
            // The submesh defaults to 0 when slot 2 is absent or not a number.
            submesh = LuaDLL.lua_tointeger(L, 2);
            int[] indices = obj.GetIndices(submesh);
            int num = 0;
            LuaDLL.lua_newtable(L);
            foreach (int num3 in indices)
            {
                // Plain integers need no wrapper. They are pushed directly and stored by the same
                // insert and settable steps, so indices {0, 1, 2} become {[1]=0, [2]=1, [3]=2}.
                LuaDLL.lua_pushinteger(L, num3);
                num++;
                LuaDLL.lua_pushnumber(L, num);
                LuaDLL.lua_insert(L, -2);
                LuaDLL.lua_settable(L, -3);
            }
            return 1;
        }

        /// <summary>
        /// Pushes the submesh topology as its underlying enum integer. SetIndices reads the same
        /// form from slot 3, so a value can round-trip between the two.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int GetTopology(IntPtr L)
        {
            UnityEngine.Mesh obj = Funcs.GetObj(L, 1) as UnityEngine.Mesh;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            int submesh = 0;
            submesh = LuaDLL.lua_tointeger(L, 2);
            MeshTopology topology = obj.GetTopology(submesh);
            // The cast to int is what lets Lua compare the result as a plain number.
            LuaDLL.lua_pushinteger(L, (int)topology);
            return 1;
        }

        /// <summary>
        /// Like GetIndices, but returns the triangle list of the chosen submesh. Slot 2 defaults to
        /// submesh 0.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int GetTriangles(IntPtr L)
        {
            UnityEngine.Mesh obj = Funcs.GetObj(L, 1) as UnityEngine.Mesh;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            int submesh = 0;
            submesh = LuaDLL.lua_tointeger(L, 2);
            int[] triangles = obj.GetTriangles(submesh);
            int num = 0;
            LuaDLL.lua_newtable(L);
            foreach (int num3 in triangles)
            {
                LuaDLL.lua_pushinteger(L, num3);
                num++;
                LuaDLL.lua_pushnumber(L, num);
                LuaDLL.lua_insert(L, -2);
                LuaDLL.lua_settable(L, -3);
            }
            return 1;
        }

        /// <summary>
        /// Same shape as GetTriangles, but fetches the strip for the submesh number at slot 2.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int GetTriangleStrip(IntPtr L)
        {
            UnityEngine.Mesh obj = Funcs.GetObj(L, 1) as UnityEngine.Mesh;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            int index = 0;
            index = LuaDLL.lua_tointeger(L, 2);
            int[] triangleStrip = obj.GetTriangleStrip(index);
            int num = 0;
            LuaDLL.lua_newtable(L);
            foreach (int num3 in triangleStrip)
            {
                LuaDLL.lua_pushinteger(L, num3);
                num++;
                LuaDLL.lua_pushnumber(L, num);
                LuaDLL.lua_insert(L, -2);
                LuaDLL.lua_settable(L, -3);
            }
            return 1;
        }

        /// <summary>
        /// Normals are written with WriteVector3ToLua rather than addGameObject2Lua. Their Lua form
        /// therefore follows that helper, not the wrapped-object form used for matrices and colors.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_normals(IntPtr L)
        {
            UnityEngine.Mesh obj = Funcs.GetObj(L, 1) as UnityEngine.Mesh;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            int num = 0;
            LuaDLL.lua_newtable(L);
            foreach (Vector3 vector in obj.normals)
            {
                LuaStatic.WriteVector3ToLua(L, vector);
                num++;
                LuaDLL.lua_pushnumber(L, num);
                LuaDLL.lua_insert(L, -2);
                LuaDLL.lua_settable(L, -3);
            }
            return 1;
        }

        /// <summary>
        /// Pushes subMeshCount; set_subMeshCount writes it back.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_subMeshCount(IntPtr L)
        {
            UnityEngine.Mesh obj = Funcs.GetObj(L, 1) as UnityEngine.Mesh;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            LuaDLL.lua_pushinteger(L, obj.subMeshCount);
            return 1;
        }

        /// <summary>
        /// Tangents have four components and are written through WriteVector4ToLua into a 1-based
        /// array.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_tangents(IntPtr L)
        {
            UnityEngine.Mesh obj = Funcs.GetObj(L, 1) as UnityEngine.Mesh;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            int num = 0;
            LuaDLL.lua_newtable(L);
            foreach (Vector4 vector in obj.tangents)
            {
                LuaStatic.WriteVector4ToLua(L, vector);
                num++;
                LuaDLL.lua_pushnumber(L, num);
                LuaDLL.lua_insert(L, -2);
                LuaDLL.lua_settable(L, -3);
            }
            return 1;
        }

        /// <summary>
        /// Triangle indices for the whole mesh, pushed as plain integers. GetTriangles, by
        /// contrast, returns one submesh.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_triangles(IntPtr L)
        {
            UnityEngine.Mesh obj = Funcs.GetObj(L, 1) as UnityEngine.Mesh;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            int num = 0;
            LuaDLL.lua_newtable(L);
            foreach (int num3 in obj.triangles)
            {
                LuaDLL.lua_pushinteger(L, num3);
                num++;
                LuaDLL.lua_pushnumber(L, num);
                LuaDLL.lua_insert(L, -2);
                LuaDLL.lua_settable(L, -3);
            }
            return 1;
        }

        /// <summary>
        /// Primary UV channel, as an array of values written by WriteVector2ToLua.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_uv(IntPtr L)
        {
            UnityEngine.Mesh obj = Funcs.GetObj(L, 1) as UnityEngine.Mesh;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            int num = 0;
            LuaDLL.lua_newtable(L);
            foreach (Vector2 vector in obj.uv)
            {
                LuaStatic.WriteVector2ToLua(L, vector);
                num++;
                LuaDLL.lua_pushnumber(L, num);
                LuaDLL.lua_insert(L, -2);
                LuaDLL.lua_settable(L, -3);
            }
            return 1;
        }

        /// <summary>
        /// Same as get_uv, but reads the uv1 channel.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_uv1(IntPtr L)
        {
            UnityEngine.Mesh obj = Funcs.GetObj(L, 1) as UnityEngine.Mesh;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            int num = 0;
            LuaDLL.lua_newtable(L);
            foreach (Vector2 vector in obj.uv1)
            {
                LuaStatic.WriteVector2ToLua(L, vector);
                num++;
                LuaDLL.lua_pushnumber(L, num);
                LuaDLL.lua_insert(L, -2);
                LuaDLL.lua_settable(L, -3);
            }
            return 1;
        }

        /// <summary>
        /// Same as get_uv, but reads the uv2 channel.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_uv2(IntPtr L)
        {
            UnityEngine.Mesh obj = Funcs.GetObj(L, 1) as UnityEngine.Mesh;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            int num = 0;
            LuaDLL.lua_newtable(L);
            foreach (Vector2 vector in obj.uv2)
            {
                LuaStatic.WriteVector2ToLua(L, vector);
                num++;
                LuaDLL.lua_pushnumber(L, num);
                LuaDLL.lua_insert(L, -2);
                LuaDLL.lua_settable(L, -3);
            }
            return 1;
        }

        /// <summary>
        /// Pushes vertexCount as a single integer, so no table is built.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_vertexCount(IntPtr L)
        {
            UnityEngine.Mesh obj = Funcs.GetObj(L, 1) as UnityEngine.Mesh;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            LuaDLL.lua_pushinteger(L, obj.vertexCount);
            return 1;
        }

        /// <summary>
        /// Vertex positions as a 1-based array written by WriteVector3ToLua. The foreach evaluates
        /// the vertices property once and then walks the array it returned.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_vertices(IntPtr L)
        {
            UnityEngine.Mesh obj = Funcs.GetObj(L, 1) as UnityEngine.Mesh;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            int num = 0;
            LuaDLL.lua_newtable(L);
            foreach (Vector3 vector in obj.vertices)
            {
                LuaStatic.WriteVector3ToLua(L, vector);
                num++;
                LuaDLL.lua_pushnumber(L, num);
                LuaDLL.lua_insert(L, -2);
                LuaDLL.lua_settable(L, -3);
            }
            return 1;
        }

        /// <summary>
        /// Forwards to MarkDynamic with no arguments and pushes nothing.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int MarkDynamic(IntPtr L)
        {
            UnityEngine.Mesh obj = Funcs.GetObj(L, 1) as UnityEngine.Mesh;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            obj.MarkDynamic();
            return 0;
        }

        /// <summary>
        /// Forwards to Optimize; nothing is returned to Lua.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int Optimize(IntPtr L)
        {
            UnityEngine.Mesh obj = Funcs.GetObj(L, 1) as UnityEngine.Mesh;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            obj.Optimize();
            return 0;
        }

        /// <summary>
        /// Forwards to RecalculateBounds. Lua reads the result with get_bounds.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int RecalculateBounds(IntPtr L)
        {
            UnityEngine.Mesh obj = Funcs.GetObj(L, 1) as UnityEngine.Mesh;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            obj.RecalculateBounds();
            return 0;
        }

        /// <summary>
        /// Forwards to RecalculateNormals. Lua reads the result with get_normals.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int RecalculateNormals(IntPtr L)
        {
            UnityEngine.Mesh obj = Funcs.GetObj(L, 1) as UnityEngine.Mesh;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            obj.RecalculateNormals();
            return 0;
        }

        /// <summary>
        /// Builds the method table and leaves the Lua stack at the height it started with.
        /// SetMtLink depends on the mtMesh global created here.
        /// </summary>
        public static void Register(IntPtr L)
        {
            // Each pair below pushes a callback and stores it by name with lua_setfield(-2). That
            // pops the function and keeps the table on top for the next pair.
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaMesh.get_isReadable));
            LuaDLL.lua_setfield(L, -2, "get_isReadable");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaMesh.get_vertices));
            LuaDLL.lua_setfield(L, -2, "get_vertices");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaMesh.set_vertices));
            LuaDLL.lua_setfield(L, -2, "set_vertices");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaMesh.get_normals));
            LuaDLL.lua_setfield(L, -2, "get_normals");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaMesh.set_normals));
            LuaDLL.lua_setfield(L, -2, "set_normals");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaMesh.get_tangents));
            LuaDLL.lua_setfield(L, -2, "get_tangents");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaMesh.set_tangents));
            LuaDLL.lua_setfield(L, -2, "set_tangents");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaMesh.get_uv));
            LuaDLL.lua_setfield(L, -2, "get_uv");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaMesh.set_uv));
            LuaDLL.lua_setfield(L, -2, "set_uv");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaMesh.get_uv2));
            LuaDLL.lua_setfield(L, -2, "get_uv2");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaMesh.set_uv2));
            LuaDLL.lua_setfield(L, -2, "set_uv2");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaMesh.get_uv1));
            LuaDLL.lua_setfield(L, -2, "get_uv1");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaMesh.set_uv1));
            LuaDLL.lua_setfield(L, -2, "set_uv1");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaMesh.get_bounds));
            LuaDLL.lua_setfield(L, -2, "get_bounds");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaMesh.set_bounds));
            LuaDLL.lua_setfield(L, -2, "set_bounds");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaMesh.get_colors));
            LuaDLL.lua_setfield(L, -2, "get_colors");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaMesh.set_colors));
            LuaDLL.lua_setfield(L, -2, "set_colors");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaMesh.get_colors32));
            LuaDLL.lua_setfield(L, -2, "get_colors32");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaMesh.set_colors32));
            LuaDLL.lua_setfield(L, -2, "set_colors32");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaMesh.get_triangles));
            LuaDLL.lua_setfield(L, -2, "get_triangles");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaMesh.set_triangles));
            LuaDLL.lua_setfield(L, -2, "set_triangles");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaMesh.get_vertexCount));
            LuaDLL.lua_setfield(L, -2, "get_vertexCount");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaMesh.get_subMeshCount));
            LuaDLL.lua_setfield(L, -2, "get_subMeshCount");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaMesh.set_subMeshCount));
            LuaDLL.lua_setfield(L, -2, "set_subMeshCount");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaMesh.get_boneWeights));
            LuaDLL.lua_setfield(L, -2, "get_boneWeights");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaMesh.set_boneWeights));
            LuaDLL.lua_setfield(L, -2, "set_boneWeights");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaMesh.get_bindposes));
            LuaDLL.lua_setfield(L, -2, "get_bindposes");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaMesh.set_bindposes));
            LuaDLL.lua_setfield(L, -2, "set_bindposes");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaMesh.get_blendShapeCount));
            LuaDLL.lua_setfield(L, -2, "get_blendShapeCount");
            // Overloads need distinct keys: the flag form of Clear lives under Clear, and the
            // parameterless form under Clear_2.
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaMesh.Clear));
            LuaDLL.lua_setfield(L, -2, "Clear");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaMesh.Clear_2));
            LuaDLL.lua_setfield(L, -2, "Clear_2");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaMesh.RecalculateBounds));
            LuaDLL.lua_setfield(L, -2, "RecalculateBounds");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaMesh.RecalculateNormals));
            LuaDLL.lua_setfield(L, -2, "RecalculateNormals");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaMesh.Optimize));
            LuaDLL.lua_setfield(L, -2, "Optimize");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaMesh.GetTriangles));
            LuaDLL.lua_setfield(L, -2, "GetTriangles");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaMesh.SetTriangles));
            LuaDLL.lua_setfield(L, -2, "SetTriangles");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaMesh.GetIndices));
            LuaDLL.lua_setfield(L, -2, "GetIndices");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaMesh.SetIndices));
            LuaDLL.lua_setfield(L, -2, "SetIndices");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaMesh.GetTopology));
            LuaDLL.lua_setfield(L, -2, "GetTopology");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaMesh.SetTriangleStrip));
            LuaDLL.lua_setfield(L, -2, "SetTriangleStrip");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaMesh.GetTriangleStrip));
            LuaDLL.lua_setfield(L, -2, "GetTriangleStrip");
            // The three CombineMeshes forms take 4, 3 and 2 arguments, stored under CombineMeshes,
            // CombineMeshes_2 and CombineMeshes_3.
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaMesh.CombineMeshes));
            LuaDLL.lua_setfield(L, -2, "CombineMeshes");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaMesh.CombineMeshes_2));
            LuaDLL.lua_setfield(L, -2, "CombineMeshes_2");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaMesh.CombineMeshes_3));
            LuaDLL.lua_setfield(L, -2, "CombineMeshes_3");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaMesh.MarkDynamic));
            LuaDLL.lua_setfield(L, -2, "MarkDynamic");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaMesh.UploadMeshData));
            LuaDLL.lua_setfield(L, -2, "UploadMeshData");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaMesh.GetBlendShapeName));
            LuaDLL.lua_setfield(L, -2, "GetBlendShapeName");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaMesh.GetBlendShapeIndex));
            LuaDLL.lua_setfield(L, -2, "GetBlendShapeIndex");
            // The constructor entry lives in the same table as the instance methods.
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaMesh.Mesh));
            LuaDLL.lua_setfield(L, -2, "Mesh");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaMesh.get_isnil));
            LuaDLL.lua_setfield(L, -2, "get_isnil");
            // unbind maps to a LuaStatic helper, not to a method of this class.
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaStatic.removeGameObjectFrameCache));
            LuaDLL.lua_setfield(L, -2, "unbind");
            // Duplicates the table so one copy is consumed by lua_setglobal while the other stays
            // for building the proxy.
            LuaDLL.lua_pushvalue(L, -1);
            LuaDLL.lua_setglobal(L, "mtMesh");
            // Trace: [t] after the global is set. A new proxy p gives [t, p]; pushing t again and
            // setting p.__index = t brings the stack back to [t, p]. Setting global mtpMesh pops
            // p, and the final pop removes t.
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushvalue(L, -2);
            LuaDLL.lua_setfield(L, -2, "__index");
            LuaDLL.lua_setglobal(L, "mtpMesh");
            LuaDLL.lua_pop(L, 1);
        }

        /// <summary>
        /// Links the Mesh method table into the object hierarchy and publishes the global Mesh
        /// class table. Call it after Register, once the globals mtMesh, mtpObject and
        /// createcstable all exist.
        /// </summary>
        public static void SetMtLink(IntPtr L)
        {
            LuaDLL.lua_getglobal(L, "mtMesh");
            // lua_setmetatable at -2 gives mtMesh the metatable mtpObject and pops it, leaving
            // [mtMesh]. If mtpObject carries an __index, as mtpMesh does, lookups that miss in
            // mtMesh fall through to it.
            LuaDLL.lua_getglobal(L, "mtpObject");
            LuaDLL.lua_setmetatable(L, -2);
            // The class table c gets a name field "Mesh" and a __gc entry that points at
            // LuaStatic.GameObjectGC. The stack is now [mtMesh, c].
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushstring(L, "Mesh");
            LuaDLL.lua_setfield(L, -2, "name");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaStatic.GameObjectGC));
            LuaDLL.lua_setfield(L, -2, "__gc");
            // A second table g goes on top, followed by createcstable, giving [mtMesh, c, g, f].
            // Each lua_pushvalue(-4) copies the slot three below the current top, so the three
            // pushes copy mtMesh, c and g in turn, and the call becomes f(mtMesh, c, g).
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_getglobal(L, "createcstable");
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pushvalue(L, -4);
            // lua_pcall pops the function and its three arguments and asks for zero results. The
            // offsets used next assume the stack is back to [mtMesh, c, g], as it is after a
            // successful call.
            LuaDLL.lua_pcall(L, 3, 0, 0);
            // g becomes c's metatable and is popped. c is then stored as global Mesh, and the
            // final pop removes mtMesh.
            LuaDLL.lua_setmetatable(L, -2);
            LuaDLL.lua_setglobal(L, "Mesh");
            LuaDLL.lua_pop(L, 1);
        }

        /// <summary>
        /// Replaces bindposes from a Lua array of wrapped Matrix4x4 values at slot 2. A nil or
        /// empty argument assigns a zero-length array.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_bindposes(IntPtr L)
        {
            UnityEngine.Mesh obj = Funcs.GetObj(L, 1) as UnityEngine.Mesh;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            List<UnityEngine.Matrix4x4> list = new List<UnityEngine.Matrix4x4>();
            int num = LuaDLL.lua_objlen(L, 2);
            for (int i = 0; i < num; i++)
            {
                UnityEngine.Matrix4x4 item = new UnityEngine.Matrix4x4();
                LuaDLL.lua_pushinteger(L, i + 1);
                // As in CombineMeshes_3, -2 is the array only when the stack holds exactly the
                // mesh and the array as the key is pushed.
                LuaDLL.lua_gettable(L, -2);
                if (!LuaDLL.lua_isnil(L, -1))
                {
                    item = (UnityEngine.Matrix4x4)Funcs.GetObj(L, -1);
                }
                else
                {
                    // A nil element becomes an all-zero Matrix4x4, not the identity.
                    item = new UnityEngine.Matrix4x4();
                }
                LuaDLL.lua_pop(L, 1);
                list.Add(item);
            }
            // The mesh is assigned once, with the full array, after every element has been read.
            obj.bindposes = list.ToArray();
            return 0;
        }

        /// <summary>
        /// Bone weights are read like bindposes. Every non-nil element must unbox to BoneWeight,
        /// and nil ones become a default BoneWeight.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_boneWeights(IntPtr L)
        {
            UnityEngine.Mesh obj = Funcs.GetObj(L, 1) as UnityEngine.Mesh;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            List<UnityEngine.BoneWeight> list = new List<UnityEngine.BoneWeight>();
            int num = LuaDLL.lua_objlen(L, 2);
            for (int i = 0; i < num; i++)
            {
                UnityEngine.BoneWeight item = new UnityEngine.BoneWeight();
                LuaDLL.lua_pushinteger(L, i + 1);
                LuaDLL.lua_gettable(L, -2);
                if (!LuaDLL.lua_isnil(L, -1))
                {
                    item = (UnityEngine.BoneWeight)Funcs.GetObj(L, -1);
                }
                else
                {
                    item = new UnityEngine.BoneWeight();
                }
                LuaDLL.lua_pop(L, 1);
                list.Add(item);
            }
            obj.boneWeights = list.ToArray();
            return 0;
        }

        /// <summary>
        /// Assigns bounds from the wrapped Bounds at slot 2.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_bounds(IntPtr L)
        {
            UnityEngine.Mesh obj = Funcs.GetObj(L, 1) as UnityEngine.Mesh;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // A nil argument resets bounds to a default Bounds with zero center and zero size. Any
            // other value must unbox to Bounds.
            if (!LuaDLL.lua_isnil(L, 2))
            {
                obj.bounds = (UnityEngine.Bounds)Funcs.GetObj(L, 2);
                return 0;
            }
            obj.bounds = new UnityEngine.Bounds();
            return 0;
        }

        /// <summary>
        /// Rebuilds colors from a Lua array. Each element must unbox to Color, and nil becomes (0,
        /// 0, 0, 0), transparent black.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_colors(IntPtr L)
        {
            UnityEngine.Mesh obj = Funcs.GetObj(L, 1) as UnityEngine.Mesh;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            List<UnityEngine.Color> list = new List<UnityEngine.Color>();
            int num = LuaDLL.lua_objlen(L, 2);
            for (int i = 0; i < num; i++)
            {
                UnityEngine.Color item = new UnityEngine.Color();
                LuaDLL.lua_pushinteger(L, i + 1);
                LuaDLL.lua_gettable(L, -2);
                if (!LuaDLL.lua_isnil(L, -1))
                {
                    item = (UnityEngine.Color)Funcs.GetObj(L, -1);
                }
                else
                {
                    item = new UnityEngine.Color();
                }
                LuaDLL.lua_pop(L, 1);
                list.Add(item);
            }
            obj.colors = list.ToArray();
            return 0;
        }

        /// <summary>
        /// Byte-channel counterpart of set_colors. Nil elements become a Color32 with all four
        /// bytes 0.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_colors32(IntPtr L)
        {
            UnityEngine.Mesh obj = Funcs.GetObj(L, 1) as UnityEngine.Mesh;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            List<UnityEngine.Color32> list = new List<UnityEngine.Color32>();
            int num = LuaDLL.lua_objlen(L, 2);
            for (int i = 0; i < num; i++)
            {
                UnityEngine.Color32 item = new UnityEngine.Color32();
                LuaDLL.lua_pushinteger(L, i + 1);
                LuaDLL.lua_gettable(L, -2);
                if (!LuaDLL.lua_isnil(L, -1))
                {
                    item = (UnityEngine.Color32)Funcs.GetObj(L, -1);
                }
                else
                {
                    item = new UnityEngine.Color32();
                }
                LuaDLL.lua_pop(L, 1);
                list.Add(item);
            }
            obj.colors32 = list.ToArray();
            return 0;
        }

        /// <summary>
        /// Each element is converted by ReadVector3FromLua rather than unboxed, so there is no nil
        /// branch here. The whole list is then assigned to normals in one step.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_normals(IntPtr L)
        {
            UnityEngine.Mesh obj = Funcs.GetObj(L, 1) as UnityEngine.Mesh;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            List<Vector3> list = new List<Vector3>();
            int num = LuaDLL.lua_objlen(L, 2);
            for (int i = 0; i < num; i++)
            {
                Vector3 vector = new Vector3();
                LuaDLL.lua_pushinteger(L, i + 1);
                LuaDLL.lua_gettable(L, -2);
                Vector3 item = new Vector3();
                item = LuaStatic.ReadVector3FromLua(L, -1);
                vector = item;
                LuaDLL.lua_pop(L, 1);
                list.Add(vector);
            }
            obj.normals = list.ToArray();
            return 0;
        }

        /// <summary>
        /// The new count comes from slot 2 through lua_tointeger, so a missing or non-numeric value
        /// sets it to 0.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_subMeshCount(IntPtr L)
        {
            UnityEngine.Mesh obj = Funcs.GetObj(L, 1) as UnityEngine.Mesh;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            obj.subMeshCount = LuaDLL.lua_tointeger(L, 2);
            return 0;
        }

        /// <summary>
        /// Tangents arrive as Lua values converted by ReadVector4FromLua, one per array slot, and
        /// are assigned in one step.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_tangents(IntPtr L)
        {
            UnityEngine.Mesh obj = Funcs.GetObj(L, 1) as UnityEngine.Mesh;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            List<Vector4> list = new List<Vector4>();
            int num = LuaDLL.lua_objlen(L, 2);
            for (int i = 0; i < num; i++)
            {
                Vector4 vector = new Vector4();
                LuaDLL.lua_pushinteger(L, i + 1);
                LuaDLL.lua_gettable(L, -2);
                Vector4 item = new Vector4();
                item = LuaStatic.ReadVector4FromLua(L, -1);
                vector = item;
                LuaDLL.lua_pop(L, 1);
                list.Add(vector);
            }
            obj.tangents = list.ToArray();
            return 0;
        }

        /// <summary>
        /// Replaces the whole-mesh triangle list with integers read from slot 2; for example, {0,
        /// 1, 2} becomes new int[] {0, 1, 2}.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_triangles(IntPtr L)
        {
            UnityEngine.Mesh obj = Funcs.GetObj(L, 1) as UnityEngine.Mesh;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            List<int> list = new List<int>();
            int num = LuaDLL.lua_objlen(L, 2);
            for (int i = 0; i < num; i++)
            {
                int item = 0;
                LuaDLL.lua_pushinteger(L, i + 1);
                LuaDLL.lua_gettable(L, -2);
                // Elements that are neither numbers nor numeric strings read as 0 rather than
                // raising an error.
                item = LuaDLL.lua_tointeger(L, -1);
                LuaDLL.lua_pop(L, 1);
                list.Add(item);
            }
            obj.triangles = list.ToArray();
            return 0;
        }

        /// <summary>
        /// Primary UV channel, with elements converted by ReadVector2FromLua.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_uv(IntPtr L)
        {
            UnityEngine.Mesh obj = Funcs.GetObj(L, 1) as UnityEngine.Mesh;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            List<Vector2> list = new List<Vector2>();
            int num = LuaDLL.lua_objlen(L, 2);
            for (int i = 0; i < num; i++)
            {
                Vector2 vector = new Vector2();
                LuaDLL.lua_pushinteger(L, i + 1);
                LuaDLL.lua_gettable(L, -2);
                Vector2 item = new Vector2();
                item = LuaStatic.ReadVector2FromLua(L, -1);
                vector = item;
                LuaDLL.lua_pop(L, 1);
                list.Add(vector);
            }
            obj.uv = list.ToArray();
            return 0;
        }

        /// <summary>
        /// Same reading loop as set_uv, but the result goes to the uv1 channel.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_uv1(IntPtr L)
        {
            UnityEngine.Mesh obj = Funcs.GetObj(L, 1) as UnityEngine.Mesh;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            List<Vector2> list = new List<Vector2>();
            int num = LuaDLL.lua_objlen(L, 2);
            for (int i = 0; i < num; i++)
            {
                Vector2 vector = new Vector2();
                LuaDLL.lua_pushinteger(L, i + 1);
                LuaDLL.lua_gettable(L, -2);
                Vector2 item = new Vector2();
                item = LuaStatic.ReadVector2FromLua(L, -1);
                vector = item;
                LuaDLL.lua_pop(L, 1);
                list.Add(vector);
            }
            obj.uv1 = list.ToArray();
            return 0;
        }

        /// <summary>
        /// Same reading loop as set_uv, but the result goes to the uv2 channel.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_uv2(IntPtr L)
        {
            UnityEngine.Mesh obj = Funcs.GetObj(L, 1) as UnityEngine.Mesh;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            List<Vector2> list = new List<Vector2>();
            int num = LuaDLL.lua_objlen(L, 2);
            for (int i = 0; i < num; i++)
            {
                Vector2 vector = new Vector2();
                LuaDLL.lua_pushinteger(L, i + 1);
                LuaDLL.lua_gettable(L, -2);
                Vector2 item = new Vector2();
                item = LuaStatic.ReadVector2FromLua(L, -1);
                vector = item;
                LuaDLL.lua_pop(L, 1);
                list.Add(vector);
            }
            obj.uv2 = list.ToArray();
            return 0;
        }

        /// <summary>
        /// Vertex positions from a Lua array of Vector3 values. The array is built in full before
        /// the single assignment to vertices.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_vertices(IntPtr L)
        {
            UnityEngine.Mesh obj = Funcs.GetObj(L, 1) as UnityEngine.Mesh;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            List<Vector3> list = new List<Vector3>();
            int num = LuaDLL.lua_objlen(L, 2);
            for (int i = 0; i < num; i++)
            {
                Vector3 vector = new Vector3();
                LuaDLL.lua_pushinteger(L, i + 1);
                LuaDLL.lua_gettable(L, -2);
                Vector3 item = new Vector3();
                item = LuaStatic.ReadVector3FromLua(L, -1);
                vector = item;
                LuaDLL.lua_pop(L, 1);
                list.Add(vector);
            }
            obj.vertices = list.ToArray();
            return 0;
        }

        /// <summary>
        /// Arguments are (mesh, indices, topology, submesh). The index array is read at absolute
        /// index 2, so the arguments after it do not disturb the loop.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int SetIndices(IntPtr L)
        {
            UnityEngine.Mesh obj = Funcs.GetObj(L, 1) as UnityEngine.Mesh;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            int[] indices = null;
            List<int> list = new List<int>();
            int num = LuaDLL.lua_objlen(L, 2);
            for (int i = 0; i < num; i++)
            {
                int item = 0;
                LuaDLL.lua_pushinteger(L, i + 1);
                LuaDLL.lua_gettable(L, 2);
                item = LuaDLL.lua_tointeger(L, -1);
                LuaDLL.lua_pop(L, 1);
                list.Add(item);
            }
            indices = list.ToArray();
            UnityEngine.MeshTopology topology = 0;
            // The integer is cast straight to MeshTopology, so a value pushed by GetTopology comes
            // back as the same topology.
            topology = (UnityEngine.MeshTopology)LuaDLL.lua_tointeger(L, 3);
            int submesh = 0;
            // The submesh at slot 4 reads as 0 when omitted.
            submesh = LuaDLL.lua_tointeger(L, 4);
            obj.SetIndices(indices, topology, submesh);
            return 0;
        }

        /// <summary>
        /// Arguments are (mesh, triangles, submesh). A submesh omitted at slot 3 reads as 0.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int SetTriangles(IntPtr L)
        {
            UnityEngine.Mesh obj = Funcs.GetObj(L, 1) as UnityEngine.Mesh;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            int[] triangles = null;
            List<int> list = new List<int>();
            int num = LuaDLL.lua_objlen(L, 2);
            for (int i = 0; i < num; i++)
            {
                int item = 0;
                LuaDLL.lua_pushinteger(L, i + 1);
                // The absolute index 2 keeps the lookup on the array even though a submesh
                // argument sits above it.
                LuaDLL.lua_gettable(L, 2);
                item = LuaDLL.lua_tointeger(L, -1);
                LuaDLL.lua_pop(L, 1);
                list.Add(item);
            }
            triangles = list.ToArray();
            int submesh = 0;
            submesh = LuaDLL.lua_tointeger(L, 3);
            obj.SetTriangles(triangles, submesh);
            return 0;
        }

        /// <summary>
        /// Same argument layout as SetTriangles, but the list goes to SetTriangleStrip.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int SetTriangleStrip(IntPtr L)
        {
            UnityEngine.Mesh obj = Funcs.GetObj(L, 1) as UnityEngine.Mesh;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            int[] triangles = null;
            List<int> list = new List<int>();
            int num = LuaDLL.lua_objlen(L, 2);
            for (int i = 0; i < num; i++)
            {
                int item = 0;
                LuaDLL.lua_pushinteger(L, i + 1);
                LuaDLL.lua_gettable(L, 2);
                item = LuaDLL.lua_tointeger(L, -1);
                LuaDLL.lua_pop(L, 1);
                list.Add(item);
            }
            triangles = list.ToArray();
            int submesh = 0;
            submesh = LuaDLL.lua_tointeger(L, 3);
            obj.SetTriangleStrip(triangles, submesh);
            return 0;
        }

        /// <summary>
        /// Forwards to UploadMeshData with the flag from slot 2.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int UploadMeshData(IntPtr L)
        {
            UnityEngine.Mesh obj = Funcs.GetObj(L, 1) as UnityEngine.Mesh;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            bool markNoLogerReadable = false;
            // An omitted or nil argument reads as false. Any value other than nil or false,
            // including 0, reads as true.
            markNoLogerReadable = LuaDLL.lua_toboolean(L, 2);
            obj.UploadMeshData(markNoLogerReadable);
            return 0;
        }
    }
}
