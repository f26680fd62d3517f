/*
 * Wraps an ApplicationError in an exception and turns it back into a record. It also classifies
 * exceptions as timeouts or "None" errors, looking inside AggregateException.
 */
using System;
using System.Linq;

namespace GeneratedCommon.Api
{
  public class ApplicationException : Exception
  {
    public ApplicationErrorType Type { get; }

    /// <summary>
    /// error must not be null, because its members are read before the base constructor runs.
    /// MessageCode is dropped.
    /// </summary>
    public ApplicationException(ApplicationError error, Exception innerException = null) : this(error.Type, error.Message, innerException) { }
    public ApplicationException(ApplicationErrorType type, string message = null, Exception innerException = null) : base(message, innerException)
    {
      Type = type;
    }

    /// <summary>
    /// Builds a new record on every call, and MessageCode is always null in it.
    /// </summary>
    public ApplicationError Error => new ApplicationError(Type, Message);

    public override string ToString() => string.Format("{0}\n{1}, {2}", Message, Type, StackTrace);
  }

  public static class ExceptionExtensions
  {
    public static ApplicationException ToException(this ApplicationError error) => error == null ? null : new ApplicationException(error);

    public static bool IsTimeout(this Exception e)
    {
      // An AggregateException counts only if every inner exception counts, so an empty one gives
      // true because All is true on an empty sequence.
      return e is TimeoutException || e is NetworkClientException c && c.CanRetry || e is AggregateException a && a.IsTimeout() || e is ApplicationException x && x.Type == ApplicationErrorType.Retry;
    }
    static bool IsTimeout(this AggregateException a) => a.InnerExceptions.All(x => x.IsTimeout());

    public static bool IsErrorNone(this Exception e)
    {
      return e is AggregateException a ? a.IsErrorNone() : e is ApplicationException x && x.Type == ApplicationErrorType.None;
    }
    static bool IsErrorNone(this AggregateException a) => a.InnerExceptions.All(x => x.IsErrorNone());
  }
}
