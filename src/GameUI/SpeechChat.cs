using System;
using System.IO;
using LuaInterface;
using UnityEngine;

/// <summary>
/// Voice chat: records the microphone and plays recordings back, as 16-bit PCM WAV data.
/// StartRecording starts the microphone; StopRecording stops it and gives the recording (less its
/// first prefixCutSeconds), written to the file named then or at the start. PlayAudio plays WAV
/// data on this object's AudioSource. While recording, the Lua table that SetLuaCallback gives
/// is told the input's volume each frame, through its method OnFactor. The static helpers read,
/// write and cut files.
/// </summary>
public class SpeechChat : MonoBehaviour
{
	AudioClip m_recording;
	string m_file;
	int m_luaTable = -1;

	/// <summary>The peak (0 to 1) of the WAV file file or, for no file, of the microphone's last samples.</summary>
	public float GetVolume(string file)
	{
		float[] samples;
		if (!string.IsNullOrEmpty(file))
		{
			int channels = 0, frequency = 0;
			byte[] data = ReadFile(file);
			samples = data == null ? null : Decode(data, data.Length, out channels, out frequency);
		}
		else
		{
			if (m_recording == null) return 0f;
			int end = Microphone.GetPosition(null);
			samples = new float[Math.Min(128, end)];
			m_recording.GetData(samples, end - samples.Length);
		}
		float peak = 0f;
		if (samples != null) foreach (float s in samples) peak = Math.Max(peak, Math.Abs(s));
		return peak;
	}

	/// <summary>Starts recording length seconds (again and again if loop) at frequency; false if already recording or it cannot start.</summary>
	public bool StartRecording(string file, bool loop, int length, int frequency)
	{
		if (m_recording != null || Microphone.devices.Length == 0) return false;
		m_recording = Microphone.Start(null, loop, length, frequency);
		m_file = file;
		return m_recording != null;
	}

	/// <summary>Stops recording and gives the WAV data recorded, null if not recording.</summary>
	public byte[] StopRecording(string file, float prefixCutSeconds)
	{
		if (m_recording == null) return null;
		int end = Microphone.IsRecording(null) ? Microphone.GetPosition(null) : m_recording.samples;
		Microphone.End(null);
		AudioClip clip = m_recording;
		m_recording = null;
		int cut = Math.Min(end, Math.Max(0, (int)(prefixCutSeconds * clip.frequency)));
		float[] samples = new float[(end - cut) * clip.channels];
		if (samples.Length > 0) clip.GetData(samples, cut);
		byte[] wav = Encode(samples, clip.channels, clip.frequency);
		string path = string.IsNullOrEmpty(file) ? m_file : file;
		if (!string.IsNullOrEmpty(path)) WriteFile(wav, path);
		return wav;
	}

	/// <summary>Tells the Lua table the microphone's volume (table:OnFactor(volume)); false if there is no table or it has no OnFactor.</summary>
	public bool CallLuaForFactor()
	{
		if (m_luaTable < 0) return false;
		IntPtr L = LUACALLBACKFUNC.L;
		LuaDLL.lua_rawgeti(L, LuaIndexes.LUA_REGISTRYINDEX, m_luaTable);
		LuaDLL.lua_getfield(L, -1, "OnFactor");
		if (!LuaDLL.lua_isfunction(L, -1))
		{
			LuaDLL.lua_pop(L, 2);
			return false;
		}
		LuaDLL.lua_insert(L, -2);
		LuaDLL.lua_pushnumber(L, GetVolume(null));
		if (LuaDLL.lua_pcall(L, 2, 0, 0) != 0)
		{
			Debug.LogError(LuaDLL.lua_tostring(L, -1));
			LuaDLL.lua_pop(L, 1);
		}
		return true;
	}

	/// <summary>Plays the WAV data (its first length bytes, if length is above 0); gives its length in seconds, 0 if it is no WAV data.</summary>
	public float PlayAudio(byte[] data, int length)
	{
		int channels = 0, frequency = 0;
		float[] samples = data == null ? null : Decode(data, length > 0 ? Math.Min(length, data.Length) : data.Length, out channels, out frequency);
		if (samples == null || channels <= 0) return 0f;
		AudioClip clip = AudioClip.Create("speech", samples.Length / channels, channels, frequency, false);
		clip.SetData(samples, 0);
		AudioSource source = GetComponent<AudioSource>() ?? gameObject.AddComponent<AudioSource>();
		source.clip = clip;
		source.Play();
		return clip.length;
	}

	public void StopAudio()
	{
		AudioSource source = GetComponent<AudioSource>();
		if (source != null) source.Stop();
	}

	/// <summary>The first milliseconds (0: all) of the WAV file at filePath, as WAV data; null if it is no WAV file.</summary>
	public static byte[] ReadSoundData(string filePath, int milliseconds)
	{
		byte[] data = ReadFile(filePath);
		int channels = 0, frequency = 0;
		float[] samples = data == null ? null : Decode(data, data.Length, out channels, out frequency);
		if (samples == null) return null;
		int keep = samples.Length;
		if (milliseconds > 0) keep = (int)Math.Min(keep, (long)milliseconds * frequency / 1000 * channels);
		Array.Resize(ref samples, keep);
		return Encode(samples, channels, frequency);
	}

	/// <summary>Writes data to path, making its folder if need be; false if there is nothing to write or it cannot be written.</summary>
	public static bool WriteFile(byte[] data, string path)
	{
		if (data == null || string.IsNullOrEmpty(path)) return false;
		try
		{
			string dir = Path.GetDirectoryName(Path.GetFullPath(path));
			if (!string.IsNullOrEmpty(dir)) Directory.CreateDirectory(dir);
			File.WriteAllBytes(path, data);
			return true;
		}
		catch (Exception e)
		{
			Debug.LogError("SpeechChat.WriteFile " + path + ": " + e.Message);
			return false;
		}
	}

	/// <summary>The bytes of the file at path, null if there is none.</summary>
	public static byte[] ReadFile(string path)
	{
		if (string.IsNullOrEmpty(path) || !File.Exists(path)) return null;
		return File.ReadAllBytes(path);
	}

	/// <summary>Deletes every file and folder in the folder filePath; false if there is no such folder.</summary>
	public static bool EmptyFolder(string filePath)
	{
		if (string.IsNullOrEmpty(filePath) || !Directory.Exists(filePath)) return false;
		foreach (string f in Directory.GetFiles(filePath)) File.Delete(f);
		foreach (string d in Directory.GetDirectories(filePath)) Directory.Delete(d, true);
		return true;
	}

	public void SetLuaCallback(int reference)
	{
		ReleaseTable();
		m_luaTable = reference;
	}

	void ReleaseTable()
	{
		if (m_luaTable >= 0) LuaDLL.luaL_unref(LUACALLBACKFUNC.L, LuaIndexes.LUA_REGISTRYINDEX, m_luaTable);
		m_luaTable = -1;
	}

	void Update()
	{
		if (m_recording != null && Microphone.IsRecording(null)) CallLuaForFactor();
	}

	void OnDestroy()
	{
		if (m_recording != null) Microphone.End(null);
		m_recording = null;
		ReleaseTable();
	}

	/// <summary>16-bit PCM WAV data of samples (-1 to 1, channels interleaved).</summary>
	static byte[] Encode(float[] samples, int channels, int frequency)
	{
		MemoryStream ms = new MemoryStream();
		BinaryWriter w = new BinaryWriter(ms);
		w.Write(System.Text.Encoding.ASCII.GetBytes("RIFF"));
		w.Write(36 + samples.Length * 2);
		w.Write(System.Text.Encoding.ASCII.GetBytes("WAVEfmt "));
		w.Write(16);
		w.Write((short)1);
		w.Write((short)channels);
		w.Write(frequency);
		w.Write(frequency * channels * 2);
		w.Write((short)(channels * 2));
		w.Write((short)16);
		w.Write(System.Text.Encoding.ASCII.GetBytes("data"));
		w.Write(samples.Length * 2);
		foreach (float s in samples) w.Write((short)Math.Round(Math.Max(-1f, Math.Min(1f, s)) * short.MaxValue));
		w.Flush();
		return ms.ToArray();
	}

	/// <summary>The samples of 16-bit PCM WAV data in its first length bytes; null if it is not such data.</summary>
	static float[] Decode(byte[] data, int length, out int channels, out int frequency)
	{
		channels = frequency = 0;
		if (length < 12 || System.Text.Encoding.ASCII.GetString(data, 0, 4) != "RIFF" || System.Text.Encoding.ASCII.GetString(data, 8, 4) != "WAVE") return null;
		int bits = 0;
		for (int pos = 12; pos + 8 <= length;)
		{
			string id = System.Text.Encoding.ASCII.GetString(data, pos, 4);
			int size = BitConverter.ToInt32(data, pos + 4);
			if (id == "fmt " && pos + 24 <= length)
			{
				channels = BitConverter.ToInt16(data, pos + 10);
				frequency = BitConverter.ToInt32(data, pos + 12);
				bits = BitConverter.ToInt16(data, pos + 22);
			}
			else if (id == "data" && bits == 16 && channels > 0)
			{
				int n = Math.Max(0, Math.Min(size, length - pos - 8)) / (2 * channels) * channels;
				float[] samples = new float[n];
				for (int i = 0; i < n; i++) samples[i] = BitConverter.ToInt16(data, pos + 8 + i * 2) / (float)short.MaxValue;
				return samples;
			}
			pos += 8 + Math.Max(0, size) + (size & 1);
		}
		return null;
	}
}
