using System;

namespace LibraryShared.Classes.Attributes
{
    /// <summary>
    /// Marks the backing field of a property that raises change notifications. A marker only: the
    /// properties are written by hand beside their fields.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class NotifyAttribute : Attribute
    {
    }
}
