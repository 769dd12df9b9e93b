// Stand-in for NGUI's UIInput (not NGUI's code): a text field. Its value passes its validation and
// characterLimit; its label shows the value (masked for a password), or defaultText while empty and
// not selected. Selecting it makes it UIInput.selection; Submit runs onSubmit with UIInput.current
// set to it; savedAs names the slot SaveValue and LoadValue use, kept for the run (the stand-in has
// no player preferences). No keyboard is read and nothing is drawn.
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public partial class UIInput : MonoBehaviour
{
    public enum InputType { Standard = 0, AutoCorrect = 1, Password = 2 }
    public enum Validation { None = 0, Integer = 1, Float = 2, Alphanumeric = 3, Username = 4, Name = 5 }
    public enum KeyboardType { Default = 0, ASCIICapable = 1, NumbersAndPunctuation = 2, URL = 3, NumberPad = 4, PhonePad = 5, NamePhonePad = 6, EmailAddress = 7 }

    /// <summary>The input submitting.</summary>
    public static UIInput current;

    /// <summary>The input that has the focus.</summary>
    public static UIInput selection;

    static readonly Dictionary<string, string> s_saved = new Dictionary<string, string>();

    string m_value = string.Empty;
    int m_cursor, m_selStart, m_selEnd;

    public UILabel label;
    public InputType inputType = InputType.Standard;
    public KeyboardType keyboardType = KeyboardType.Default;
    public Validation validation = Validation.None;
    public bool hideInput;
    public int characterLimit;
    public string savedAs;
    public GameObject selectOnTab;
    public Color activeTextColor = Color.white, caretColor = new Color(1f, 1f, 1f, 0.8f), selectionColor = new Color(1f, 0.875f, 0.55f, 0.5f);
    public string defaultText = string.Empty;

    /// <summary>The game's own flag, kept as it is given.</summary>
    public bool isFull;

    public List<EventDelegate> onSubmit = new List<EventDelegate>();

    /// <summary>Nothing is drawn, so there is no caret texture.</summary>
    public UITexture caret { get { return null; } }

    /// <summary>Whether the text typed is kept out of sight: hideInput.</summary>
    public bool inputShouldBeHidden { get { return hideInput; } }

    /// <summary>The text: set, it is validated and cut to characterLimit (0 for none), and the caret goes to its end.</summary>
    public string value
    {
        get { return m_value; }
        set
        {
            string v = Validate(value ?? string.Empty);
            if (characterLimit > 0 && v.Length > characterLimit) v = v.Substring(0, characterLimit);
            m_value = v;
            m_cursor = m_selStart = m_selEnd = v.Length;
            UpdateLabel();
        }
    }

    public bool isSelected
    {
        get { return selection == this; }
        set
        {
            if (value)
            {
                selection = this;
                UICamera.selectedObject = gameObject;
                UICamera.inputHasFocus = true;
            }
            else if (selection == this)
            {
                selection = null;
                UICamera.inputHasFocus = false;
            }
            UpdateLabel();
        }
    }

    public bool selected { get { return isSelected; } set { isSelected = value; } }

    int Clamp(int i) { return i < 0 ? 0 : (i > m_value.Length ? m_value.Length : i); }
    public int cursorPosition { get { return m_cursor; } set { m_cursor = Clamp(value); } }
    public int selectionStart { get { return m_selStart; } set { m_selStart = Clamp(value); } }
    public int selectionEnd { get { return m_selEnd; } set { m_selEnd = Clamp(value); } }

    /// <summary>
    /// text with what validation does not allow left out: Integer keeps digits and a leading minus,
    /// Float also one point, Alphanumeric letters and digits, Username lower-case letters, digits and
    /// underscores, Name letters and single spaces with each word capitalised.
    /// </summary>
    public string Validate(string text)
    {
        if (text == null || validation == Validation.None) return text;
        StringBuilder sb = new StringBuilder();
        foreach (char ch in text)
        {
            char c = ch;
            switch (validation)
            {
                case Validation.Integer:
                    if (!char.IsDigit(c) && !(c == '-' && sb.Length == 0)) continue;
                    break;
                case Validation.Float:
                    if (!char.IsDigit(c) && !(c == '-' && sb.Length == 0) && !(c == '.' && sb.ToString().IndexOf('.') < 0)) continue;
                    break;
                case Validation.Alphanumeric:
                    if (!char.IsLetterOrDigit(c)) continue;
                    break;
                case Validation.Username:
                    c = char.ToLowerInvariant(c);
                    if (!char.IsLetterOrDigit(c) && c != '_') continue;
                    break;
                case Validation.Name:
                    bool wordStart = sb.Length == 0 || sb[sb.Length - 1] == ' ';
                    if (c == ' ') { if (wordStart) continue; }
                    else if (!char.IsLetter(c)) continue;
                    else c = wordStart ? char.ToUpperInvariant(c) : char.ToLowerInvariant(c);
                    break;
            }
            sb.Append(c);
        }
        return sb.ToString();
    }

    /// <summary>The label shows the value, masked with '*' for a password, or defaultText while empty and not selected.</summary>
    public void UpdateLabel()
    {
        if (label == null) return;
        if (m_value.Length == 0 && !isSelected) label.text = defaultText;
        else label.text = inputType == InputType.Password ? new string('*', m_value.Length) : m_value;
        if (isSelected) label.color = activeTextColor;
    }

    /// <summary>Saves the value, then runs onSubmit with UIInput.current set to this input.</summary>
    public void Submit()
    {
        SaveValue();
        EventDelegate.Execute(onSubmit, ref current, this);
    }

    public void RemoveFocus() { isSelected = false; }

    /// <summary>Keeps the value under savedAs, if set.</summary>
    public void SaveValue() { if (!string.IsNullOrEmpty(savedAs)) s_saved[savedAs] = m_value; }

    /// <summary>Takes back the value kept under savedAs, if any.</summary>
    public void LoadValue()
    {
        string v;
        if (!string.IsNullOrEmpty(savedAs) && s_saved.TryGetValue(savedAs, out v)) value = v;
    }

    void Start()
    {
        LoadValue();
        UpdateLabel();
    }

    void OnDisable() { if (selection == this) RemoveFocus(); }
    void OnDestroy() { OnDisable(); }
}
