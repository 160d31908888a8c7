// Stand-in for uFrame's serialization interface (uFrame.Serialization): only the stream interface that the
// view models' Read/Write overrides are written against; nothing reads or writes view models at run time.
using System.Collections.Generic;
using UnityEngine;

namespace uFrame.Serialization
{
    public interface ISerializerStream
    {
        bool DeepSerialize { get; }
        T DeserializeObject<T>(string name);
        IEnumerable<T> DeserializeObjectArray<T>(string name);
        string DeserializeString(string name);
        int DeserializeInt(string name);
        bool DeserializeBool(string name);
        float DeserializeFloat(string name);
        Vector2 DeserializeVector2(string name);
        Vector3 DeserializeVector3(string name);
        void SerializeObject(string name, object value);
        void SerializeArray<T>(string name, IEnumerable<T> items);
        void SerializeString(string name, string value);
        void SerializeInt(string name, int value);
        void SerializeBool(string name, bool value);
        void SerializeFloat(string name, float value);
        void SerializeVector2(string name, Vector2 value);
        void SerializeVector3(string name, Vector3 value);
    }
}
