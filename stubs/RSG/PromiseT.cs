// Stand-in for RSG's RSG.Promise<T>: a small working promise of a value.
using System;
using System.Collections.Generic;

namespace RSG
{
    /// <summary>
    /// A promise of a value. Handlers run when it settles (at once if it has); it settles once;
    /// a handler that throws rejects the promise its Then or Catch returned.
    /// </summary>
    public class Promise<T> : IPromise<T>
    {
        #region Non public members
        bool isSettled;
        bool isRejected;
        T value;
        Exception rejection;
        List<Action<T>> resolveHandlers = new List<Action<T>>();
        List<Action<Exception>> rejectHandlers = new List<Action<Exception>>();
        #endregion

        #region Public methods
        public void Resolve(T value)
        {
            // Resolving an already settled promise is a no-op in this stub; RSG instead throws a
            // PromiseStateException, so a double Resolve goes unnoticed here.
            if (isSettled)
                return;

            isSettled = true;
            this.value = value;
            List<Action<T>> handlers = resolveHandlers;
            resolveHandlers = null;
            rejectHandlers = null;
            handlers.ForEach(handler => handler(value));
        }

        public void Reject(Exception ex)
        {
            // A Reject on an already settled promise returns quietly here, unlike RSG, which
            // throws a PromiseStateException when the promise is not pending.
            if (isSettled)
                return;

            isSettled = true;
            isRejected = true;
            rejection = ex;
            List<Action<Exception>> handlers = rejectHandlers;
            resolveHandlers = null;
            rejectHandlers = null;
            handlers.ForEach(handler => handler(ex));
        }

        public IPromise Then(Action<T> onResolved)
        {
            Promise result = new Promise();
            Subscribe(resolved =>
            {
                try
                {
                    onResolved(resolved);
                }
                catch (Exception ex)
                {
                    result.Reject(ex);
                    return;
                }
                result.Resolve();
            }, result.Reject);
            return result;
        }

        public IPromise Then(Func<T, IPromise> onResolved)
        {
            Promise result = new Promise();
            Subscribe(resolved =>
            {
                IPromise next;
                try
                {
                    next = onResolved(resolved);
                }
                catch (Exception ex)
                {
                    result.Reject(ex);
                    return;
                }
                next.Then(result.Resolve).Catch(result.Reject);
            }, result.Reject);
            return result;
        }

        public IPromise<U> Then<U>(Func<T, U> transform)
        {
            Promise<U> result = new Promise<U>();
            Subscribe(resolved =>
            {
                U transformed;
                try
                {
                    transformed = transform(resolved);
                }
                catch (Exception ex)
                {
                    result.Reject(ex);
                    return;
                }
                result.Resolve(transformed);
            }, result.Reject);
            return result;
        }

        /// <summary>A handled rejection resolves the returned promise with the default value.</summary>
        public IPromise<T> Catch(Action<Exception> onRejected)
        {
            Promise<T> result = new Promise<T>();
            Subscribe(result.Resolve, ex =>
            {
                try
                {
                    onRejected(ex);
                }
                catch (Exception thrown)
                {
                    result.Reject(thrown);
                    return;
                }
                result.Resolve(default(T));
            });
            return result;
        }
        #endregion

        #region Non public methods
        /// <summary>Runs the matching handler at once when settled, else keeps both for later.</summary>
        void Subscribe(Action<T> onResolved, Action<Exception> onRejected)
        {
            if (!isSettled)
            {
                resolveHandlers.Add(onResolved);
                rejectHandlers.Add(onRejected);
            }
            else if (!isRejected)
            {
                onResolved(value);
            }
            else
            {
                onRejected(rejection);
            }
        }
        #endregion
    }
}
