// Stands in for the Unity engine (UnityEngine): WWW and WWWForm (HTTP, done inside the constructor)
// and PlayerPrefs (a small file in Application.persistentDataPath). Nothing is drawn, played or
// simulated.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;

namespace UnityEngine
{
    public sealed class WWWForm
    {
        internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

        public void AddField(string fieldName, string value)
        {
            fields.Add(new KeyValuePair<string, string>(fieldName, value));
        }
    }

    // A GET, or a POST of the form's fields; the request completes in the constructor.
    public sealed class WWW : CustomYieldInstruction, IDisposable
    {
        static readonly HttpClient client = new HttpClient();

        public WWW(string url) : this(url, null)
        {
        }

        public WWW(string url, WWWForm form)
        {
            text = string.Empty;
            try
            {
                using HttpRequestMessage request = new HttpRequestMessage(form == null ? HttpMethod.Get : HttpMethod.Post, url);
                if (form != null)
                {
                    request.Content = new FormUrlEncodedContent(form.fields);
                }
                using HttpResponseMessage response = client.Send(request);
                using StreamReader reader = new StreamReader(response.Content.ReadAsStream());
                text = reader.ReadToEnd();
                if (!response.IsSuccessStatusCode)
                {
                    error = (int)response.StatusCode + " " + response.ReasonPhrase;
                }
            }
            catch (Exception e)
            {
                error = e.Message;
            }
        }

        public string text { get; private set; }

        // Null on a 2xx answer.
        public string error { get; private set; }

        public bool isDone { get { return true; } }

        public override bool keepWaiting { get { return false; } }

        public void Dispose()
        {
        }
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, int> values;
        static string loadedFrom;

        public static int GetInt(string key)
        {
            Load();
            return values.TryGetValue(key, out int value) ? value : 0;
        }

        public static void SetInt(string key, int value)
        {
            Load();
            values[key] = value;
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, int> pair in values)
            {
                lines.Add(pair.Key + "\t" + pair.Value);
            }
            // Every SetInt writes the whole file at once. Unity keeps changes in memory until
            // PlayerPrefs.Save is called or the application quits.
            File.WriteAllLines(Path.Combine(loadedFrom, "PlayerPrefs.txt"), lines);
        }

        // Read again whenever the data folder has changed.
        static void Load()
        {
            if (values != null && loadedFrom == Application.persistentDataPath)
            {
                return;
            }
            loadedFrom = Application.persistentDataPath;
            values = new Dictionary<string, int>();
            string file = Path.Combine(loadedFrom, "PlayerPrefs.txt");
            if (File.Exists(file))
            {
                foreach (string line in File.ReadAllLines(file))
                {
                    string[] parts = line.Split('\t');
                    if (parts.Length == 2 && int.TryParse(parts[1], out int value))
                    {
                        values[parts[0]] = value;
                    }
                }
            }
        }
    }
}
