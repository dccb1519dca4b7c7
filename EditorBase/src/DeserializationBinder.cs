/*
 * Resolves serialized type names when loading data, so that saved objects can still be bound. A
 * type is tried in the executing assembly first, with the old MapEditor.SoundEmitterShape name
 * mapped to EditorBase.SoundEmitterShape. If that fails, the recorded assembly name is tried in
 * several variants, and null is returned when none matches.
 */
using System;
using System.Reflection;
using System.Runtime.Serialization;

namespace EditorBase
{
    public sealed class DeserializationBinder : SerializationBinder
    {
        public sealed override Type BindToType(string assemblyName, string typeName)
        {
            string fullName = Assembly.GetExecutingAssembly().FullName;
            if (typeName == "MapEditor.SoundEmitterShape")
            {
                typeName = "EditorBase.SoundEmitterShape";
            }
            Type type = Type.GetType($"{typeName}, {fullName}");
            if (type == null)
            {
                // Three candidate names are tried in order, stopping at the first hit. For
                // example, "Editor_d" gives "Editor_d", then "Editor_d_d", then "Editor", because
                // Replace removes every "_d".
                string[] assemblyNames = new string[3] { assemblyName, $"{assemblyName}_d", assemblyName.Replace("_d", "") };
                int i = 0;
                while (i < 3)
                {
                    type = Type.GetType($"{typeName}, {assemblyNames[i]}");
                    i++;
                    if (type != null)
                    {
                        break;
                    }
                }
            }
            return type;
        }
    }
}
