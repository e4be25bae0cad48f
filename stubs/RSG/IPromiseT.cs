// Stand-in for RSG's RSG.IPromise<T>: a promise of a value.
using System;

namespace RSG
{
    /// <summary>A promise that resolves with a value of type T or rejects with an exception.</summary>
    public interface IPromise<T>
    {
        /// <summary>Runs onResolved with the value; the returned promise settles after it (rejects if it throws).</summary>
        IPromise Then(Action<T> onResolved);

        /// <summary>Runs onResolved with the value and settles the returned promise like the promise it returns.</summary>
        IPromise Then(Func<T, IPromise> onResolved);

        /// <summary>Runs onResolved with the value and settles the returned promise like the promise it returns.</summary>
        IPromise<U> Then<U>(Func<T, IPromise<U>> onResolved);

        /// <summary>Resolves the returned promise with the value transformed by transform.</summary>
        IPromise<U> Then<U>(Func<T, U> transform);

        /// <summary>Runs onRejected on a rejection; the returned promise keeps the value on success.</summary>
        IPromise<T> Catch(Action<Exception> onRejected);
    }
}
