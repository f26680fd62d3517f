/*
 * Checks how DefaultApplicationErrorHandler turns a serialized ApplicationError into an
 * ApplicationException. It also checks which exceptions the IsTimeout and IsErrorNone extensions
 * recognise and which failures HandleAsync passes to its confirm-retry callback. Response bytes
 * are built with the handler's static Serialize and a PerfSerializerFactory, so the tests use the
 * handler's own format.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using GeneratedCommon.Api;
using GeneratedCommon.Perf.Serialization;
using Xunit;
using ApplicationException = GeneratedCommon.Api.ApplicationException;

namespace GeneratedCommon.Tests
{
    public class ApiTests
    {
        /// <summary>
        /// Builds an error response with the same factory type that the handler under test uses.
        /// That way HasError and ToException read exactly what Serialize wrote.
        /// </summary>
        private static byte[] Response(ApplicationError error)
        {
            var stream = new MemoryStream();
            DefaultApplicationErrorHandler.Serialize(error, new PerfSerializerFactory(), stream);
            return stream.ToArray();
        }

        [Fact]
        public void ErrorResponseComesBackAsItsException()
        {
            var handler = new DefaultApplicationErrorHandler(new PerfSerializerFactory(), null);
            var response = Response(new ApplicationError(ApplicationErrorType.Resession, "session expired"));

            Assert.True(handler.HasError(response));
            var e = Assert.IsType<ApplicationException>(handler.ToException(response));
            Assert.Equal(ApplicationErrorType.Resession, e.Type);
            Assert.Equal("session expired", e.Message);
            // Changing the single byte at offset 2 is enough for HasError to stop reporting an
            // error. So HasError inspects the content of the response, not only its length.
            response[2] = 1;
            Assert.False(handler.HasError(response));
        }

        [Fact]
        public void ShortResponseIsNoErrorAndNoBytesNoException()
        {
            var handler = new DefaultApplicationErrorHandler(new PerfSerializerFactory(), null);
            // Three bytes are too few for HasError to report an error.
            Assert.False(handler.HasError(new byte[] { 0, 0, 0 }));
            // A null response gives no exception instead of throwing.
            Assert.Null(handler.ToException(null));
        }

        [Fact]
        public async Task ErrorsAreToldApartAndHandled()
        {
            // An AggregateException counts as a timeout here because every inner exception is a
            // timeout kind: a TimeoutException, and a NetworkClientException whose flag is true.
            // An ApplicationException of type Retry also counts.
            Assert.True(new AggregateException(new TimeoutException(), new NetworkClientException("lost", true)).IsTimeout());
            Assert.True(new ApplicationException(ApplicationErrorType.Retry).IsTimeout());
            Assert.True(new AggregateException(new ApplicationException(ApplicationErrorType.None)).IsErrorNone());
            Assert.False(new ApplicationException(ApplicationErrorType.Retry).IsErrorNone());

            ConfirmRetryArg confirmed = null;
            // The callback records the ConfirmRetryArg it receives and answers true. That lets the
            // test see both whether HandleAsync asked and which exception it passed along.
            var handler = new DefaultApplicationErrorHandler(new PerfSerializerFactory(), arg =>
            {
                confirmed = arg;
                return Task.FromResult(true);
            });
            var timeout = new TimeoutException();
            Assert.True(await handler.HandleAsync(timeout));
            Assert.Same(timeout, confirmed.Exception);
            confirmed = null;
            // None, Logout and an unrelated exception all return false without reaching the
            // callback, which the null check below confirms.
            Assert.False(await handler.HandleAsync(new ApplicationException(ApplicationErrorType.None)));
            Assert.False(await handler.HandleAsync(new ApplicationException(ApplicationErrorType.Logout)));
            Assert.False(await handler.HandleAsync(new InvalidOperationException()));
            Assert.Null(confirmed);
        }

        [Fact]
        public async Task NotEveryFailureIsATimeout()
        {
            // One non-timeout inner exception is enough to stop the aggregate counting as a
            // timeout.
            Assert.False(new AggregateException(new TimeoutException(), new InvalidOperationException()).IsTimeout());
            Assert.False(new NetworkClientException("refused", false).IsTimeout());
            var handler = new DefaultApplicationErrorHandler(new PerfSerializerFactory(), null);
            // With no callback, a plain timeout is left unhandled and HandleAsync returns false.
            Assert.False(await handler.HandleAsync(new TimeoutException()));
        }
    }
}
