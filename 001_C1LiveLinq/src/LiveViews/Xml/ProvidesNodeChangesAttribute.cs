/*
 * Marker attribute for classes, inherited by subclasses, carrying no data.
 */
using System;

namespace C1.LiveLinq.LiveViews.Xml
{
    [AttributeUsage(AttributeTargets.Class, Inherited = true, AllowMultiple = false)]
    internal sealed class ProvidesNodeChangesAttribute : Attribute
    {
    }
}
