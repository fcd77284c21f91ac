/*
 * Exposes one property of the items wrapped by ViewRow objects as a property of the rows
 * themselves. Reads and writes go through the row's indexer, keyed by this descriptor. Change
 * subscriptions, reset and serialization queries are passed to the wrapped item property, applied
 * to the row's underlying value. Whether the property can be written depends on the optional
 * updater property: with none, or with one that cannot be updated, the descriptor is read-only and
 * ImmediateUpdate stays false. Two descriptors are equal only when both their item and updater
 * properties match.
 */
using System;
using System.ComponentModel;

namespace C1.LiveLinq.LiveViews
{
	/// <summary>
	/// A PropertyDescriptor that represents a property on a <see cref="ViewRow"/>.
	/// </summary>
	internal sealed class ViewRowPropertyDescriptor : PropertyDescriptor, IViewRowProperty, Metadata.IPropertyDescriptor
	{
        private PropertyDescriptor _itemProperty;
        private UpdaterProperty _updaterProperty;

        PropertyDescriptor IViewRowProperty.ItemProperty
        {
            get { return _itemProperty; }
        }

        UpdaterProperty IViewRowProperty.UpdaterProperty
        {
            get { return _updaterProperty; }
        }

        /// <summary>
        /// Starts as the opposite of IsReadOnly. The setter refuses changes on read-only
        /// descriptors, so for them it always stays false.
        /// </summary>
        private bool _immediateUpdate;
		public bool ImmediateUpdate 
		{
			get { return _immediateUpdate; }
			set
			{
				if (IsReadOnly)
					throw new InvalidOperationException();

				_immediateUpdate = value;
			}
		}

        /// <summary>
        /// Gets the ordinal of the property within a row.
        /// </summary>
        int IViewRowProperty.Ordinal { get; set; }

        internal ViewRowPropertyDescriptor(PropertyDescriptor itemProperty, UpdaterProperty updaterProperty) :
			base(itemProperty)
		{
			_itemProperty = itemProperty;
			_updaterProperty = updaterProperty;
			// This must come after the assignment to _updaterProperty, because IsReadOnly reads
			// that field.
			_immediateUpdate = !IsReadOnly;
		}

		public override Object GetValue(Object component)
		{
			// A component that is not a ViewRow yields null instead of an exception. SetValue
			// likewise ignores such components.
			ViewRow r = component as ViewRow;

			if (r != null)
				return r[this];
			else
				return null;
		}

		public override void SetValue(Object component, Object value)
		{
			ViewRow r = component as ViewRow;

			if (r != null)
				r[this] = value;
		}

		public override Type ComponentType
		{
			get { return typeof(ViewRow); }
		}

		public override Type PropertyType
		{
			get { return _itemProperty.PropertyType; }
		}

		public override Boolean IsReadOnly
		{
			// A property counts as writable only when an updater exists and it reports that it can
			// be updated.
			get { return _updaterProperty == null || !_updaterProperty.CanBeUpdated; }
		}

        public override Boolean Equals(Object obj)
        {
            ViewRowPropertyDescriptor r = obj as ViewRowPropertyDescriptor;

            // Both fields are compared by reference. A read-only clone has a null updater, so it
            // is not equal to the writable original even though both wrap the same item property.
            return r != null && _updaterProperty == r._updaterProperty && _itemProperty == r._itemProperty;
        }

        public override Int32 GetHashCode()
        {
            // A null updater adds nothing to the hash. Equal descriptors share both fields, so
            // they still produce equal hashes.
            Int32 hash = _itemProperty.GetHashCode();

            if (_updaterProperty != null)
                hash ^= _updaterProperty.GetHashCode();

            return hash;
        }

		public override void AddValueChanged(Object component, EventHandler handler)
		{
			ViewRow r = component as ViewRow;

			// The handler is attached to the wrapped item, not the row, so it fires on the item's
			// own change notifications. RemoveValueChanged must use the same target for the detach
			// to match.
			if (r != null)
				_itemProperty.AddValueChanged(r.ValueInternal, handler);
		}

		public override void RemoveValueChanged(Object component, EventHandler handler)
		{
			ViewRow r = component as ViewRow;

			if (r != null)
				_itemProperty.RemoveValueChanged(r.ValueInternal, handler);
		}

		public override bool CanResetValue(object component)
		{
			ViewRow r = component as ViewRow;

			if (r != null)
				return _itemProperty.CanResetValue(r.ValueInternal);
			else
				return false;
		}

		public override void ResetValue(object component)
		{
			ViewRow r = component as ViewRow;

			if (r != null)
				_itemProperty.ResetValue(r.ValueInternal);
		}

        public override String Category
        {
            get { return _itemProperty.Category; }
        }

        public override TypeConverter Converter
        {
            get { return _itemProperty.Converter; }
        }

        public override String DisplayName
        {
            get { return _itemProperty.DisplayName; }
        }

        public override Boolean IsBrowsable
        {
            get { return _itemProperty.IsBrowsable; }
        }

		public override String Name
		{
			get { return _itemProperty.Name; }
		}

        public override Boolean SupportsChangeEvents
        {
            get { return _itemProperty.SupportsChangeEvents; }
        }

		public override String ToString()
		{
			return Metadata.PropertyDescriptorBase.BuildName(this);
		}

		public override AttributeCollection Attributes
		{
			get { return _itemProperty.Attributes; }
		}

		public override Boolean ShouldSerializeValue(Object component)
		{
			ViewRow row = component as ViewRow;

			if (row != null)
				return _itemProperty.ShouldSerializeValue(row.ValueInternal);
			else
				return false;
		}

        #region IViewRowProperty interface

        IViewRowProperty IViewRowProperty.Clone(bool readOnly)
        {
            // Passing true drops the updater, so the copy is read-only and its ImmediateUpdate is
            // false. Ordinal is not carried over; it stays 0 until a
            // ViewRowPropertyDescriptorCollection constructor numbers it.
            UpdaterProperty updaterProperty = _updaterProperty;

            if (readOnly)
                updaterProperty = null;

            return new ViewRowPropertyDescriptor(_itemProperty, updaterProperty);
        }

        #endregion

        #region IPropertyDescriptor

        bool Metadata.IPropertyDescriptor.IsPublic
        {
            get { return Metadata.PropertyDescriptorExtensions.IsPublic(_itemProperty); }
        }

        Listeners.PropertyChangeListener<object> Metadata.IPropertyDescriptor.CreateListener()
        {
            // The listener is built for the ViewRow type, not for the wrapped item's type.
            return Listeners.PropertyChangeListener.CreateDefault(typeof(ViewRow));
        }

        #endregion
    }
}
