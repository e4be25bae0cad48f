// Stand-in for RSG's RSG.IPromise<T>: a promise of a value.
using System;

namespace RSG
{
    /// <summary>A promise that resolves with a value of type T or rejects with an exception.</summary>
    public interface IPromise<T>
    {
        /// <summary>Runs onResolved with the value and settles the returned promise like the promise it returns.</summary>
        IPromise Then(Func<T, IPromise> onResolved);
    }
}
