#pragma warning disable 419
namespace C1.LiveLinq.Metadata
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Reflection;
    using C1.LiveLinq.Collections;
    using C1.LiveLinq.Comparers;
    using C1.LiveLinq.Listeners;
    using C1.LiveLinq.LiveViews;
    using C1.LiveLinq.Utils.DataBinding;
    using System.Collections.ObjectModel;
    using System.Data.Objects.DataClasses;
    using TypeInfo = C1.LiveLinq.TypeInfo;

    static partial class PropertyDescriptorExtensions
    {
        internal static LiveViews.ViewRowPropertyDescriptorCollection CreateRowProperties(this PropertyDescriptorCollection itemProperties, LiveViews.UpdaterProperty[] updaterProperties)
        {
            if (itemProperties.Count == 0)
                return LiveViews.ViewRowPropertyDescriptorCollection.Empty;
            var props = new LiveViews.ViewRowPropertyDescriptor[itemProperties.Count];
            for (int i = 0; i < itemProperties.Count; i++)
            {
                LiveViews.UpdaterProperty updaterProperty = null;
                // When updaterProperties is given it must be at least as long as itemProperties
                // and in the same order, since entry i is paired with property i.
                if (updaterProperties != null)
                    updaterProperty = updaterProperties[i];
                props[i] = new LiveViews.ViewRowPropertyDescriptor(itemProperties[i], updaterProperty);
            }
            return new LiveViews.ViewRowPropertyDescriptorCollection(props);
        }

        internal static PropertyDescriptor ToProperty(this LambdaExpression expression)
        {
            var path = PropertyPath.From(expression);
            if (path == null)
                return null;
            return path.AsProperty();
        }

        private interface IEntityCollectionPropertyDescriptor { }

        private class EntityCollectionPropertyDescriptor<T> : PropertyDescriptorDecorator, IEntityCollectionPropertyDescriptor, IPreparedForExposion, IElementTypeProvider where T : class, IEntityWithRelationships
        {
            public Type ElementType { get { return typeof(T); } }

            /// <summary>
            /// The exposed type is IBindingList, so binders see a list rather than
            /// EntityCollection.
            /// </summary>
            public EntityCollectionPropertyDescriptor(PropertyDescriptor property) : base(property.Name, property, property.ComponentType, typeof(System.ComponentModel.IBindingList), property.IsReadOnly)
            {
            }

            protected override object GetValueCore(object component)
            {
                var oldValue = base.GetValueCore(component);
                var entityCollection = oldValue as EntityCollection<T>;
                if (entityCollection != null)
                {
                    // A new observable wrapper and view are built on every read, so two reads
                    // return different view objects over the same entity collection.
                    var obsEntColl = new ObservableEntityCollection<T>(entityCollection);
                    return new C1CollectionView<T>(obsEntColl, null);
                }
                return oldValue;
            }
        }

        private class NonNullablePropertyDescriptor<T> : PropertyDescriptorDecorator, IPreparedForExposion where T : struct
        {
            public NonNullablePropertyDescriptor(PropertyDescriptor property)
                : base(property)
            {
            }

            public override Type PropertyType
            {
                get
                {
                    return typeof(T);
                }
            }

            protected override object GetValueCore(object component)
            {
                var oldValue = base.GetValueCore(component);
                // A null Nullable comes back as a null reference. A value that has one comes back
                // as a boxed T, which matches the PropertyType of T given to binders.
                if (oldValue is Nullable<T>)
                {
                    var nullableValue = (Nullable<T>)oldValue;
                    oldValue = nullableValue.HasValue ? (object)nullableValue.Value : null;
                }
                return oldValue;
            }

            protected override void SetValueCore(object component, object value)
            {
                // Values are turned back into Nullable<T> before being written. A value that is
                // neither null nor T is passed on as it stands.
                if (value == null)
                    value = default(Nullable<T>);
                else if (value is T)
                    value = new Nullable<T>((T)value);
                base.SetValueCore(component, value);
            }
        }

        private class ExposedPropertyDescriptorCollection : PropertyDescriptorCollection, IPreparedForExposion
        {
            public ExposedPropertyDescriptorCollection(PropertyDescriptor[] properties)
                : base(properties)
            {
            }
        }

        private class ExposedItemProperties : ReadOnlyCollection<ItemPropertyInfo>, IPreparedForExposion
        {
            public ExposedItemProperties(IEnumerable<ItemPropertyInfo> props)
                : base(props.ToList())
            {

            }
        }

        private interface IPreparedForExposion
        {
        }

        private static PropertyDescriptor PrepareForExposion(PropertyDescriptor property)
        {
            // The marker is checked before the null check, so wrapped descriptors are never
            // wrapped again.
            if (property is IPreparedForExposion)
                return property;

            if (property == null || !property.IsPublic() || !property.IsBrowsable)
                return null;

            // Members declared on EntityObject and EntityReference-valued navigation properties
            // are dropped, so entity plumbing does not show in bound columns.
            if (property.ComponentType == typeof(EntityObject) || typeof(EntityReference).IsAssignableFrom(property.PropertyType))
                return null;

            if (property.PropertyType.IsOfGenericType(typeof(Nullable<>)))
            {
                // Nullable<X> is exposed as X through NonNullablePropertyDescriptor<X>, so a
                // nullable int column binds as int.
                var type = typeof(NonNullablePropertyDescriptor<>).MakeGenericType(Nullable.GetUnderlyingType(property.PropertyType));
                return type.CreateInstance<PropertyDescriptor>(property);
            }
            else if (property.PropertyType.IsOfGenericType(typeof(EntityCollection<>)))
            {
                var type = typeof(EntityCollectionPropertyDescriptor<>).MakeGenericType(ReflectionExtensions.GetSequenceElementType(property.PropertyType));
                return type.CreateInstance<PropertyDescriptor>(property);
            }

            return property;
        }

        private static ItemPropertyInfo PrepareForExposion(ItemPropertyInfo property)
        {
            var pd = property.Descriptor as PropertyDescriptor;
            if (pd == null)
            {
                var propertyInfo = property.Descriptor as PropertyInfo;
                if (propertyInfo != null)
                {
                    // A PropertyInfo is swapped for the matching descriptor from its declaring
                    // type. A PropertyInfo with no declaring type drops the item. A descriptor of
                    // any other kind leaves the item unchanged.
                    if (propertyInfo.DeclaringType != null)
                        pd = TypeInfo.GetProperties(propertyInfo.DeclaringType)[propertyInfo.Name];
                    else
                        return null;
                }
            }
            if (pd != null)
            {
                var newPD = PrepareForExposion(pd);
                // A new ItemPropertyInfo is made only when exposure changed the descriptor. A null
                // result removes the item.
                if (newPD != pd)
                {
                    if (newPD == null)
                        return null;
                    return new ItemPropertyInfo(property.Name, newPD.PropertyType, newPD);
                }
            }
            return property;
        }

        public static PropertyDescriptorCollection GetExposedProperties(this PropertyDescriptorCollection properties)
        {
            // A collection that was already exposed is returned as is, so calling this twice does
            // no extra work.
            if (properties is IPreparedForExposion)
                return properties;

            var res = new List<PropertyDescriptor>();
            foreach (PropertyDescriptor property in properties)
            {
                var newPD = PrepareForExposion(property);
                if (newPD != null)
                    res.Add(newPD);
            }
            return new ExposedPropertyDescriptorCollection(res.ToArray());
        }

        public static IEnumerable<ItemPropertyInfo> GetExposedProperties(this IEnumerable<ItemPropertyInfo> properties)
        {
            if (!(properties is IPreparedForExposion))
            {
                // The filter is lazy and runs again on each enumeration. Items are not cached.
                properties = GetExposedPropertiesIterator(properties);
            }
            return properties;
        }

        private static IEnumerable<ItemPropertyInfo> GetExposedPropertiesIterator(IEnumerable<ItemPropertyInfo> properties)
        {
            foreach (var p in properties)
            {
                var res = PrepareForExposion(p);
                if (res != null)
                    yield return res;
            }
        }

        public static ReadOnlyCollection<ItemPropertyInfo> GetExposedProperties(this ReadOnlyCollection<ItemPropertyInfo> properties)
        {
            if (properties is IPreparedForExposion)
                return properties;
            return properties.AsEnumerable().GetExposedProperties().ToList().AsReadOnly();
        }

        public static PropertyDescriptorCollection GetItemProperties(Type itemType, PropertyDescriptor[] listAccessors)
        {
            var itemProps = TypeInfo.GetProperties(itemType).GetExposedProperties();
            return ApplyListAccessors(itemProps, listAccessors);
        }

        internal static PropertyDescriptorCollection ApplyListAccessors(PropertyDescriptorCollection itemProps, PropertyDescriptor[] listAccessors)
        {
            if (listAccessors != null && listAccessors.Length > 0)
            {
                // Only the first accessor's name is looked up. Its element type supplies the item
                // properties for the next accessors, one level at a time. For accessors Orders
                // then Lines, the result is the properties of the Lines element type.
                var firstPD = itemProps[listAccessors[0].Name];
                if (firstPD != null)
                {
                    var noSkipPrefixElementType = firstPD.GetElementType();
                    if (noSkipPrefixElementType != null)
                    {
                        var propsPrefixedElementType = GetItemProperties(noSkipPrefixElementType, listAccessors.Skip(1).ToArray());

                        return propsPrefixedElementType;
                    }
                }

                // An unknown accessor name, or a property that is not a sequence, gives an empty
                // collection.
                return PropertyDescriptorCollection.Empty;
            }
            return itemProps;
        }
    }
}
