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
                string[] array = new string[3] { assemblyName, $"{assemblyName}_d", assemblyName.Replace("_d", "") };
                int num = 0;
                while (num < 3)
                {
                    type = Type.GetType($"{typeName}, {array[num]}");
                    num++;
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
