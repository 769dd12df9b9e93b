// Stand-in for NGUI's UICamera (not NGUI's code): the camera that sends UI events, with its input
// settings, the shared state of the current event (touch, key, hovered and selected objects) and
// the touches it tracks. Nothing reads a real mouse or screen here; a raycast finds the nearest box
// collider on the camera's event layers that the ray through a screen point meets.
using System;
using System.Collections.Generic;
using UnityEngine;

public partial class UICamera : MonoBehaviour
{
    public enum ControlScheme { Mouse = 0, Touch = 1, Controller = 2 }
    public enum EventType { World_3D = 0, UI_3D = 1, World_2D = 2, UI_2D = 3 }

    /// <summary>One mouse button or finger: where it is and what it pressed and drags.</summary>
    public class MouseOrTouch
    {
        public Vector2 pos;
        public GameObject pressed, dragged;
    }

    public EventType eventType = EventType.UI_3D;
    public LayerMask eventReceiverMask = -1;
    public bool debug, useMouse = true, useTouch = true, allowMultiTouch = true, useKeyboard = true, useController = true, stickyTooltip = true;
    public float tooltipDelay = 1f, mouseDragThreshold = 4f, mouseClickThreshold = 10f, touchDragThreshold = 40f, touchClickThreshold = 40f;

    /// <summary>How far rays reach; below 0, as far as the camera sees.</summary>
    public float rangeDistance = -1f;
    public string scrollAxisName = "Mouse ScrollWheel", verticalAxisName = "Vertical", horizontalAxisName = "Horizontal";
    public KeyCode submitKey0 = KeyCode.Return, submitKey1 = KeyCode.JoystickButton0, cancelKey0 = KeyCode.Escape, cancelKey1 = KeyCode.JoystickButton1;

    public static bool showTooltips = true;
    public static Vector2 lastTouchPosition;
    public static Vector3 lastWorldPosition;
    public static RaycastHit lastHit;
    public static UICamera current;
    public static Camera currentCamera;
    public static ControlScheme currentScheme = ControlScheme.Mouse;
    public static int currentTouchID = -1;
    public static KeyCode currentKey = KeyCode.None;
    public static MouseOrTouch currentTouch;
    public static bool inputHasFocus, isDragging;
    public static GameObject genericEventHandler, fallThrough, hoveredObject, selectedObject;

    static readonly MouseOrTouch[] s_mouse = { new MouseOrTouch(), new MouseOrTouch(), new MouseOrTouch() };
    static readonly Dictionary<int, MouseOrTouch> s_touches = new Dictionary<int, MouseOrTouch>();

    public Camera cachedCamera { get { return GetComponent<Camera>(); } }

    /// <summary>The ray from the current camera through the current touch; an empty ray without them.</summary>
    public static Ray currentRay
    {
        get
        {
            if (currentCamera == null || currentTouch == null) return new Ray();
            return currentCamera.ScreenPointToRay(new Vector3(currentTouch.pos.x, currentTouch.pos.y, 0f));
        }
    }

    /// <summary>Touches that are pressing something, mouse buttons included.</summary>
    public static int touchCount { get { return CountTouches(t => t.pressed != null); } }

    /// <summary>Touches that are dragging something, mouse buttons included.</summary>
    public static int dragCount { get { return CountTouches(t => t.dragged != null); } }

    static int CountTouches(Predicate<MouseOrTouch> match)
    {
        int n = 0;
        foreach (MouseOrTouch t in s_mouse) if (match(t)) n++;
        foreach (MouseOrTouch t in s_touches.Values) if (match(t)) n++;
        return n;
    }

    /// <summary>The first event camera in the scene.</summary>
    public static UICamera eventHandler
    {
        get
        {
            foreach (UICamera c in NGUITools.FindAll<UICamera>()) return c;
            return null;
        }
    }

    public static Camera mainCamera { get { UICamera c = eventHandler; return c == null ? null : c.cachedCamera; } }

    /// <summary>True if a mouse button or touch is pressing go.</summary>
    public static bool IsPressed(GameObject go)
    {
        return go != null && CountTouches(t => t.pressed == go) > 0;
    }

    /// <summary>True if go is the hovered object.</summary>
    public static bool IsHighlighted(GameObject go) { return go != null && hoveredObject == go; }

    /// <summary>
    /// Casts the ray through screen point inPos from each event camera; the nearest box collider on
    /// its event layers that the ray meets becomes hoveredObject, and lastWorldPosition where it met.
    /// </summary>
    public static bool Raycast(Vector3 inPos)
    {
        float best = float.PositiveInfinity;
        GameObject hit = null;
        foreach (UICamera uc in NGUITools.FindAll<UICamera>())
        {
            Camera cam = uc.cachedCamera;
            if (cam == null) continue;
            Ray ray = cam.ScreenPointToRay(inPos);
            float range = uc.rangeDistance > 0f ? uc.rangeDistance : cam.farClipPlane - cam.nearClipPlane;
            int mask = cam.cullingMask & uc.eventReceiverMask;
            foreach (BoxCollider box in NGUITools.FindAll<BoxCollider>())
            {
                if ((mask & (1 << box.gameObject.layer)) == 0) continue;
                float distance;
                if (!box.bounds.IntersectRay(ray, out distance) || distance < 0f || distance > range || distance >= best) continue;
                best = distance;
                hit = box.gameObject;
                lastWorldPosition = ray.origin + ray.direction * distance;
                currentCamera = cam;
            }
        }
        hoveredObject = hit;
        return hit != null;
    }

    /// <summary>The event camera that sees layer, or null.</summary>
    public static UICamera FindCameraForLayer(int layer)
    {
        foreach (UICamera uc in NGUITools.FindAll<UICamera>())
        {
            Camera cam = uc.cachedCamera;
            if (cam != null && (cam.cullingMask & (1 << layer)) != 0) return uc;
        }
        return null;
    }

    /// <summary>Sends funcName with obj to go, and to the generic event handler as well.</summary>
    public static void Notify(GameObject go, string funcName, object obj)
    {
        if (go == null || !go.activeInHierarchy) return;
        go.SendMessage(funcName, obj, SendMessageOptions.DontRequireReceiver);
        if (genericEventHandler != null && genericEventHandler != go)
            genericEventHandler.SendMessage(funcName, obj, SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>The state of mouse button 0, 1 or 2.</summary>
    public static MouseOrTouch GetMouse(int button) { return s_mouse[button]; }

    /// <summary>The touch of fingerId, tracked from now on if it was not.</summary>
    public static MouseOrTouch GetTouch(int id)
    {
        MouseOrTouch touch;
        if (!s_touches.TryGetValue(id, out touch)) s_touches[id] = touch = new MouseOrTouch();
        return touch;
    }

    public static void RemoveTouch(int id) { s_touches.Remove(id); }
}
