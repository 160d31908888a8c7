// Stand-in for Easy Save 2 (ES2, global namespace): a small key-value store kept in one JSON file at
// ES2.FilePath (default: game/es2.json under the user's local application data, or the current
// directory when there is none). Tests point FilePath at a temp file. The file is read on every call.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

public static class ES2
{
    static string _filePath;

    public static string FilePath
    {
        get
        {
            if (_filePath != null) return _filePath;
            var dir = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            return Path.Combine(string.IsNullOrEmpty(dir) ? Directory.GetCurrentDirectory() : Path.Combine(dir, "game"), "es2.json");
        }
        set { _filePath = value; }
    }

    public static bool Exists(string identifier) { return Read().ContainsKey(identifier); }

    public static T Load<T>(string identifier)
    {
        if (!Read().TryGetValue(identifier, out var value))
            throw new KeyNotFoundException("ES2: no data saved under \"" + identifier + "\" in " + FilePath);
        return value.Deserialize<T>();
    }

    public static void Save<T>(T param, string identifier)
    {
        var data = Read();
        data[identifier] = JsonSerializer.SerializeToElement(param);
        var dir = Path.GetDirectoryName(Path.GetFullPath(FilePath));
        Directory.CreateDirectory(dir);
        File.WriteAllText(FilePath, JsonSerializer.Serialize(data, new JsonSerializerOptions { WriteIndented = true }));
    }

    static Dictionary<string, JsonElement> Read()
    {
        if (!File.Exists(FilePath)) return new Dictionary<string, JsonElement>();
        return JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(FilePath))
            ?? new Dictionary<string, JsonElement>();
    }
}

namespace ES2Types
{
    // Imported by the game but nothing is used; a type is needed for the namespace to exist in the assembly.
    internal static class NamespaceMarker { }
}
