using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.Serialization;

namespace valviRel.Utilities
{
    /// <summary>
    /// Binder for opening a saved document with BinaryFormatter: it lets through only the types a document holds
    /// (the program's own types, enums, primitives, strings, decimals, dates and the generic collections with their
    /// equality comparers). Any other type in the file stops the load with a SerializationException.
    /// </summary>
    public class DocumentBinder : SerializationBinder
    {
        private static readonly Type[] Collections = { typeof(List<>), typeof(Dictionary<,>), typeof(KeyValuePair<,>), typeof(ObservableCollection<>) };

        public override Type BindToType(string assemblyName, string typeName)
        {
            Type type = Type.GetType(typeName + ", " + assemblyName);
            if (type == null || !IsDocumentType(type))
            {
                throw new SerializationException("Type not allowed in a document: " + typeName);
            }
            return type;
        }

        private static bool IsDocumentType(Type type)
        {
            if (type.IsArray)
                return IsDocumentType(type.GetElementType());
            if (type.Namespace != null && type.Namespace.StartsWith("valviRel"))
                return true;
            if (type.IsGenericType)
            {
                Type definition = type.GetGenericTypeDefinition();
                return Collections.Contains(definition) || Collections.Contains(definition.DeclaringType) || IsEqualityComparer(definition);
            }
            return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal) || type == typeof(DateTime);
        }

        // Dictionary stores its key comparer (GenericEqualityComparer`1, EnumEqualityComparer`1, ...), which is internal to mscorlib
        private static bool IsEqualityComparer(Type definition)
        {
            return definition.Assembly == typeof(object).Assembly && definition.Namespace == "System.Collections.Generic" && definition.Name.EndsWith("EqualityComparer`1");
        }
    }
}
