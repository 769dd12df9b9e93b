// Stand-in for NGUI's NGUITools (not NGUI's code): helpers over the scene for UIs: making a UI
// (root, camera, panel), adding sprites under a parent, finding components in parents, depths of
// widgets and panels, layers, activation, messages, colliders fitted to widgets, camera view
// corners, and files kept between runs. Nothing plays sound.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Object = UnityEngine.Object;

public partial class NGUITools
{
    /// <summary>Unity's built-in layer for UIs, used when no layer is given.</summary>
    const int UILayer = 5;

    static readonly System.Random s_random = new System.Random();
    static GameObject s_soundObject;

    public static float soundVolume = 1f;

    /// <summary>The game's own switch for all UI sounds.</summary>
    public static bool mGlobalSoundToggle = true;

    /// <summary>The stand-in runs where files can be written.</summary>
    public static bool fileAccess { get { return true; } }

    public static Vector2 screenSize { get { return new Vector2(Screen.width, Screen.height); } }

    /// <summary>Text copied and pasted; the stand-in keeps its own clipboard.</summary>
    public static string clipboard { get; set; } = string.Empty;

    /// <summary>Every enabled component of type T on an active object of the scene.</summary>
    internal static List<T> FindAll<T>() where T : Component
    {
        List<T> found = new List<T>();
        foreach (GameObject go in GameObject.s_all.ToArray())
        {
            if (!go.activeInHierarchy) continue;
            foreach (Component c in go.GetComponents(typeof(T)))
            {
                Behaviour b = c as Behaviour;
                if (b == null || b.enabled) found.Add((T)c);
            }
        }
        return found;
    }

    /// <summary>The first T on go or the objects above it.</summary>
    public static T FindInParents<T>(GameObject go) where T : Component { return FindInParents<T>(go == null ? null : go.transform); }

    /// <summary>The first T on t or the objects above it.</summary>
    public static T FindInParents<T>(Transform t) where T : Component
    {
        for (; t != null; t = t.parent)
        {
            T c = t.GetComponent<T>();
            if (c != null) return c;
        }
        return null;
    }

    /// <summary>go's component of type T, added if it has none.</summary>
    internal static T AddMissingComponent<T>(GameObject go) where T : Component
    {
        T c = go.GetComponent<T>();
        return c != null ? c : go.AddComponent<T>();
    }

    /// <summary>A new object under parent, on its layer, with its local place at the parent.</summary>
    internal static GameObject AddChild(GameObject parent, string name)
    {
        GameObject go = new GameObject(name);
        if (parent != null)
        {
            go.transform.SetParent(parent.transform, false);
            go.layer = parent.layer;
        }
        return go;
    }

    /// <summary>
    /// Plays clip once at volume (times soundVolume) and pitch on the UI's AudioSource (an object of
    /// its own, made once) and returns it; null when there is no clip, the sounds are off or the
    /// volume is too low to hear.
    /// </summary>
    public static AudioSource PlaySound(AudioClip clip, float volume, float pitch)
    {
        volume *= soundVolume;
        if (clip == null || !mGlobalSoundToggle || volume <= 0.01f) return null;
        if (s_soundObject == null) s_soundObject = new GameObject("NGUI Sound");
        AudioSource source = AddMissingComponent<AudioSource>(s_soundObject);
        source.pitch = pitch;
        source.PlayOneShot(clip, volume);
        return source;
    }

    public static AudioSource PlaySound(AudioClip clip) { return PlaySound(clip, 1f, 1f); }
    public static AudioSource PlaySound(AudioClip clip, float volume) { return PlaySound(clip, volume, 1f); }

    /// <summary>A random whole number from min to max, both included.</summary>
    public static int RandomRange(int min, int max)
    {
        if (min >= max) return min;
        return s_random.Next(min, max + 1);
    }

    /// <summary>The names of go and the objects above it, from the top, joined by "/".</summary>
    public static string GetHierarchy(GameObject go)
    {
        if (go == null) return string.Empty;
        string path = go.name;
        for (Transform t = go.transform.parent; t != null; t = t.parent) path = t.name + "/" + path;
        return path;
    }

    /// <summary>The camera that sees layer: an event camera's first, then any other.</summary>
    public static Camera FindCameraForLayer(int layer)
    {
        UICamera uc = UICamera.FindCameraForLayer(layer);
        if (uc != null) return uc.cachedCamera;
        foreach (Camera cam in FindAll<Camera>())
            if ((cam.cullingMask & (1 << layer)) != 0) return cam;
        return null;
    }

    public static void AddWidgetCollider(GameObject go) { AddWidgetCollider(go, false); }

    /// <summary>Gives go a box collider (if it has none) fitted to its widgets.</summary>
    public static void AddWidgetCollider(GameObject go, bool considerInactive)
    {
        if (go == null) return;
        UpdateWidgetCollider(AddMissingComponent<BoxCollider>(go), considerInactive);
    }

    public static void UpdateWidgetCollider(GameObject go) { UpdateWidgetCollider(go, false); }

    public static void UpdateWidgetCollider(GameObject go, bool considerInactive)
    {
        if (go == null) return;
        BoxCollider box = go.GetComponent<BoxCollider>();
        if (box != null) { UpdateWidgetCollider(box, considerInactive); return; }
        BoxCollider2D box2D = go.GetComponent<BoxCollider2D>();
        if (box2D != null) UpdateWidgetCollider(box2D, considerInactive);
    }

    static Bounds WidgetBounds(Transform t, bool considerInactive)
    {
        UIWidget w = t.GetComponent<UIWidget>();
        return w != null ? w.CalculateBounds() : NGUIMath.CalculateRelativeWidgetBounds(t, t, considerInactive);
    }

    /// <summary>Fits box to the widget on its object, or to the widgets below it.</summary>
    public static void UpdateWidgetCollider(BoxCollider box, bool considerInactive)
    {
        if (box == null) return;
        Bounds b = WidgetBounds(box.transform, considerInactive);
        box.center = b.center;
        box.size = new Vector3(b.size.x, b.size.y, 0f);
    }

    public static void UpdateWidgetCollider(BoxCollider2D box, bool considerInactive)
    {
        if (box == null) return;
        Bounds b = WidgetBounds(box.transform, considerInactive);
        box.offset = new Vector2(b.center.x, b.center.y);
        box.size = new Vector2(b.size.x, b.size.y);
    }

    /// <summary>The name of obj's type, "Null" for none.</summary>
    public static string GetTypeName(Object obj) { return obj == null ? "Null" : obj.GetType().Name; }

    /// <summary>The raycast depth of go's widget, or the highest of the widgets below it; 0 if none.</summary>
    public static int CalculateRaycastDepth(GameObject go)
    {
        UIWidget w = go == null ? null : go.GetComponent<UIWidget>();
        if (w != null) return w.raycastDepth;
        int depth = int.MinValue;
        if (go != null) foreach (UIWidget c in go.GetComponentsInChildren<UIWidget>(false)) depth = Math.Max(depth, c.raycastDepth);
        return depth == int.MinValue ? 0 : depth;
    }

    public static int CalculateNextDepth(GameObject go) { return CalculateNextDepth(go, false); }

    /// <summary>One more than the highest depth of the widgets under go (0 if none), skipping those with colliders if asked.</summary>
    public static int CalculateNextDepth(GameObject go, bool ignoreChildrenWithColliders)
    {
        int depth = -1;
        if (go != null)
            foreach (UIWidget w in go.GetComponentsInChildren<UIWidget>(true))
                if (!ignoreChildrenWithColliders || w.GetComponent<Collider>() == null) depth = Math.Max(depth, w.depth);
        return depth + 1;
    }

    /// <summary>Adds adjustment to the depth of the panels under go, or if there are none, of its widgets: 1 for panels, 2 for widgets, 0 for neither.</summary>
    public static int AdjustDepth(GameObject go, int adjustment)
    {
        if (go == null) return 0;
        UIPanel[] panels = go.GetComponentsInChildren<UIPanel>(true);
        if (panels.Length > 0)
        {
            foreach (UIPanel p in panels) p.depth += adjustment;
            return 1;
        }
        UIWidget[] widgets = go.GetComponentsInChildren<UIWidget>(true);
        foreach (UIWidget w in widgets) w.depth += adjustment;
        return widgets.Length > 0 ? 2 : 0;
    }

    /// <summary>Puts go's panels or widgets in front of all others.</summary>
    public static void BringForward(GameObject go) { Normalize(AdjustDepth(go, 1000)); }

    /// <summary>Puts go's panels or widgets behind all others.</summary>
    public static void PushBack(GameObject go) { Normalize(AdjustDepth(go, -1000)); }

    static void Normalize(int adjusted)
    {
        if (adjusted == 1) NormalizePanelDepths();
        else if (adjusted == 2) NormalizeWidgetDepths();
    }

    public static void NormalizeDepths()
    {
        NormalizeWidgetDepths();
        NormalizePanelDepths();
    }

    /// <summary>Numbers the depths 0, 1, 2, ... in their order, equal depths staying equal.</summary>
    static void Renumber<T>(List<T> items, Func<T, int> get, Action<T, int> set)
    {
        items.Sort((a, b) => get(a).CompareTo(get(b)));
        int next = -1, last = int.MinValue;
        foreach (T item in items)
        {
            int d = get(item);
            if (d != last) { last = d; next++; }
            set(item, next);
        }
    }

    public static void NormalizeWidgetDepths() { Renumber(FindAll<UIWidget>(), w => w.depth, (w, d) => w.depth = d); }
    public static void NormalizePanelDepths() { Renumber(FindAll<UIPanel>(), p => p.depth, (p, d) => p.depth = d); }

    public static UIPanel CreateUI(bool advanced3D) { return CreateUI(null, advanced3D, -1); }
    public static UIPanel CreateUI(bool advanced3D, int layer) { return CreateUI(null, advanced3D, layer); }

    /// <summary>
    /// The panel of a UI for trans (a new UI root, if trans is under none: "UI Root", or "UI Root
    /// (3D)" with a perspective camera when advanced3D, with a camera child that sends UI events
    /// and a panel on the root). trans, if given and outside the UI, moves under the panel onto
    /// layer. A negative layer is the built-in UI layer.
    /// </summary>
    public static UIPanel CreateUI(Transform trans, bool advanced3D, int layer)
    {
        if (layer < 0) layer = UILayer;
        UIRoot root = FindInParents<UIRoot>(trans);
        if (root == null)
        {
            GameObject rootObject = new GameObject(advanced3D ? "UI Root (3D)" : "UI Root");
            rootObject.layer = layer;
            root = rootObject.AddComponent<UIRoot>();
            if (advanced3D) root.scalingStyle = UIRoot.Scaling.FixedSize;
            GameObject camObject = AddChild(rootObject, "Camera");
            Camera cam = camObject.AddComponent<Camera>();
            cam.orthographic = !advanced3D;
            // a flat UI's camera sees from behind the UI to in front of it, so a ray through a widget meets it
            if (!advanced3D) { cam.nearClipPlane = -10f; cam.farClipPlane = 10f; }
            cam.cullingMask = 1 << layer;
            camObject.AddComponent<UICamera>().eventType = advanced3D ? UICamera.EventType.UI_3D : UICamera.EventType.UI_2D;
        }
        UIPanel panel = root.GetComponentInChildren(typeof(UIPanel)) as UIPanel ?? root.gameObject.AddComponent<UIPanel>();
        if (trans != null && !trans.IsChildOf(root.transform))
        {
            trans.SetParent(panel.transform, false);
            SetLayer(trans.gameObject, layer);
        }
        return panel;
    }

    /// <summary>Puts every object below t (not t itself) on layer.</summary>
    public static void SetChildLayer(Transform t, int layer)
    {
        for (int i = 0; i < t.childCount; i++)
        {
            Transform child = t.GetChild(i);
            child.gameObject.layer = layer;
            SetChildLayer(child, layer);
        }
    }

    /// <summary>A new sprite object under go, in front of go's widgets, showing spriteName from atlas (sliced if it has borders).</summary>
    public static UISprite AddSprite(GameObject go, UIAtlas atlas, string spriteName)
    {
        int depth = CalculateNextDepth(go);
        UISprite sprite = AddChild(go, "Sprite").AddComponent<UISprite>();
        sprite.depth = depth;
        sprite.atlas = atlas;
        sprite.spriteName = spriteName;
        UISpriteData sd = atlas == null ? null : atlas.GetSprite(spriteName);
        sprite.type = sd != null && sd.hasBorder ? UIBasicSprite.Type.Sliced : UIBasicSprite.Type.Simple;
        return sprite;
    }

    /// <summary>The top object of go's hierarchy.</summary>
    public static GameObject GetRoot(GameObject go) { return go == null ? null : go.transform.root.gameObject; }

    /// <summary>Destroys obj; an object leaves its parent at once.</summary>
    public static void Destroy(Object obj)
    {
        GameObject go = obj as GameObject;
        if (go != null) go.transform.SetParent(null, false);
        Object.Destroy(obj);
    }

    public static void DestroyImmediate(Object obj) { Object.DestroyImmediate(obj); }

    public static void Broadcast(string funcName) { Broadcast(funcName, null); }

    /// <summary>Sends funcName (with param) to every active object of the scene, where it is received.</summary>
    public static void Broadcast(string funcName, object param)
    {
        foreach (GameObject go in GameObject.s_all.ToArray())
            if (go.activeInHierarchy) go.SendMessage(funcName, param, SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>True if child is parent or below it.</summary>
    public static bool IsChild(Transform parent, Transform child) { return parent != null && child != null && child.IsChildOf(parent); }

    public static void SetActive(GameObject go, bool state) { SetActive(go, state, true); }

    /// <summary>Activates or deactivates go; in compatibility mode activating also activates every object below it.</summary>
    public static void SetActive(GameObject go, bool state, bool compatibilityMode)
    {
        if (go == null) return;
        if (state && compatibilityMode)
            foreach (Transform t in go.GetComponentsInChildren<Transform>(true)) t.gameObject.SetActive(true);
        go.SetActive(state);
    }

    /// <summary>Activates or deactivates each child of go.</summary>
    public static void SetActiveChildren(GameObject go, bool state)
    {
        Transform t = go.transform;
        for (int i = 0; i < t.childCount; i++) t.GetChild(i).gameObject.SetActive(state);
    }

    public static bool GetActive(Behaviour mb) { return mb != null && mb.enabled && mb.gameObject.activeInHierarchy; }
    public static bool GetActive(GameObject go) { return go != null && go.activeInHierarchy; }
    public static void SetActiveSelf(GameObject go, bool state) { go.SetActive(state); }

    /// <summary>Puts go and every object below it on layer.</summary>
    public static void SetLayer(GameObject go, int layer)
    {
        go.layer = layer;
        SetChildLayer(go.transform, layer);
    }

    public static Vector3 Round(Vector3 v) { return new Vector3((float)Math.Round(v.x), (float)Math.Round(v.y), (float)Math.Round(v.z)); }

    /// <summary>Makes t's widget pixel perfect, or else rounds t's position and scale; then the same below t.</summary>
    public static void MakePixelPerfect(Transform t)
    {
        UIWidget w = t.GetComponent<UIWidget>();
        if (w != null) w.MakePixelPerfect();
        else
        {
            t.localPosition = Round(t.localPosition);
            t.localScale = Round(t.localScale);
        }
        for (int i = 0; i < t.childCount; i++) MakePixelPerfect(t.GetChild(i));
    }

    /// <summary>Writes bytes to fileName in the persistent data folder (null bytes delete it); false if it cannot.</summary>
    public static bool Save(string fileName, byte[] bytes)
    {
        if (string.IsNullOrEmpty(fileName)) return false;
        string path = Path.Combine(Application.persistentDataPath, fileName);
        try
        {
            if (bytes == null) { File.Delete(path); return true; }
            File.WriteAllBytes(path, bytes);
            return true;
        }
        catch (IOException) { return false; }
        catch (UnauthorizedAccessException) { return false; }
    }

    /// <summary>The bytes of fileName in the persistent data folder, or null.</summary>
    public static byte[] Load(string fileName)
    {
        if (string.IsNullOrEmpty(fileName)) return null;
        string path = Path.Combine(Application.persistentDataPath, fileName);
        return File.Exists(path) ? File.ReadAllBytes(path) : null;
    }

    /// <summary>c with its colour multiplied by its alpha.</summary>
    public static Color ApplyPMA(Color c) { return new Color(c.r * c.a, c.g * c.a, c.b * c.a, c.a); }

    /// <summary>Every rect under go looks up its parent again.</summary>
    public static void MarkParentAsChanged(GameObject go)
    {
        foreach (UIRect r in go.GetComponentsInChildren<UIRect>(true)) r.ParentHasChanged();
    }

    static float MiddleDepth(Camera cam) { return (cam.nearClipPlane + cam.farClipPlane) * 0.5f; }

    public static Vector3[] GetWorldCorners(Camera cam) { return GetWorldCorners(cam, MiddleDepth(cam), null); }
    public static Vector3[] GetWorldCorners(Camera cam, float depth) { return GetWorldCorners(cam, depth, null); }
    public static Vector3[] GetWorldCorners(Camera cam, Transform relativeTo) { return GetWorldCorners(cam, MiddleDepth(cam), relativeTo); }

    /// <summary>The corners of what cam sees at depth (bottom-left, top-left, top-right, bottom-right), in relativeTo's space if given.</summary>
    public static Vector3[] GetWorldCorners(Camera cam, float depth, Transform relativeTo)
    {
        Vector3[] c =
        {
            cam.ViewportToWorldPoint(new Vector3(0f, 0f, depth)), cam.ViewportToWorldPoint(new Vector3(0f, 1f, depth)),
            cam.ViewportToWorldPoint(new Vector3(1f, 1f, depth)), cam.ViewportToWorldPoint(new Vector3(1f, 0f, depth)),
        };
        if (relativeTo != null) for (int i = 0; i < 4; i++) c[i] = relativeTo.InverseTransformPoint(c[i]);
        return c;
    }

    public static Vector3[] GetSides(Camera cam) { return GetSides(cam, MiddleDepth(cam), null); }
    public static Vector3[] GetSides(Camera cam, float depth) { return GetSides(cam, depth, null); }
    public static Vector3[] GetSides(Camera cam, Transform relativeTo) { return GetSides(cam, MiddleDepth(cam), relativeTo); }

    /// <summary>The middles of the left, top, right and bottom edges of what cam sees at depth.</summary>
    public static Vector3[] GetSides(Camera cam, float depth, Transform relativeTo)
    {
        return NGUIMath.GetSides(GetWorldCorners(cam, depth, relativeTo));
    }

    /// <summary>"Type.method" for a method of obj, for messages about it.</summary>
    public static string GetFuncName(object obj, string method)
    {
        return obj == null ? "<null>." + method : obj.GetType().Name + "." + method;
    }

    /// <summary>Would make the draw calls of the panels under go at once; nothing is drawn.</summary>
    public static void ImmediatelyCreateDrawCalls(GameObject go) { }
}
