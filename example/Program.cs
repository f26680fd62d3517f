/*
 * Serializes a resource container with Formatter, parses the bytes back with Parser and prints
 * each link. It then writes an ApplicationError through a handler backed by PerfSerializerFactory
 * and turns the response bytes back into an exception to print.
 */
using System;
using System.IO;
using GeneratedCommon.Api;
using GeneratedCommon.CommonTypes.Resources;
using GeneratedCommon.CommonTypes.Resources.Perf;
using GeneratedCommon.Perf.Serialization;

namespace GeneratedCommon.Example
{
    public static class Program
    {
        public static void Main()
        {
            var container = new ResourceContainer(DateTimeOffset.Now, "https://example.invalid/assets/", new[]
            {
                new ResourceLink("1", "a1f3", "title.png", 20480),
                new ResourceLink("1", "9c07", "opening.mp4", 5242880),
            });
            // A default Formatter needs no setup, because its first write allocates the buffer.
            var f = default(Formatter);
            f.Write(ref container);

            ResourceContainer read = null;
            // ToArray copies only the bytes written so far, so the parser sees exactly the encoded
            // container.
            var p = new Parser(f.ToArray());
            p.Read(ref read);
            foreach (var link in read.ResourceLinks)
                Console.WriteLine($"{read.RootUrl}{link.Url}: {link.ContentLength} bytes, {link.ContentType}");

            var handler = new DefaultApplicationErrorHandler(new PerfSerializerFactory(), null);
            var response = new MemoryStream();
            handler.Serialize(new ApplicationError(ApplicationErrorType.Retry, "The server is busy."), response);
            var bytes = response.ToArray();
            if (handler.HasError(bytes))
            {
                var e = (Api.ApplicationException)handler.ToException(bytes);
                Console.WriteLine($"{e.GetType().Name} {e.Type}: {e.Message}");
            }
        }
    }
}
