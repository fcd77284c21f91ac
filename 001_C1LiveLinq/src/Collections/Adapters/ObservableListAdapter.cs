/*
 * Exposes an IObservableSource<T> as a list: the base ListAdapter gets the source cast to IList
 * (null if it is not one), while Changed subscriptions, item ordinals and the CreateNew factory
 * pass straight to the source. Deleted-state availability is decided by DeletedStateOf<T>, which
 * lets a type-level setting override the source's answer.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using C1.LiveLinq.Collections.Adapters;

namespace C1.LiveLinq.Collections.Adapters
{
	internal class ObservableListAdapter<T> : ListAdapter<T>, IObservableSource<T>
	{
		private readonly IObservableSource<T> _source;

		internal ObservableListAdapter(IObservableSource<T> source)
			: base(source as IList)
		{
			_source = source;
		}

		public event EventHandler<SourceChangeEventArgs<T>> Changed
		{
			add { _source.Changed += value; }
			remove { _source.Changed -= value; }
		}

		public void EnableItemOrdinals()
		{
			_source.EnableItemOrdinals();
		}

		public bool SupportsItemOrdinals
		{
			get { return _source.SupportsItemOrdinals; }
		}

		public bool IsDeletedStateAvailable
		{
			get { return DeletedStateOf<T>.IsAvailable(_source); }
		}

		public Func<T> CreateNew
		{
			get { return _source.CreateNew; }
		}
	}
}
