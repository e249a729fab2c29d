namespace Com.Google.Android.Gms.Common.Api {

    /// <summary>
    /// Object storing the result of a pending call on the API. Use
    /// getStatus().getStatusCode() to determine the success or failure of the
    /// call. Any API specific result parameters are returned as accessors on the
    /// specific Result object implementation.
    /// </summary>
    public interface Result {
        /// <summary>
        /// Retrieve the Status of the Result.
        /// </summary>
        Status getStatus();
    }
}
