/*
 * Exposes UnityEngine.Material to a Lua state through static callbacks. Each callback reads its
 * arguments off the Lua stack, calls the matching Material member and pushes any result back,
 * returning how many values it pushed. Every instance callback takes the Material as argument 1
 * through Funcs.GetObj; if that gives no Material, it writes a traceback and raises a Lua error.
 * Register collects all callbacks into one table, published as the global mtMaterial, plus an
 * mtpMaterial table that indexes into it. SetMtLink must run after Register, once the globals
 * mtpObject and createcstable exist, because it reads all three.
 */
using LuaInterface;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace LuaInterface
{
public class LuaMaterial
{
  #region lua managed
  /// <summary>
  /// Holds the same dictionary object as LuaStatic.objs, since only the reference is copied.
  /// get_isnil looks up Lua userdata addresses in it.
  /// </summary>
  public readonly static Dictionary<long, System.Object> objs = LuaStatic.objs;

  /// <summary>
  /// The attribute marks the method as a native-callable LuaCSFunction. The int it returns is the
  /// number of values left on the Lua stack for the caller, so getters return 1 and setters return
  /// 0.
  /// </summary>
  [MonoPInvokeCallback(typeof(LuaCSFunction))]
  public static int get_color(System.IntPtr L)
  {
    UnityEngine.Material _Material = Funcs.GetObj(L, 1) as UnityEngine.Material;
    if (_Material == null)
    {
      // The same guard opens every instance callback: a missing object, or one that is not a
      // Material, becomes a Lua error with a traceback. lua_error raises the error, and the return
      // after it only completes the method.
      LuaStatic.traceback(L, "nullobj call");
      LuaDLL.lua_error(L);
      return 1;
    }
    // Color is a struct, so the value read here is pushed under the type name "Color".
    LuaStatic.addGameObject2Lua(L, _Material.color, "Color");
    return 1;
  }
  [MonoPInvokeCallback(typeof(LuaCSFunction))]
  public static int set_color(System.IntPtr L)
  {
    UnityEngine.Material _Material = Funcs.GetObj(L, 1) as UnityEngine.Material;
    if (_Material == null)
    {
      LuaStatic.traceback(L, "nullobj call");
      LuaDLL.lua_error(L);
      return 1;
    }
    // A nil argument 2 resets the color to default(Color), with all four components 0. So
    // material.color = nil gives transparent black rather than leaving the color unchanged.
    if (!LuaDLL.lua_isnil(L, 2))
    {
      // This is an unboxing cast, so a non-nil argument that does not hold a Color throws
      // InvalidCastException.
      _Material.color = (UnityEngine.Color)Funcs.GetObj(L, 2);
    }
    else
    {
      _Material.color = new UnityEngine.Color();
    }
    return 0;
  }
  [MonoPInvokeCallback(typeof(LuaCSFunction))]
  public static int get_mainTexture(System.IntPtr L)
  {
    UnityEngine.Material _Material = Funcs.GetObj(L, 1) as UnityEngine.Material;
    if (_Material == null)
    {
      LuaStatic.traceback(L, "nullobj call");
      LuaDLL.lua_error(L);
      return 1;
    }
    // An absent texture is still pushed, as null with an empty type name, so Lua always receives
    // exactly one result.
    if (_Material.mainTexture == null)
    {
      LuaStatic.addGameObject2Lua(L, null, string.Empty);
    }
    else
    {
      LuaStatic.addGameObject2Lua(L, _Material.mainTexture, "Texture");
    }
    return 1;
  }
  [MonoPInvokeCallback(typeof(LuaCSFunction))]
  public static int set_mainTexture(System.IntPtr L)
  {
    UnityEngine.Material _Material = Funcs.GetObj(L, 1) as UnityEngine.Material;
    if (_Material == null)
    {
      LuaStatic.traceback(L, "nullobj call");
      LuaDLL.lua_error(L);
      return 1;
    }
    if (!LuaDLL.lua_isnil(L, 2))
    {
      _Material.mainTexture = (UnityEngine.Texture)Funcs.GetObj(L, 2);
    }
    else
    {
      _Material.mainTexture = null;
    }
    return 0;
  }
  [MonoPInvokeCallback(typeof(LuaCSFunction))]
  public static int get_mainTextureOffset(System.IntPtr L)
  {
    UnityEngine.Material _Material = Funcs.GetObj(L, 1) as UnityEngine.Material;
    if (_Material == null)
    {
      LuaStatic.traceback(L, "nullobj call");
      LuaDLL.lua_error(L);
      return 1;
    }
    // Vector2 values go through the WriteVector2ToLua helper rather than addGameObject2Lua, so Lua
    // sees whatever form that helper writes.
    LuaStatic.WriteVector2ToLua(L, _Material.mainTextureOffset);
    return 1;
  }
  [MonoPInvokeCallback(typeof(LuaCSFunction))]
  public static int set_mainTextureOffset(System.IntPtr L)
  {
    UnityEngine.Material _Material = Funcs.GetObj(L, 1) as UnityEngine.Material;
    if (_Material == null)
    {
      LuaStatic.traceback(L, "nullobj call");
      LuaDLL.lua_error(L);
      return 1;
    }
    // The setter has no nil branch. Argument 2 is decoded by ReadVector2FromLua, which overwrites
    // the default built on this line.
    UnityEngine.Vector2 _Vector2 = new UnityEngine.Vector2();
    _Vector2 = LuaStatic.ReadVector2FromLua(L, 2);
    _Material.mainTextureOffset = _Vector2;
    return 0;
  }
  [MonoPInvokeCallback(typeof(LuaCSFunction))]
  public static int get_mainTextureScale(System.IntPtr L)
  {
    UnityEngine.Material _Material = Funcs.GetObj(L, 1) as UnityEngine.Material;
    if (_Material == null)
    {
      LuaStatic.traceback(L, "nullobj call");
      LuaDLL.lua_error(L);
      return 1;
    }
    LuaStatic.WriteVector2ToLua(L, _Material.mainTextureScale);
    return 1;
  }
  [MonoPInvokeCallback(typeof(LuaCSFunction))]
  public static int set_mainTextureScale(System.IntPtr L)
  {
    UnityEngine.Material _Material = Funcs.GetObj(L, 1) as UnityEngine.Material;
    if (_Material == null)
    {
      LuaStatic.traceback(L, "nullobj call");
      LuaDLL.lua_error(L);
      return 1;
    }
    // Same path as set_mainTextureOffset: argument 2 is decoded by ReadVector2FromLua with no nil
    // check.
    UnityEngine.Vector2 _Vector2 = new UnityEngine.Vector2();
    _Vector2 = LuaStatic.ReadVector2FromLua(L, 2);
    _Material.mainTextureScale = _Vector2;
    return 0;
  }
  [MonoPInvokeCallback(typeof(LuaCSFunction))]
  public static int get_passCount(System.IntPtr L)
  {
    UnityEngine.Material _Material = Funcs.GetObj(L, 1) as UnityEngine.Material;
    if (_Material == null)
    {
      LuaStatic.traceback(L, "nullobj call");
      LuaDLL.lua_error(L);
      return 1;
    }
    // Read-only: Register adds no set_passCount.
    LuaDLL.lua_pushinteger(L, _Material.passCount);
    return 1;
  }
  [MonoPInvokeCallback(typeof(LuaCSFunction))]
  public static int get_renderQueue(System.IntPtr L)
  {
    UnityEngine.Material _Material = Funcs.GetObj(L, 1) as UnityEngine.Material;
    if (_Material == null)
    {
      LuaStatic.traceback(L, "nullobj call");
      LuaDLL.lua_error(L);
      return 1;
    }
    LuaDLL.lua_pushinteger(L, _Material.renderQueue);
    return 1;
  }
  [MonoPInvokeCallback(typeof(LuaCSFunction))]
  public static int set_renderQueue(System.IntPtr L)
  {
    UnityEngine.Material _Material = Funcs.GetObj(L, 1) as UnityEngine.Material;
    if (_Material == null)
    {
      LuaStatic.traceback(L, "nullobj call");
      LuaDLL.lua_error(L);
      return 1;
    }
    // Under the Lua C API, lua_tointeger returns 0 for a value that is not a number and cannot be
    // converted to one, so a bad argument sets renderQueue to 0.
    _Material.renderQueue = LuaDLL.lua_tointeger(L, 2);
    return 0;
  }
  [MonoPInvokeCallback(typeof(LuaCSFunction))]
  public static int get_shader(System.IntPtr L)
  {
    UnityEngine.Material _Material = Funcs.GetObj(L, 1) as UnityEngine.Material;
    if (_Material == null)
    {
      LuaStatic.traceback(L, "nullobj call");
      LuaDLL.lua_error(L);
      return 1;
    }
    if (_Material.shader == null)
    {
      LuaStatic.addGameObject2Lua(L, null, string.Empty);
    }
    else
    {
      LuaStatic.addGameObject2Lua(L, _Material.shader, "Shader");
    }
    return 1;
  }
  [MonoPInvokeCallback(typeof(LuaCSFunction))]
  public static int set_shader(System.IntPtr L)
  {
    UnityEngine.Material _Material = Funcs.GetObj(L, 1) as UnityEngine.Material;
    if (_Material == null)
    {
      LuaStatic.traceback(L, "nullobj call");
      LuaDLL.lua_error(L);
      return 1;
    }
    if (!LuaDLL.lua_isnil(L, 2))
    {
      _Material.shader = (UnityEngine.Shader)Funcs.GetObj(L, 2);
    }
    else
    {
      _Material.shader = null;
    }
    return 0;
  }
  [MonoPInvokeCallback(typeof(LuaCSFunction))]
  public static int get_shaderKeywords(System.IntPtr L)
  {
    UnityEngine.Material _Material = Funcs.GetObj(L, 1) as UnityEngine.Material;
    if (_Material == null)
    {
      LuaStatic.traceback(L, "nullobj call");
      LuaDLL.lua_error(L);
      return 1;
    }
    // i counts keywords so the Lua table is 1-based. For example, keywords "A","B" give {[1]="A",
    // [2]="B"}, and an empty keyword array gives an empty table.
    int i = 0;
    LuaDLL.lua_newtable(L);
    foreach (string _vlua in _Material.shaderKeywords)
    {
      // Stack steps: push the string [t,s]; push index i [t,s,i]; lua_insert(-2) moves i under s
      // [t,i,s]; lua_settable(-3) sets t[i]=s and pops both, leaving only t.
      LuaDLL.lua_pushstring(L, _vlua);
      ++i;
      LuaDLL.lua_pushnumber(L, i);
      LuaDLL.lua_insert(L, -2);
      LuaDLL.lua_settable(L, -3);
    }
    return 1;
  }
  [MonoPInvokeCallback(typeof(LuaCSFunction))]
  public static int set_shaderKeywords(System.IntPtr L)
  {
    UnityEngine.Material _Material = Funcs.GetObj(L, 1) as UnityEngine.Material;
    if (_Material == null)
    {
      LuaStatic.traceback(L, "nullobj call");
      LuaDLL.lua_error(L);
      return 1;
    }
    List<string> _vlua = new List<string>();
    // Argument 2 must be a sequence table; its length decides how many elements are read. For
    // example, {"X","Y"} gives n = 2 and reads indexes 1 and 2.
    int __n = LuaDLL.lua_objlen(L, 2);
    for (int i = 0; i < __n; i++)
    {
      string __el = null;
      // lua_gettable(L, -2) indexes the slot just below the pushed key. That slot is the keyword
      // table only when the table is the top stack value, that is, when exactly two arguments were
      // passed.
      LuaDLL.lua_pushinteger(L, i + 1);
      LuaDLL.lua_gettable(L, -2);
      // lua_tostring gives null for elements that are not strings or numbers, and such nulls are
      // added to the list. lua_pop then removes the element, so the table is back on top for the
      // next index.
      __el = LuaDLL.lua_tostring(L, -1);
      LuaDLL.lua_pop(L, 1);
      _vlua.Add(__el);
    }
    // The keyword set is replaced as a whole rather than merged, so passing an empty table clears
    // it.
    _Material.shaderKeywords = _vlua.ToArray();
    return 0;
  }
  [MonoPInvokeCallback(typeof(LuaCSFunction))]
  public static int CopyPropertiesFromMaterial(System.IntPtr L)
  {
    UnityEngine.Material _Material = Funcs.GetObj(L, 1) as UnityEngine.Material;
    if (_Material == null)
    {
      LuaStatic.traceback(L, "nullobj call");
      LuaDLL.lua_error(L);
      return 1;
    }
    UnityEngine.Material mat = null;
    // A nil argument 2 passes null through to Unity's CopyPropertiesFromMaterial.
    if (!LuaDLL.lua_isnil(L, 2))
    {
      mat = (UnityEngine.Material)Funcs.GetObj(L, 2);
    }
    else
    {
      mat = null;
    }
    _Material.CopyPropertiesFromMaterial(mat);
    return 0;
  }
  [MonoPInvokeCallback(typeof(LuaCSFunction))]
  public static int DisableKeyword(System.IntPtr L)
  {
    UnityEngine.Material _Material = Funcs.GetObj(L, 1) as UnityEngine.Material;
    if (_Material == null)
    {
      LuaStatic.traceback(L, "nullobj call");
      LuaDLL.lua_error(L);
      return 1;
    }
    string keyword = null;

    // lua_tostring also accepts a number, turning it into a string; other types give a null
    // keyword.
    keyword = LuaDLL.lua_tostring(L, 2);
    _Material.DisableKeyword(keyword);
    return 0;
  }
  [MonoPInvokeCallback(typeof(LuaCSFunction))]
  public static int EnableKeyword(System.IntPtr L)
  {
    UnityEngine.Material _Material = Funcs.GetObj(L, 1) as UnityEngine.Material;
    if (_Material == null)
    {
      LuaStatic.traceback(L, "nullobj call");
      LuaDLL.lua_error(L);
      return 1;
    }
    string keyword = null;

    keyword = LuaDLL.lua_tostring(L, 2);
    _Material.EnableKeyword(keyword);
    return 0;
  }
  [MonoPInvokeCallback(typeof(LuaCSFunction))]
  public static int GetColor(System.IntPtr L)
  {
    UnityEngine.Material _Material = Funcs.GetObj(L, 1) as UnityEngine.Material;
    if (_Material == null)
    {
      LuaStatic.traceback(L, "nullobj call");
      LuaDLL.lua_error(L);
      return 1;
    }
    string name = null;

    name = LuaDLL.lua_tostring(L, 2);
    UnityEngine.Color _UnityEngine_Color3 = _Material.GetColor(name);
    // The type name defaults to the runtime name of Color. A string in argument 3 replaces it, and
    // lua_isstring is also true for numbers. For example, GetColor(m, "_Tint", "MyColor") pushes
    // the color tagged "MyColor".
    string __gtype = _UnityEngine_Color3.GetType().Name;

    if (LuaDLL.lua_isstring(L, 3))
    {
      __gtype = LuaDLL.lua_tostring(L, 3);
    }
    LuaStatic.addGameObject2Lua(L, _UnityEngine_Color3, __gtype);
    return 1;
  }
  [MonoPInvokeCallback(typeof(LuaCSFunction))]
  public static int GetFloat(System.IntPtr L)
  {
    UnityEngine.Material _Material = Funcs.GetObj(L, 1) as UnityEngine.Material;
    if (_Material == null)
    {
      LuaStatic.traceback(L, "nullobj call");
      LuaDLL.lua_error(L);
      return 1;
    }
    string name = null;

    name = LuaDLL.lua_tostring(L, 2);
    float _Single3 = _Material.GetFloat(name);
    // The float is widened and pushed as a plain Lua number, with no wrapping type name.
    LuaDLL.lua_pushnumber(L, _Single3);
    return 1;
  }
  [MonoPInvokeCallback(typeof(LuaCSFunction))]
  public static int GetInt(System.IntPtr L)
  {
    UnityEngine.Material _Material = Funcs.GetObj(L, 1) as UnityEngine.Material;
    if (_Material == null)
    {
      LuaStatic.traceback(L, "nullobj call");
      LuaDLL.lua_error(L);
      return 1;
    }
    string name = null;

    name = LuaDLL.lua_tostring(L, 2);
    int _Int323 = _Material.GetInt(name);
    LuaDLL.lua_pushinteger(L, _Int323);
    return 1;
  }
  [MonoPInvokeCallback(typeof(LuaCSFunction))]
  public static int GetMatrix(System.IntPtr L)
  {
    UnityEngine.Material _Material = Funcs.GetObj(L, 1) as UnityEngine.Material;
    if (_Material == null)
    {
      LuaStatic.traceback(L, "nullobj call");
      LuaDLL.lua_error(L);
      return 1;
    }
    string name = null;

    name = LuaDLL.lua_tostring(L, 2);
    UnityEngine.Matrix4x4 _UnityEngine_Matrix4x43 = _Material.GetMatrix(name);
    // Same override rule as GetColor: the default name comes from Matrix4x4, and an optional
    // string in argument 3 replaces it.
    string __gtype = _UnityEngine_Matrix4x43.GetType().Name;

    if (LuaDLL.lua_isstring(L, 3))
    {
      __gtype = LuaDLL.lua_tostring(L, 3);
    }
    LuaStatic.addGameObject2Lua(L, _UnityEngine_Matrix4x43, __gtype);
    return 1;
  }
  [MonoPInvokeCallback(typeof(LuaCSFunction))]
  public static int GetTag(System.IntPtr L)
  {
    UnityEngine.Material _Material = Funcs.GetObj(L, 1) as UnityEngine.Material;
    if (_Material == null)
    {
      LuaStatic.traceback(L, "nullobj call");
      LuaDLL.lua_error(L);
      return 1;
    }
    string tag = null;

    tag = LuaDLL.lua_tostring(L, 2);
    bool searchFallbacks = false;

    // lua_toboolean is false for nil or a missing argument, so searchFallbacks defaults to false
    // when argument 3 is left out.
    searchFallbacks = LuaDLL.lua_toboolean(L, 3);
    string defaultValue = null;

    // A missing argument 4 gives a null defaultValue, which is passed to Unity as null.
    defaultValue = LuaDLL.lua_tostring(L, 4);
    string _String43 = _Material.GetTag(tag, searchFallbacks, defaultValue);
    LuaDLL.lua_pushstring(L, _String43);
    return 1;
  }
  [MonoPInvokeCallback(typeof(LuaCSFunction))]
  public static int GetTexture(System.IntPtr L)
  {
    UnityEngine.Material _Material = Funcs.GetObj(L, 1) as UnityEngine.Material;
    if (_Material == null)
    {
      LuaStatic.traceback(L, "nullobj call");
      LuaDLL.lua_error(L);
      return 1;
    }
    string name = null;

    name = LuaDLL.lua_tostring(L, 2);
    UnityEngine.Texture _UnityEngine_Texture3 = _Material.GetTexture(name);
    // The type name comes from the texture's runtime type, so it can name a subclass of Texture; a
    // string in argument 3 overrides it.
    string __gtype = (_UnityEngine_Texture3 != null) ? _UnityEngine_Texture3.GetType().Name : string.Empty;

    if (LuaDLL.lua_isstring(L, 3))
    {
      __gtype = LuaDLL.lua_tostring(L, 3);
    }
    // A null texture is pushed with an empty type name, which ignores any override given in
    // argument 3.
    if (_UnityEngine_Texture3 == null)
    {
      LuaStatic.addGameObject2Lua(L, null, string.Empty);
    }
    else
    {
      LuaStatic.addGameObject2Lua(L, _UnityEngine_Texture3, __gtype);
    }
    return 1;
  }
  [MonoPInvokeCallback(typeof(LuaCSFunction))]
  public static int GetTextureOffset(System.IntPtr L)
  {
    UnityEngine.Material _Material = Funcs.GetObj(L, 1) as UnityEngine.Material;
    if (_Material == null)
    {
      LuaStatic.traceback(L, "nullobj call");
      LuaDLL.lua_error(L);
      return 1;
    }
    string name = null;

    name = LuaDLL.lua_tostring(L, 2);
    UnityEngine.Vector2 _Vector23 = _Material.GetTextureOffset(name);
    LuaStatic.WriteVector2ToLua(L, _Vector23);
    return 1;
  }
  [MonoPInvokeCallback(typeof(LuaCSFunction))]
  public static int GetTextureScale(System.IntPtr L)
  {
    UnityEngine.Material _Material = Funcs.GetObj(L, 1) as UnityEngine.Material;
    if (_Material == null)
    {
      LuaStatic.traceback(L, "nullobj call");
      LuaDLL.lua_error(L);
      return 1;
    }
    string name = null;

    name = LuaDLL.lua_tostring(L, 2);
    UnityEngine.Vector2 _Vector23 = _Material.GetTextureScale(name);
    LuaStatic.WriteVector2ToLua(L, _Vector23);
    return 1;
  }
  [MonoPInvokeCallback(typeof(LuaCSFunction))]
  public static int GetVector(System.IntPtr L)
  {
    UnityEngine.Material _Material = Funcs.GetObj(L, 1) as UnityEngine.Material;
    if (_Material == null)
    {
      LuaStatic.traceback(L, "nullobj call");
      LuaDLL.lua_error(L);
      return 1;
    }
    string name = null;

    name = LuaDLL.lua_tostring(L, 2);
    UnityEngine.Vector4 _Vector43 = _Material.GetVector(name);
    // The Vector4 goes out through WriteVector4ToLua, the counterpart of ReadVector4FromLua used
    // by SetVector.
    LuaStatic.WriteVector4ToLua(L, _Vector43);
    return 1;
  }
  [MonoPInvokeCallback(typeof(LuaCSFunction))]
  public static int HasProperty(System.IntPtr L)
  {
    UnityEngine.Material _Material = Funcs.GetObj(L, 1) as UnityEngine.Material;
    if (_Material == null)
    {
      LuaStatic.traceback(L, "nullobj call");
      LuaDLL.lua_error(L);
      return 1;
    }
    string name = null;

    name = LuaDLL.lua_tostring(L, 2);
    bool _Boolean23 = _Material.HasProperty(name);
    // Pushed as a Lua boolean, so Lua receives true or false directly.
    LuaDLL.lua_pushboolean(L, _Boolean23);
    return 1;
  }
  [MonoPInvokeCallback(typeof(LuaCSFunction))]
  public static int Lerp(System.IntPtr L)
  {
    UnityEngine.Material _Material = Funcs.GetObj(L, 1) as UnityEngine.Material;
    if (_Material == null)
    {
      LuaStatic.traceback(L, "nullobj call");
      LuaDLL.lua_error(L);
      return 1;
    }
    UnityEngine.Material start = null;
    // Either end material may be nil and is then passed to Unity as null. Arguments 2 and 3 are
    // cast directly, so a non-Material value throws.
    if (!LuaDLL.lua_isnil(L, 2))
    {
      start = (UnityEngine.Material)Funcs.GetObj(L, 2);
    }
    else
    {
      start = null;
    }

    UnityEngine.Material end = null;
    if (!LuaDLL.lua_isnil(L, 3))
    {
      end = (UnityEngine.Material)Funcs.GetObj(L, 3);
    }
    else
    {
      end = null;
    }

    float t = 0;

    // t comes from argument 4, and lua_tonumber gives 0 for a value it cannot convert; the double
    // is narrowed to float.
    t = (float)LuaDLL.lua_tonumber(L, 4);
    _Material.Lerp(start, end, (float)t);
    return 0;
  }
  [MonoPInvokeCallback(typeof(LuaCSFunction))]
  public static int SetBuffer(System.IntPtr L)
  {
    UnityEngine.Material _Material = Funcs.GetObj(L, 1) as UnityEngine.Material;
    if (_Material == null)
    {
      LuaStatic.traceback(L, "nullobj call");
      LuaDLL.lua_error(L);
      return 1;
    }
    string name = null;

    name = LuaDLL.lua_tostring(L, 2);
    UnityEngine.ComputeBuffer buffer = null;
    // nil in argument 3 is passed to Unity as a null buffer.
    if (!LuaDLL.lua_isnil(L, 3))
    {
      buffer = (UnityEngine.ComputeBuffer)Funcs.GetObj(L, 3);
    }
    else
    {
      buffer = null;
    }

    _Material.SetBuffer(name, buffer);
    return 0;
  }
  [MonoPInvokeCallback(typeof(LuaCSFunction))]
  public static int SetColor(System.IntPtr L)
  {
    UnityEngine.Material _Material = Funcs.GetObj(L, 1) as UnityEngine.Material;
    if (_Material == null)
    {
      LuaStatic.traceback(L, "nullobj call");
      LuaDLL.lua_error(L);
      return 1;
    }
    string name = null;

    name = LuaDLL.lua_tostring(L, 2);
    UnityEngine.Color value = new UnityEngine.Color();
    // nil in argument 3 sets an all-zero Color, the same rule set_color applies.
    if (!LuaDLL.lua_isnil(L, 3))
    {
      value = (UnityEngine.Color)Funcs.GetObj(L, 3);
    }
    else
    {
      value = new UnityEngine.Color();
    }

    _Material.SetColor(name, value);
    return 0;
  }
  [MonoPInvokeCallback(typeof(LuaCSFunction))]
  public static int SetFloat(System.IntPtr L)
  {
    UnityEngine.Material _Material = Funcs.GetObj(L, 1) as UnityEngine.Material;
    if (_Material == null)
    {
      LuaStatic.traceback(L, "nullobj call");
      LuaDLL.lua_error(L);
      return 1;
    }
    string name = null;

    name = LuaDLL.lua_tostring(L, 2);
    float value = 0;

    // The Lua number is a double and is narrowed to float here, so any extra precision is lost.
    value = (float)LuaDLL.lua_tonumber(L, 3);
    _Material.SetFloat(name, (float)value);
    return 0;
  }
  [MonoPInvokeCallback(typeof(LuaCSFunction))]
  public static int SetInt(System.IntPtr L)
  {
    UnityEngine.Material _Material = Funcs.GetObj(L, 1) as UnityEngine.Material;
    if (_Material == null)
    {
      LuaStatic.traceback(L, "nullobj call");
      LuaDLL.lua_error(L);
      return 1;
    }
    string name = null;

    name = LuaDLL.lua_tostring(L, 2);
    int value = 0;

    // lua_tointeger gives 0 for an argument it cannot convert, so SetInt then writes 0.
    value = LuaDLL.lua_tointeger(L, 3);
    _Material.SetInt(name, value);
    return 0;
  }
  [MonoPInvokeCallback(typeof(LuaCSFunction))]
  public static int SetMatrix(System.IntPtr L)
  {
    UnityEngine.Material _Material = Funcs.GetObj(L, 1) as UnityEngine.Material;
    if (_Material == null)
    {
      LuaStatic.traceback(L, "nullobj call");
      LuaDLL.lua_error(L);
      return 1;
    }
    string name = null;

    name = LuaDLL.lua_tostring(L, 2);
    UnityEngine.Matrix4x4 value = new UnityEngine.Matrix4x4();
    // nil in argument 3 sets default(Matrix4x4), which has every element 0 and is not the identity
    // matrix.
    if (!LuaDLL.lua_isnil(L, 3))
    {
      value = (UnityEngine.Matrix4x4)Funcs.GetObj(L, 3);
    }
    else
    {
      value = new UnityEngine.Matrix4x4();
    }

    _Material.SetMatrix(name, value);
    return 0;
  }
  [MonoPInvokeCallback(typeof(LuaCSFunction))]
  public static int SetPass(System.IntPtr L)
  {
    UnityEngine.Material _Material = Funcs.GetObj(L, 1) as UnityEngine.Material;
    if (_Material == null)
    {
      LuaStatic.traceback(L, "nullobj call");
      LuaDLL.lua_error(L);
      return 1;
    }
    int pass = 0;

    pass = LuaDLL.lua_tointeger(L, 2);
    // Unity's boolean result is handed back to Lua, making this the only setter-style callback
    // that returns a value.
    bool _Boolean23 = _Material.SetPass(pass);
    LuaDLL.lua_pushboolean(L, _Boolean23);
    return 1;
  }
  [MonoPInvokeCallback(typeof(LuaCSFunction))]
  public static int SetTexture(System.IntPtr L)
  {
    UnityEngine.Material _Material = Funcs.GetObj(L, 1) as UnityEngine.Material;
    if (_Material == null)
    {
      LuaStatic.traceback(L, "nullobj call");
      LuaDLL.lua_error(L);
      return 1;
    }
    string name = null;

    name = LuaDLL.lua_tostring(L, 2);
    UnityEngine.Texture value = null;
    // nil in argument 3 passes a null texture to Unity.
    if (!LuaDLL.lua_isnil(L, 3))
    {
      value = (UnityEngine.Texture)Funcs.GetObj(L, 3);
    }
    else
    {
      value = null;
    }

    _Material.SetTexture(name, value);
    return 0;
  }
  [MonoPInvokeCallback(typeof(LuaCSFunction))]
  public static int SetTextureOffset(System.IntPtr L)
  {
    UnityEngine.Material _Material = Funcs.GetObj(L, 1) as UnityEngine.Material;
    if (_Material == null)
    {
      LuaStatic.traceback(L, "nullobj call");
      LuaDLL.lua_error(L);
      return 1;
    }
    string name = null;

    name = LuaDLL.lua_tostring(L, 2);
    UnityEngine.Vector2 value = new UnityEngine.Vector2();
    UnityEngine.Vector2 _Vector23 = new UnityEngine.Vector2();
    // The name and the offset come from arguments 2 and 3; the offset is decoded by
    // ReadVector2FromLua.
    _Vector23 = LuaStatic.ReadVector2FromLua(L, 3);
    value = _Vector23;

    _Material.SetTextureOffset(name, value);
    return 0;
  }
  [MonoPInvokeCallback(typeof(LuaCSFunction))]
  public static int SetTextureScale(System.IntPtr L)
  {
    UnityEngine.Material _Material = Funcs.GetObj(L, 1) as UnityEngine.Material;
    if (_Material == null)
    {
      LuaStatic.traceback(L, "nullobj call");
      LuaDLL.lua_error(L);
      return 1;
    }
    string name = null;

    name = LuaDLL.lua_tostring(L, 2);
    UnityEngine.Vector2 value = new UnityEngine.Vector2();
    UnityEngine.Vector2 _Vector23 = new UnityEngine.Vector2();
    // Same decoding as SetTextureOffset: argument 3 is read as a Vector2.
    _Vector23 = LuaStatic.ReadVector2FromLua(L, 3);
    value = _Vector23;

    _Material.SetTextureScale(name, value);
    return 0;
  }
  [MonoPInvokeCallback(typeof(LuaCSFunction))]
  public static int SetVector(System.IntPtr L)
  {
    UnityEngine.Material _Material = Funcs.GetObj(L, 1) as UnityEngine.Material;
    if (_Material == null)
    {
      LuaStatic.traceback(L, "nullobj call");
      LuaDLL.lua_error(L);
      return 1;
    }
    string name = null;

    name = LuaDLL.lua_tostring(L, 2);
    UnityEngine.Vector4 value = new UnityEngine.Vector4();
    UnityEngine.Vector4 _Vector43 = new UnityEngine.Vector4();
    // Argument 3 is decoded by ReadVector4FromLua, the counterpart of WriteVector4ToLua used by
    // GetVector.
    _Vector43 = LuaStatic.ReadVector4FromLua(L, 3);
    value = _Vector43;

    _Material.SetVector(name, value);
    return 0;
  }
  /// <summary>
  /// Constructor callback: unlike the other callbacks, argument 1 is a Shader rather than a
  /// Material, so there is no Material guard. A nil argument passes a null shader to the Material
  /// constructor.
  /// </summary>
  [MonoPInvokeCallback(typeof(LuaCSFunction))]
  public static int Material(System.IntPtr L)
  {
    UnityEngine.Shader shader = null;
    if (!LuaDLL.lua_isnil(L, 1))
    {
      shader = (UnityEngine.Shader)Funcs.GetObj(L, 1);
    }
    else
    {
      shader = null;
    }

    UnityEngine.Material _UnityEngine_Material1 = new UnityEngine.Material(shader);
    // The new Material is pushed under the fixed type name "Material", so Lua can call these same
    // callbacks on it.
    LuaStatic.addGameObject2Lua(L, _UnityEngine_Material1, "Material");
    return 1;
  }
  [MonoPInvokeCallback(typeof(LuaCSFunction))]
  public static int get_isnil(System.IntPtr L)
  {
    // The userdata pointer, turned into a long, is the key into objs. A value with no entry counts
    // as nil and pushes true.
    IntPtr userdata = LuaDLL.lua_touserdata(L, 1);
    UnityEngine.Material obj = null;
    object o = null;

    if (objs.TryGetValue(userdata.ToInt64(), out o))
    {
      obj = (UnityEngine.Material)o;
      // For a stored entry, Unity's overloaded == on UnityEngine.Object is true for a null or
      // destroyed object, so Lua also sees true for a Material destroyed on the engine side.
      LuaDLL.lua_pushboolean(L, obj == null);
    }
    else
    {
      LuaDLL.lua_pushboolean(L, true);
    }

    return 1;
  }
  #endregion
  /// <summary>
  /// The new table stays on top of the stack for the whole method. Each push/setfield pair stores
  /// one callback under its field name and pops only the function, so -2 always points at the
  /// table.
  /// </summary>
  public static void Register(System.IntPtr L)
  {
    LuaDLL.lua_newtable(L);

    LuaDLL.lua_pushstdcallcfunction(L, get_color);
    LuaDLL.lua_setfield(L, -2, "get_color");

    LuaDLL.lua_pushstdcallcfunction(L, set_color);
    LuaDLL.lua_setfield(L, -2, "set_color");

    LuaDLL.lua_pushstdcallcfunction(L, get_mainTexture);
    LuaDLL.lua_setfield(L, -2, "get_mainTexture");

    LuaDLL.lua_pushstdcallcfunction(L, set_mainTexture);
    LuaDLL.lua_setfield(L, -2, "set_mainTexture");

    LuaDLL.lua_pushstdcallcfunction(L, get_mainTextureOffset);
    LuaDLL.lua_setfield(L, -2, "get_mainTextureOffset");

    LuaDLL.lua_pushstdcallcfunction(L, set_mainTextureOffset);
    LuaDLL.lua_setfield(L, -2, "set_mainTextureOffset");

    LuaDLL.lua_pushstdcallcfunction(L, get_mainTextureScale);
    LuaDLL.lua_setfield(L, -2, "get_mainTextureScale");

    LuaDLL.lua_pushstdcallcfunction(L, set_mainTextureScale);
    LuaDLL.lua_setfield(L, -2, "set_mainTextureScale");

    LuaDLL.lua_pushstdcallcfunction(L, get_passCount);
    LuaDLL.lua_setfield(L, -2, "get_passCount");

    LuaDLL.lua_pushstdcallcfunction(L, get_renderQueue);
    LuaDLL.lua_setfield(L, -2, "get_renderQueue");

    LuaDLL.lua_pushstdcallcfunction(L, set_renderQueue);
    LuaDLL.lua_setfield(L, -2, "set_renderQueue");

    LuaDLL.lua_pushstdcallcfunction(L, get_shader);
    LuaDLL.lua_setfield(L, -2, "get_shader");

    LuaDLL.lua_pushstdcallcfunction(L, set_shader);
    LuaDLL.lua_setfield(L, -2, "set_shader");

    LuaDLL.lua_pushstdcallcfunction(L, get_shaderKeywords);
    LuaDLL.lua_setfield(L, -2, "get_shaderKeywords");

    LuaDLL.lua_pushstdcallcfunction(L, set_shaderKeywords);
    LuaDLL.lua_setfield(L, -2, "set_shaderKeywords");

    LuaDLL.lua_pushstdcallcfunction(L, CopyPropertiesFromMaterial);
    LuaDLL.lua_setfield(L, -2, "CopyPropertiesFromMaterial");

    LuaDLL.lua_pushstdcallcfunction(L, DisableKeyword);
    LuaDLL.lua_setfield(L, -2, "DisableKeyword");

    LuaDLL.lua_pushstdcallcfunction(L, EnableKeyword);
    LuaDLL.lua_setfield(L, -2, "EnableKeyword");

    LuaDLL.lua_pushstdcallcfunction(L, GetColor);
    LuaDLL.lua_setfield(L, -2, "GetColor");

    LuaDLL.lua_pushstdcallcfunction(L, GetFloat);
    LuaDLL.lua_setfield(L, -2, "GetFloat");

    LuaDLL.lua_pushstdcallcfunction(L, GetInt);
    LuaDLL.lua_setfield(L, -2, "GetInt");

    LuaDLL.lua_pushstdcallcfunction(L, GetMatrix);
    LuaDLL.lua_setfield(L, -2, "GetMatrix");

    LuaDLL.lua_pushstdcallcfunction(L, GetTag);
    LuaDLL.lua_setfield(L, -2, "GetTag");

    LuaDLL.lua_pushstdcallcfunction(L, GetTexture);
    LuaDLL.lua_setfield(L, -2, "GetTexture");

    LuaDLL.lua_pushstdcallcfunction(L, GetTextureOffset);
    LuaDLL.lua_setfield(L, -2, "GetTextureOffset");

    LuaDLL.lua_pushstdcallcfunction(L, GetTextureScale);
    LuaDLL.lua_setfield(L, -2, "GetTextureScale");

    LuaDLL.lua_pushstdcallcfunction(L, GetVector);
    LuaDLL.lua_setfield(L, -2, "GetVector");

    LuaDLL.lua_pushstdcallcfunction(L, HasProperty);
    LuaDLL.lua_setfield(L, -2, "HasProperty");

    LuaDLL.lua_pushstdcallcfunction(L, Lerp);
    LuaDLL.lua_setfield(L, -2, "Lerp");

    LuaDLL.lua_pushstdcallcfunction(L, SetBuffer);
    LuaDLL.lua_setfield(L, -2, "SetBuffer");

    LuaDLL.lua_pushstdcallcfunction(L, SetColor);
    LuaDLL.lua_setfield(L, -2, "SetColor");

    LuaDLL.lua_pushstdcallcfunction(L, SetFloat);
    LuaDLL.lua_setfield(L, -2, "SetFloat");

    LuaDLL.lua_pushstdcallcfunction(L, SetInt);
    LuaDLL.lua_setfield(L, -2, "SetInt");

    LuaDLL.lua_pushstdcallcfunction(L, SetMatrix);
    LuaDLL.lua_setfield(L, -2, "SetMatrix");

    LuaDLL.lua_pushstdcallcfunction(L, SetPass);
    LuaDLL.lua_setfield(L, -2, "SetPass");

    LuaDLL.lua_pushstdcallcfunction(L, SetTexture);
    LuaDLL.lua_setfield(L, -2, "SetTexture");

    LuaDLL.lua_pushstdcallcfunction(L, SetTextureOffset);
    LuaDLL.lua_setfield(L, -2, "SetTextureOffset");

    LuaDLL.lua_pushstdcallcfunction(L, SetTextureScale);
    LuaDLL.lua_setfield(L, -2, "SetTextureScale");

    LuaDLL.lua_pushstdcallcfunction(L, SetVector);
    LuaDLL.lua_setfield(L, -2, "SetVector");

    LuaDLL.lua_pushstdcallcfunction(L, Material);
    LuaDLL.lua_setfield(L, -2, "Material");

    LuaDLL.lua_pushstdcallcfunction(L, get_isnil);
    LuaDLL.lua_setfield(L, -2, "get_isnil");

    // The Lua name unbind is mapped to LuaStatic.removeGameObjectFrameCache rather than to a
    // callback in this class.
    LuaDLL.lua_pushstdcallcfunction(L, LuaStatic.removeGameObjectFrameCache);
    LuaDLL.lua_setfield(L, -2, "unbind");

    // lua_setglobal pops the copy made by lua_pushvalue, so mtMaterial stays on the stack for the
    // steps below.
    LuaDLL.lua_pushvalue(L, -1);
    LuaDLL.lua_setglobal(L, "mtMaterial");

    // Builds mtpMaterial: a new table whose __index field holds mtMaterial, so it can serve as a
    // metatable that forwards lookups to these callbacks. lua_setglobal pops the new table.
    LuaDLL.lua_newtable(L);
    LuaDLL.lua_pushvalue(L, -2);
    LuaDLL.lua_setfield(L, -2, "__index");
    LuaDLL.lua_setglobal(L, "mtpMaterial");

    // Pops mtMaterial, so the stack ends the same height it began.
    LuaDLL.lua_pop(L, 1);
  }

  /// <summary>
  /// Needs mtMaterial from Register, plus the mtpObject and createcstable globals. If mtMaterial is
  /// missing, lua_setmetatable is applied to nil.
  /// </summary>
  public static void SetMtLink(System.IntPtr L)
  {
    LuaDLL.lua_getglobal(L, "mtMaterial");

    // Makes mtpObject the metatable of mtMaterial. Names not found among these callbacks can then
    // be looked up through mtpObject, such as members registered for a base type. The metatable is
    // popped, leaving mtMaterial alone.
    LuaDLL.lua_getglobal(L, "mtpObject");
    LuaDLL.lua_setmetatable(L, -2);

    // The second table gets a name field of "Material" and a __gc entry pointing at
    // LuaStatic.GameObjectGC. The stack is then [mtMaterial, table].
    LuaDLL.lua_newtable(L);

    LuaDLL.lua_pushstring(L, "Material");
    LuaDLL.lua_setfield(L, -2, "name");

    LuaDLL.lua_pushstdcallcfunction(L, LuaStatic.GameObjectGC);
    LuaDLL.lua_setfield(L, -2, "__gc");

    // A third, empty table is pushed, giving [mtMaterial, table, empty].
    LuaDLL.lua_newtable(L);

    // With the function on top, each lua_pushvalue(-4) copies the value three slots below the new
    // top. The copies are mtMaterial, then the named table, then the empty table, in that order,
    // and they become the three arguments.
    LuaDLL.lua_getglobal(L, "createcstable");
    LuaDLL.lua_pushvalue(L, -4);
    LuaDLL.lua_pushvalue(L, -4);
    LuaDLL.lua_pushvalue(L, -4);
    // lua_pcall calls createcstable with those three arguments and keeps no results. It pops the
    // function and its arguments, leaving [mtMaterial, table, empty]; its status is not read.
    LuaDLL.lua_pcall(L, 3, 0, 0);

    // The top value (the table filled by createcstable) becomes the metatable of the named table
    // at -2 and is popped. The named table is then stored as the global Material.
    LuaDLL.lua_setmetatable(L, -2);
    LuaDLL.lua_setglobal(L, "Material");

    // Pops mtMaterial, so the stack ends the same height it began.
    LuaDLL.lua_pop(L, 1);
  }
}
}
