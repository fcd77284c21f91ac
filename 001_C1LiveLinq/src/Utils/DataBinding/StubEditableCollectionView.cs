using System;
using System.ComponentModel;

namespace C1.LiveLinq.Utils.DataBinding
{
	/// <summary>
	/// The editing side of a collection view that cannot edit: it adds, removes and edits nothing,
	/// says so through its Can... members, and refuses the calls that would change the view as a
	/// collection view does when they are not allowed.
	/// </summary>
	internal sealed class StubEditableCollectionView : IEditableCollectionView
	{
		public static readonly IEditableCollectionView Instance = new StubEditableCollectionView();

		private StubEditableCollectionView()
		{
		}

		public NewItemPlaceholderPosition NewItemPlaceholderPosition
		{
			get { return NewItemPlaceholderPosition.None; }
			set
			{
				if (value != NewItemPlaceholderPosition.None)
					throw new InvalidOperationException();
			}
		}

		public bool CanAddNew
		{
			get { return false; }
		}

		public bool IsAddingNew
		{
			get { return false; }
		}

		public object CurrentAddItem
		{
			get { return null; }
		}

		public bool CanRemove
		{
			get { return false; }
		}

		public bool CanCancelEdit
		{
			get { return false; }
		}

		public bool IsEditingItem
		{
			get { return false; }
		}

		public object CurrentEditItem
		{
			get { return null; }
		}

		public object AddNew()
		{
			throw new InvalidOperationException();
		}

		public void CommitNew()
		{
		}

		public void CancelNew()
		{
		}

		public void RemoveAt(int index)
		{
			throw new InvalidOperationException();
		}

		public void Remove(object item)
		{
			throw new InvalidOperationException();
		}

		public void EditItem(object item)
		{
		}

		public void CommitEdit()
		{
		}

		public void CancelEdit()
		{
			throw new InvalidOperationException();
		}
	}
}
