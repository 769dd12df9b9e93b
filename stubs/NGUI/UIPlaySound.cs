// Stand-in for NGUI's UIPlaySound (not NGUI's code): plays its clip once, at its volume and pitch,
// on NGUI's UI sound source (NGUITools.PlaySound) when Play is called or its trigger event arrives
// (the stand-in acts on OnClick, the event a script can send). No sound is made.
using UnityEngine;

public partial class UIPlaySound : MonoBehaviour
{
    public enum Trigger { OnClick = 0, OnMouseOver = 1, OnMouseOut = 2, OnPress = 3, OnRelease = 4, Custom = 5 }

    public AudioClip audioClip;
    public Trigger trigger = Trigger.OnClick;
    public float volume = 1f, pitch = 1f;

    void OnClick() { if (trigger == Trigger.OnClick) Play(); }

    public void Play() { NGUITools.PlaySound(audioClip, volume, pitch); }
}
