/*
 * Frames an error as four zero bytes followed by the serialized ApplicationError, and recognises
 * and decodes that frame in responses.
 */
using GeneratedCommon.Serialization;
using System;
using System.IO;
using System.Threading.Tasks;

namespace GeneratedCommon.Api
{
  public class DefaultApplicationErrorHandler : ApplicationErrorHandler
  {
    readonly ISerializerFactory _factory;

    public DefaultApplicationErrorHandler(ISerializerFactory factory, Func<ConfirmRetryArg, Task<bool>> confirmRetryAsync) : base(null, null, confirmRetryAsync)
    {
      _factory = factory;
    }

    public void Serialize(ApplicationError error, Stream writeStream) => Serialize(error, _factory, writeStream);

    public static void Serialize(ApplicationError error, ISerializerFactory factory, Stream writeStream)
    {
      // ヘッダーはとりあえず0をいれとく。
      writeStream.WriteByte(0);
      writeStream.WriteByte(0);
      writeStream.WriteByte(0);
      writeStream.WriteByte(0);
      factory.Serialize(error, writeStream);
    }

    public override bool HasError(byte[] response)
    {
      // Any response that begins with four zero bytes is treated as an error, and arrays shorter
      // than 4 bytes never are.
      return response.Length >= 4 && response[0] == 0 && response[1] == 0 && response[2] == 0 && response[3] == 0;
    }

    public override Exception ToException(byte[] error)
    {
      if (error == null)
        return null;

      // Skips the 4-byte header. An array shorter than 4 makes the count negative, and the
      // ArraySegment constructor throws ArgumentOutOfRangeException.
      using(var d = _factory.GetDeserializer(new ArraySegment<byte>(error, 4, error.Length - 4)))
      {
        var err = (ApplicationError)d.Deserialize(typeof(ApplicationError));
        return err.ToException();
      }
    }
  }
}
