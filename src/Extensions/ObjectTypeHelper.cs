/*
 * Reads a public property named Instance through reflection, giving null when it is missing or is
 * not a T.
 */
using System;

namespace DordeNor.Extensions
{
    static class ObjectTypeHelper
    {
        public static T Cast<T>(this Java.Lang.Object obj) where T : class
        {
            var propertyInfo = obj.GetType().GetProperty("Instance");
            return propertyInfo == null ? null : propertyInfo.GetValue(obj, null) as T;
        }
    }
}
