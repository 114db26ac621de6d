/*
 * Finds enum types nested in a class by name. Renders a schema element's value on an entity as a
 * string, choosing the conversion from the element's declared type.
 */
using MelvoRa.Cymerel;
using System;
using System.Reflection;
using MelvoRa.Cymerel.Timer;
using MelvoRa.Cymerel.Util;

namespace MelvoRa.Gemini
{
    public class Services
    {
        public static Type GetEnumTypeFromString<TRootClass>(string enumName, Assembly assembly)
        {
            Type t = typeof(TRootClass);
            // Reflection names nested types with '+': root A.B and enumName Kind give "A.B+Kind".
            // Assembly.GetType returns null when no such type exists.
            return assembly.GetType(t.FullName + "+" + enumName);
        }

        public static string GetRFLSchemaElementValueAsString(SellenorRFLSchemaElement elem, SellenorDBEntity entity, string defaultStringForInvalidDateTime = null)
        {
            string elemValue = string.Empty;

            Type type = elem.Type;

            if (type == typeof(long) || type == typeof(int) || type == typeof(short))
            {
                // Enumerations go through Int32 and other integers through Int64; both print the
                // plain number.
                if (!elem.IsEnumeration)
                    elemValue = System.Convert.ToInt64(elem.GetData(entity)).ToString();
                else
                    elemValue = System.Convert.ToInt32(elem.GetData(entity)).ToString();
            }
            else if (type == typeof(bool))
            {
                elemValue = System.Convert.ToBoolean(elem.GetData(entity)).ToString();
            }
            else if (type == typeof(SellenorTimer))
            {
                elemValue = (elem.GetData(entity) as SellenorTimer).AsString(true, false);
            }
            else if (type == typeof(SellenorDuration))
            {
                elemValue = (elem.GetData(entity) as SellenorDuration).ToString();
            }
            else if (type == typeof(SellenorDateTime))
            {
                SellenorDateTime dateTime = elem.GetData(entity) as SellenorDateTime;
                elemValue = dateTime.ToString();
                // The replacement is used only for an invalid date and only when a non-empty
                // string was given; otherwise the date's own ToString stands.
                if(!string.IsNullOrEmpty(defaultStringForInvalidDateTime) && dateTime.IsInvalid)
                {
                    elemValue = defaultStringForInvalidDateTime;
                }
            }
            else if (type == typeof(SellenorWStringArray))
                elemValue = (elem.GetData(entity) as SellenorWStringArray).AsString();
            else if (type == typeof(byte[]))
                elemValue = MelvoRa.Cymerel.Util.Services.ToHexString(elem.GetData(entity) as byte[], false);
            else
            {
                // Any other type is rendered with its own ToString.
                elemValue = elem.GetData(entity).ToString();
            }

            return elemValue;
        }
    }
}
