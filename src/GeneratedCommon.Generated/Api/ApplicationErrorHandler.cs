/*
 * Base for handlers that detect and decode error responses and send exceptions to optional async
 * callbacks. Subclasses supply HasError and ToException, and HandleAsync decides whether a failed
 * call should be retried.
 */
using System;
using System.Threading.Tasks;

namespace GeneratedCommon.Api
{
  public class ConfirmRetryArg
  {
    public Exception Exception { get; }

    public ConfirmRetryArg(Exception exception)
    {
      Exception = exception;
    }
  }

  public abstract class ApplicationErrorHandler
  {
    readonly Func<ApplicationError, Task> _onErrorAsync;
    readonly Func<Exception, Task> _onExceptionAsync;
    readonly Func<ConfirmRetryArg, Task<bool>> _confirmRetryAsync;

    protected ApplicationErrorHandler(Func<ApplicationError, Task> onErrorAsync, Func<Exception, Task> onExceptionAsync, Func<ConfirmRetryArg, Task<bool>> confirmRetryAsync)
    {
      _onErrorAsync = onErrorAsync;
      _onExceptionAsync = onExceptionAsync;
      _confirmRetryAsync = confirmRetryAsync;
    }

    public abstract bool HasError(byte[] response);

    public abstract Exception ToException(byte[] error);

    /// <summary>
    /// Returns true only for a timeout whose retry callback exists and answers true. Every other
    /// path reports through a callback when one is set and returns false.
    /// </summary>
    public async Task<bool> HandleAsync(Exception e)
    {
      if (e.IsErrorNone())
        return false;
      if (e.IsTimeout())
        return _confirmRetryAsync != null && await _confirmRetryAsync(new ConfirmRetryArg(e));
      if (e is ApplicationException x)
      {
        if (_onErrorAsync != null)
          await _onErrorAsync(x.Error);
      }
      else if (_onExceptionAsync != null)
        await _onExceptionAsync(e);
      return false;
    }
  }
}
