/*
 * Base classes that give WCF proxies event-based async methods. RunAsync wraps a synchronous
 * channel call in a delegate and hands its BeginInvoke and EndInvoke to ClientBase.InvokeAsync. It
 * then turns the completion into a ResultEventArgs, which is posted to the context captured when
 * the call started. Typed subclasses of ResultEventArgs read their results by position from the
 * object array the wrapped call returned.
 */
using System;
using System.ComponentModel;
using System.ServiceModel;

namespace NORDENIA.Db.Dao
{
    /// <summary>
    /// 服务代理基类：合约只有同步操作（Mono 的 Begin/End 带 out 参数时无法解包应答），
    /// 每个 XxxAsync 由委托在工作线程上执行同步调用，完成事件回到调用方的 SynchronizationContext。
    /// </summary>
    public class AsyncClient<T> : ClientBase<T> where T : class
    {
        public AsyncClient(string endpointConfigurationName) : base(endpointConfigurationName) { }

        /// <summary>在工作线程上执行 call，完成后以 (结果, 错误, 取消, 状态) 调用 completed。</summary>
        protected void RunAsync(Func<object[]> call, Action<ResultEventArgs> completed, object userState)
        {
            Func<object[]> f = call;
            // This must run here, on the calling thread, before any work is queued, so that
            // AsyncOperationManager records the caller's SynchronizationContext.
            Action<ResultEventArgs> deliver = ResultEventArgs.OnCallerContext(completed, userState);
            // inValues is passed as null because call already holds its arguments in its closure.
            // EndInvoke hands back the object array that becomes a.Results, and it rethrows any
            // exception raised by the call.
            InvokeAsync((inValues, callback, state) => f.BeginInvoke(callback, state), null,
                ar => f.EndInvoke(ar),
                state => { InvokeAsyncCompletedEventArgs a = (InvokeAsyncCompletedEventArgs)state; deliver(new ResultEventArgs(a.Results, a.Error, a.Cancelled, a.UserState)); }, userState);
        }
    }

    /// <summary>双工服务代理基类，异步方式同 AsyncClient。</summary>
    public class DuplexAsyncClient<T> : DuplexClientBase<T> where T : class
    {
        public DuplexAsyncClient(InstanceContext callbackInstance, string endpointConfigurationName) : base(callbackInstance, endpointConfigurationName) { }

        /// <summary>
        /// Same flow as AsyncClient.RunAsync; only the duplex base class differs.
        /// </summary>
        protected void RunAsync(Func<object[]> call, Action<ResultEventArgs> completed, object userState)
        {
            Func<object[]> f = call;
            Action<ResultEventArgs> deliver = ResultEventArgs.OnCallerContext(completed, userState);
            InvokeAsync((inValues, callback, state) => f.BeginInvoke(callback, state), null,
                ar => f.EndInvoke(ar),
                state => { InvokeAsyncCompletedEventArgs a = (InvokeAsyncCompletedEventArgs)state; deliver(new ResultEventArgs(a.Results, a.Error, a.Cancelled, a.UserState)); }, userState);
        }
    }

    /// <summary>生成代理风格的完成事件参数：出错时读取结果会抛出原错误。</summary>
    public class ResultEventArgs : AsyncCompletedEventArgs
    {
        private readonly object[] results;

        public ResultEventArgs(object[] results, Exception error, bool cancelled, object userState) : base(error, cancelled, userState)
        {
            this.results = results;
        }

        /// <summary>
        /// Typed subclasses wrap the base args through this constructor and keep the same results
        /// array, error, cancel flag and state.
        /// </summary>
        protected ResultEventArgs(ResultEventArgs e) : this(e.results, e.Error, e.Cancelled, e.UserState)
        {
        }

        /// <summary>
        /// Mono 的 InvokeAsync 在工作线程上直接调用完成回调：像生成的代理一样，把完成事件交给发起调用时的
        /// SynchronizationContext（UI 线程发起时回到 UI 线程）。
        /// </summary>
        internal static Action<ResultEventArgs> OnCallerContext(Action<ResultEventArgs> completed, object userState)
        {
            // One AsyncOperation is created for each call. PostOperationCompleted may be called
            // only once on it, which matches the single completion of each RunAsync.
            AsyncOperation operation = AsyncOperationManager.CreateOperation(userState);
            return e => operation.PostOperationCompleted(state => completed((ResultEventArgs)state), e);
        }

        protected TValue Get<TValue>(int index)
        {
            // RaiseExceptionIfNecessary throws a TargetInvocationException wrapping Error when the
            // call failed, or InvalidOperationException when it was cancelled, so a failed result
            // is never returned silently. Example: IndexCountAsync builds {r, path, sum}, so
            // Get<long>(2) is the byte count.
            RaiseExceptionIfNecessary();
            return (TValue)results[index];
        }
    }
}
