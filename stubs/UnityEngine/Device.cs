// Stand-in for the Unity engine's device side (not available here), written from what src/ calls:
// a 1080x1920 Android screen, logged sound and Android plug-in calls, PlayerPrefs kept in a file, and
// WWW as a real HTTP GET through HttpClient (the standard proxy setting applies).
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;

namespace UnityEngine
{
	public static class Screen
	{
		public static int width => 1080;
		public static int height => 1920;
	}

	public sealed class Camera
	{
		public static Camera main { get; } = new Camera();
		public float orthographicSize { get; set; } = 5f;
	}

	public static class Physics
	{
		public static Vector3 gravity { get; set; } = new Vector3(0, -9.81f, 0);
	}

	public enum RuntimePlatform { Android, IPhonePlayer }

	public enum SystemLanguage
	{
		Arabic, Chinese, English, French, German, Indonesian, Italian, Japanese, Korean, Portuguese, Russian,
		Spanish, Thai, Turkish, Vietnamese, ChineseSimplified, ChineseTraditional, Unknown
	}

	public static class Application
	{
		static string cachePath = Path.Combine(Path.GetTempPath(), "unity-player-cache");

		public static int targetFrameRate { get; set; } = -1;
		public static RuntimePlatform platform => RuntimePlatform.Android;

		/// <summary>The language of the OS culture, "Chinese (Simplified)" read as ChineseSimplified.</summary>
		public static SystemLanguage systemLanguage
		{
			get
			{
				CultureInfo culture = CultureInfo.CurrentUICulture;
				if (!culture.IsNeutralCulture) culture = culture.Parent;
				string name = new string(System.Array.FindAll(culture.EnglishName.ToCharArray(), char.IsLetter));
				return System.Enum.TryParse(name, out SystemLanguage language) ? language : SystemLanguage.Unknown;
			}
		}

		/// <summary>A real folder; the stand-in lets the tests set it.</summary>
		public static string temporaryCachePath
		{
			get { Directory.CreateDirectory(cachePath); return cachePath; }
			set => cachePath = value;
		}

		public static void OpenURL(string url) => Debug.Log("Application.OpenURL " + url);
	}

	/// <summary>Sounds are logged with the clip's name; a muted source logs nothing.</summary>
	public sealed class AudioSource : Behaviour
	{
		public bool playOnAwake { get; set; } = true;
		public float volume { get; set; } = 1f;
		public bool loop { get; set; }
		public bool mute { get; set; }
		public AudioClip clip { get; set; }

		void Log(string call, AudioClip sound)
		{
			if (!mute) Debug.Log("AudioSource." + call + " " + (sound ? sound.name : "(none)"));
		}

		public void Play() => Log("Play", clip);
		public void Stop() => Log("Stop", clip);
		public void PlayOneShot(AudioClip sound, float volumeScale) => Log("PlayOneShot", sound);
		public void PlayDelayed(float delay) => Log("PlayDelayed", clip);
	}

	/// <summary>The device's Java classes are not here: a static call is logged with class, method and arguments.</summary>
	public class AndroidJavaClass : System.IDisposable
	{
		readonly string className;
		public AndroidJavaClass(string className) { this.className = className; }
		public void Dispose() { }

		public void CallStatic(string methodName, params object[] args) => Debug.Log("AndroidJavaClass " + className + "." + methodName + "(" + string.Join(", ", args) + ")");
	}

	public static class Debug
	{
		public static void Log(object message) => System.Console.Error.WriteLine(message);
		public static void LogWarning(object message) => Log("Warning: " + message);
		public static void LogError(object message) => Log("Error: " + message);
	}

	/// <summary>Kept in a JSON file, written on each change, so a relaunch reads what the last run saved.</summary>
	public static class PlayerPrefs
	{
		static string file = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData, System.Environment.SpecialFolderOption.Create), "unity-player", "PlayerPrefs.json");
		static Dictionary<string, object> values;

		/// <summary>The file's place; the stand-in lets the tests set it.</summary>
		public static string path
		{
			get => file;
			set { file = value; values = null; }
		}

		static Dictionary<string, object> Values()
		{
			if (values != null) return values;
			values = new Dictionary<string, object>();
			if (File.Exists(file))
			{
				foreach (KeyValuePair<string, JsonElement> pair in JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(file)))
				{
					values[pair.Key] = pair.Value.ValueKind == JsonValueKind.Number ? pair.Value.GetInt32() : (object)pair.Value.GetString();
				}
			}
			return values;
		}

		static void Set(string key, object value)
		{
			Values()[key] = value;
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(file)));
			File.WriteAllText(file, JsonSerializer.Serialize(values));
		}

		public static string GetString(string key, string defaultValue = "") => Values().TryGetValue(key, out object value) && value is string text ? text : defaultValue;
		public static int GetInt(string key, int defaultValue = 0) => Values().TryGetValue(key, out object value) && value is int number ? number : defaultValue;
		public static void SetString(string key, string value) => Set(key, value);
		public static void SetInt(string key, int value) => Set(key, value);

		public static void DeleteAll()
		{
			Values().Clear();
			File.Delete(file);
		}
	}

	/// <summary>A GET that a coroutine waits on; a failed one gives empty text, as Unity's does.</summary>
	public sealed class WWW : CustomYieldInstruction
	{
		readonly Task<byte[]> download;

		public WWW(string url) { download = Get(url); }

		static async Task<byte[]> Get(string url)
		{
			using (HttpClient client = new HttpClient())
			{
				return await client.GetByteArrayAsync(url);
			}
		}

		public override bool keepWaiting => !download.IsCompleted;
		byte[] bytes => download.Status == TaskStatus.RanToCompletion ? download.Result : new byte[0];
		public string text => Encoding.UTF8.GetString(bytes);

		public Texture2D texture
		{
			get
			{
				Texture2D image = new Texture2D(2, 2);
				image.LoadImage(bytes);
				return image;
			}
		}
	}
}
