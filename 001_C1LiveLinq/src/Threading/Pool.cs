/*
 * Get hands out the most recently freed item, or builds a new one from the factory and subscribes
 * to its IsFreeChanged. When an item reports itself free, it returns to the free list while that
 * list holds fewer items than the maximum (4 by default); otherwise it is unsubscribed and
 * dropped. An item that turns busy again leaves the list, and the list serves as the lock.
 */
namespace C1.LiveLinq.Threading {
  using System;
  using System.Collections.Generic;
  using System.Linq;

  internal class Pool<T> where T: IPoolItem{
    private readonly Func<T> _factory;
    private readonly int _maxSize;
    private List<T> _freeItems;

    public Pool(Func<T> factory) : this(factory, 4){}

    public Pool(Func<T> factory, int maxPoolSize) {
      _factory = factory;
      _maxSize = maxPoolSize;
      _freeItems = new List<T>(maxPoolSize);
    }

    public T Get() {
      lock(_freeItems) {
        if (_freeItems.Count > 0) {
          var free = _freeItems[_freeItems.Count - 1];
          _freeItems.RemoveAt(_freeItems.Count - 1);
          return free;
        }
      }
      var item = _factory();
      item.IsFreeChanged += item_IsFreeChanged;
      return item;
    }

    void item_IsFreeChanged(object sender, EventArgs e) {
      var item = (T) sender;
      lock(_freeItems) {
        if (item.IsFree) {
          if (_freeItems.Count < _maxSize)
            _freeItems.Add(item);
          else
            item.IsFreeChanged -= item_IsFreeChanged;
        }
        else {
          var idx = _freeItems.LastIndexOf(item);
          if (idx >= 0)
            _freeItems.RemoveAt(idx);
        }
      }
    }
  }
}
