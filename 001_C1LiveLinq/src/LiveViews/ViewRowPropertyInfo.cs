namespace C1.LiveLinq.LiveViews
{
	/// <summary>
	/// A <see cref="ViewRow"/> property.
	/// </summary>
	public class ViewRowPropertyInfo
	{
		ViewRowPropertyDescriptor _propDescr;

		/// <summary>
		/// The name is captured once here, while ImmediateUpdate is read through the descriptor on
		/// each access.
		/// </summary>
		internal ViewRowPropertyInfo(ViewRowPropertyDescriptor propDescr)
		{
			_propDescr = propDescr;

			PropertyName = propDescr.Name;
		}

		public string PropertyName { get; private set; }

		/// <summary>
		/// Gets or sets whether changing this property should
		/// immediately update the underlying row.
		/// </summary>
		public bool ImmediateUpdate
		{
			get { return _propDescr.ImmediateUpdate; }
			set { _propDescr.ImmediateUpdate = value; }
		}
	}
}
