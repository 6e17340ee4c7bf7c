// Stand-in for the ES2 save system: each "FILE?tag=KEY&encrypt=true" path keeps the tag's value
// as a line KEY=VALUE of the one text file FILE (arrays comma-separated). encrypt is accepted and
// not applied.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

public static class ES2
{
	static void Split(string path, out string file, out string tag)
	{
		string[] parts = path.Split('?');
		file = parts[0];
		tag = parts.Length > 1 ? parts[1].Split('&').Where(p => p.StartsWith("tag=")).Select(p => p.Substring(4)).FirstOrDefault() : null;
	}

	static Dictionary<string, string> Read(string file)
	{
		return File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split(new[] { '=' }, 2)).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();
	}

	static void Write(string file, Dictionary<string, string> tags)
	{
		string folder = Path.GetDirectoryName(file);
		if (folder != "") Directory.CreateDirectory(folder);
		File.WriteAllLines(file, tags.Select(p => p.Key + "=" + p.Value));
	}

	static string Text(object value) { return Convert.ToString(value, CultureInfo.InvariantCulture); }
	static T Parse<T>(string text) { return (T)Convert.ChangeType(text, typeof(T), CultureInfo.InvariantCulture); }

	static void Store(string path, string text)
	{
		Split(path, out string file, out string tag);
		Dictionary<string, string> tags = Read(file);
		tags[tag] = text;
		Write(file, tags);
	}

	static string Value(string path)
	{
		Split(path, out string file, out string tag);
		return Read(file).TryGetValue(tag, out string text) ? text : throw new IOException("no tag " + tag + " in " + file);
	}

	public static void Save<T>(T value, string path) { Store(path, Text(value)); }
	public static void Save<T>(T[] value, string path) { Store(path, string.Join(",", value.Select(v => Text(v)))); }
	public static T Load<T>(string path) { return Parse<T>(Value(path)); }
	public static T[] LoadArray<T>(string path) { string text = Value(path); return text == "" ? new T[0] : text.Split(',').Select(Parse<T>).ToArray(); }

	public static bool Exists(string path)
	{
		Split(path, out string file, out string tag);
		return tag == null ? File.Exists(file) : Read(file).ContainsKey(tag);
	}

	public static void Delete(string path)
	{
		Split(path, out string file, out string tag);
		if (tag == null) { File.Delete(file); return; }
		Dictionary<string, string> tags = Read(file);
		if (tags.Remove(tag)) Write(file, tags);
	}
}
