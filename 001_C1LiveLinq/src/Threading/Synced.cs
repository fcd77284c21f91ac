/*
 * Marshals actions to the thread that built the instance, using the context, trampoline and WPF
 * dispatcher captured at construction. Post runs the action inline when no context exists;
 * otherwise it hands the action to the context, or to the dispatcher at Background priority for
 * background work. The delayed Post picks a timer by context type and returns a handle that
 * cancels the pending action.
 */
namespace C1.LiveLinq.Threading {
  using System;
  using System.Threading;
  using C1.LiveLinq.Utils;
  using SmartAssembly.Attributes;

  [DoNotObfuscate, DoNotPrune]
  internal class Synced {
    private SynchronizationContext _ctx = SynchronizationContext.Current;
    private Trampoline _trampoline = Trampoline.Current;
    private System.Windows.Threading.Dispatcher _dispatcher = System.Windows.Threading.Dispatcher.CurrentDispatcher;

    [DoNotObfuscate, DoNotPrune]
    public void Post(Action action, bool backgroundTask = false) {
      action = _trampoline.MakePosted(action);
      if (_ctx == null) {
        action();
        return;
      }
      if (backgroundTask && _ctx is System.Windows.Threading.DispatcherSynchronizationContext) {
        _dispatcher.BeginInvoke(action, System.Windows.Threading.DispatcherPriority.Background);
      }
      else {
        _ctx.Post(a => action(), null);
      }
    }

    [DoNotPrune, DoNotObfuscate]
    public IDisposable Post(Action action, TimeSpan dueTime) {
      var stopped = false;
      Action stop = null;
      var origAction = action;
      // The wrapper stops the timer before running, so a repeating UI timer fires the action only
      // once; a set stopped flag skips it.
      action = () => {
        if (stopped)
          return;
        stop();
        origAction();
      };
      if (_ctx is System.Windows.Threading.DispatcherSynchronizationContext) {
        var timer = new System.Windows.Threading.DispatcherTimer(System.Windows.Threading.DispatcherPriority.Normal, _dispatcher);
        stop = timer.Stop;
        timer.Interval = dueTime;
        timer.Tick += (s, e) => action();
        timer.Start();
      }
      else if (_ctx is System.Windows.Forms.WindowsFormsSynchronizationContext) {
        // The interval is truncated to whole milliseconds, so 1.9 ms becomes 1.
        var timer = new System.Windows.Forms.Timer() {Interval = (int) dueTime.TotalMilliseconds};
        stop = timer.Stop;
        timer.Tick += (s,e) => action();
        timer.Start();
      }
      if (stop == null) {
        Timer timer = null;
        // Fallback for other contexts or none: the callback disposes its own timer and then goes
        // through Post, so the action still reaches the captured context.
        timer = new Timer(state => {
          timer.Dispose();
          if (!stopped)
            Post(action);
        }, null, dueTime, TimeSpan.Zero);
        stop = timer.Dispose;
      }
      // Disposing the returned handle stops the timer and sets stopped, so a callback that is
      // already queued does nothing.
      stop += () => stopped = true;
      return Disposable.Create(stop);
    }

    [DoNotObfuscate, DoNotPrune]
    public EventHandler MakeSynced(EventHandler handler) {
      return (s, e) => Post(() =>  handler(s, e));
    }

    [DoNotObfuscate, DoNotPrune]
    public Action MakeSynced(Action handler) {
      return () => Post(handler);
    }

    [DoNotObfuscate, DoNotPrune]
    public static void PostToCurrent(Action action, bool backgroundTask = false) {
      new Synced().Post(action, backgroundTask);
    }
  }
}
