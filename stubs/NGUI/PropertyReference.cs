// Stand-in for NGUI's PropertyReference (not NGUI's code): names a public field or property of a
// component and reads or writes it by reflection, converting numbers between numeric types and
// anything to text where the member needs it.
using System;
using System.Reflection;
using UnityEngine;

public partial class PropertyReference
{
    Component m_target;
    string m_name;
    FieldInfo m_field;
    PropertyInfo m_property;

    public Component target { get { return m_target; } set { m_target = value; Reset(); } }
    public string name { get { return m_name; } set { m_name = value; Reset(); } }

    /// <summary>A target and a member name are set.</summary>
    public bool isValid { get { return m_target != null && !string.IsNullOrEmpty(m_name); } }

    /// <summary>The target is there and, if it is a behaviour, enabled.</summary>
    public bool isEnabled
    {
        get
        {
            if (m_target == null) return false;
            Behaviour b = m_target as Behaviour;
            return b == null || b.enabled;
        }
    }

    public void Set(Component target, string name)
    {
        m_target = target;
        m_name = name;
        Reset();
    }

    public void Clear() { Set(null, null); }

    /// <summary>Forgets the member found, so the next use looks it up again.</summary>
    public void Reset()
    {
        m_field = null;
        m_property = null;
    }

    /// <summary>Finds the public field or property named name on the target's class or a base of it.</summary>
    bool Cache()
    {
        if (m_field != null || m_property != null) return true;
        if (!isValid) return false;
        const BindingFlags flags = BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly;
        for (Type t = m_target.GetType(); t != null && m_field == null && m_property == null; t = t.BaseType)
        {
            m_property = t.GetProperty(m_name, flags);
            if (m_property == null) m_field = t.GetField(m_name, flags);
        }
        return m_field != null || m_property != null;
    }

    /// <summary>The member's type, or null if the target has no such member.</summary>
    public Type GetPropertyType()
    {
        if (!Cache()) return null;
        return m_property != null ? m_property.PropertyType : m_field.FieldType;
    }

    /// <summary>The member's value, or null.</summary>
    public object Get()
    {
        if (!Cache()) return null;
        if (m_field != null) return m_field.GetValue(m_target);
        return m_property.CanRead ? m_property.GetValue(m_target, null) : null;
    }

    /// <summary>Stores value in the member, converted to its type; false if it cannot be.</summary>
    public bool Set(object value)
    {
        Type type = GetPropertyType();
        if (type == null || !Convert(value, type) || (m_property != null && !m_property.CanWrite)) return false;
        if (value != null && !type.IsInstanceOfType(value))
            value = type == typeof(string) ? value.ToString() : System.Convert.ChangeType(value, type);
        if (m_field != null) m_field.SetValue(m_target, value); else m_property.SetValue(m_target, value, null);
        return true;
    }

    static bool IsNumber(Type t)
    {
        return t.IsPrimitive && t != typeof(bool) && t != typeof(char) && t != typeof(IntPtr) && t != typeof(UIntPtr);
    }

    /// <summary>Whether a value of type from can be stored in a member of type to.</summary>
    public static bool Convert(Type from, Type to)
    {
        if (from == null || to == null) return false;
        return to.IsAssignableFrom(from) || to == typeof(string) || (IsNumber(from) && IsNumber(to));
    }

    /// <summary>Whether value can be stored in a member of type to (null only where to is not a value type).</summary>
    public static bool Convert(object value, Type to)
    {
        if (to == null) return false;
        return value == null ? !to.IsValueType : Convert(value.GetType(), to);
    }
}
