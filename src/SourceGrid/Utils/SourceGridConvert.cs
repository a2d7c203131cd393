using System;
using System.ComponentModel;

namespace SourceGrid.Utils
{
    /// <summary>
    /// CIS Convert.... A convert supporting generics and or nullable types
    /// </summary>
    public static class SourceGridConvert
    {
        /// <summary>
        /// Convertes the the object value to the specified type
        /// </summary>
        /// <typeparam name="T">The type to convert the object</typeparam>
        /// <param name="value">Value to convert</param>
        /// <returns>Converted value</returns>
        public static T To<T>(object value)
        {
            T res;
            try
            {
                // Only FormatException becomes default(T); cast, argument and not-supported errors
                // from the conversion reach the caller.
                object converted = SourceGridConvert.To(value, typeof(T));
                // A null input converts to null, which becomes default(T), e.g. 0 for int and null
                // for int?.
                if (converted == null)
                    res = default(T);
                else
                    res = (T)converted;
                return res;
            }
            catch (FormatException)
            {
                res = default(T);
                return res;
            }
        }

        /// <summary>
        /// Converts the object value to the specified type
        /// </summary>
        /// <param name="value">Value to convert</param>
        /// <param name="type">The type to convert the object</param>
        /// <returns>Converted value</returns>
        public static object To(object value, Type type)
        {
            if (value == null)
                return null;

            // A value already of the target type is returned as the same instance, without
            // conversion.
            if (value.GetType() == type)
                return value;

            TypeConverter converter;

            //Handle nullable types
            if (type.IsGenericType && type.GetGenericTypeDefinition().Equals(typeof(Nullable<>)))
            {
                //Return null if we are comparing to a empty string. Ex. convert string "" to int?
                if (value is string && value.ToString() == string.Empty)
                    return null;

                // From here on the underlying type is the target, so "5" to int? is converted as
                // "5" to int.
                converter = new NullableConverter(type);
                type = ((NullableConverter)converter).UnderlyingType;
            }

            //Handle enums that might be a string with ToString value
            if (type.IsEnum && Enum.IsDefined(type, value))
                return Enum.Parse(type, value.ToString(), false);


            // Attempts run in this order: the target type's converter, then the value type's
            // converter, then Convert.ChangeType, which throws when none applies.
            converter = TypeDescriptor.GetConverter(type);
            if (converter.CanConvertFrom(value.GetType()) == true)
                return converter.ConvertFrom(value);

            //Try the type of the value
            converter = TypeDescriptor.GetConverter(value.GetType());
            if (converter.CanConvertTo(type) == true)
                return converter.ConvertTo(value, type);

            return Convert.ChangeType(value, type);
        }
    }
}
