/// <summary>
/// Callback that ServerHelper.Send invokes with the server reply for a request.
/// </summary>
public delegate void ResponseHandler(Response res);
