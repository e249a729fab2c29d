namespace Com.Google.Android.Gms.Common.Api {

    /// <summary>
    /// Callback interface that delivers the results of an asynchronous request.
    /// </summary>
    /// <typeparam name="R">The result type of the callback.</typeparam>
    public interface ResultCallback<R> where R : Result {
        /// <summary>
        /// R must be a Result, so the delivered object always exposes getStatus.
        /// </summary>
        void onResult(R result);
    }
}
