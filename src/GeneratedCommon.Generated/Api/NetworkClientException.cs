/*
 * Exception for network client failures that records whether the failed call may be retried.
 */
using System;

namespace GeneratedCommon.Api
{
  public class NetworkClientException : Exception
  {
    public bool CanRetry { get; }

    public NetworkClientException(string message, bool canRetry) : base(message)
    {
      CanRetry = canRetry;
    }
  }
}
