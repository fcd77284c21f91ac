/*
 * Builds, filters and adapts System.ComponentModel property descriptors so that object members,
 * including CLR properties, fields, Entity Framework collections and nullable values, can be
 * bound, compared and turned into expressions. Reflection-based discovery walks a type's
 * inheritance chain and produces descriptors, or defers to TypeDescriptor when the type has a
 * custom description provider. The exposure step then hides non-public, non-browsable and entity
 * plumbing properties and wraps nullable and entity-collection descriptors. It marks each result
 * with a private marker interface so that later calls return it unchanged. The remaining helpers
 * derive comparers, read-only or transactional wrappers, listeners and lambda expressions from a
 * descriptor.
 */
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

    [SmartAssembly.Attributes.DoNotObfuscate]
    [SmartAssembly.Attributes.DoNotPrune]
    static class PropertyDescriptorExtensions
    {
        /// <summary>
        /// Maps DataRow, DataRowView and DependencyObject to the names of the public instance
        /// properties each declares itself. IsPublic uses it to hide those names, but only for
        /// descriptors whose ComponentType is exactly one of these three types.
        /// </summary>
        private static Dictionary<Type, HashSet<string>> _hiddenProperties;

        static PropertyDescriptorExtensions()
        {
            // hide all properties declared by those base classes
            _hiddenProperties = new[] { typeof(System.Data.DataRow), typeof(System.Data.DataRowView), typeof(System.Windows.DependencyObject) }.ToDictionary(
                  t => t
                , t => new HashSet<string>(t.GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly).Select(m => m.Name)));
        }

        /// <summary>
        /// Pairs each item property with the updater at the same index, so a non-null
        /// updaterProperties must have at least as many entries as itemProperties. When
        /// updaterProperties is null, every row descriptor gets a null updater. An empty input
        /// returns the shared Empty collection instead of allocating.
        /// </summary>
        internal static LiveViews.ViewRowPropertyDescriptorCollection CreateRowProperties(this PropertyDescriptorCollection itemProperties, LiveViews.UpdaterProperty[] updaterProperties)
        {
            if (itemProperties.Count == 0)
                return LiveViews.ViewRowPropertyDescriptorCollection.Empty;
            var props = new LiveViews.ViewRowPropertyDescriptor[itemProperties.Count];
            for (int i = 0; i < itemProperties.Count; i++)
            {
                LiveViews.UpdaterProperty updaterProperty = null;
                if (updaterProperties != null)
                    updaterProperty = updaterProperties[i];
                props[i] = new LiveViews.ViewRowPropertyDescriptor(itemProperties[i], updaterProperty);
            }
            return new LiveViews.ViewRowPropertyDescriptorCollection(props);
        }

        internal static PropertyDescriptor ToProperty(this LambdaExpression expression)
        {
            // Returns null when the lambda cannot be read as a property path, and the caller
            // receives null as well.
            var path = PropertyPath.From(expression);
            if (path == null)
                return null;
            return path.AsProperty();
        }

        /// <summary>
        /// Returns null for write-only properties, indexers and any member that is neither a
        /// property nor a field. GetClrPropertiesAndFields relies on that null to drop such
        /// members. Any field, whatever its visibility, becomes a ClrField here; the visibility
        /// filter is applied by the caller.
        /// </summary>
        internal static PropertyDescriptor CreatePropertyDescriptor(MemberInfo member, Type componentType)
        {
            if (member is PropertyInfo)
            {
                var prop = (PropertyInfo)member;
                if (!prop.CanRead || prop.GetIndexParameters().Length > 0)
                    return null;
                return new ClrProperty(prop);
            }
            else if (member is FieldInfo)
            {
                var field = (FieldInfo)member;
                return new ClrField(field);
            }
            else
                return null;
        }

        /// <summary>
        /// Recovers a property name from a field name. For a compiler backing field such as
        /// "&lt;Name&gt;k__BackingField", level starts at 1 and drops to 0 at the '&gt;' at index
        /// 5, so Substring(1, 4) yields "Name". Nested angle brackets raise the level so the
        /// matching '&gt;' is found. A leading "_" or "$" is stripped, so "_count" gives "count".
        /// Any other name gives null.
        /// </summary>
        static string ObtainPropertyName(FieldInfo field)
        {
            // auto-generated backing fields
            var name = field.Name;
            if (name.Length >= 3 && name[0] == '<')
            {
                int level = 1;
                for (int i = 1; i < name.Length; i++)
                {
                    switch (name[i])
                    {
                        case '>':
                            if (--level == 0)
                                return name.Substring(1, i - 1);
                            break;

                        case '<':
                            ++level;
                            break;
                    }
                }
            }

            // Also reached by names starting with '<' whose brackets never balance.
            if (field.Name.StartsWith("_") || field.Name.StartsWith("$"))
                return field.Name.Substring(1);

            return null;
        }

        static bool PropertyIsAllowed(PropertyInfo prop)
        {
            // Exclude properties declared by DataRow
            if (prop.DeclaringType == typeof(System.Data.DataRow))
                return false;

            return true;
        }

        public static IEnumerable<PropertyDescriptor> GetClrPropertiesAndFields(Type componentType)
        {
            return GetClrPropertiesAndFields(componentType, false);
        }

        public static IEnumerable<PropertyDescriptor> GetClrPropertiesAndFields(this Type componentType, bool declaredOnly)
        {
            // DeclaredOnly makes each pass of the loop see only the members that level of the
            // hierarchy declares, so an inherited member is not returned again at every level.
            var bindingFlags = ReflectionExtensions.AllInstanceMembers | BindingFlags.DeclaredOnly;

            // we use a hashset to implement the "new" modifier for declared properties
            var propertyNames = new HashSet<string>();
            var properties = new List<PropertyDescriptor>();

            // Walks from the most derived type toward object, so a derived member is met before a
            // base member with the same name.
            for (var t = componentType; t != null; t = t.BaseType)
            {
                foreach (var item in t.GetMembers(bindingFlags)
                    .Where(m =>
                        (m.MemberType == MemberTypes.Property && PropertyIsAllowed(m as PropertyInfo) ||
                        m.MemberType == MemberTypes.Field && !((FieldInfo)m).IsPrivate) &&
                        m.IsVisibleToLiveLinq())
                    .Select(m => new
                    {
                        m = m,
                        attr = (PropertyDescriptorAttribute)Attribute.GetCustomAttribute(m, typeof(PropertyDescriptorAttribute))
                    })
                    .Where(a => a.attr == null || !a.attr.Ignore)
                    // honor .Ignore
                    .Select(a => new
                    {
                        a.m,
                        descr = CreatePropertyDescriptor(a.m, componentType)
                    })
                    .Where(a => a.descr != null))
                {
                    // HashSet.Add returns false for a name already seen, so the derived member
                    // wins and the base one is skipped.
                    if (propertyNames.Add(item.descr.Name))
                        properties.Add(item.descr);
                }

                // With declaredOnly set, only the members of componentType itself are returned.
                if (declaredOnly)
                    break;
            }

            return properties;
        }

        internal static PropertyDescriptorCollection CreateProperties(this Type componentType)
        {
            // The inherit argument of true means a provider attribute on a base type also routes
            // the type through TypeDescriptor.
            if (componentType.IsDefined(typeof(TypeDescriptionProviderAttribute), true))
            {
                // The descriptors from TypeDescriptor are copied into a new array and wrapped in a
                // new collection, rather than returning the TypeDescriptor collection itself.
                var props = TypeDescriptor.GetProperties(componentType);
                if (props.Count == 0)
                    return PropertyDescriptorCollection.Empty;
                var ret = new PropertyDescriptor[props.Count];
                for (int i = 0; i < ret.Length; i++)
                {
                    ret[i] = props[i];
                }
                return new PropertyDescriptorCollection(ret);
            }

            return CreateClrMemberPropertyDescriptors(componentType);
        }

        internal static PropertyDescriptorCollection CreateClrMemberPropertyDescriptors(Type componentType)
        {
            return new PropertyDescriptorCollection(
                GetClrPropertiesAndFields(componentType).ToArray());
        }

        /// <summary>
        /// Looks the member up by its name first. If that fails, it tries the Name given in the
        /// member's PropertyDescriptorAttribute, which covers descriptors exposed under another
        /// name. It returns null when neither name is in the collection, because the collection's
        /// string indexer yields null for unknown names.
        /// </summary>
        internal static PropertyDescriptor FindByMember(this PropertyDescriptorCollection collection, MemberInfo member)
        {
            member = ReflectionExtensions.Normalize(member);
            var desc = collection[member.Name];
            if (desc == null)
            {
                var attr = (PropertyDescriptorAttribute)Attribute.GetCustomAttribute(member, typeof(PropertyDescriptorAttribute));
                if (attr != null && !string.IsNullOrEmpty(attr.Name))
                    desc = collection[attr.Name];
            }
            return desc;
        }

        #region SelectArray

        /// <summary>
        /// The selector acts as both a map and a filter: a null result drops the property. The
        /// resulting array may therefore be shorter than the input.
        /// </summary>
        internal static PropertyDescriptor[] SelectArray(this PropertyDescriptorCollection properties, Func<PropertyDescriptor, PropertyDescriptor> selector)
        {
            if (properties.Count == 0)
                return EmptyArray<PropertyDescriptor>.Instance;
            var ret = new List<PropertyDescriptor>(properties.Count);
            for (int i = 0; i < properties.Count; i++)
            {
                var newDescr = selector(properties[i]);
                if (newDescr != null)
                    ret.Add(newDescr);
            }
            return ret.ToArray();
        }

        internal static PropertyDescriptorCollection SelectCollection(this PropertyDescriptorCollection properties, Func<PropertyDescriptor, PropertyDescriptor> selector)
        {
            var array = SelectArray(properties, selector);
            // When the selector discards everything, this returns the shared Empty collection
            // rather than a new empty one.
            if (array.Length == 0)
                return PropertyDescriptorCollection.Empty;
            return new PropertyDescriptorCollection(array);
        }

        internal static PropertyDescriptor Cast(this PropertyDescriptor property, Type destType, MethodInfo convertMethod)
        {
            // A descriptor that already has the target type is returned unchanged. Only a type
            // mismatch creates a ConvertPropertyDescriptor that uses convertMethod.
            if (property.PropertyType == destType)
                return property;
            return new ConvertPropertyDescriptor(property, destType, convertMethod);
        }

        internal static PropertyDescriptorCollection MakeReadOnly(this PropertyDescriptorCollection properties)
        {
            return properties.SelectCollection(p => p.MakeReadOnly());
        }

        internal static PropertyDescriptor MakeReadOnly(this PropertyDescriptor property)
        {
            // Already read-only descriptors are reused as they are. The others are wrapped in a
            // PropertyDescriptorDecorator with the flag argument set to true.
            if (property.IsReadOnly)
                return property;
            return new PropertyDescriptorDecorator(property, property.ComponentType, true);
        }

        #endregion

        internal static IComparer<T> CreateItemComparer<T>(PropertyDescriptor property, bool ascending)
        {
            return CreateItemComparer<T>(property, ascending, DifferentTypeComparison.Default);
        }

        internal static IComparer<T> CreateItemComparer<T>(this PropertyDescriptor property, bool ascending, DifferentTypeComparison options)
        {
            TypeInfo.IsComparable(property.PropertyType);
            // Sorts components by the value the descriptor reads from each component.
            return CreateItemComparer<T>(x => property.GetValue(x), property.PropertyType, ascending, options);
        }

        /// <summary>
        /// Selects what happens when two sort keys cannot be compared. Default rethrows the
        /// comparer's ArgumentException. CompareTypeNames orders the values by the short names of
        /// their runtime types instead.
        /// </summary>
        internal enum DifferentTypeComparison
        {
            Default,
            CompareTypeNames,
        }

        internal static IComparer<T> CreateItemComparer<T>(this Func<T, object> sortKeySelector, Type sortKeyType, bool ascending, DifferentTypeComparison options)
        {
            bool useCompareProperty = false;
            PropertyInfo compareProperty = null;
            // A key type that does not implement IComparable may still be sortable through a
            // display property chosen by TryChooseDisplayProperty. If a display property is
            // chosen, its value is compared; if none is returned, the keys' ToString text is
            // compared.
            if (sortKeyType != null && !sortKeyType.ImplementsInterface(typeof(IComparable)))
            {
                useCompareProperty = sortKeyType.TryChooseDisplayProperty(out compareProperty, false);
            }

            var valueComparer = new Comparison<object>((x, y) =>
            {
                // The reference check gives 0 for two nulls or for the same instance. After it, a
                // null or DBNull key sorts before any other value.
                if (x == y)
                    return 0;
                if (x == null || ReferenceEquals(x, DBNull.Value))
                    return -1;
                if (y == null || ReferenceEquals(y, DBNull.Value))
                    return 1;

                // The substitution applies only when both keys really are instances of
                // sortKeyType. A boxed value of another type is compared directly.
                if (useCompareProperty && sortKeyType.IsInstanceOfType(x) && sortKeyType.IsInstanceOfType(y))
                {
                    x = compareProperty != null ? compareProperty.GetValue(x, null) : x.ToString();
                    y = compareProperty != null ? compareProperty.GetValue(y, null) : y.ToString();
                }

                try
                {
                    // Comparer.Default throws ArgumentException when the values are not mutually
                    // comparable, for example a boxed int against a string.
                    return Comparer.Default.Compare(x, y);
                }
                catch (ArgumentException)
                {
                    if (options == DifferentTypeComparison.Default)
                        throw;
                    // cannot compare values from different types, compare type names
                    return x.GetType().Name.CompareTo(y.GetType().Name);
                }
            });

            Comparison<T> comparison = (x, y) =>
            {
                var xSortKey = sortKeySelector(x);
                var ySortKey = sortKeySelector(y);

                return valueComparer(xSortKey, ySortKey);
            };
            var comparer = comparison.CreateComparer();
            // A descending comparer is obtained by negating the ascending one, so null and DBNull
            // keys end up last.
            if (!ascending)
                comparer = comparer.Negate();
            return comparer;
        }

        [SmartAssembly.Attributes.DoNotObfuscate]
        public static bool IsPublic(this PropertyDescriptor propertyDescriptor)
        {
            HashSet<string> hiddenProperties;
            // A name is hidden only when ComponentType exactly matches one of the mapped base
            // types.
            if (_hiddenProperties.TryGetValue(propertyDescriptor.ComponentType, out hiddenProperties) && hiddenProperties.Contains(propertyDescriptor.Name))
                return false;
            var liveLinq = propertyDescriptor as IPropertyDescriptor;
            // Descriptors that do not implement IPropertyDescriptor count as public. LiveLinq
            // descriptors report their own visibility.
            return liveLinq == null || liveLinq.IsPublic;
        }

        public static PropertyChangeListener<object> CreateListener(this PropertyDescriptor propertyDescriptor)
        {
            // A LiveLinq descriptor supplies its own change listener. Any other descriptor gets
            // the default listener for its component type.
            IPropertyDescriptor liveLinqPropertyDescriptor = propertyDescriptor as IPropertyDescriptor;
            if (liveLinqPropertyDescriptor != null)
                return liveLinqPropertyDescriptor.CreateListener();
            return Listeners.PropertyChangeListener.CreateDefault(propertyDescriptor.ComponentType);
        }

        #region PublicOnly

        [SmartAssembly.Attributes.DoNotObfuscate]
        [SmartAssembly.Attributes.DoNotPrune]
        public static IEnumerable<PropertyDescriptor> PublicOnly(this PropertyDescriptorCollection baseCollection)
        {
            return baseCollection.Cast<PropertyDescriptor>().Where(pd => pd.IsPublic());
        }

        #endregion

        /// <summary>
        /// Builds a ClrProperty whose reads and writes go through the given getter and setter
        /// lambdas.
        /// </summary>
        public static PropertyDescriptor CreateIndexer(this PropertyInfo property, LambdaExpression getter, LambdaExpression setter)
        {
            return new ClrProperty(property, getter, setter);
        }

        public static LambdaExpression ToExpression(this MemberInfo propertyOrField)
        {
            // Produces x => x.Member with the parameter typed as the member's declaring type, so
            // the lambda accepts only that type or a type derived from it.
            var param = Expression.Parameter(propertyOrField.DeclaringType, "x");
            var access = Expression.MakeMemberAccess(param, propertyOrField);
            return Expression.Lambda(access, param);
        }

        /// <summary>
        /// Obtains a lambda expression for the property descriptor.
        /// </summary>
        public static LambdaExpression ToExpression(this PropertyDescriptor propertyDescriptor)
        {
            // Tries three sources in turn: an expression the descriptor provides itself, then a
            // real member of the same name on ComponentType, then a call to the descriptor's
            // GetValue.
            IExpressionProvider exprProvider = propertyDescriptor as IExpressionProvider;
            LambdaExpression expr;
            if (exprProvider != null)
            {
                expr = exprProvider.AsExpression();
                if (expr != null)
                    return expr;
            }

            // Type.GetMember(string) searches public members and can match more than one, so only
            // the first match is used.
            var property = propertyDescriptor.ComponentType.GetMember(propertyDescriptor.Name).FirstOrDefault();
            if (property != null)
                return property.ToExpression();

            ParameterExpression param = Expression.Parameter(propertyDescriptor.ComponentType, "x");
            Expression container = param;
            // GetValue takes an object, so a component parameter of any other type is converted to
            // object first.
            if (container.Type != typeof(object))
                container = Expression.Convert(container, typeof(object));
            Expression getExpr = Expression.Call(
                Expression.Constant(propertyDescriptor),
                "GetValue",
                Type.EmptyTypes,
                container);
            // GetValue returns object, so the result is converted to PropertyType. For an int
            // property, the lambda becomes x => (int)descriptor.GetValue((object)x).
            if (getExpr.Type != propertyDescriptor.PropertyType)
            {
                getExpr = Expression.Convert(getExpr, propertyDescriptor.PropertyType);
            }
            expr = Expression.Lambda(getExpr, param);
            return expr;
        }

        public static Type GetElementType(this PropertyDescriptor property)
        {
            // A descriptor can declare its element type directly. Otherwise it is inferred from
            // the property type as a sequence, which may yield null, as ApplyListAccessors checks.
            var provider = property as IElementTypeProvider;
            if (provider == null)
                return ReflectionExtensions.GetSequenceElementType(property.PropertyType);
            return provider.ElementType;
        }


        #region Metadata

        private interface IEntityCollectionPropertyDescriptor { }

        /// <summary>
        /// Presents an Entity Framework EntityCollection&lt;T&gt; property as an IBindingList.
        /// ElementType still reports T, so list accessors can navigate into the collection's items.
        /// </summary>
        private class EntityCollectionPropertyDescriptor<T> : PropertyDescriptorDecorator, IEntityCollectionPropertyDescriptor, IPreparedForExposion, IElementTypeProvider where T : class, IEntityWithRelationships
        {
            public Type ElementType { get { return typeof(T); } }

            public EntityCollectionPropertyDescriptor(PropertyDescriptor property) : base(property.Name, property, property.ComponentType, typeof(System.ComponentModel.IBindingList), property.IsReadOnly)
            {
            }

            protected override object GetValueCore(object component)
            {
                var oldValue = base.GetValueCore(component);
                var entityCollection = oldValue as EntityCollection<T>;
                if (entityCollection != null)
                {
                    // A new observable wrapper and collection view are created on every read.
                    // Values that are not an EntityCollection<T> are passed through unchanged.
                    var obsEntColl = new ObservableEntityCollection<T>(entityCollection);
                    return new C1CollectionView<T>(obsEntColl, null);
                }
                return oldValue;
            }
        }

        /// <summary>
        /// Exposes a Nullable&lt;T&gt; property as plain T. Reads turn an empty nullable into null,
        /// and writes turn null or a T back into a Nullable&lt;T&gt; before it reaches the wrapped
        /// descriptor.
        /// </summary>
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
                if (oldValue is Nullable<T>)
                {
                    var nullableValue = (Nullable<T>)oldValue;
                    oldValue = nullableValue.HasValue ? (object)nullableValue.Value : null;
                }
                return oldValue;
            }

            protected override void SetValueCore(object component, object value)
            {
                // A null value becomes default(Nullable<T>), an empty nullable. A T is wrapped. A
                // value of any other type is passed on unchanged.
                if (value == null)
                    value = default(Nullable<T>);
                else if (value is T)
                    value = new Nullable<T>((T)value);
                base.SetValueCore(component, value);
            }
        }

        /// <summary>
        /// The marker interface lets GetExposedProperties recognise the collection as already
        /// filtered and return it as is.
        /// </summary>
        private class ExposedPropertyDescriptorCollection : PropertyDescriptorCollection, IPreparedForExposion
        {
            public ExposedPropertyDescriptorCollection(PropertyDescriptor[] properties)
                : base(properties)
            {
            }
        }

        /// <summary>
        /// Copies the sequence into a list at construction and carries the exposure marker.
        /// </summary>
        private class ExposedItemProperties : ReadOnlyCollection<ItemPropertyInfo>, IPreparedForExposion
        {
            public ExposedItemProperties(IEnumerable<ItemPropertyInfo> props)
                : base(props.ToList())
            {

            }
        }

        /// <summary>
        /// Wraps a property descriptor so that setting a value runs inside a transaction scope.
        /// </summary>
        private class TransactanablePropertyDescriptor : PropertyDescriptorDecorator
        {
            private readonly ITransaction _transaction;

            public TransactanablePropertyDescriptor(PropertyDescriptor basePropertyDescriptor, ITransaction transaction)
                : base(basePropertyDescriptor)
            {
                _transaction = transaction;
            }

            protected override void SetValueCore(object component, object value)
            {
                // The scope is disposed after the set completes or throws, because it is held in a
                // using block.
                using (_transaction.Scope())
                {
                    base.SetValueCore(component, value);
                }
            }
        }

        /// <summary>
        /// Marks descriptors and collections that have already gone through exposure, which makes
        /// repeated exposure calls return them untouched.
        /// </summary>
        private interface IPreparedForExposion
        {
        }

        private static PropertyDescriptor PrepareForExposion(PropertyDescriptor property)
        {
            // Checked first so that wrappers produced by an earlier pass are not filtered or
            // wrapped again.
            if (property is IPreparedForExposion)
                return property;

            if (property == null || !property.IsPublic() || !property.IsBrowsable)
                return null;

            // Drops properties declared for EntityObject itself and any property whose type is an
            // EntityReference.
            if (property.ComponentType == typeof(EntityObject) || typeof(EntityReference).IsAssignableFrom(property.PropertyType))
                return null;

            if (property.PropertyType.IsOfGenericType(typeof(Nullable<>)))
            {
                // For an int? property, this creates NonNullablePropertyDescriptor<int> through
                // reflection, because the type argument is known only at run time.
                var type = typeof(NonNullablePropertyDescriptor<>).MakeGenericType(Nullable.GetUnderlyingType(property.PropertyType));
                return type.CreateInstance<PropertyDescriptor>(property);
            }
            else if (property.PropertyType.IsOfGenericType(typeof(EntityCollection<>)))
            {
                // The element type of the entity collection becomes the generic argument of the
                // wrapper.
                var type = typeof(EntityCollectionPropertyDescriptor<>).MakeGenericType(ReflectionExtensions.GetSequenceElementType(property.PropertyType));
                return type.CreateInstance<PropertyDescriptor>(property);
            }

            return property;
        }

        private static ItemPropertyInfo PrepareForExposion(ItemPropertyInfo property)
        {
            // The item's Descriptor may be a PropertyDescriptor or a PropertyInfo. A PropertyInfo
            // is resolved to the descriptor of the same name on its declaring type.
            var pd = property.Descriptor as PropertyDescriptor;
            if (pd == null)
            {
                var propertyInfo = property.Descriptor as PropertyInfo;
                if (propertyInfo != null)
                {
                    // An item whose PropertyInfo has no declaring type is dropped. If the name
                    // lookup finds nothing, pd stays null and the item is kept as it was.
                    if (propertyInfo.DeclaringType != null)
                        pd = TypeInfo.GetProperties(propertyInfo.DeclaringType)[propertyInfo.Name];
                    else
                        return null;
                }
            }
            if (pd != null)
            {
                var newPD = PrepareForExposion(pd);
                // When exposure wrapped or rejected the descriptor, a new ItemPropertyInfo is
                // created with the wrapper's property type, or the item is dropped. Unchanged
                // descriptors keep the original item.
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
            // An already exposed collection is returned as is. Otherwise each descriptor is
            // filtered or wrapped, and the survivors form a new marked collection.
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
                // Filtering is deferred: the iterator runs PrepareForExposion each time the result
                // is enumerated.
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
            // The returned list does not carry the marker, so a later call filters it again.
            // Descriptors that were already wrapped pass through unchanged because they are
            // marked.
            return properties.AsEnumerable().GetExposedProperties().ToList().AsReadOnly();
        }

        public static PropertyDescriptorCollection GetItemProperties(this Type itemType, PropertyDescriptor[] listAccessors)
        {
            // Only exposed properties can be navigated, so a hidden property named in
            // listAccessors leads to an empty result.
            var itemProps = TypeInfo.GetProperties(itemType).GetExposedProperties();
            return ApplyListAccessors(itemProps, listAccessors);
        }

        /// <summary>
        /// Follows the list accessors one level at a time through the element types of collection
        /// properties. For example, with accessors [Orders, Lines] on a customer type, "Orders"
        /// yields the order type. The call then recurses with [Lines] and the order type, which
        /// yields the line type, and the final call with no accessors returns the line type's
        /// exposed properties.
        /// </summary>
        internal static PropertyDescriptorCollection ApplyListAccessors(PropertyDescriptorCollection itemProps, PropertyDescriptor[] listAccessors)
        {
            if (listAccessors != null && listAccessors.Length > 0)
            {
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

                // An accessor name that is not among the item properties, or a property with no
                // element type, yields an empty collection.
                return PropertyDescriptorCollection.Empty;
            }
            return itemProps;
        }

        internal static PropertyDescriptorCollection WithTransaction(this PropertyDescriptorCollection properties, ITransaction tran)
        {
            // Every descriptor is wrapped, so each set goes through the transaction's scope while
            // reads are left unchanged. An empty input gives the shared Empty collection.
            return properties.SelectCollection(p => new TransactanablePropertyDescriptor(p, tran));
        }

        #endregion
    }
}
