// Stand-in for RSG's RSG.Promise: a small working promise without a value.
using System;
using System.Collections.Generic;

namespace RSG
{
    /// <summary>
    /// A promise without a value. Handlers run when it settles (at once if it has); it settles
    /// once; a handler that throws rejects the promise its Then or Catch returned.
    /// </summary>
    public class Promise : IPromise
    {
        #region Non public members
        bool isSettled;
        bool isRejected;
        Exception rejection;
        List<Action> resolveHandlers = new List<Action>();
        List<Action<Exception>> rejectHandlers = new List<Action<Exception>>();
        #endregion

        #region Public methods
        public void Resolve()
        {
            // Settling a promise that has already settled is silently ignored in this stub, unlike
            // RSG, which throws a PromiseStateException when Resolve is called on a promise no
            // longer pending.
            if (isSettled)
                return;

            isSettled = true;
            List<Action> handlers = resolveHandlers;
            resolveHandlers = null;
            rejectHandlers = null;
            handlers.ForEach(handler => handler());
        }

        public void Reject(Exception ex)
        {
            // A second Reject, or a Reject after Resolve, is ignored here, whereas RSG throws a
            // PromiseStateException for any attempt to settle a promise that is not pending.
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

        public IPromise Then(Action onResolved)
        {
            Promise result = new Promise();
            Subscribe(() =>
            {
                try
                {
                    onResolved();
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

        public IPromise Then(Func<IPromise> onResolved)
        {
            Promise result = new Promise();
            Subscribe(() =>
            {
                IPromise next;
                try
                {
                    next = onResolved();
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

        public IPromise Catch(Action<Exception> onRejected)
        {
            Promise result = new Promise();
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
                result.Resolve();
            });
            return result;
        }
        #endregion

        #region Non public methods
        /// <summary>Runs the matching handler at once when settled, else keeps both for later.</summary>
        void Subscribe(Action onResolved, Action<Exception> onRejected)
        {
            if (!isSettled)
            {
                resolveHandlers.Add(onResolved);
                rejectHandlers.Add(onRejected);
            }
            else if (!isRejected)
            {
                onResolved();
            }
            else
            {
                onRejected(rejection);
            }
        }
        #endregion
    }
}
