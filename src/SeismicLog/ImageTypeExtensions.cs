/*
 * Turns an image type value into display text, preferring the DescriptionAttribute text on the
 * matching enum member and otherwise falling back to the value's ToString result.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace SeismicLog
{
    public static class ImageTypeExtensions
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetDescription(this Fennoro.Components.Imaging.ImageType imageType)
        {
            Type ourEnumType = imageType.GetType();
            string ourEnumName = Enum.GetName(ourEnumType, imageType);

            // GetName yields null for a value matching no named member, such as an integer cast to
            // the enum, so there is no field whose attribute could be read.
            if (ourEnumName == null)
            {
                return imageType.ToString();
            }

            System.Reflection.FieldInfo ourField = ourEnumType.GetField(ourEnumName);
            if (ourField != null)
            {
                DescriptionAttribute descriptionAttribute
                    = Attribute.GetCustomAttribute(ourField, typeof(DescriptionAttribute))
                    as DescriptionAttribute;

                if (descriptionAttribute != null)
                {
                    return descriptionAttribute.Description;
                }
            }

            return imageType.ToString();
        }
    }
}
