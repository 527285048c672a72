// Stand-in for the Game Data Editor runtime: reads the data file once and gives one shared data object per key for the run.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using UnityEngine;

namespace GameDataEditor
{
    public class IGDEData
    {
        public string Key;
    }

    public class GDEDataManager
    {
        public static GDEDataManager DataDictionary = new GDEDataManager();
        static JsonElement data;
        static Dictionary<string, IGDEData> made = new Dictionary<string, IGDEData>();

        public static void Init(string dataFile)
        {
            data = JsonDocument.Parse(Resources.Load<TextAsset>(dataFile).text).RootElement;
            made.Clear();
        }

        public static void GetAllDataKeysBySchema(string schema, out List<string> keys)
        {
            keys = data.EnumerateObject().Where(p => p.Value.GetProperty("_gdeSchema").GetString() == schema).Select(p => p.Name).ToList();
        }

        public bool TryGetCustom<T>(string key, out T value) where T : IGDEData
        {
            value = (T)Get(key, typeof(T));
            return value != null;
        }

        static IGDEData Get(string key, Type type)
        {
            if (!made.ContainsKey(key) && data.TryGetProperty(key, out var json))
            {
                var item = made[key] = (IGDEData)Activator.CreateInstance(type);
                item.Key = key;
                foreach (var f in type.GetFields())
                {
                    if (json.TryGetProperty(f.Name, out var v))
                    {
                        f.SetValue(item, Read(v, f.FieldType));
                    }
                }
            }
            return made.GetValueOrDefault(key);
        }

        static object Read(JsonElement v, Type type)
        {
            if (type == typeof(Color))
            {
                var c = v.Deserialize<float[]>();
                return new Color(c[0], c[1], c[2], c[3]);
            }
            if (type.IsGenericType)
            {
                var list = (IList)Activator.CreateInstance(type);
                foreach (var key in v.EnumerateArray())
                {
                    list.Add(Get(key.GetString(), type.GetGenericArguments()[0]));
                }
                return list;
            }
            return v.Deserialize(type);
        }
    }
}
