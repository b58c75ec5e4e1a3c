using System;
using System.Data;
using System.Reflection;

namespace pellazo.Toolkit.Data
{
    public static class DataHelper
    {
        /// <summary>
        /// Copies each column onto the model's public property of the same name, ignoring case;
        /// NULLs and columns with no property are skipped.
        /// </summary>
        public static void FillModel(object model, IDataReader reader)
        {
            Type type = model.GetType();
            for (int i = 0; i < reader.FieldCount; i++)
            {
                PropertyInfo prop = type.GetProperty(reader.GetName(i), BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                if (prop == null || !prop.CanWrite || reader.IsDBNull(i))
                    continue;
                object value = reader.GetValue(i);
                Type target = Nullable.GetUnderlyingType(prop.PropertyType) ?? prop.PropertyType;
                if (!target.IsInstanceOfType(value))
                    value = Convert.ChangeType(value, target);
                prop.SetValue(model, value, null);
            }
        }
    }
}
