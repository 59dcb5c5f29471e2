using System;
using System.ComponentModel;
using System.Reflection;

namespace ElfViewerConsole.ELFModel.ELFFormat.Enums
{
    /// <summary>
    /// Gives the [Description] text of an enum member, or its name where it has none.
    /// </summary>
    static class EnumDescriptionExtension
    {
        public static string ToDescriptionString(this Enum value)
        {
            DescriptionAttribute description = value.GetType().GetField(value.ToString())?.GetCustomAttribute<DescriptionAttribute>();
            return description != null ? description.Description : value.ToString();
        }
    }
}
