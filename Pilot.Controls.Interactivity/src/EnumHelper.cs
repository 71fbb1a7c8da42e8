/*
 * Turns enum values into display text, preferring a member's DescriptionAttribute text and falling
 * back to the value's ToString name; GetDescriptions applies this to every value of a given enum
 * type.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace belvaro;

public static class EnumHelper
{
    public static IEnumerable<string> GetDescriptions(Type enumType)
    {
        // Because the method is an iterator, this check throws only when enumeration begins, not
        // at the call itself.
        if (!enumType.IsEnum) {
            throw new ArgumentException("enumType is not an System.Enum.");
        }

        var values = Enum.GetValues(enumType);

        foreach (Enum value in values) {
            yield return GetDescription(value);
        }
    }

    public static string GetDescription(Enum enumValue)
    {
        // A value that names no single member, such as combined flags, has no field.
        var enumDescriptionPairs = (DescriptionAttribute[])enumValue.GetType().GetField(enumValue.ToString())?.GetCustomAttributes(typeof(DescriptionAttribute), false);

        if (enumDescriptionPairs == null || enumDescriptionPairs.Length == 0) {
            return enumValue.ToString();
        }

        return enumDescriptionPairs[0].Description;
    }
}
