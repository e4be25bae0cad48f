// Stand-in for RSG's RSG.IPromise: a promise that settles without a value.
using System;

namespace RSG
{
    /// <summary>A promise that resolves without a value or rejects with an exception.</summary>
    public interface IPromise
    {
        /// <summary>Runs onResolved once resolved; the returned promise settles after it (rejects if it throws).</summary>
        IPromise Then(Action onResolved);

        /// <summary>Runs onResolved once resolved and settles the returned promise like the promise it returns.</summary>
        IPromise Then(Func<IPromise> onResolved);

        /// <summary>Runs onRejected on a rejection; the returned promise resolves after it (rejects if it throws).</summary>
        IPromise Catch(Action<Exception> onRejected);
    }
}
