using System;
using UnityEngine;

/// <summary>
/// A scratch card: the widget of targetObj is covered by a mask (a texture as large as the widget,
/// opaque where it covers), and PaintAt scratches the cover away under a brush: brushTexture's
/// alpha stretched over brushSize pixels (its own size if brushSize is 0), or a round brush of
/// that size without one. The position is a screen point seen through cam, or a world point with
/// no cam. removedRate is the share of the cover taken away, worked out again after a stroke when
/// asked (the count goes over the whole mask) and by MaskAll (0) and ShowAll (1).
/// </summary>
public class GuaGuaLe : MonoBehaviour
{
	/// <summary>The brush's size when neither brushSize nor brushTexture gives one.</summary>
	const int DefaultBrush = 32;

	public GameObject targetObj;
	public Camera cam;
	public Texture2D brushTexture;
	public float removedRate;

	Texture2D m_mask;
	UIWidget m_maskedWidget;

	UIWidget Target { get { return targetObj != null ? targetObj.GetComponent<UIWidget>() : null; } }

	/// <summary>The cover of the target widget, made (opaque) when first needed or when the target changes.</summary>
	Texture2D Mask
	{
		get
		{
			UIWidget w = Target;
			if (w == null) return null;
			if (m_mask == null || m_maskedWidget != w || m_mask.width != Math.Max(1, w.width) || m_mask.height != Math.Max(1, w.height))
			{
				m_mask = new Texture2D(Math.Max(1, w.width), Math.Max(1, w.height), TextureFormat.RGBA32, false);
				m_maskedWidget = w;
				Fill(1f);
				w.mainTexture = m_mask;
			}
			return m_mask;
		}
	}

	void Fill(float alpha)
	{
		Color[] c = new Color[m_mask.width * m_mask.height];
		for (int i = 0; i < c.Length; i++) c[i] = new Color(1f, 1f, 1f, alpha);
		m_mask.SetPixels(c);
		m_mask.Apply(false);
	}

	public void MaskAll()
	{
		if (Mask == null) return;
		Fill(1f);
		removedRate = 0f;
	}

	public void ShowAll()
	{
		if (Mask == null) return;
		Fill(0f);
		removedRate = 1f;
	}

	public void PaintAt(Vector3 position, Vector2 brushSize, bool countRemoved)
	{
		Texture2D mask = Mask;
		if (mask == null) return;
		UIWidget w = Target;
		Vector3 world = cam != null ? cam.ScreenToWorldPoint(position) : position;
		Vector3 local = targetObj.transform.InverseTransformPoint(world);
		Vector3[] corners = w.localCorners;
		float cx = (local.x - corners[0].x) / (corners[2].x - corners[0].x) * mask.width;
		float cy = (local.y - corners[0].y) / (corners[2].y - corners[0].y) * mask.height;
		int bw = brushSize.x > 0f ? (int)Math.Round(brushSize.x) : brushTexture != null ? brushTexture.width : DefaultBrush;
		int bh = brushSize.y > 0f ? (int)Math.Round(brushSize.y) : brushTexture != null ? brushTexture.height : DefaultBrush;
		int x0 = (int)Math.Round(cx - bw * 0.5f), y0 = (int)Math.Round(cy - bh * 0.5f);
		Color[] pixels = mask.GetPixels();
		for (int j = 0; j < bh; j++)
		{
			int y = y0 + j;
			if (y < 0 || y >= mask.height) continue;
			for (int i = 0; i < bw; i++)
			{
				int x = x0 + i;
				if (x < 0 || x >= mask.width) continue;
				float u = (i + 0.5f) / bw, v = (j + 0.5f) / bh, a;
				if (brushTexture != null) a = brushTexture.GetPixelBilinear(u, v).a;
				else a = (u - 0.5f) * (u - 0.5f) + (v - 0.5f) * (v - 0.5f) <= 0.25f ? 1f : 0f;
				Color p = pixels[y * mask.width + x];
				pixels[y * mask.width + x] = new Color(p.r, p.g, p.b, p.a * (1f - Mathf.Clamp01(a)));
			}
		}
		mask.SetPixels(pixels);
		mask.Apply(false);
		if (!countRemoved) return;
		float removed = 0f;
		foreach (Color p in pixels) removed += 1f - p.a;
		removedRate = removed / pixels.Length;
	}
}
